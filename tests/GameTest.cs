// Test helpers: each test starts a new program (the game's statics cleared, a fresh engine world,
// its own PlayerPrefs folder) on the example's scenes, and plays it with the player's input.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	readonly string data = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Application.persistentDataPath = data;
		Scenes.controls = null;
		Scenes.Register();
		OnScreen(1280, 720);
	}

	/// <summary>Starts the program anew on a screen of this size.</summary>
	protected static void OnScreen(int width, int height)
	{
		EngineHost.SetScreen(width, height);
		Restart();
	}

	public void Dispose()
	{
		if (Directory.Exists(data)) Directory.Delete(data, true);
	}

	/// <summary>Ends the program and starts it again on the same saved data: the statics of the game's
	/// classes go back to their defaults and the menu scene is loaded.</summary>
	protected static void Restart()
	{
		foreach (Type t in typeof(HUD).Assembly.GetTypes())
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		EngineHost.Reset();
		EngineHost.LoadScene(0);
		EngineHost.Frame();
	}

	protected static void Frame() { EngineHost.Frame(); }
	protected static void Wait(float seconds)
	{
		for (int n = (int)Math.Round(seconds / EngineHost.FrameLength); n > 0; n--) EngineHost.Frame();
	}

	protected static GameObject Obj(string name)
	{
		GameObject go = EngineHost.Find(name);
		Assert.True(go != null, "no object " + name);
		return go;
	}
	protected static T Get<T>(string name) where T : Component { return Obj(name).GetComponent<T>(); }
	protected static bool Active(string name) { GameObject go = EngineHost.Find(name); return go != null && go.activeInHierarchy; }
	protected static string Sprite(string name) { return Get<UISprite>(name).spriteName; }

	/// <summary>Clicks an NGUI button as UICamera does and runs a frame; false if it could not be clicked.</summary>
	protected static bool Click(string name)
	{
		bool sent = UICamera.Click(Obj(name));
		Frame();
		return sent;
	}
	protected static void Touch(float x, float y, TouchPhase phase, int finger = 0)
	{
		EngineHost.Touch(x, y, phase, finger);
		Frame();
	}
	protected static void Tap(float x, float y)
	{
		Touch(x, y, TouchPhase.Began);
		Touch(x, y, TouchPhase.Ended);
	}
	protected static void Swipe(float x1, float y1, float x2, float y2)
	{
		Touch(x1, y1, TouchPhase.Began);
		Touch(x2, y2, TouchPhase.Moved);
		Touch(x2, y2, TouchPhase.Ended);
	}
	protected static void Key(KeyCode key, bool up = false)
	{
		EngineHost.Key(key, up);
		Frame();
	}
	/// <summary>The texts of the labels drawn in the last frame.</summary>
	protected static string[] Labels() { return EngineHost.Drawn.Where(d => d.kind == "Label").Select(d => d.text).ToArray(); }
	protected static bool Logged(string text) { return EngineHost.Log.Any(l => l.Contains(text)); }

	/// <summary>From the title to the world carousel, the cinematic already seen.</summary>
	protected static void ToWorlds()
	{
		PlayerProfile.showedCinematic = true;
		Assert.True(Click("playButton"));
		Wait(0.6f);
	}
	/// <summary>Taps the focused card in the middle of the screen and waits for the level list.</summary>
	protected static void ToLevels()
	{
		ToWorlds();
		Tap(Screen.width / 2, Screen.height / 2);
		Wait(2);
	}
	/// <summary>Starts a level through the loader, as LEVEL_n does, and waits for the goals.</summary>
	protected static void ToGoals(int world = 0, int level = 0)
	{
		GlobalSettings.worldSelected = world;
		GlobalSettings.levelSelected = level;
		Get<Loader>("PlayerProfile").LoadGame();
		Frame();
		Wait(2.6f);
	}
	/// <summary>READY, the countdown, and the controls tip closed: play is on.</summary>
	protected static void Play(int world = 0, int level = 0)
	{
		ToGoals(world, level);
		Assert.True(Click("readyButton"));
		Wait(3.2f);
		if (Active("okButton")) Click("okButton");
	}
	/// <summary>The screen point (origin at the bottom left) in the middle of a GUI-space rect.</summary>
	protected static Vector2 Middle(Rect r) { return new Vector2(r.x + r.width / 2, Screen.height - (r.y + r.height / 2)); }
}
