using CrimeCoast;
using Priralin;
using UnityEngine;

public class GameScreen_Load : GameScreen
{
    //Client state for storing the gameData loaded from server's response
    public static DEObjectData loadedData = null;

    //Private Static Variables
    private static DEServerRequest serverRequest; //serverRequest
    private static System.Action<DEObjectData> responseAction;
    public static GameScreenId nextScreenId = GameScreenId.INVALID;

    //Static public method to create and active this GameScreen
    public static void Go(
        GameScreenId nextScreenId,
        DEServerRequest serverRequest)
    {
        //Error
        if (serverRequest == null)
        {
            // Nothing is reset on this path; the previous loadedData and request stay as they
            // were.
            DEDebug.LogError("invalid serverRequest!");
            return;
        }

        //Pre-process
        loadedData = null;
        // Update reads this static, so it must be set before the screen is activated.
        GameScreen_Load.nextScreenId = nextScreenId; //Store the nextScreenId in a local variable so that we could refer to it inside Update()
        GameScreen_Load.serverRequest = serverRequest;

        // When a splash screen is already shown, the load screen is activated at once; otherwise
        // only the transition overlay is built here and activation is left to code elsewhere.
        if (Game.uiSafeArea.FindControl<UIControl_Container>("splashScreen", true) == null)
        {
            if (Game.uiSafeArea.FindControl<UIControl_Container>("transitionScreen", true) == null)
            {
                //Generate the 'transitionScreen' object in a UISystem.safeArea coordinate
                //Meaning the game content area that doesn't consider the iPhone's blank areas around all 4 edges
                UIControl_DrawCall transitionScreen = Game.uiSafeArea.Add(UISystem.CreateControl<UIControl_DrawCall>("transitionScreen"), true, -1);

                if (UISystem.safeArea.width != Screen.width || UISystem.safeArea.height != Screen.height)
                {
                    // Enlarged past the full safe area so the overlay still covers the screen
                    // edges when the safe area is smaller than the screen.
                    transitionScreen.MakeInfoUnique().size = "117.5%sw,117.5%sh";
                }

                //If the game is a mimemex version, update the logo control's spriteInfo
                if (transitionScreen != null && Game.isMimemexVersion)
                {
                    UIControl_Sprite logo = transitionScreen.FindControl<UIControl_Sprite>("logo", true);
                    // FindControl can return null if the overlay has no "logo" child, which would
                    // throw here.
                    logo.MakeInfoUnique().spriteId = "game_logo_mimemex";
                }
            }
        }
        else
        {
            Game.ActivateScreen(GameScreenId.Load);
        }
    }

    //Virtual functions of GameScreen class

    public override void OnActivate()
    {
        base.OnActivate();

        //Enqueue the serverRequest into the serverConnection
        serverRequest.SetResponseCallback(ResponseCallback);
        Game.serverConnection.Enqueue(serverRequest);
    }

    public override void OnDeactivate()
    {
        PopupWindows.CloseAllPopUpWindows();
        //Base is responsible for making us invisible, disabling our input,
        //and firing our game panels' OnDeactive methods.
        base.OnDeactivate();
    }

    //Called by the serverConnection when the server responds to the serverRequest we sent
    private static void ResponseCallback(DEObjectData data)
    {
        //Store the gameData loaded from the server's result into a local static variable 'loadedData'
        loadedData = data;
        // Cleared so a later Go must supply a fresh request; OnActivate dereferences serverRequest
        // and would throw if the screen were activated again without one.
        serverRequest = null;
    }

    //We loop this function every frame
    public override void Update()
    {
        base.Update(); //Required to update our timers

        //We are ready to proceed to next screen when we get server's response back and stored it into loadedData
        if (loadedData != null)
        {
            // Runs every frame while loadedData is non-null, so ActivateScreen is retried each
            // frame until it succeeds; loadedData is only cleared by the next Go call.
            if (!Game.ActivateScreen(nextScreenId))
            {
            UnityEngine.Debug.LogError("Unable to activate next game screen.");
            }
        }
    }
}
