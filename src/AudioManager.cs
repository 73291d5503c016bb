/*
 * Loads id-and-clip pairs from a text resource, gives each pair its own AudioSource on one shared
 * speaker object, and plays clips by id at a point on the game plane. Init must run before the
 * other calls: it resets the static clips and playing lists that the rest share. Play adds a clip
 * to the playing list, and Update drops sources that have ended and sets each remaining volume by
 * how far the clip is from the listener. StopAll stops every listed source and empties the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AudioTestSpace
{
	public class AudioClipInfo
	{
		public string id;
		public AudioSource source;
		public Vector2 position; // where it plays on the game plane
	}

	public static class AudioManager
	{
		// Sounds fade with distance from the listener and are silent this far away.
		const float hearingDistance = 100f;

		static List<AudioClipInfo> clips = new List<AudioClipInfo>();
		static List<AudioClipInfo> playing = new List<AudioClipInfo>();

		// Reads the configuration text file: one clip a line, its id and the clip to play.
		public static void Init(string configName)
		{
			clips.Clear();
			playing.Clear();
			GameObject speaker = new GameObject("AudioManager");
			foreach (string line in Resources.Load<TextAsset>(configName).text.Split('\n'))
			{
				string[] parts = line.Split(new[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
				// Blank lines and lines with a single word are skipped, and any words after the
				// second are ignored.
				if (parts.Length < 2)
					continue;
				AudioClipInfo info = new AudioClipInfo();
				info.id = parts[0];
				info.source = speaker.AddComponent<AudioSource>();
				info.source.clip = Resources.Load<AudioClip>(parts[1]);
				clips.Add(info);
			}
		}

		public static int audioClipCount { get { return clips.Count; } }

		public static AudioClipInfo GetAudioClip(int index)
		{
			return index >= 0 && index < clips.Count ? clips[index] : null;
		}

		public static void Play(string id, Vector2 position)
		{
			AudioClipInfo info = clips.Find(clip => clip.id == id);
			if (info == null)
			{
				Debug.LogError("Unknown audio clip: " + id);
				return;
			}
			info.position = position;
			info.source.Play();
			// Playing a clip that is already listed restarts it at the new position without adding
			// a second entry.
			if (!playing.Contains(info))
				playing.Add(info);
		}

		public static void StopAll()
		{
			foreach (AudioClipInfo info in playing)
				info.source.Stop();
			playing.Clear();
		}

		public static void Update(Vector2 listenerPosition, float volume)
		{
			// Ended sources are removed first, so volumes are only set for clips that still sound,
			// and the debug list shows only those.
			playing.RemoveAll(info => !info.source.isPlaying);
			// Volume falls off linearly and stops at zero, for example 0.75 of the given volume at
			// distance 25 and 0 at distance 100 or more.
			foreach (AudioClipInfo info in playing)
				info.source.volume = volume * Math.Max(0f, 1f - Vector2.Distance(info.position, listenerPosition) / hearingDistance);
		}

		public static void OnGuiDebug()
		{
			for (int i = 0; i < playing.Count; i++)
				GUI.Label(new Rect(220, 20 * i, 300, 20), "Playing: " + playing[i].id + " volume " + playing[i].source.volume.ToString("0.00"));
		}
	}
}
