// The game's service jobs (JOBS.md 21 to 31), run through the example's scenes: fallen food, weather,
// the helicopter prop, the alpha pulse, the watermark, the other touch schemes, ads, analytics,
// progress kept over a restart, layout save, Cochi's sounds; and the rules of layout files
// (malformed rows skipped) and of the video-ad schedule.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ServiceJobTests : GameTest
{
	static GameObject Spawn(GameObject prefab) { return (GameObject)UnityEngine.Object.Instantiate(prefab); }

	/// <summary>
	/// With frames = 10 this sends 12 touch events at one point: Began, ten Stationary, then Ended.
	/// </summary>
	static void Hold(float x, float y, int frames)
	{
		Touch(x, y, TouchPhase.Began);
		for (int i = 0; i < frames; i++) Touch(x, y, TouchPhase.Stationary);
		Touch(x, y, TouchPhase.Ended);
	}

	/// <summary>
	/// Returns null once the watermark draws no logo texture, which the hide checks rely on.
	/// </summary>
	static GUI.Drawn Logo() { return EngineHost.Drawn.FirstOrDefault(d => d.kind == "Texture" && d.texture.name.StartsWith("logo")); }

	/// <summary>
	/// Each field is compared to two decimal places, because values such as 12.8 come from float
	/// arithmetic.
	/// </summary>
	static void Near(Rect expected, Rect actual)
	{
		Assert.Equal(expected.x, actual.x, 2);
		Assert.Equal(expected.y, actual.y, 2);
		Assert.Equal(expected.width, actual.width, 2);
		Assert.Equal(expected.height, actual.height, 2);
	}

	/// <summary>Runs the body with Application.dataPath on a temp folder holding a copy of Resources/.</summary>
	static void WithResourcesCopy(Action<string> body)
	{
		string old = Application.dataPath;
		// A GUID-named folder keeps repeated or parallel runs from sharing files.
		string dir = Path.Combine(Path.GetTempPath(), "layouts-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(dir, "Resources"));
		foreach (string f in Directory.GetFiles(Path.Combine(old, "Resources")))
			File.Copy(f, Path.Combine(dir, "Resources", Path.GetFileName(f)));
		// Swapping dataPath makes the game read and write its layout files in the copy.
		Application.dataPath = dir;
		try { body(Path.Combine(dir, "Resources")); }
		finally
		{
			// Runs even when an assertion in the body throws, so later tests see the original
			// dataPath and no leftover folder.
			Application.dataPath = old;
			Directory.Delete(dir, true);
		}
	}

	[Fact]
	public void RecyclerRemovesFallenFood()
	{
		ToGoals();
		FoodGenerator generator = Get<FoodGenerator>("FoodGenerator");
		// One piece of each kind the generator spawns: good food, bad food and the plunger.
		GameObject[] food = { Spawn(generator.goodFood[0]), Spawn(generator.badFood[0]), Spawn(generator.toiletPlunger) };
		foreach (GameObject f in food) EngineHost.Collide(Obj("FoodRecycler"), f);
		// Cochi also touches the recycler and must survive, so the recycler removes only food.
		EngineHost.Collide(Obj("FoodRecycler"), Obj("Cochi"));
		Frame();
		Assert.All(food, f => Assert.True(f == null));
		Assert.True(Obj("Cochi") != null);
	}

	[Fact]
	public void WeatherStartsSilentWithRainClouds()
	{
		ToGoals();
		ParticleSystem clouds = Get<ParticleSystem>("Clouds"), rain = Get<ParticleSystem>("Rain");
		Assert.False(clouds.enableEmission);
		Assert.False(rain.enableEmission);
		Assert.Equal(new Color(0.4f, 0.4f, 0.5f), clouds.startColor);
	}

	[Fact]
	public void HelicopterWaitsThenSpinsAndBobsAtItsNewOrigin()
	{
		ToGoals();
		Transform heli = Obj("DavinciHeli").transform;
		heli.GetComponent<DavinciHeli>().NewOrigin(new Vector3(2, 4, 0));
		Wait(0.8f);
		// After 0.8 s the helicopter still sits at its start point with no rotation. After 1.4 s
		// it is at the new origin's x, and y bobs between 4 and 6, which is the origin's 4 plus up
		// to 2.
		Assert.Equal(new Vector3(-5, 6, 4), heli.position);
		Assert.Equal(Quaternion.identity, heli.rotation);
		Wait(0.6f);
		Assert.Equal(2, heli.position.x, 3);
		Assert.InRange(heli.position.y, 4f, 6f);
		Assert.InRange(heli.eulerAngles.z, 270f, 359f);
	}

	[Fact]
	public void AlphaSwitcherPulsesItsSprite()
	{
		ToGoals();
		UISprite sprite = Get<UISprite>("AlphaSwitcher");
		// Samples 48 frames; the alpha must stay within 0–1 and reach both below 0.1 and above
		// 0.9, so a full pulse fits in 48 frames.
		float[] alphas = Enumerable.Range(0, 48).Select(i => { Frame(); return sprite.alpha; }).ToArray();
		Assert.All(alphas, a => Assert.InRange(a, 0f, 1f));
		Assert.True(alphas.Min() < 0.1f && alphas.Max() > 0.9f);
	}

	[Fact]
	public void WatermarkFadesAndChangesOnRequest()
	{
		ToGoals();
		// The default logo is 64×32 at the bottom right, inset 12.8 px from both edges of the
		// 1280×720 screen: x = 1280 − 64 − 12.8 = 1203.2 and y = 720 − 32 − 12.8 = 675.2.
		Near(new Rect(1280 - 64 - 12.8f, 720 - 32 - 12.8f, 64, 32), Logo().rect);
		Assert.Equal(1, Logo().color.a);
		WaterMarkLogo watermark = Get<WaterMarkLogo>("WaterMarkLogo");
		watermark.HideWaterMark();
		Wait(0.25f);
		// A quarter second into the hide the alpha is about halfway, and by 0.55 s no logo is
		// drawn at all.
		Assert.InRange(Logo().color.a, 0.3f, 0.7f);
		Wait(0.3f);
		Assert.Null(Logo());
		watermark.ShowWaterMark();
		watermark.ChangePosition(LogoPosition.LEFT_TOP);
		watermark.ChangeScale(0.1f);
		watermark.ChangeLogo(new Texture2D(100, 100) { name = "logo2" });
		Frame();
		// One frame after the change the new logo is nearly transparent and fades in.
		Assert.InRange(Logo().color.a, 0f, 0.2f);
		Wait(0.6f);
		// The expected 128×128 size equals 0.1 × 1280 on both sides, not the texture's 100×100.
		Near(new Rect(12.8f, 12.8f, 128, 128), Logo().rect);
		Assert.Equal("logo2", Logo().texture.name);
		Assert.Equal(1, Logo().color.a);

		// Shown again in the middle of a fade-out, or after a second hide of a hidden logo: it fades in.
		watermark.HideWaterMark();
		Wait(0.2f);
		watermark.ShowWaterMark();
		Wait(1);
		Assert.Equal(1, Logo().color.a);
		watermark.HideWaterMark();
		Wait(0.6f);
		watermark.HideWaterMark();
		watermark.ShowWaterMark();
		Wait(1);
		Assert.Equal(1, Logo().color.a);
	}

	[Fact]
	public void OtherTouchSchemesDriveCochiAndMarkTouches()
	{
		// Screen halves: a held left half walks left, and the marker sits at the touch in GUI space.
		Scenes.controls = "halves";
		Play();
		Transform cochi = Obj("Cochi").transform;
		Hold(320, 432, 10);
		Assert.True(cochi.position.x < -1);
		// GUI space has y pointing down, so a touch at y = 432 gives a marker at 720 − 432 = 288.
		Assert.Equal(720 - 432, EngineHost.Drawn.Single(d => d.text == "Touch").rect.y);
		// One tap on the right half does not jump; a second one in time does.
		Tap(960, 500);
		Frame();
		Assert.Equal(0, cochi.position.y);
		Tap(960, 500);
		Frame();
		Assert.True(cochi.position.y > 0);

		// Touch areas: held in the lower half's right side, Cochi walks right; a tap in the upper half jumps.
		Scenes.controls = "areas";
		Restart();
		Play();
		cochi = Obj("Cochi").transform;
		// Touch y = 200 lies in the lower half, and the marker lands at 720 − 200 = 520 in GUI
		// space.
		Hold(960, 200, 10);
		Assert.True(cochi.position.x > 1);
		Assert.Equal(720 - 200, EngineHost.Drawn.Single(d => d.text == "Touch").rect.y);
		// Touch y = 540 lies in the upper half, so this tap jumps.
		Tap(640, 540);
		Frame();
		Assert.True(cochi.position.y > 0);
	}

	[Fact]
	public void BannerInterstitialAndEscapeQuit()
	{
		AdBlackBerryLauncher banner = Get<AdBlackBerryLauncher>("AdBlackBerryLauncher");
		banner.LaunchAd();
		// A second launch logs no second success: Single requires exactly one "Ads Succeded" line.
		banner.LaunchAd();
		Assert.Single(EngineHost.Log, "Ads Succeded");
		// The launcher's zone, the live one unless its test switch is on, goes with the request.
		Assert.Equal("Banner ad shown in zone 260397", EngineHost.Log.Last());
		banner.RemoveAd();
		Assert.Equal("Banner ad hidden", EngineHost.Log.Last());

		// The interstitial demo has a scene of its own; the menu draws no "Show Ad".
		Assert.DoesNotContain(EngineHost.Drawn, d => d.text == "Show Ad");
		EngineHost.LoadScene(5);
		Frame();
		Assert.False(Logged("Interstitial ad shown"));
		EngineHost.ClickGuiButton("Show Ad");
		Frame();
		Assert.True(Logged("Interstitial ad shown"));
		Key(KeyCode.Escape, true);
		// The quit is requested only after a short delay following Escape, so the test waits 1.1
		// s.
		Wait(1.1f);
		Assert.True(EngineHost.QuitRequested);
	}

	[Fact]
	public void PlatformAndHudEventsReachAnalytics()
	{
		Assert.True(Logged("Analytics: Platform: LinuxPlayer"));
		Play();
		Click("pauseButton");
		Click("restartButton");
		Assert.True(Logged("Analytics: Restart Level: 0-0"));
	}

	[Fact]
	public void ProgressSurvivesARestart()
	{
		GameObject profile = Obj("PlayerProfile");
		PlayerProfile.SetHighScore(7.5f, 0, 2);
		profile.SendMessage("writeDB");
		GlobalSettings.worldSelected = 0;
		GlobalSettings.levelSelected = 2;
		profile.SendMessage("NextLevel");
		GlobalSettings.levelSelected = 5;
		profile.SendMessage("NextLevel");
		PlayerProfile.showedInstructionFatFood = true;
		// Only what these calls persisted can come back after Restart; the stomach instruction was
		// never marked and stays false.
		profile.SendMessage("Save");

		Restart();
		Assert.Equal(7.5f, PlayerProfile.GetHighScore(0, 2));
		Assert.Equal(4, PlayerProfile.maxLevel1);
		Assert.Equal(2, PlayerProfile.maxWorld);
		Assert.True(PlayerProfile.showedInstructionFatFood);
		Assert.False(PlayerProfile.showedInstructionStomach);
	}

	[Fact]
	public void SavedLayoutComesBackOnTheNextStart()
	{
		WithResourcesCopy(resources =>
		{
			ToGoals();
			GUIElementsManager layout = Obj("HUD").transform.FindChild("Panel").GetComponent<GUIElementsManager>();
			// Setting the platform and model makes Save target the Z10 layout, the file a 1280×720
			// screen loads.
			layout.currentPlatform = Platform.BB;
			layout.currentModel = Model.Z10;
			Transform ready = Obj("readyButton").transform;
			ready.localPosition = new Vector3(12.5f, -40, 0);
			ready.localScale = new Vector3(2, 2, 1);
			layout.Save();

			Restart();
			ToGoals();
			Assert.Equal(new Vector3(12.5f, -40, 0), Obj("readyButton").transform.localPosition);
			Assert.Equal(new Vector3(2, 2, 1), Obj("readyButton").transform.localScale);
		});
	}

	[Fact]
	public void CochiSoundsPlayWhenSoundIsOn()
	{
		// All three instructions are marked as already shown before Play.
		PlayerProfile.showedInstructionHealthyFood = PlayerProfile.showedInstructionFatFood = PlayerProfile.showedInstructionStomach = true;
		Play();
		AudioSource voice = Get<AudioSource>("Cochi");
		// Returns the last clip's name, or null if nothing has played.
		Func<string> played = () => voice.lastClip == null ? null : voice.lastClip.name;
		FoodGenerator generator = Get<FoodGenerator>("FoodGenerator");
		Vector2 jump = Middle(Get<BB10UIManager>("HUD").jumpZone.touchZone);
		Tap(jump.x, jump.y);
		Assert.Equal("jump", played());
		EngineHost.Collide(Obj("Cochi"), Spawn(generator.goodFood[0]));
		Assert.Equal("goodFood", played());
		EngineHost.Collide(Obj("Cochi"), Spawn(generator.badFood[0]));
		Assert.Equal("badFood", played());

		DynamicObstacles thrower = Get<DynamicObstacles>("Obstacle");
		GameObject tomato = Spawn(thrower.obstacles[0]);
		// Gives the tomato a manager, as a thrown obstacle has.
		tomato.GetComponent<DynamicObstacle>().manager = thrower.gameObject;
		EngineHost.Collide(tomato, Obj("Cochi"));
		Assert.Equal("damage", played());

		// Sound off from the pause menu: food is silent.
		Click("pauseButton");
		Click("soundButton");
		Click("resumeButton");
		Wait(2.5f);
		// Clearing lastClip means the check below sees only the next collision.
		voice.lastClip = null;
		EngineHost.Collide(Obj("Cochi"), Spawn(generator.badFood[0]));
		Assert.Null(played());
	}

	[Fact]
	public void LayoutFileSkipsMalformedRows()
	{
		WithResourcesCopy(resources =>
		{
			string file = Path.Combine(resources, "HUDBBZ10.txt");
			var rows = File.ReadAllLines(file).ToList();
			// The real readyButton row now holds 1,2,3. The rows inserted before it are an empty
			// row, a row with one field, a readyButton row with only two fields, and a row with
			// four fields, and the file ends in blank lines. Only 1,2,3 may be applied, and no
			// errors may be logged.
			rows[rows.FindIndex(r => r.StartsWith("readyButton|"))] = "readyButton|1,2,3|1,1,1";
			rows.InsertRange(0, new[] { "", "no fields", "readyButton|4,5,6", "a|b|c|d" });
			File.WriteAllText(file, string.Join("\n", rows) + "\n\n");
			ToGoals();
			Assert.Equal(new Vector3(1, 2, 3), Obj("readyButton").transform.localPosition);
			Assert.Empty(EngineHost.Errors);
		});
	}

	[Fact]
	public void VideoAdsFollowTheirScheduleOnlyWithCampaigns()
	{
		Func<int> videos = () => EngineHost.Log.Count(l => l.StartsWith("Video ad"));
		// A new start whose plug-in has fetched no campaigns yet.
		EngineHost.Reset();
		EngineHost.LoadScene(0);
		ApplifierImpactMobile plugin = Get<ApplifierImpactMobile>("ApplifierImpact");
		// Disabling the plug-in before its first frame leaves it without campaigns.
		plugin.enabled = false;
		Frame();
		ApplifierLauncher launcher = Get<ApplifierLauncher>("ApplifierImpact");
		// Six end-of-level calls with no campaigns show no video and log an analytics error.
		for (int i = 0; i < 6; i++) launcher.LaunchVideoOnEndLevel();
		Assert.Equal(0, videos());
		Assert.True(Logged("Analytics: Ads Video error"));

		plugin.enabled = true;
		Frame();
		// Where is lazy, so the launcher is called only when ToArray runs below, after the plug-in
		// is enabled. Videos come after levels 2, 5, 9, 14, 19 and 24, gaps of 3, 4, 5, 5 and 5.
		var shownAfter = Enumerable.Range(1, 24).Where(level =>
		{
			int before = videos();
			launcher.LaunchVideoOnEndLevel();
			return videos() > before;
		});
		Assert.Equal(new[] { 2, 5, 9, 14, 19, 24 }, shownAfter.ToArray());
	}
}
