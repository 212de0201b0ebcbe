// The level's own jobs in the worlds (JOBS.md 15 to 20): the pause menu, the end of a level, what
// it stores and the video ads it asks for (job 27), the hurry-up at the end (music pitch, end clip,
// clock shake), the first-time tips, the instruction pages (in the world and in the menu) and the
// camera; and the rules of the end screen: bacon icons against the level's thresholds, the high
// score kept, the next level and world unlocked and saved.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts from a fresh program through GameTest's constructor. It plays world 0 level 0
/// unless it picks another, and tests never run in parallel because all the state is static.
/// </summary>
public class LevelJobTests : GameTest
{
	/// <summary>
	/// Marks all nine first-time tips as shown, so none of them pauses play; tests that skip this
	/// call see the tips.
	/// </summary>
	static void SkipTips()
	{
		PlayerProfile.showedInstructionControl = PlayerProfile.showedInstructionHealthyFood = PlayerProfile.showedInstructionFatFood = true;
		PlayerProfile.showedInstructionStomach = PlayerProfile.showedInstructionBalance = PlayerProfile.showedInstructionFullStomach = true;
		PlayerProfile.showedInstructionScale = PlayerProfile.showedInstructionToiletPlunger = PlayerProfile.showedInstructionOutToilet = true;
	}

	/// <summary>
	/// Checks done before each frame and stops as soon as it holds. With the default 80 s it runs
	/// at most 80 / FrameLength frames and then asserts, so a condition that never comes fails the
	/// test instead of hanging it.
	/// </summary>
	static void WaitUntil(Func<bool> done, float seconds = 80)
	{
		for (int n = (int)(seconds / EngineHost.FrameLength); n > 0 && !done(); n--) Frame();
		Assert.True(done());
	}

	/// <summary>Waits until the timer label OnGUI draws shows these whole seconds left.</summary>
	static void WaitForSecondsLeft(int seconds) { WaitUntil(() => Labels().Contains(seconds.ToString())); }

	/// <summary>From the goals: READY, the countdown, this weight, and time-out up to the result screen.</summary>
	static void PlayToEnd(float weight)
	{
		// Only READY is clicked here, so callers first reach the goals with ToGoals. The weight is
		// set straight on HUD after the countdown rather than earned by eating, and the level then
		// times out to the result screen.
		Assert.True(Click("readyButton"));
		Wait(3.2f);
		HUD.weight = weight;
		WaitUntil(() => Active("restartEndButton"));
	}

	static void Hold(TouchZone zone, float seconds)
	{
		// Middle turns the zone's GUI rect, whose y runs down from the top, into a touch point
		// with y up from the bottom. The 2 s after the release pass before the caller looks at the
		// camera.
		Vector2 p = Middle(zone.touchZone);
		Touch(p.x, p.y, TouchPhase.Began);
		Wait(seconds);
		Touch(p.x, p.y, TouchPhase.Ended);
		Wait(2);
	}

	/// <summary>Cochi catches the first bad food the generator dropped.</summary>
	static void Eat()
	{
		// Obj fails the test when no BadFood1(Clone) exists; the name carries the (Clone) that
		// Instantiate appends.
		EngineHost.Collide(Obj("Cochi"), Obj("BadFood1(Clone)"));
		Frame();
	}

	[Fact]
	public void PauseStopsTimeAndOffersResumeSoundRestartAndExit()
	{
		Play();
		Assert.True(Click("pauseButton"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(Active("resumeButton") && Active("restartButton") && Active("soundButton") && Active("exitButton"));
		Assert.False(Active("pauseButton"));
		// While paused, the sound button turns GlobalSettings.sound off and shows the off icon.
		Click("soundButton");
		Assert.False(GlobalSettings.sound);
		Assert.True(Active("off"));
		Click("resumeButton");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Active("resumeButton"));
		Assert.True(Active("pauseButton"));
		// Escape pauses as the pause button does.
		Key(KeyCode.Escape);
		Assert.Equal(0, Time.timeScale);
		// Restart puts time back at 1 and returns to the goals of world 0 level 0: 30 seconds and
		// 5 wp.
		Click("restartButton");
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("30\nsec", Labels());
		Assert.Contains("5\nwp", Labels());
		Assert.True(Click("readyButton"));
		Wait(3.2f);
		Key(KeyCode.Escape);
		// Exit from the pause menu loads scene 0, back at the title's play button.
		Assert.True(Click("exitButton"));
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(Active("playButton"));
	}

	[Fact]
	public void TimeOutCountsUpTheWeightEatenAndContinuePlaysTheNextLevel()
	{
		SkipTips();
		Play();
		// Play runs 10 s first so that a bad food exists for Eat.
		Wait(10);
		for (int i = 0; i < 5; i++) Eat();
		// After five catches the latrine is made usable and Cochi enters it; 3.5 s later the
		// weight counted is 5.
		Get<WCInteraction>("WC").UseLatrine();
		Frame();
		EngineHost.Trigger(Obj("Cochi"), Obj("WC"));
		Wait(3.5f);
		Assert.Equal(5, HUD.weight);
		WaitUntil(() => Active("continueButton"));
		Assert.True(Active("endHappy"));
		Assert.Contains("HighScore: 5", Labels());
		// The score label counts up: read mid-way, the number before " wp" lies between 0 and 4.9,
		// and 2.1 s later it reads 5.0 wp.
		float shown = float.Parse(Labels().Single(l => l.EndsWith(" wp")).Split(' ')[0]);
		Assert.InRange(shown, 0, 4.9f);
		Wait(2.1f);
		Assert.Contains("5.0 wp", Labels());
		Assert.True(Active("firstBacon") && Active("secondBacon") && Active("thirdBacon"));
		Assert.Equal(5, PlayerProfile.GetHighScore(0, 0));
		// Passing level 0 raises maxLevel1 to 2, and continue moves to level 1, whose goals are 33
		// seconds and 7 wp.
		Assert.Equal(2, PlayerProfile.maxLevel1);
		Assert.True(Click("continueButton"));
		Assert.Equal(1, GlobalSettings.levelSelected);
		Assert.Contains("33\nsec", Labels());
		Assert.Contains("7\nwp", Labels());
	}

	[Fact]
	public void ContinueAfterAWorldsLastLevelLoadsTheNextWorldAndAfterTheLastOneShowsComingSoon()
	{
		SkipTips();
		// World 0's level 5 with 22 wp ends the world: continue loads scene 2 with worldSelected 1
		// and goals of 37 seconds.
		ToGoals(0, 5);
		PlayToEnd(22);
		Assert.True(Click("continueButton"));
		Wait(2.6f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, GlobalSettings.worldSelected);
		Assert.Contains("37\nsec", Labels());
		// World 3's level 5 with 67 wp is the last one, so continue shows the coming-soon panel,
		// and its OK returns to scene 0.
		ToGoals(3, 5);
		PlayToEnd(67);
		Assert.True(Click("continueButton"));
		Assert.True(Active("coomingSoonBg") && Active("okButton"));
		Click("okButton");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void HurryUpRaisesTheMusicPitchAndShakesTheClockUntilTheEnd()
	{
		SkipTips();
		Play();
		AudioSource music = Get<AudioSource>("BGM");
		HUD hud = Get<HUD>("HUD");
		Transform clock = Obj("clock").transform, arrow = Obj("arrow").transform;
		Vector3 layout = clock.localPosition, onClock = arrow.localPosition;
		Quaternion rest = clock.localRotation;
		// At 11 seconds left the pitch is still 1, and by 8 it is above 1. A restart puts it back
		// to 1.
		WaitForSecondsLeft(11);
		Assert.Equal(1, music.pitch);
		WaitForSecondsLeft(8);
		Assert.True(music.pitch > 1);
		Click("pauseButton");
		Click("restartButton");
		Assert.Equal(1, music.pitch);
		Assert.True(Click("readyButton"));
		Wait(3.2f);
		WaitForSecondsLeft(5);
		// It shakes about its resting pose: the clock tilts a little, it does not tumble.
		float tilt = 0;
		for (int i = 0; i < 60; i++, Frame())
		{
			Quaternion q = clock.localRotation;
			// The angle to the rest pose is 2·acos of |q·rest| over |q|. The Min keeps rounding
			// from pushing acos past 1 into NaN. For example, a dot of 0.99619 gives 2 × 5 = 10
			// degrees.
			double dot = Math.Abs(q.x * rest.x + q.y * rest.y + q.z * rest.z + q.w * rest.w) / Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			tilt = Math.Max(tilt, (float)(2 * Math.Acos(Math.Min(1, dot)) * 180 / Math.PI));
		}
		Assert.InRange(tilt, 1, 30);
		Assert.NotEqual(layout, clock.localPosition);
		Assert.NotEqual(onClock, arrow.localPosition);
		// The shake fades: in the second-last second, 90 frames or more after the last shakeClock,
		// the clock stays within the intensity left of one point, so within twice that of itself.
		WaitForSecondsLeft(1);
		var seen = new System.Collections.Generic.List<Vector3>();
		for (int i = 0; i < 25; i++, Frame()) seen.Add(clock.localPosition);
		float spread = seen.Max(a => seen.Max(b => (a - b).magnitude));
		Assert.InRange(spread, 0.01f, 2 * (hud.shakeIntensityClock - 90 * hud.shakeDecayClock));
		// Once the result screen shows, the pitch is 1 again and the clock and arrow are exactly
		// back at their layout positions.
		WaitUntil(() => Active("restartEndButton"));
		Assert.Equal(1, music.pitch);
		Assert.Equal(layout, clock.localPosition);
		Assert.Equal(onClock, arrow.localPosition);
	}

	[Fact]
	public void EveryLevelEndAsksForAVideoAdAndTheSecondPlaysOne()
	{
		SkipTips();
		// Counts the log lines that begin with the video request, so each level end should add
		// one.
		Func<int> asked = () => EngineHost.Log.Count(l => l.StartsWith("IMPACT: VIDEO Required!"));
		ToGoals();
		PlayToEnd(5);
		Assert.Equal(1, asked());
		// The first end only asks; the shown-ad line appears only after the second end.
		Assert.False(Logged("Video ad 16030 shown"));
		Assert.True(Click("continueButton"));
		PlayToEnd(7);
		Assert.Equal(2, asked());
		Assert.True(Logged("Video ad 16030 shown"));
	}

	[Fact]
	public void EndClipPlaysOnceInTheLastSecondAndAgainAfterTheNextStart()
	{
		SkipTips();
		Play();
		AudioSource sfx = Get<AudioSource>("SFX");
		Assert.Equal("startLevel", sfx.lastClip.name);
		WaitForSecondsLeft(0);
		Assert.Equal("endLevel", sfx.lastClip.name);
		// Clearing lastClip shows whether any clip plays in the next 0.5 s; none does. The stub's
		// Handheld.Vibrate has logged "Vibrate" exactly once.
		sfx.lastClip = null;
		Wait(0.5f);
		Assert.Null(sfx.lastClip);
		Assert.Single(EngineHost.Log, "Vibrate");
		WaitUntil(() => Active("restartEndButton"));
		// After a restart, READY plays startLevel again, and endLevel comes again at 0 seconds
		// left.
		Click("restartEndButton");
		Assert.True(Click("readyButton"));
		Assert.Equal("startLevel", sfx.lastClip.name);
		WaitForSecondsLeft(0);
		Assert.Equal("endLevel", sfx.lastClip.name);
	}

	[Fact]
	public void EachFirstTipPausesUntilOkAndTheFullStomachTipLeadsToTheLatrineTip()
	{
		// SkipTips is not called, so each tip appears the first time its case comes.
		ToGoals();
		Assert.True(Click("readyButton"));
		Wait(3.2f);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Active("instructionMove") && Active("okButton"));
		Assert.True(Click("okButton"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(Active("instructionMove") || Active("okButton"));
		// Eat needs a bad food to exist, so 9 s of play come first; that first catch shows the
		// weight-food tip.
		Wait(9);
		Eat();
		Assert.True(Active("instructionWeightFood"));
		Assert.Equal(0, Time.timeScale);
		// Four more catches, with OK pressed on any tip that shows, make five in all and bring the
		// full-stomach tip. Its OK leads on to instructionStomach3.
		for (int i = 0; i < 4; i++)
		{
			if (Active("okButton")) Click("okButton");
			Eat();
		}
		Assert.True(Active("instructionStomach2"));
		Assert.Equal(0, Time.timeScale);
		Click("okButton");
		Assert.True(Active("instructionStomach3"));
		Assert.Equal(0, Time.timeScale);
		Click("okButton");
		Assert.False(Active("instructionStomach3"));
	}

	[Fact]
	public void InstructionPagesGoOnWithNextAndLeadToTheGoals()
	{
		// In the menu the last NEXT returns to the title.
		Assert.True(Click("helpButton"));
		// From the menu there are five pages, and each NEXT shows the next one.
		Get<Instructions>("MainMenu").StartInstructions();
		Assert.True(Active("pageZ10_1") && Active("nextZ10"));
		for (int n = 2; n <= 5; n++)
		{
			Click("nextZ10");
			Assert.True(Active("pageZ10_" + n), "page " + n);
		}
		Click("nextZ10");
		Assert.False(Active("pageZ10_5") || Active("nextZ10") || Active("instructionTextures_1"));
		Assert.True(Active("playButton"));

		// In a level the same pages hide READY until the last NEXT, which shows it over the
		// level's goals.
		Get<Loader>("PlayerProfile").LoadGame();
		Frame();
		Frame();
		Get<Instructions>("HUD").StartInstructions();
		Assert.True(Active("pageZ10_1") && Active("nextZ10"));
		Assert.False(Active("readyButton"));
		Click("nextZ10");
		Assert.True(Active("pageZ10_2"));
		Assert.False(Active("pageZ10_1"));
		Click("nextZ10");
		// Pages 3 to 5 start their animations: the finger on page 3, both arrows on page 4 with
		// the finger hidden, and the jump arrow on page 5.
		Assert.True(Active("pageZ10_3") && Active("stomachEffectZ10"));
		Assert.True(Get<Animation>("fingerZ10").isPlaying);
		Click("nextZ10");
		Assert.True(Active("pageZ10_4") && Get<Animation>("leftArrowZ10").isPlaying && Get<Animation>("rightArrowZ10").isPlaying);
		Assert.False(Active("fingerZ10"));
		Click("nextZ10");
		Assert.True(Active("pageZ10_5") && Get<Animation>("jumpArrowZ10").isPlaying);
		Click("nextZ10");
		Assert.False(Active("pageZ10_5") || Active("nextZ10"));
		Assert.True(Active("readyButton"));
		Assert.Contains("30\nsec", Labels());
		// Once the tutorial has ended, the next one starts again at page 1.
		Get<Instructions>("HUD").StartInstructions();
		Assert.True(Active("pageZ10_1") && Active("nextZ10"));
		// The stub's Debug.LogError adds to EngineHost.Errors, so this also fails on a SendMessage
		// that found no receiver.
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void CameraFollowsCochiZoomsOnLatrineAndPukeAndEndsWithItsAnimation()
	{
		SkipTips();
		Play();
		Transform camera = Obj("Main Camera").transform;
		Vector3 start = camera.position;
		// The test uses zones[1] to move right, zones[0] to move left and zones[2] to jump.
		TouchZone[] zones = EngineHost.Components(Obj("HUD")).OfType<TouchZone>().ToArray();
		Hold(zones[1], 2);
		Assert.True(camera.position.x > start.x + 1);
		Hold(zones[0], 3);
		Assert.True(camera.position.x < start.x - 1);
		Vector2 jump = Middle(zones[2].touchZone);
		// Half a second into the jump the camera is raised; 1 s later it is back at the start
		// height, to three decimals.
		Tap(jump.x, jump.y);
		Wait(0.5f);
		Assert.True(camera.position.y > start.y + 0.5f);
		Wait(1);
		Assert.Equal(start.y, camera.position.y, 3);
		float x = camera.position.x;
		// Six catches go past full: the camera moves in along z by more than 3, and 2 s later it
		// is back at x, the start height and the start depth.
		for (int i = 0; i < 6; i++) Eat();
		Wait(0.5f);
		Assert.True(camera.position.z > start.z + 3);
		Wait(2);
		Assert.Equal(new Vector3(x, start.y, start.z), camera.position);
		Wait(6);
		Get<WCInteraction>("WC").UseLatrine();
		Frame();
		EngineHost.Trigger(Obj("Cochi"), Obj("WC"));
		Wait(0.6f);
		// After Cochi enters the latrine, the camera sits at this view within 0.01 and moves off
		// it by over 0.001 in some of the next 60 frames.
		Vector3 zoom = new Vector3(6, 2, -4);
		Assert.True((camera.position - zoom).magnitude < 0.01f);
		bool shook = false;
		for (int i = 0; i < 60; i++, Frame()) shook |= (camera.position - zoom).magnitude > 0.001f;
		Assert.True(shook);
		// Cochi is out and eats past full while the camera zooms back out: no puke zoom, and the
		// zoom-out ends.
		Wait(0.5f);
		for (int i = 0; i < 6; i++) Eat();
		Assert.True(CochiMovement.puking);
		Wait(3);
		Assert.Equal(start.z, camera.position.z, 3);
		WaitUntil(() => Active("restartEndButton"));
		// At the end the camera's Animator is enabled with End set.
		Animator animator = Get<Animator>("Main Camera");
		Assert.True(animator.enabled && animator.GetBool("End"));
	}

	[Fact]
	public void CameraBesideCochiWithNoLatrineCameraPansAndEndsWithItsAnimationDuringAVisit()
	{
		SkipTips();
		// Frames run with no limit until scene 1 is loaded, so the camera can be changed before
		// its Start.
		Get<Loader>("PlayerProfile").LoadGame();
		while (Application.loadedLevel != 1) Frame();
		// Before its Start, the world's camera is set 8 to the right of Cochi with no latrine camera.
		Get<GameCamera>("Main Camera").zoomLatrineCamera = null;
		Transform camera = Obj("Main Camera").transform;
		camera.position += new Vector3(8, 0, 0);
		Wait(2.6f);
		Assert.True(Click("readyButton"));
		Wait(3.2f);
		Hold(EngineHost.Components(Obj("HUD")).OfType<TouchZone>().First(), 3);
		// After holding the first zone for 3 s, the camera, which started 8 further right, must
		// lie between x 0 and 4.
		Assert.InRange(camera.position.x, 0, 4);
		// With 2 seconds left Cochi enters the latrine. With no latrine camera, the end still
		// enables the Animator with End set.
		WaitForSecondsLeft(2);
		Get<WCInteraction>("WC").UseLatrine();
		Frame();
		EngineHost.Trigger(Obj("Cochi"), Obj("WC"));
		WaitUntil(() => Active("restartEndButton"));
		Animator animator = Get<Animator>("Main Camera");
		Assert.True(animator.enabled && animator.GetBool("End"));
	}

	[Theory]
	[InlineData(5.9f, 0)]
	[InlineData(6f, 1)]
	[InlineData(6.9f, 1)]
	[InlineData(7f, 2)]
	[InlineData(8.9f, 2)]
	[InlineData(9f, 3)]
	public void BaconsLightFromTheHighScoreAtEachThresholdOfTheLevel(float weight, int lit)
	{
		SkipTips();
		ToGoals();
		PlayToEnd(weight);
		// The data put the thresholds at 6, 7 and 9 wp; for lit = 2 the expected sprites are
		// BaconON, BaconON, BaconOff.
		string[] expected = Enumerable.Range(0, 3).Select(i => i < lit ? "BaconON" : "BaconOff").ToArray();
		Assert.Equal(expected, new[] { Sprite("firstBacon"), Sprite("secondBacon"), Sprite("thirdBacon") });
	}

	[Fact]
	public void ABetterWeightIsStoredAndAWorseOneIsNot()
	{
		SkipTips();
		ToGoals();
		PlayToEnd(8);
		Assert.Equal(8, PlayerProfile.GetHighScore(0, 0));
		Click("restartEndButton");
		// Replaying the level with 6 leaves 8 stored and shown.
		PlayToEnd(6);
		Assert.Equal(8, PlayerProfile.GetHighScore(0, 0));
		Assert.Contains("HighScore: 8", Labels());
		// Restart clears the game's statics but keeps the test's data folder, so the 8 read back
		// comes from saved data.
		Restart();
		Assert.Equal(8, PlayerProfile.GetHighScore(0, 0));
	}

	[Theory]
	[InlineData(0, 4.9f, 1, 1)]
	[InlineData(0, 5f, 2, 1)]
	[InlineData(5, 22f, 1, 2)]
	public void APassUnlocksTheNextLevelOrAfterLevelSixTheNextWorldAndIsSaved(int level, float weight, int maxLevel1, int maxWorld)
	{
		SkipTips();
		ToGoals(0, level);
		PlayToEnd(weight);
		// For level 0, 4.9 wp leaves maxLevel1 at 1 and 5 wp raises it to 2; level 5 with 22 wp
		// raises maxWorld to 2. The check after Restart shows both were saved.
		Assert.Equal(new[] { maxLevel1, maxWorld }, new[] { PlayerProfile.maxLevel1, PlayerProfile.maxWorld });
		Restart();
		Assert.Equal(new[] { maxLevel1, maxWorld }, new[] { PlayerProfile.maxLevel1, PlayerProfile.maxWorld });
	}
}
