// The example that does Unity's part: it registers the scenes, loads the menu (or the scene --scene
// names) and runs the game at 30 frames a second of game time, taking touches, clicks, keys and
// contacts as text commands, one a line, from standard input until the input ends or the game quits.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		// Setting the invariant culture on both the current and the default thread culture makes
		// float.Parse and ToString use a dot as the decimal separator on any machine. Commands
		// such as "wait 0.5" and the printed times depend on this.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		string screen = "1280x720";
		int scene = 0;
		// The loop stops one short of the end, so every flag it reads has a value after it. A flag
		// given last with no value is ignored, and when a flag is repeated the last value wins.
		for (int i = 0; i + 1 < args.Length; i++)
		{
			if (args[i] == "--screen") screen = args[i + 1];
			if (args[i] == "--scene") scene = int.Parse(args[i + 1]);
			if (args[i] == "--controls") Scenes.controls = args[i + 1];
		}
		// Only an absent flag (null), "halves" or "areas" passes. Anything else exits with code 2
		// before any scene is built.
		if (Scenes.controls != null && Scenes.controls != "halves" && Scenes.controls != "areas")
		{
			Console.Error.WriteLine("--controls takes halves or areas");
			return 2;
		}
		// The value must have the form WIDTHxHEIGHT, so "1280x720" gives 1280 and 720. A value
		// with no x leaves size with one element, and size[1] then throws.
		string[] size = screen.Split('x');
		EngineHost.SetScreen(int.Parse(size[0]), int.Parse(size[1]));
		// Registration has to come first, because LoadScene looks up the builder registered for
		// the index.
		Scenes.Register();
		EngineHost.LoadScene(scene);
		// One frame runs before any input is read, so the loaded scene has started by the time the
		// first command runs.
		EngineHost.Frame();
		string line;
		// The quit check comes before ReadLine, so no further line is read once the game has asked
		// to quit.
		while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0) continue;
			// Each command is echoed with "> " so that the output after it can be matched to the
			// command.
			Console.WriteLine("> " + line.Trim());
			// Any exception from a command, such as a bad number, too few words or an unknown
			// object, prints as "? message" and the next line is still read.
			try { Run(line.Trim()); }
			catch (Exception e) { Console.WriteLine("? " + e.Message); }
		}
		if (EngineHost.QuitRequested) Console.WriteLine("(the game quit)");
		return 0;
	}

	static void Wait(float seconds)
	{
		// Seconds are rounded to whole frames. At 30 frames a second, "wait 1" runs 30 frames and
		// "wait 0.01" rounds to 0 and runs none.
		for (int n = (int)Math.Round(seconds / EngineHost.FrameLength); n > 0 && !EngineHost.QuitRequested; n--) EngineHost.Frame();
	}

	/// <summary>
	/// Each touch gets its own frame, so the game sees every phase in a separate update.
	/// </summary>
	static void Touch(float x, float y, TouchPhase phase, int finger = 0)
	{
		EngineHost.Touch(x, y, phase, finger);
		EngineHost.Frame();
	}

	/// <summary>
	/// EngineHost.Find returns null for an unknown name; this throws instead, so Main's catch can
	/// report the name.
	/// </summary>
	static GameObject Find(string name)
	{
		GameObject go = EngineHost.Find(name);
		if (go == null) throw new ArgumentException("no object named " + name);
		return go;
	}

	static void Run(string line)
	{
		// w[0] is the command. rest keeps everything after it with its inner spaces, so click and
		// show can take names that contain spaces.
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string rest = line.Substring(w[0].Length).Trim();
		switch (w[0])
		{
			case "wait":
				Wait(float.Parse(w[1]));
				break;
			case "click":
				// Objects that carry UIImageButton or ButtonController are clicked through
				// UICamera. Any other name, including one that no object has, is treated as the
				// label of an immediate-mode GUI button. A frame follows either path.
				GameObject button = EngineHost.Find(rest);
				if (button != null && (button.GetComponent<UIImageButton>() != null || button.GetComponent<ButtonController>() != null))
				{
					if (!UICamera.Click(button)) Console.WriteLine(rest + " is not clickable now");
				}
				else EngineHost.ClickGuiButton(rest);
				EngineHost.Frame();
				break;
			case "touch":
				// The phase name is matched without regard to case, so "moved" works. The finger
				// defaults to 0.
				Touch(float.Parse(w[1]), float.Parse(w[2]), (TouchPhase)Enum.Parse(typeof(TouchPhase), w[3], true), w.Length > 4 ? int.Parse(w[4]) : 0);
				break;
			case "tap":
				Touch(float.Parse(w[1]), float.Parse(w[2]), TouchPhase.Began);
				Touch(float.Parse(w[1]), float.Parse(w[2]), TouchPhase.Ended);
				break;
			case "hold":
				Touch(float.Parse(w[1]), float.Parse(w[2]), TouchPhase.Began);
				// hold runs Began, then round(S / FrameLength) Stationary frames, then Ended.
				// "hold 100 200 1" at 30 frames a second spans 32 frames.
				for (int n = (int)Math.Round(float.Parse(w[3]) / EngineHost.FrameLength); n > 0; n--) Touch(float.Parse(w[1]), float.Parse(w[2]), TouchPhase.Stationary);
				Touch(float.Parse(w[1]), float.Parse(w[2]), TouchPhase.Ended);
				break;
			case "swipe":
				// swipe takes four frames: Began at the start, Moved at the midpoint, Moved at the
				// end and Ended at the end. "swipe 100 300 500 300" passes through 300,300.
				float x1 = float.Parse(w[1]), y1 = float.Parse(w[2]), x2 = float.Parse(w[3]), y2 = float.Parse(w[4]);
				Touch(x1, y1, TouchPhase.Began);
				Touch((x1 + x2) / 2, (y1 + y2) / 2, TouchPhase.Moved);
				Touch(x2, y2, TouchPhase.Moved);
				Touch(x2, y2, TouchPhase.Ended);
				break;
			case "key":
				// The key counts as released only when the third word is exactly "up"; any other
				// case is a press.
				EngineHost.Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true), w.Length > 2 && w[2] == "up");
				EngineHost.Frame();
				break;
			case "hit":
				EngineHost.Collide(Find(w[1]), Find(w[2]));
				EngineHost.Frame();
				break;
			case "enter":
				EngineHost.Trigger(Find(w[1]), Find(w[2]));
				EngineHost.Frame();
				break;
			case "send":
				// The words after the method name are joined back with single spaces into one
				// argument. With no such words, the argument is null.
				Send(Find(w[1]), w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null);
				EngineHost.Frame();
				break;
			case "show":
				if (w.Length > 1) ShowObject(Find(rest)); else Show();
				break;
			default:
				Console.WriteLine("? commands: wait S | click NAME | touch X Y PHASE [FINGER] | tap X Y | hold X Y S | swipe X1 Y1 X2 Y2 | key NAME [up] | hit NAME OTHER | enter NAME OTHER | send NAME METHOD [ARG] | show [NAME]");
				break;
		}
	}

	/// <summary>Sends a message as a scene script or a button would, the argument turned into the type
	/// of the receiving method's parameter.</summary>
	static void Send(GameObject go, string method, string arg)
	{
		// With no argument the message is sent bare. Otherwise the first MonoBehaviour, in
		// Components order, that has a public or non-public method of this name with exactly one
		// parameter decides the type the text is turned into.
		if (arg == null) { go.SendMessage(method); return; }
		MethodInfo m = EngineHost.Components(go).OfType<MonoBehaviour>()
			.Select(c => c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			.FirstOrDefault(x => x != null && x.GetParameters().Length == 1);
		if (m == null) throw new ArgumentException(go.name + " has no " + method + " taking a value");
		go.SendMessage(method, Parse(arg, m.GetParameters()[0].ParameterType));
	}

	static object Parse(string text, Type type)
	{
		// Enums ignore case. Vectors take "x,y[,z]", so "1,2" becomes (1,2,0) and is narrowed to a
		// Vector2 when that is the parameter type. Colours take "r,g,b[,a]", with alpha 1 when it
		// is left out.
		if (type.IsEnum) return Enum.Parse(type, text, true);
		if (type == typeof(Vector3) || type == typeof(Vector2))
		{
			float[] v = text.Split(',').Select(float.Parse).ToArray();
			Vector3 p = new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0);
			return type == typeof(Vector3) ? (object)p : (Vector2)p;
		}
		if (type == typeof(Color))
		{
			float[] c = text.Split(',').Select(float.Parse).ToArray();
			return new Color(c[0], c[1], c[2], c.Length > 3 ? c[3] : 1);
		}
		if (type == typeof(string)) return text;
		// Texture parameters get a new blank placeholder texture with the given name, not an
		// existing asset.
		if (typeof(Texture).IsAssignableFrom(type)) return Scenes.Art(text);
		return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	static void Show()
	{
		// Lists the scene index and clock, then every UIWidget on active objects, then each
		// immediate-mode GUI draw with newlines escaped so it stays on one line. Line pairs print
		// only when there are any.
		Console.WriteLine("scene " + Application.loadedLevel + ", time " + Time.time.ToString("0.0") + " s, timeScale " + Time.timeScale);
		Console.WriteLine("widgets:");
		foreach (GameObject go in EngineHost.Objects.Where(g => g.activeInHierarchy))
		{
			foreach (UIWidget widget in EngineHost.Components(go).OfType<UIWidget>())
			{
				var sprite = widget as UISprite;
				var texture = widget as UITexture;
				Console.WriteLine("  " + go.name + (sprite != null ? " sprite=" + sprite.spriteName + " fill=" + Format(sprite.fillAmount) : "")
					+ (texture != null ? " texture=" + Format(texture.mainTexture) : "") + " alpha=" + Format(widget.alpha));
			}
		}
		Console.WriteLine("GUI:");
		foreach (GUI.Drawn d in EngineHost.Drawn) Console.WriteLine("  " + d.ToString().Replace("\n", "\\n") + " alpha=" + Format(d.color.a));
		if (EngineHost.Lines.Count > 0) Console.WriteLine("lines: " + string.Join(", ", EngineHost.Lines.Select(l => l.Key + "-" + l.Value)));
	}

	static void ShowObject(GameObject go)
	{
		Transform t = go.transform;
		Console.WriteLine(go.name + " active=" + go.activeInHierarchy + " (self " + go.activeSelf + ") tag=" + go.tag
			+ " position=" + t.position + " rotation=" + t.eulerAngles + " scale=" + t.localScale);
		foreach (Component c in EngineHost.Components(go))
		{
			// The Transform is skipped because its position, rotation and scale are already in the
			// header line.
			if (c is Transform) continue;
			Console.WriteLine("  " + c.GetType().Name + ":");
			// Public static fields are included too; they are read with a null target.
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
				Console.WriteLine("    " + f.Name + " = " + Format(f.GetValue(f.IsStatic ? null : c)));
		}
	}

	static string Format(object v)
	{
		if (v == null) return "null";
		// A UnityEngine.Object is tested through its bool conversion, so a destroyed object prints
		// "null" rather than its name.
		if (v is UnityEngine.Object) return ((UnityEngine.Object)v) ? ((UnityEngine.Object)v).name : "null";
		// Floats keep at most three decimals: 0.5 prints "0.5" and 1/3 prints "0.333".
		if (v is float) return ((float)v).ToString("0.###", CultureInfo.InvariantCulture);
		// The string check must come before the IEnumerable check; a string is enumerable and
		// would otherwise print as a list of characters.
		if (v is string) return "\"" + v + "\"";
		if (v is IEnumerable) return "[" + string.Join(", ", ((IEnumerable)v).Cast<object>().Select(Format)) + "]";
		return v.ToString();
	}
}
