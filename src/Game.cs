using System.Collections.Generic;
using Priralin;
using UnityEngine;

namespace CrimeCoast
{
	public class Game : MonoBehaviour
	{
		public static UIControl_Container uiSafeArea; // root container of the UI
		public static bool isMimemexVersion = false;
		public static DEServerConnection serverConnection;
		public static GameScreenId currentScreenId = GameScreenId.INVALID;
		static Dictionary<GameScreenId, GameScreen> screens;

		void Start()
		{
			uiSafeArea = UISystem.CreateControl<UIControl_Container>("safeArea");
			serverConnection = new DEServerConnection();
			currentScreenId = GameScreenId.INVALID;
			screens = new Dictionary<GameScreenId, GameScreen>();
			screens[GameScreenId.Load] = new GameScreen_Load();
			screens[GameScreenId.Home] = new GameScreen();

			//The game starts by loading its data from the server
			GameScreen_Load.Go(GameScreenId.Home, new DEServerRequest("load_game"));
		}

		void Update()
		{
			serverConnection.Update();

			//Once GameScreen_Load.Go has put up the transition overlay, the Load screen is activated
			if (currentScreenId != GameScreenId.Load && uiSafeArea.FindControl<UIControl>("transitionScreen", true) != null)
			{
				DEDebug.Log("Transition overlay up");
				ActivateScreen(GameScreenId.Load);
			}

			GameScreen screen;
			if (screens.TryGetValue(currentScreenId, out screen))
				screen.Update();
		}

		//Returns false when no screen is registered for the id
		public static bool ActivateScreen(GameScreenId id)
		{
			if (!screens.ContainsKey(id))
				return false;

			GameScreen current;
			if (screens.TryGetValue(currentScreenId, out current))
				current.OnDeactivate();

			//The transition overlay comes down when the Load screen hands over
			if (currentScreenId == GameScreenId.Load)
				uiSafeArea.children.RemoveAll(control => control.name == "transitionScreen");

			currentScreenId = id;
			DEDebug.Log("Screen activated: " + id);
			screens[id].OnActivate();
			return true;
		}
	}
}
