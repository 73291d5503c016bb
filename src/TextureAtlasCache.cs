/*
 * Keeps texture atlases keyed by path, loading one through DE.LoadTextureAtlas on its first
 * request and returning the stored instance afterwards.
 */
using System.Collections.Generic;
using Priralin;

public static class TextureAtlasCache {
	
	private static Dictionary<string, UITextureAtlas> atlases = new Dictionary<string, UITextureAtlas>();
	
	public static UITextureAtlas Get(string path) 
	{
		if(atlases.ContainsKey(path)) 
		{
			return atlases[path];
		}
		
		var atlas = DE.LoadTextureAtlas(path);
		
		// A null load is not stored, so the next Get for that path tries to load it again.
		if(atlas != null) 
		{
			DEDebug.Log("Created atlas: " + path);
			lock(atlases) 
			{
				if(!atlases.ContainsKey(path))
					atlases.Add(path, atlas);
			}
		}
		return atlas;
	}
	
	public static void Reset() 
	{
		// Replacing the dictionary drops every cached entry, so each path is loaded again on its
		// next request.
		atlases = new Dictionary<string, UITextureAtlas>();
	}
}
