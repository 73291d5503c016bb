// Stand-in for the Unity engine, which is not here: only the members this project calls, and a
// player that builds the scene and runs its frames from standard input. Nothing is rendered or
// heard: Debug, GUI.Button and GUI.Label print what they are given, and an AudioSource records
// play, stop and volume.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Component : Object
	{
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component
	{
		public bool useGUILayout = true;
	}

	public class GameObject : Object
	{
		List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Player.scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name)
		{
			return Player.scene.Find(o => o.name == name);
		}

		// Calls the method of that name, public or not, on each of the object's components.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public struct Vector2
	{
		public float x, y;
		public static readonly Vector2 zero = new Vector2(0, 0);

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static float Distance(Vector2 a, Vector2 b)
		{
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public static class GUI
	{
		internal static string click;

		public static bool Button(Rect position, string text)
		{
			Console.WriteLine("[" + text + "]");
			return text == click;
		}

		public static void Label(Rect position, string text)
		{
			Console.WriteLine(text);
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public static class Resources
	{
		// Loads the asset at that path, with any extension, from the Resources folder beside the
		// program; null when there is none.
		public static T Load<T>(string path) where T : Object, new()
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*") : new string[0];
			if (files.Length == 0)
				return null;
			T asset = new T();
			asset.name = Path.GetFileName(path);
			if (asset is TextAsset)
				(asset as TextAsset).text = File.ReadAllText(files[0]);
			return asset;
		}
	}

	// Calls the static methods of a Java class, here the stand-in class of the same full name.
	public class AndroidJavaClass
	{
		Type javaClass;

		public AndroidJavaClass(string className)
		{
			javaClass = Type.GetType(className);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			CallStatic<object>(methodName, args);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return (T)javaClass.GetMethod(methodName).Invoke(null, args);
		}
	}

	// The program's start: builds the scene, calls each component's Start, then runs one frame for
	// each line of standard input; a line that names a GUI button clicks it in that frame.
	public static class Player
	{
		internal static List<GameObject> scene = new List<GameObject>();
		static Queue<string[]> messages = new Queue<string[]>();
		static int frame;

		public static void Main()
		{
			Start();
			string line;
			while ((line = Console.ReadLine()) != null)
				Frame(line);
		}

		public static void Start()
		{
			scene.Clear();
			messages.Clear();
			frame = 0;
			new GameObject("Game").AddComponent<CrimeCoast.Game>();
			new GameObject("AudioTest").AddComponent<AudioTest>();
			new GameObject("SmsPlugin").AddComponent<SmsPlugin>();
			Each("Start");
		}

		// Messages sent by native plug-ins reach their objects at the start of the next frame.
		public static void UnitySendMessage(string objectName, string methodName, string message)
		{
			messages.Enqueue(new[] { objectName, methodName, message });
		}

		public static void Frame(string click)
		{
			click = click.Trim();
			Console.WriteLine("--- frame " + ++frame + (click == "" ? "" : " (click: " + click + ")"));
			while (messages.Count > 0)
			{
				string[] message = messages.Dequeue();
				GameObject target = GameObject.Find(message[0]);
				if (target != null)
					target.SendMessage(message[1], message[2]);
			}
			Each("Update");
			GUI.click = click;
			Each("OnGUI");
			GUI.click = null;
		}

		static void Each(string methodName)
		{
			foreach (GameObject gameObject in scene.ToArray())
				gameObject.SendMessage(methodName);
		}
	}
}
