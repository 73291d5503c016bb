namespace CrimeCoast
{
	public enum GameScreenId
	{
		INVALID,
		Load,
		Home,
	}

	public class GameScreen
	{
		public bool visible;

		public virtual void OnActivate()
		{
			visible = true;
		}

		public virtual void OnDeactivate()
		{
			visible = false;
		}

		public virtual void Update()
		{
		}
	}

	public static class PopupWindows
	{
		//The popup windows are the controls under the safe area whose name begins with "popup"
		public static void CloseAllPopUpWindows()
		{
			Game.uiSafeArea.children.RemoveAll(control => control.name.StartsWith("popup"));
		}
	}
}
