// Builds the scenes as the Unity editor would hold them: scene 0 is the menu, scenes 1 to 4 the
// worlds, scene 5 the interstitial ad demo. Inspector values are the example's own; art and sound
// are blank named placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>The touch scheme the worlds get beside the touch zones: "halves" (GestureControl),
	/// "areas" (GesturesProvider), or null for the touch zones alone.</summary>
	public static string controls;

	public static void Register()
	{
		// Scenes 1 to 4 share one builder, so every world has the same layout. Scene 5 is a single
		// object carrying InterstitialAdDemo.
		EngineHost.RegisterScene(0, Menu);
		for (int world = 1; world <= 4; world++) EngineHost.RegisterScene(world, World);
		EngineHost.RegisterScene(5, () => Add<InterstitialAdDemo>(Make("InterstitialAdDemo")));
	}

	static GameObject Make(string name, Transform parent = null, string tag = null)
	{
		var go = new GameObject(name);
		// The tag is set before parenting. A null parent leaves the object at the root of the
		// scene.
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.parent = parent;
		return go;
	}

	/// <summary>
	/// Textures get a name so that show and Format can print it. The method is internal because
	/// Program.Parse uses it for texture arguments.
	/// </summary>
	internal static Texture2D Art(string name, int width = 64, int height = 64) { return new Texture2D(width, height) { name = name }; }
	static AudioClip Sound(string name) { return new AudioClip { name = name }; }

	static T Add<T>(GameObject go, Action<T> set = null) where T : Component
	{
		// The setter runs right after AddComponent and before the caller wires anything else.
		// Because the component is returned, calls can nest inside other setters.
		T c = go.AddComponent<T>();
		if (set != null) set(c);
		return c;
	}

	/// <summary>A button as NGUI builds one: UIImageButton, a child UISprite and a ButtonController
	/// that sends its type to the controller.</summary>
	static UIImageButton Button(string name, Transform panel, TypeButton type, GameObject controller)
	{
		GameObject go = Make(name, panel);
		// The background sprite's name is the button's name.
		Add<UISprite>(Make(name + "Background", go.transform), s => s.spriteName = name);
		Add<ButtonController>(go, b => { b.type = type; b.controller = controller; });
		// UIImageButton and ButtonController sit on the same object, which is what Program's click
		// command checks for.
		return Add<UIImageButton>(go);
	}

	/// <summary>Makes a widget in the panel for every widget field of the manager whose name ends in
	/// "Manager" (an array gets one widget an element), names it after the field and fills the field.</summary>
	static void Widgets(Component manager, Transform panel, Func<string, Type, Component> make)
	{
		// Type.GetFields() with no arguments returns public fields only. The Replace removes every
		// "Manager" in the name, so "baconLevel1Manager" becomes "baconLevel1"; "fingerSprite"
		// keeps its name.
		foreach (FieldInfo f in manager.GetType().GetFields())
		{
			if (!f.Name.EndsWith("Manager") && f.Name != "fingerSprite") continue;
			string name = f.Name.Replace("Manager", "");
			Type type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			if (!typeof(MonoBehaviour).IsAssignableFrom(type)) continue;
			// For a single field, a null result from make leaves the field as it was.
			if (!f.FieldType.IsArray)
			{
				Component c = make(name, type);
				if (c != null) f.SetValue(manager, c);
				continue;
			}
			// The element count comes from the array already in the field, so the caller must size
			// it first; a null array field throws here. Elements are named name_1 to name_n, and a
			// null result is stored as a null element.
			Array items = Array.CreateInstance(type, ((Array)f.GetValue(manager)).Length);
			for (int i = 0; i < items.Length; i++) items.SetValue(make(name + "_" + (i + 1), type), i);
			f.SetValue(manager, items);
		}
	}

	static Component Widget(string name, Type type, Transform panel, Dictionary<string, TypeButton> buttons, GameObject controller)
	{
		// Button fields look up their TypeButton by widget name; a name missing from the
		// dictionary throws KeyNotFoundException.
		if (type == typeof(UIImageButton)) return Button(name, panel, buttons[name], controller);
		GameObject go = Make(name, panel);
		Component c = go.AddComponent(type);
		// Every sprite whose name starts with "level" shares the sprite name "sublevel". Other
		// sprites and all textures are named after the widget.
		if (c is UISprite) ((UISprite)c).spriteName = name.StartsWith("level") ? "sublevel" : name;
		if (c is UITexture) ((UITexture)c).mainTexture = Art(name);
		return c;
	}

	public static void Menu()
	{
		GameObject profile = Make("PlayerProfile", null, "PlayerProfile");
		Add<PlayerProfile>(profile);
		Add<AnalyticsEvents>(profile);
		Loader loader = Add<Loader>(profile, l =>
		{
			l.animationSpeed1 = 0.1f;
			l.animationSpeed2 = 0.5f;
			l.noseFrames = new[] { "nose1", "nose2", "nose3" };
			// The loader's camera and its two sprites are children of the PlayerProfile object.
			l.activeCamera = Add<Camera>(Make("LoaderCamera", profile.transform));
			l.load = Add<UISprite>(Make("load", profile.transform), s => s.spriteName = "load");
			l.nose = Add<UISprite>(Make("nose", profile.transform), s => s.spriteName = "nose1");
		});

		GameObject menuObject = Make("MainMenu", null, "MainMenu");
		Add<AudioSource>(menuObject);
		Add<GlobalSettings>(menuObject, g => g.totalWorlds = 4);
		MainMenu menu = Add<MainMenu>(menuObject, m =>
		{
			m.speedAlpha = 1;
			m.highScoreTextZ10 = new GUIStyle { fontSize = 24 };
			m.highScoreTextQ10 = new GUIStyle { fontSize = 18 };
			m.privacyPolicyURL = "https://example.org/privacy";
		});
		// The back-references are assigned here because GlobalSettings and Loader were added
		// before MainMenu existed.
		menuObject.GetComponent<GlobalSettings>().menu = menu;
		loader.menu = menu;
		WorldSelectorMenu selector = Add<WorldSelectorMenu>(menuObject, s =>
		{
			s.leftRotation = new Vector3(0, -30, 0);
			s.rightRotation = new Vector3(0, 30, 0);
			s.mainScaleZ10 = s.mainScaleQ10 = Vector3.one;
			s.secondScaleZ10 = s.secondScaleQ10 = Vector3.one * 0.7f;
			s.selectedScaleZ10 = s.selectedScaleQ10 = Vector3.one * 1.3f;
			s.incrementZ10 = 300;
			s.incrementQ10 = 250;
			s.minSwipeDistance = 50;
			s.woosh = Sound("woosh");
		});
		InstructionsMainMenu instructions = Add<InstructionsMainMenu>(menuObject, s =>
		{
			s.leftRotation = new Vector3(0, -30, 0);
			s.rightRotation = new Vector3(0, 30, 0);
			s.mainScaleZ10 = s.mainScaleQ10 = Vector3.one;
			s.secondScaleZ10 = s.secondScaleQ10 = Vector3.one * 0.7f;
			s.incrementZ10 = 300;
			s.incrementQ10 = 250;
			s.minSwipeDistance = 50;
			s.woosh = Sound("woosh");
		});

		GameObject panel = Make("Panel", menuObject.transform);
		// The menu panel loads the Android 16:9 layout. It is deactivated right away, so its
		// widgets start hidden.
		Add<GUIElementsManager>(panel, g => { g.currentPlatform = g.platformToLoad = Platform.ANDROID; g.currentModel = g.modelToLoad = Model.AR16_9; });
		panel.SetActive(false);
		BB10MenuManager manager = Add<BB10MenuManager>(menuObject, b =>
		{
			b.panel = panel;
			b.menu = menu;
			b.loader = loader;
			b.selector = selector;
			b.instructionMenu = instructions;
			// Widgets reads these lengths: six bacon arrays of 3 sprites each, 4 instruction
			// textures and 4 world buttons.
			b.baconLevel1Manager = new UISprite[3]; b.baconLevel2Manager = new UISprite[3]; b.baconLevel3Manager = new UISprite[3];
			b.baconLevel4Manager = new UISprite[3]; b.baconLevel5Manager = new UISprite[3]; b.baconLevel6Manager = new UISprite[3];
			b.instructionTexturesManager = new UITexture[4];
			b.worldButtonsManager = new UITexture[4];
		});
		var buttons = new Dictionary<string, TypeButton>
		{
			{ "playButton", TypeButton.PLAY }, { "soundOnButton", TypeButton.SOUND }, { "soundOffButton", TypeButton.SOUND },
			{ "returnButton", TypeButton.RETURN }, { "helpButton", TypeButton.HELP }, { "privacyPolicyButton", TypeButton.PRIVACY_POLICY },
			{ "okButton", TypeButton.OK },
		};
		// LEVEL_1 + (i - 1) relies on LEVEL_1 to LEVEL_6 being consecutive enum values, so
		// level3Button gets LEVEL_1 + 2.
		for (int i = 1; i <= 6; i++) buttons["level" + i + "Button"] = TypeButton.LEVEL_1 + (i - 1);
		Widgets(manager, panel.transform, (name, type) =>
		{
			// Fields named nose or load get no widget and keep their current value.
			if (name == "nose" || name == "load") return null;
			Component c = Widget(name, type, panel.transform, buttons, menuObject);
			if (name.StartsWith("worldButtons"))
			{
				// The number after "worldButtons_" picks the world: "worldButtons_3" gives
				// WORLD_3. Any number other than 1 to 3 maps to WORLD_4.
				int world = int.Parse(name.Substring("worldButtons_".Length));
				Add<ButtonController>(c.gameObject, b =>
				{
					b.type = world == 1 ? TypeButton.WORLD_1 : world == 2 ? TypeButton.WORLD_2 : world == 3 ? TypeButton.WORLD_3 : TypeButton.WORLD_4;
					b.controller = menuObject;
					b.blockedTexture = Art("blocked");
				});
				Add<WorldAnimation>(c.gameObject, w =>
				{
					// The cast holds because worldButtonsManager is a UITexture array, so Widget
					// created a UITexture for it.
					w.worldAloneSprite = (UITexture)c;
					w.postalBack = Art("postalBack");
					w.speedRotation = 0.5f;
					w.controller = menuObject;
				});
			}
			if (name.StartsWith("instructionTextures")) Add<InstructionAnimation>(c.gameObject);
			if (name == "gamePad") Add<TweenAlpha>(c.gameObject);
			if (name == "cinematic1")
			{
				Add<Animation>(c.gameObject);
				Add<CinematicFrame>(c.gameObject);
			}
			// The level screen's widgets start hidden; DrawLevels shows them.
			if (name.StartsWith("level") || name.StartsWith("bacon")) c.gameObject.SetActive(false);
			return c;
		});
		// gamePadButton is made outside Widgets, so no manager field refers to it; it only sits in
		// the panel.
		Button("gamePadButton", panel.transform, TypeButton.GAME_PAD, menuObject);

		GameObject applifier = Make("ApplifierImpact", null, "ApplifierImpact");
		Add<ApplifierImpactMobile>(applifier, a => a.gameId = "16030");
		Add<ApplifierLauncher>(applifier);
		Add<AdBlackBerryLauncher>(Make("AdBlackBerryLauncher"));
		Tutorial(menuObject);
	}

	/// <summary>The instruction pages and their NEXT buttons, under a Tutorial child of the owner that
	/// gets Instructions and the buttons' presses.</summary>
	static void Tutorial(GameObject owner)
	{
		// The pages and NEXT buttons are children of the Tutorial object. Instructions goes on the
		// owner itself, and the buttons report their presses to the owner.
		GameObject tutorial = Make("Tutorial", owner.transform);
		Func<string, bool, UISprite> page = (name, animated) =>
		{
			GameObject go = Make(name, tutorial.transform);
			if (animated) Add<Animation>(go);
			return Add<UISprite>(go, s => s.spriteName = name);
		};
		Add<Instructions>(owner, i =>
		{
			// Five pages are made for each layout. Only the arrows and the fingers get an
			// Animation.
			i.instructionsZ10 = Enumerable.Range(1, 5).Select(n => page("pageZ10_" + n, false)).ToArray();
			i.instructionsQ10 = Enumerable.Range(1, 5).Select(n => page("pageQ10_" + n, false)).ToArray();
			i.leftArrowZ10 = page("leftArrowZ10", true); i.rightArrowZ10 = page("rightArrowZ10", true);
			i.jumpArrowZ10 = page("jumpArrowZ10", true); i.fingerZ10 = page("fingerZ10", true);
			i.stomachEffectZ10 = page("stomachEffectZ10", false);
			i.leftArrowQ10 = page("leftArrowQ10", true); i.rightArrowQ10 = page("rightArrowQ10", true);
			i.jumpArrowQ10 = page("jumpArrowQ10", true); i.fingerQ10 = page("fingerQ10", true);
			i.stomachEffectQ10 = page("stomachEffectQ10", false);
			i.nextZ10 = Button("nextZ10", tutorial.transform, TypeButton.NEXT, owner);
			i.nextQ10 = Button("nextQ10", tutorial.transform, TypeButton.NEXT, owner);
		});
	}

	/// <summary>
	/// A manager field whose name, minus "Manager", is in this list gets no widget in World and
	/// keeps its current value.
	/// </summary>
	static readonly string[] notHandedOver = { "exit" };

	public static void World()
	{
		GameObject cameraObject = Make("Main Camera", null, "MainCamera");
		cameraObject.transform.position = new Vector3(0, 3, -12);
		Camera camera = Add<Camera>(cameraObject);
		Add<Animator>(cameraObject);
		// The zoom camera is a separate root object, placed near the WC at (7,0,2).
		GameObject zoom = Make("LatrineZoomCamera");
		zoom.transform.position = new Vector3(6, 2, -4);
		Add<GameCamera>(cameraObject, g =>
		{
			g.zoomLatrineCamera = Add<Camera>(zoom);
			g.offsetForwardCochi = 0;
			g.maximumDistanceBetweenCochiAndCamera = 4;
		});
		Add<CameraAnimator>(cameraObject, c =>
		{
			c.controllerZ10 = new RuntimeAnimatorController { name = "CameraZ10" };
			c.controllerQ10 = new RuntimeAnimatorController { name = "CameraQ10" };
		});

		GameObject bgm = Make("BGM", null, "BGM");
		Add<AudioSource>(bgm, a => a.clip = Sound("music"));
		Add<AudioHurryUp>(bgm);
		MusicManager music = Add<MusicManager>(bgm);
		GameObject sfx = Make("SFX", null, "SFX");
		Add<AudioSource>(sfx);
		Add<LevelSoundEffects>(sfx, l => { l.startLevelClip = Sound("startLevel"); l.endLevelClip = Sound("endLevel"); });

		GameObject hudObject = Make("HUD", null, "HUD");
		Add<AudioSource>(hudObject);
		HUD hud = Add<HUD>(hudObject, h =>
		{
			h.activeCamera = camera;
			h.speedFinalWeight = 2;
			h.cochiStyle = new GUIStyle(); h.cochiStyleOutline = new GUIStyle(); h.cochiStyleWeight = new GUIStyle();
			h.cochiStyleWeightQ10 = new GUIStyle(); h.cochiStyleGoals = new GUIStyle(); h.cochiStyleHS = new GUIStyle();
			h.numberCount = Sound("numberCount"); h.getPLunger = Sound("getPlunger"); h.usePlunger = Sound("usePlunger");
			h.musicManager = music;
		});
		// The zones are created in the order LEFT, RIGHT, JUMP, and the indexes used below depend
		// on that order.
		TouchZone[] zones = new[] { TouchType.LEFT, TouchType.RIGHT, TouchType.JUMP }.Select(t => Add<TouchZone>(hudObject, z => z.type = t)).ToArray();
		GameObject panel = Make("Panel", hudObject.transform);
		// The HUD panel loads the BB Z10 layout and, like the menu panel, starts inactive.
		Add<GUIElementsManager>(panel, g => { g.isHUD = true; g.currentPlatform = g.platformToLoad = Platform.BB; g.currentModel = g.modelToLoad = Model.Z10; });
		panel.SetActive(false);
		BB10UIManager ui = Add<BB10UIManager>(hudObject, b =>
		{
			b.panel = panel; b.hud = hud; b.activeCamera = camera;
			b.fieldOfViewZ10 = 60; b.fieldOfViewQ10 = 70;
			b.leftZone = zones[0]; b.rightZone = zones[1]; b.jumpZone = zones[2];
		});
		var buttons = new Dictionary<string, TypeButton>
		{
			{ "pauseButton", TypeButton.PAUSE }, { "resumeButton", TypeButton.RESUME }, { "restartButton", TypeButton.RESTART },
			{ "soundButton", TypeButton.SOUND }, { "exitButton", TypeButton.EXIT }, { "continueButton", TypeButton.CONTINUE },
			{ "endExitButton", TypeButton.EXIT }, { "restartEndButton", TypeButton.RESTART }, { "readyButton", TypeButton.READY },
			{ "toiletPlungerButton", TypeButton.PLUNGER }, { "okButton", TypeButton.OK },
		};
		Widgets(ui, panel.transform, (name, type) =>
		{
			if (notHandedOver.Contains(name)) return null;
			// World buttons report their presses to the HUD object, not to the menu.
			Component c = Widget(name, type, panel.transform, buttons, hudObject);
			if (name == "stomach") Add<ParticleSystem>(Make("StomachParticles", c.transform));
			return c;
		});
		// The WC progress sprites are made directly and handed to WCInteraction below, not to the
		// UI manager.
		UISprite progressBG = Add<UISprite>(Make("wcProgressBG", panel.transform), s => s.spriteName = "wcProgressBG");
		UISprite progress = Add<UISprite>(Make("wcProgress", panel.transform), s => s.spriteName = "wcProgress");

		Tutorial(hudObject);

		GameObject wc = Make("WC", null, "WC");
		wc.transform.position = new Vector3(7, 0, 2);
		Add<BoxCollider>(wc);
		Add<Animator>(wc);
		Add<AudioSource>(wc);
		ParticleSystem flies = Add<ParticleSystem>(Make("Flies", wc.transform));
		Make("Seat", wc.transform);
		Make("Door", wc.transform);
		Make("Light", wc.transform).SetActive(false);
		WCInteraction latrine = Add<WCInteraction>(wc, w =>
		{
			w.flies = flies; w.activeCamera = camera; w.progressBG = progressBG; w.progress = progress;
			w.timeOutOfService = 8; w.flushSound = Sound("flush"); w.hud = hud;
		});

		GameObject cochi = Make("Cochi", null, "Player");
		Add<SphereCollider>(cochi);
		Add<Animator>(cochi);
		Add<AudioSource>(cochi);
		Add<CochiSoundEffects>(cochi, s => { s.jump = Sound("jump"); s.goodFood = Sound("goodFood"); s.badFood = Sound("badFood"); s.damage = Sound("damage"); });
		Func<string, SkinnedMeshRenderer> part = name => Add<SkinnedMeshRenderer>(Make(name, cochi.transform), r => r.material.mainTexture = Art(name));
		GameObject spawn = Make("LatrineSpawnPoint");
		// The spawn point sits half a unit in front of the WC, at (7,0,1.5) against the WC's
		// (7,0,2).
		spawn.transform.position = new Vector3(7, 0, 1.5f);
		GameObject dizzy = Make("Dizzy", cochi.transform);
		// The dizzy effect's renderer starts disabled.
		Add<Renderer>(dizzy, r => r.enabled = false);
		Add<CochiMovement>(cochi, m =>
		{
			m.speed = 6; m.horizontalRange = new Vector2(-8, 8); m.speedJump = 8; m.gravity = 20;
			m.speedToLatrine = 2; m.timeOnLatrine = 3;
			m.smoke = Add<ParticleSystem>(Make("Smoke", cochi.transform));
			m.puke = Add<ParticleSystem>(Make("Puke", cochi.transform));
			m.catchFood = Add<ParticleSystem>(Make("CatchFood", cochi.transform));
			m.dizzy = dizzy; m.latrineSpawnPoint = spawn.transform; m.projector = Make("Projector", cochi.transform);
			m.rendererChildBody = part("Body"); m.renderTail = part("Tail"); m.renderEyes = part("Eyes"); m.renderPupils = part("Pupils");
			m.hud = hud; m.sadTexture = Art("sad");
		});
		if (controls != null)
		{
			CochiMovement movement = cochi.GetComponent<CochiMovement>();
			GameObject gestures = Make("Gestures");
			// "halves" adds two GestureControl components, one per screen half. Since Program
			// rejects other values, the else branch covers "areas" and adds two GesturesProvider
			// components. Both schemes also get one GestureEvent.
			if (controls == "halves")
				foreach (GestureOption half in new[] { GestureOption.LEFT_TOUCH, GestureOption.RIGHT_TOUCH })
					Add<GestureControl>(gestures, g => { g.typeGesture = half; g.cochi = movement; g.tapTimeDelta = 0.5f; g.minTimeToPress = 0.1f; });
			else
				foreach (GestureOption area in new[] { GestureOption.TOUCH_AREAS, GestureOption.JUMP_AREA })
					Add<GesturesProvider>(gestures, p => { p.option = area; p.cochi = movement; p.maxDistanceToTouchZone = 20; p.minTimeToSwipe = 0.2f; });
			Add<GestureEvent>(gestures, e => e.gesture = GestureOption.TOUCH_AREAS);
		}

		Func<string, string, int, GameObject> food = (name, tag, id) =>
		{
			GameObject go = Make(name, null, tag);
			// Points equal the food id, so GoodFood2 is worth 2 and BadFood5 is worth 5.
			Add<FoodMovement>(go, f => { f.downForce = new Vector3(0, -100, 0); f.rangeTorque = new Vector2(-5, 5); f.foodID = id; f.points = id; });
			// The object built here is turned into a prefab, and the generator receives the
			// returned object.
			return EngineHost.MakePrefab(go);
		};
		GameObject generatorObject = Make("FoodGenerator");
		generatorObject.transform.position = new Vector3(0, 9, 0);
		hud.generator = Add<FoodGenerator>(generatorObject, g =>
		{
			g.goodFood = new[] { food("GoodFood1", "Good", 1), food("GoodFood2", "Good", 2) };
			g.badFood = Enumerable.Range(1, 5).Select(id => food("BadFood" + id, "Bad", id)).ToArray();
			g.toiletPlunger = food("Plunger", "Plunger", 0);
			g.instanteAreaZ10 = new Vector2(-7, 7); g.instanteAreaQ10 = new Vector2(-5, 5);
			g.speedGoodGenerator = 3; g.speedBadGenerator = 2; g.speedToiletPlunger = 5;
		});
		GameObject recycler = Make("FoodRecycler");
		recycler.transform.position = new Vector3(0, -2, 0);
		Add<BoxCollider>(recycler);
		Add<FoodRecycler>(recycler);

		GameObject obstacle = Make("Tomato", null, "Obstacle");
		Add<Rigidbody>(obstacle); Add<SphereCollider>(obstacle); Add<Renderer>(obstacle, r => r.material.color = Color.red); Add<ParticleSystem>(obstacle);
		Add<DynamicObstacle>(obstacle);
		EngineHost.MakePrefab(obstacle);
		GameObject obstacles = Make("Obstacle", null, "Obstacle");
		obstacles.transform.position = new Vector3(0, 1, 0);
		Add<DynamicObstacles>(obstacles, d =>
		{
			// config keeps the length DynamicObstacles gives it itself; every entry gets the same
			// settings.
			for (int i = 0; i < d.config.Length; i++)
				d.config[i] = new ObstacleManagerConfiguration { minShootTime = 2, maxShootTime = 5, probability = 0.8f, pointsToSubstract = 1 };
			d.obstacles = new[] { obstacle };
			d.distanceBetweenGenerators = 20; d.heightGenerators = 1;
			d.decalsInCamera = new[] { Art("decal1"), Art("decal2") };
			d.minDecalsInScreen = 3; d.maxDecalsInScreen = 8; d.minDecalsSize = 50; d.maxDecalsSize = 150; d.decalDuration = 1;
		});

		GameObject drag = Make("DragAndDrop");
		Add<DragAndDrop>(drag, d =>
		{
			d.type = TypeDrag.STOMACH;
			d.bounder = Add<UISprite>(Make("bounder", drag.transform), s => s.spriteName = "bounder");
			d.bounderBG = Add<UISprite>(Make("bounderBG", drag.transform), s => s.spriteName = "bounderBG");
			// The drag target is the same WCInteraction that the latrine object carries.
			d.activeCamera = camera; d.wc = latrine;
		});

		GameObject weather = Make("WeatherManager");
		Add<ParticleSystem>(Make("Clouds", weather.transform));
		Add<ParticleSystem>(Make("Rain", weather.transform));
		Add<WeatherManager>(weather, w => { w.type = WeatherType.RAIN; w.cloudColorA = new Color(0.4f, 0.4f, 0.5f); w.cloudColorB = Color.white; });
		GameObject heli = Make("DavinciHeli");
		heli.transform.position = new Vector3(-5, 6, 4);
		Add<DavinciHeli>(heli);
		GameObject switcher = Make("AlphaSwitcher");
		// The background sprite is on the AlphaSwitcher object itself, not on a child.
		Add<AlphaSwitcher>(switcher, a => { a.background = Add<UISprite>(switcher, s => s.spriteName = "tapHere"); a.speed = 2; });
		// The logo placeholder is 200 by 100 instead of the default 64 by 64.
		Add<WaterMarkLogo>(Make("WaterMarkLogo"), w => { w.logo = Art("logo", 200, 100); w.position = LogoPosition.RIGHT_BOTTOM; w.offset = new Vector2(0.01f, 0.01f); });
	}
}
