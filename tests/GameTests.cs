using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using AudioTestSpace;
using com.ifree.utils;
using CrimeCoast;
using Priralin;
using UnityEngine;
using Xunit;

// The game keeps static state, so its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	// What the game printed while the action ran.
	static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		// The previous writer is restored even if the action throws, so later tests still print to
		// the real console.
		try { action(); } finally { Console.SetOut(console); }
		return output.ToString();
	}

	[Fact]
	public void LoadScreen_FromTheGamesStart_ThroughTheOverlay_ToTheNextScreen()
	{
		Player.Start();
		// The popup is added before any frame runs, and the test expects it to be gone once the
		// Home screen shows.
		Game.uiSafeArea.Add(UISystem.CreateControl<UIControl_Container>("popupReward"), true, -1);
		Player.Frame("");
		Assert.Equal(GameScreenId.Load, Game.currentScreenId);
		Player.Frame("");
		Assert.Equal(GameScreenId.Home, Game.currentScreenId);
		Assert.Equal("load_game", GameScreen_Load.loadedData.key);
		Assert.Null(Game.uiSafeArea.FindControl<UIControl>("popupReward", true));
		Assert.Null(Game.uiSafeArea.FindControl<UIControl>("transitionScreen", true));

		DEObjectData loaded = GameScreen_Load.loadedData;
		// A null request is refused with a logged error, and the loaded data, the next screen and
		// the overlay stay as they were.
		Assert.Contains("Error: invalid serverRequest!", Output(() => GameScreen_Load.Go(GameScreenId.INVALID, null)));
		Assert.Same(loaded, GameScreen_Load.loadedData);
		Assert.Equal(GameScreenId.Home, GameScreen_Load.nextScreenId);
		Assert.Null(Game.uiSafeArea.FindControl<UIControl>("transitionScreen", true));
	}

	[Fact]
	public void LoadScreen_StartsAtOnce_WhenASplashScreenIsUp()
	{
		Player.Start();
		// The safe area is emptied so that the splash screen is its only child when Go is called.
		Game.uiSafeArea.children.Clear();
		Game.uiSafeArea.Add(UISystem.CreateControl<UIControl_Container>("splashScreen"), true, -1);
		// With a splash screen up, Go switches to the Load screen within the call itself, before
		// any frame has answered the request.
		GameScreen_Load.Go(GameScreenId.Home, new DEServerRequest("load_game"));
		Assert.Equal(GameScreenId.Load, Game.currentScreenId);
		Assert.Null(GameScreen_Load.loadedData);
		Player.Frame("");
		Assert.Equal("load_game", GameScreen_Load.loadedData.key);
		Assert.Equal(GameScreenId.Home, Game.currentScreenId);
	}

	[Fact]
	public void LoadScreen_Overlay_IsEnlargedWithTheAlternateLogo_OnItsOwnInfo()
	{
		// The inset safe area and the alternate flag are put back in finally, so other tests see
		// the defaults even if Start throws.
		UISystem.safeArea = new Rect(0, 44, Screen.width, Screen.height - 88);
		Game.isMimemexVersion = true;
		try { Player.Start(); }
		finally { UISystem.safeArea = new Rect(0, 0, Screen.width, Screen.height); Game.isMimemexVersion = false; }
		UIControl overlay = Game.uiSafeArea.FindControl<UIControl_DrawCall>("transitionScreen", true);
		Assert.Equal("117.5%sw,117.5%sh", overlay.info.size);
		Assert.Equal("game_logo_mimemex", overlay.FindControl<UIControl_Sprite>("logo", true).info.spriteId);

		// A new control built from the same view still carries the view's own info, so the
		// overlay's changes went to an info of its own.
		UIControl view = UISystem.CreateControl<UIControl_DrawCall>("transitionScreen");
		Assert.Equal("100%sw,100%sh", view.info.size);
		Assert.Equal("game_logo", view.FindControl<UIControl_Sprite>("logo", true).info.spriteId);
	}

	[Fact]
	public void AudioTest_MenuPlaysStopsAndShowsTheConfiguredClips()
	{
		Player.Start();
		Assert.Contains("Audio\n[music_title]\n[explosion]\n[Stop All]\n[Debug = Off]", Output(() => Player.Frame("")));
		// This frame clicks the button labelled music_title, which starts clip 0.
		Player.Frame("music_title");
		Assert.True(AudioManager.GetAudioClip(0).source.isPlaying);
		Player.Frame("Debug = Off");
		string shown = Output(() => Player.Frame(""));
		Assert.Contains("[Debug = On]", shown);
		Assert.Contains("Playing: music_title", shown);
		Player.Frame("Stop All");
		Assert.False(AudioManager.GetAudioClip(0).source.isPlaying);
		Assert.DoesNotContain("Playing:", Output(() => Player.Frame("")));
	}

	[Fact]
	public void AudioManager_SkipsUnknownIds_FadesWithDistance_DropsEndedSounds()
	{
		// Init resets both lists without Player.Start, so only the calls below affect what is
		// playing.
		AudioManager.Init("Audio/AudioConfig");
		Assert.Contains("Error: Unknown audio clip: nothing", Output(() => AudioManager.Play("nothing", Vector2.zero)));
		Assert.Equal("", Output(AudioManager.OnGuiDebug));

		AudioManager.Play("music_title", Vector2.zero);
		// This clip is 50 from the listener at the origin, half of the hearing distance, so at
		// volume 0.8 it gets 0.4, while the clip at the origin keeps 0.8.
		AudioManager.Play("explosion", new Vector2(30, 40));
		AudioManager.Update(Vector2.zero, 0.8f);
		Assert.Equal(0.8f, AudioManager.GetAudioClip(0).source.volume, 3);
		Assert.Equal(0.4f, AudioManager.GetAudioClip(1).source.volume, 3);

		AudioManager.GetAudioClip(1).source.Stop(); // the clip came to its end
		// Update drops the stopped clip from the playing list, so the debug list names only
		// music_title.
		AudioManager.Update(Vector2.zero, 0.8f);
		string shown = Output(AudioManager.OnGuiDebug);
		Assert.Contains("Playing: music_title", shown);
		Assert.DoesNotContain("explosion", shown);
	}

	[Fact]
	public void SmsPlugin_InitPayShowAndTariffs_ThroughTheStandIn()
	{
		bool inited = false;
		string unconfirmed = null, canceled = null;
		Action<string> onUnconfirmed = id => unconfirmed = id, onCanceled = data => canceled = data;
		SmsPlugin.purchaseUnconfirmed += onUnconfirmed;
		SmsPlugin.canceled += onCanceled;
		try
		{
			// As before Start: no library, so nothing is sent and the lookups are empty.
			typeof(SmsPlugin).GetField("plugin", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			SmsPlugin.Pay("coins_small");
			Player.Frame("");
			Assert.Null(unconfirmed);
			Assert.Equal("", SmsPlugin.GetPriceTariffGroup("coins_small"));

			Player.Start();
			SmsPlugin.Init(() => inited = true);
			SmsPlugin.Pay("coins_small");
			Player.Frame("");
			Assert.True(inited);
			Assert.Equal("coins_small", unconfirmed);
			SmsPlugin.Show();
			Player.Frame("");
			Assert.Equal("", canceled);
			Assert.Equal("100 coins", SmsPlugin.GetNameTariffGroup("coins_small"));
			Assert.Equal("29 RUB", SmsPlugin.GetPriceTariffGroup("coins_small"));
		}
		finally
		{
			// The handlers are removed so that later tests' events do not write these locals.
			SmsPlugin.purchaseUnconfirmed -= onUnconfirmed;
			SmsPlugin.canceled -= onCanceled;
		}
	}

	[Fact]
	public void SmsPlugin_PassesFocusOn_ExceptWhileAPaymentIsOpen()
	{
		Player.Start();
		GameObject sms = GameObject.Find("SmsPlugin");
		// A Canceled answer closes any payment left open, so the focus changes below are passed on
		// to the library.
		sms.SendMessage("Canceled", "");
		UnityWrapper.lifecycle.Clear();
		sms.SendMessage("OnApplicationFocus", false);
		sms.SendMessage("OnApplicationFocus", true);
		Assert.Equal(new[] { "onStop", "onStart" }, UnityWrapper.lifecycle);

		// Each of these three answers closes an open payment, but MoneyCharged does not, so focus
		// changes while the payment is open never reach the library.
		foreach (string closer in new[] { "Canceled", "PurchaseConfirmed", "PurchaseUnconfirmed" })
		{
			UnityWrapper.lifecycle.Clear();
			SmsPlugin.Pay("coins_small");
			sms.SendMessage("OnApplicationFocus", false);
			sms.SendMessage("MoneyCharged", "coins_small");
			sms.SendMessage("OnApplicationFocus", true);
			Assert.Empty(UnityWrapper.lifecycle);
			sms.SendMessage(closer, "coins_small");
			sms.SendMessage("OnApplicationFocus", false);
			Assert.Equal(new[] { "onStop" }, UnityWrapper.lifecycle);
		}
	}

	[Fact]
	public void TextureAtlasCache_KeepsLoadedAtlases_RetriesMissingOnes_ForgetsOnReset()
	{
		// The cache is cleared so the first Get must load the atlas from Resources.
		TextureAtlasCache.Reset();
		UITextureAtlas atlas = TextureAtlasCache.Get("unitConcepts1Atlas");
		Assert.NotNull(atlas);
		Assert.Same(atlas, TextureAtlasCache.Get("unitConcepts1Atlas"));

		string late = Path.Combine(AppContext.BaseDirectory, "Resources", "lateAtlas.asset");
		Assert.Null(TextureAtlasCache.Get("lateAtlas"));
		// The file is written only after a failed lookup, and the next Get finds it, so a miss is
		// not remembered.
		File.WriteAllText(late, "");
		try { Assert.NotNull(TextureAtlasCache.Get("lateAtlas")); }
		finally { File.Delete(late); }

		TextureAtlasCache.Reset();
		// After Reset the same path loads a new object rather than the cached one.
		Assert.NotSame(atlas, TextureAtlasCache.Get("unitConcepts1Atlas"));
	}

	[Fact]
	public void SupportedLanguages_IndexByNameKey()
	{
		int index = DESupportedLanguages.GetLanguageIndex("language_german");
		Assert.Equal("German", DESupportedLanguages.GetByIndex(index).languageId);
		// Indices are found by the name key, so passing the language id gives -1.
		Assert.Equal(-1, DESupportedLanguages.GetLanguageIndex("German"));
		Assert.Equal(10, DESupportedLanguages.count);
	}

	[Fact]
	public void MessagingPlugins_ReportNoPendingMessages()
	{
		foreach (MessagingPlugin plugin in new MessagingPlugin[] { new MessagingPlugin_iOS(), new MessagingPlugin_Microsoft() })
		{
			Assert.False(plugin.HasPendingMessages());
			Assert.False(plugin.NextMessage());
			Assert.Null(plugin.GetPendingMethod());
			Assert.Null(plugin.GetPendingMessage());
		}
	}
}
