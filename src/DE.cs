using Priralin;
using UnityEngine;

public static class DE
{
	// Null when there is no atlas at that path.
	public static UITextureAtlas LoadTextureAtlas(string path)
	{
		return Resources.Load<UITextureAtlas>(path);
	}
}
