using UnityEngine;
using AudioTestSpace;
 
public class AudioTest : MonoBehaviour {

	bool showAudioDebug = false;				// is the audio debug info showing on the screen?
	
	
	void Start() {
		// With this off, Unity skips the layout pass, so OnGUI code here cannot use GUILayout.
		useGUILayout = false;
		AudioTestSpace.DebugMenu.RemoveAllMenuOptions();		// clear the debug menu
		AudioManager.Init("Audio/AudioConfig");					// Audio/AudioConfig is the name of our audio configuration text file
		
		// for each of our music tracks, setup a button on the debug menu
		for (int i = 0; i < AudioManager.audioClipCount; i++){
			AudioClipInfo info = AudioManager.GetAudioClip(i);
			if (info != null){
				// info is declared inside the loop body, so each delegate captures its own clip
				// rather than the last one.
				AudioTestSpace.DebugMenu.AddMenuOption(delegate(out string text, bool pressed){
					text = info.id;
					if (pressed)
						AudioManager.Play( info.id, Vector2.zero );
				}, "Audio" );
			}
		}
		
		// debug menu option to stop all audio
		AudioTestSpace.DebugMenu.AddMenuOption( stopAllAudio, "Audio" );
		
		// debug menu option to turn on/off showing audio debug info on screen
		AudioTestSpace.DebugMenu.AddMenuOption( toggleShowAudioDebug, "Audio" );
	}
	
	
	void Update() {
	// In this example audio is tied to nothing, so we set the Game plane position to 0,0
		AudioManager.Update(Vector2.zero, 1f);
	}
	
	
	public virtual void OnGUI() {
		AudioTestSpace.DebugMenu.GuiUpdate();
		if (showAudioDebug){
			AudioManager.OnGuiDebug();
		}
	}
	
	
	static void stopAllAudio(out string text, bool pressed) {
		text = "Stop All";
		if (pressed) 
			AudioManager.StopAll();
	}
	
	
	void toggleShowAudioDebug(out string text, bool pressed) {
		// The label is built before the toggle, so a press shows the new state only on the next
		// call.
		text = "Debug = " + (showAudioDebug ? "On" : "Off");
		if (pressed) 
			showAudioDebug = !showAudioDebug;
	}
}
