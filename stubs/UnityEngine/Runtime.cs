// Stand-in for Unity's runtime services: Time, Input, Screen, Application, Debug, GUI, Resources,
// PlayerPrefs, Handheld, the yield instructions and the inspector attributes. The host sets the
// screen, the frame's input and the data folders through EngineHost and these classes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		/// <summary>Game time: frames add deltaTime, which follows timeScale, so 0 freezes it.</summary>
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static int frameCount { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
		public int tapCount;
	}

	public enum KeyCode { None, Space, Escape, LeftArrow, RightArrow }

	public static class Input
	{
		internal static readonly List<Touch> pendingTouches = new List<Touch>();
		internal static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>(), pendingKeysUp = new HashSet<KeyCode>();
		static Touch[] touches = new Touch[0];
		static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

		internal static void Clear() { touches = new Touch[0]; down.Clear(); up.Clear(); }
		internal static void NextFrame()
		{
			touches = pendingTouches.ToArray();
			down = new HashSet<KeyCode>(pendingKeys);
			up = new HashSet<KeyCode>(pendingKeysUp);
			pendingTouches.Clear(); pendingKeys.Clear(); pendingKeysUp.Clear();
		}

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		/// <summary>"Horizontal" is -1 with the left arrow down this frame, 1 with the right one.</summary>
		public static float GetAxis(string axis)
		{
			// Any axis other than Horizontal gives 0, where Unity throws for one that is not
			// defined. Only keys pressed this frame count, with no smoothing, where Unity reads
			// held keys and eases the value.
			if (axis != "Horizontal") return 0;
			return (down.Contains(KeyCode.RightArrow) ? 1 : 0) - (down.Contains(KeyCode.LeftArrow) ? 1 : 0);
		}
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
	}

	public enum RuntimePlatform { LinuxPlayer }

	public sealed class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		/// <summary>
		/// Always LinuxPlayer, unlike Unity, which reports the platform it runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static bool isPlaying { get { return true; } }
		/// <summary>The folder that holds Resources/: the program's own folder unless the host sets it.</summary>
		public static string dataPath = AppContext.BaseDirectory;
		/// <summary>Where PlayerPrefs keeps its file.</summary>
		public static string persistentDataPath = Path.Combine(AppContext.BaseDirectory, "persistent");

		public static void LoadLevel(int index) { EngineHost.LoadScene(index); }
		public static AsyncOperation LoadLevelAsync(int index)
		{
			var op = new AsyncOperation();
			EngineHost.RequestLoad(index, op);
			return op;
		}
		public static void Quit() { EngineHost.Quit(); }
		public static void CancelQuit() { EngineHost.quitCancelled = true; }
		/// <summary>
		/// Only logs the address; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
	}

	public static class Handheld
	{
		/// <summary>
		/// Only logs; Unity vibrates the device.
		/// </summary>
		public static void Vibrate() { Debug.Log("Vibrate"); }
	}

	public static class Debug
	{
		internal static readonly List<KeyValuePair<Vector3, Vector3>> lines = new List<KeyValuePair<Vector3, Vector3>>();

		public static void Log(object message)
		{
			string text = message == null ? "Null" : message.ToString();
			EngineHost.Log.Add(text);
			Console.WriteLine(text);
		}
		public static void LogError(object message)
		{
			string text = "Error: " + message;
			EngineHost.Errors.Add(text);
			EngineHost.Log.Add(text);
			Console.WriteLine(text);
		}
		/// <summary>
		/// The color is ignored and the segment is only stored, where Unity draws it in the Scene
		/// view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { lines.Add(new KeyValuePair<Vector3, Vector3>(start, end)); }
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public static class GUI
	{
		public sealed class Drawn
		{
			public string kind, text;
			public Rect rect;
			public Texture texture;
			public Color color;
			public Matrix4x4 matrix;
			public override string ToString() { return kind + " " + rect + " " + (texture != null ? texture.name : "\"" + text + "\""); }
		}

		internal static readonly List<Drawn> drawn = new List<Drawn>();
		internal static string pendingClick;
		public static Matrix4x4 matrix;
		public static Color color;
		public static int depth;

		internal static void Reset() { matrix = Matrix4x4.identity; color = Color.white; depth = 0; }
		static void Add(string kind, Rect r, string text, Texture texture)
		{
			drawn.Add(new Drawn { kind = kind, rect = r, text = text, texture = texture, color = color, matrix = matrix });
		}

		public static void Label(Rect position, string text, GUIStyle style) { Add("Label", position, text, null); }
		/// <summary>True when the host clicked the button of this text for this frame.</summary>
		public static bool Button(Rect position, string text)
		{
			Add("Button", position, text, null);
			if (pendingClick != text) return false;
			pendingClick = null;
			return true;
		}
		public static void DrawTexture(Rect position, Texture image) { Add("Texture", position, null, image); }
	}

	public static class Resources
	{
		/// <summary>Reads Resources/&lt;path&gt;.txt beside the program; null when there is none.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Path.Combine(Application.dataPath, "Resources", path + ".txt");
			// Only TextAsset loads, from a .txt file, and any other type gives null; Unity loads
			// any asset type.
			if (systemTypeInstance != typeof(TextAsset) || !File.Exists(file)) return null;
			return new TextAsset(File.ReadAllText(file)) { name = path };
		}
	}

	/// <summary>Kept in a file under Application.persistentDataPath, read at first use and written by Save.</summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> values;
		static string prefsFile { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(prefsFile))
					foreach (string line in File.ReadAllLines(prefsFile))
					{
						int eq = line.IndexOf('=');
						if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
					}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string v;
			return Values.TryGetValue(key, out v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}
		public static float GetFloat(string key, float defaultValue = 0)
		{
			string v;
			return Values.TryGetValue(key, out v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}
		public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { Values[key] = value.ToString("R", CultureInfo.InvariantCulture); }
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(prefsFile, Values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
	public sealed class HideInInspector : Attribute { }
	public sealed class ExecuteInEditMode : Attribute { }
	public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
