// The menu scene as a player drives it (jobs 2 to 8): title screen, first-play cinematic, world
// carousel, level list, help cards, gamepad mode and the start of a level; then the rules behind
// it: bacon icons against each level's thresholds, what PlayerProfile.NextLevel unlocks, and
// GlobalSettings.ChooseNextLevel at the end of a world and of the last world.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The tests drive the menu only through GameTest's clicks, keys, swipes, taps and waits. They
/// judge it by which named objects are active, which sprite or texture each shows, and what
/// GlobalSettings and PlayerProfile hold afterwards.
/// </summary>
public class MenuJobTests : GameTest
{
	/// <summary>
	/// Gives the name of the texture on a named UITexture. World cards read "blocked" while locked,
	/// their own name when open, and "postalBack" while flipped.
	/// </summary>
	static string Texture(string name) { return Get<UITexture>(name).mainTexture.name; }
	/// <summary>
	/// Reads the alpha of the "Background" sprite under a button. In gamepad mode the focused
	/// option stays at 1 and the others drop to 0.5.
	/// </summary>
	static float Alpha(string button) { return Get<UISprite>(button + "Background").alpha; }
	/// <summary>
	/// Drags 600 pixels from right to left at one height. It then waits half a second so the
	/// carousel or help cards settle before the next assertion.
	/// </summary>
	static void SwipeLeft() { Swipe(900, 360, 300, 360); Wait(0.5f); }
	/// <summary>
	/// The mirror of SwipeLeft, so one call of each brings the same card back to the centre.
	/// </summary>
	static void SwipeRight() { Swipe(300, 360, 900, 360); Wait(0.5f); }

	[Fact]
	public void TitleShowsItsButtonsFlipsSoundOpensPolicyAndQuitsLate()
	{
		// A fresh title screen shows only the sound-on state of the toggle, and keeps every
		// cinematic layer and the ok button hidden until Play is pressed.
		foreach (string shown in new[] { "bg", "logo", "playButton", "soundOnButton", "helpButton", "privacyPolicyButton" })
			Assert.True(Active(shown), shown);
		foreach (string hidden in new[] { "soundOffButton", "cinematicBG", "cinematic1", "cinematic1_2", "cinematic1_3", "okButton" })
			Assert.False(Active(hidden), hidden);

		// The two sound buttons swap with each click, so exactly one is visible, and
		// GlobalSettings.sound follows the one last clicked.
		Assert.True(Click("soundOnButton"));
		Assert.False(GlobalSettings.sound);
		Assert.True(Active("soundOffButton"));
		Assert.False(Active("soundOnButton"));
		Assert.True(Click("soundOffButton"));
		Assert.True(GlobalSettings.sound);
		Assert.True(Active("soundOnButton"));

		// Opening the policy page is checked through the log line that OpenURL leaves.
		Assert.True(Click("privacyPolicyButton"));
		Assert.True(Logged("OpenURL: https://example.org/privacy"));

		// Escape on the title does not quit at once. No quit is requested after 0.8 s, but one is
		// after 1.1 s, so the quit lands between those times.
		Key(KeyCode.Escape);
		Wait(0.8f);
		Assert.False(EngineHost.QuitRequested);
		Wait(0.3f);
		Assert.True(EngineHost.QuitRequested);
	}

	[Fact]
	public void FirstPlayShowsTheCinematicLayerByLayerThenOkGoesToWorldsAndIsNotShownAgain()
	{
		// The first Play opens the cinematic, whose first layer starts with its animation running
		// while the later layers wait.
		Assert.True(Click("playButton"));
		Assert.True(Active("cinematicBG"));
		Assert.True(Active("cinematic1"));
		Assert.True(Get<Animation>("cinematic1").isPlaying);
		Assert.False(Active("cinematic1_2"));
		// The layers keep a schedule: cinematic1_2 is in by 2 s, the ok button is still absent at
		// 10 s, and it shows with cinematic4 by 12 s.
		Wait(2);
		Assert.True(Active("cinematic1_2"));
		Assert.False(Active("cinematic1_3"));
		Wait(8);
		Assert.False(Active("okButton"));
		Wait(2);
		Assert.True(Active("cinematic4"));
		Assert.True(Active("okButton"));

		// Ok closes every cinematic layer and opens the worlds carousel in its place.
		Assert.True(Click("okButton"));
		Assert.False(Active("cinematicBG"));
		Assert.False(Active("cinematic4"));
		Assert.True(Active("worldButtons_1"));

		// The wait lets the worlds screen finish opening before Escape goes back to the title. A
		// second Play then goes straight to the worlds, so the cinematic shows once per profile,
		// and nothing may have been logged as an error.
		Wait(0.6f);
		Key(KeyCode.Escape);
		Assert.True(Active("playButton"));
		Assert.True(Click("playButton"));
		Assert.False(Active("cinematicBG"));
		Assert.True(Active("worldButtons_1"));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void CarouselSwipesWithWooshOpensTheFocusedUnlockedCardOnly()
	{
		// The carousel starts on world 1. One left swipe plays the woosh and centres world 2,
		// which is at local position zero and still locked.
		ToWorlds();
		SwipeLeft();
		Assert.Equal("woosh", Get<AudioSource>("MainMenu").lastClip.name);
		Assert.Equal(Vector3.zero, Obj("worldButtons_2").transform.localPosition);
		Assert.Equal("blocked", Texture("worldButtons_2"));
		// Tapping the centre while a locked card is focused does nothing: after 2 s no level list
		// is open and the card still reads blocked.
		Tap(640, 360);
		Wait(2);
		Assert.False(Active("level1"));
		Assert.Equal("blocked", Texture("worldButtons_2"));

		SwipeRight();
		Assert.Equal(Vector3.zero, Obj("worldButtons_1").transform.localPosition);
		// Tapping the unlocked first world flips it. At 0.4 s its back shows and the other cards
		// are hidden; by 2 s it has turned 180 degrees, the level list is open and worldSelected
		// is 0.
		Tap(640, 360);
		Wait(0.4f);
		Assert.Equal("postalBack", Texture("worldButtons_1"));
		Assert.False(Active("worldButtons_2"));
		Wait(1.6f);
		Assert.Equal(180, Obj("worldButtons_1").transform.localEulerAngles.y, 1);
		Assert.True(Active("level1"));
		Assert.Equal(0, GlobalSettings.worldSelected);
	}

	[Fact]
	public void LevelListShowsUnlockedLevelsAndHighScoresAndEscapeFlipsBackThenToTitle()
	{
		// With maxLevel1 at 3, the first three levels are open. The score set for level index 2
		// shows on the third label, while the two others read 0.
		PlayerProfile.maxLevel1 = 3;
		PlayerProfile.SetHighScore(7.5f, 0, 2);
		ToLevels();
		// All six slots are shown, but only the open ones get the sublevel sprite and an active
		// button.
		for (int n = 1; n <= 6; n++)
		{
			Assert.True(Active("level" + n), "level" + n);
			Assert.Equal(n <= 3 ? "sublevel" : "SublevelOff", Sprite("level" + n));
			Assert.Equal(n <= 3, Active("level" + n + "Button"));
		}
		Assert.True(Get<UIImageButton>("level3Button").isEnabled);
		Assert.Equal(new[] { "Highscore\n\n0 wp", "Highscore\n\n0 wp", "Highscore\n\n7.5 wp" }, Labels());

		// Escape from the level list flips the card back instead of quitting. The QuitRequested
		// check after 1.6 s shows that the second key call did not reach the title's quit either.
		Key(KeyCode.Escape);
		Key(KeyCode.Escape, true);
		// The card shrinks back from its selected size over 1.5 s.
		Wait(0.5f);
		// Half a second in, the card's y scale lies between 1.05 and 1.25, still on its way down.
		Assert.InRange(Obj("worldButtons_1").transform.localScale.y, 1.05f, 1.25f);
		Wait(1.1f);
		Assert.False(EngineHost.QuitRequested);
		Assert.False(Active("level1"));
		Assert.False(Active("baconLevel1_1"));
		Assert.Empty(Labels());
		// After 1.6 s the card is back at angle 0 with its front texture. The level list, its
		// bacon icons and its labels are gone, and the other world cards show again.
		Assert.Equal(0, Obj("worldButtons_1").transform.localEulerAngles.y, 1);
		Assert.Equal("worldButtons_1", Texture("worldButtons_1"));
		Assert.True(Active("worldButtons_2"));

		// A further Escape, from the carousel, leads back to the title and hides the world cards.
		Key(KeyCode.Escape);
		Assert.True(Active("playButton"));
		Assert.False(Active("worldButtons_1"));
	}

	[Fact]
	public void HelpSwipesThroughEveryCardAndEscapeReturnsToTitle()
	{
		// Help replaces the title and shows all four instruction cards at once.
		Assert.True(Click("helpButton"));
		Assert.False(Active("playButton"));
		for (int n = 1; n <= 4; n++) Assert.True(Active("instructionTextures_" + n), "card " + n);
		Wait(0.5f);
		// Four left swipes over four cards leave the last card centred at full scale, so a swipe
		// past the end keeps it in place.
		for (int n = 0; n < 4; n++) SwipeLeft();
		Assert.Equal(Vector3.zero, Obj("instructionTextures_4").transform.localPosition);
		Assert.Equal(Vector3.one, Obj("instructionTextures_4").transform.localScale);
		Assert.NotEqual(Vector3.zero, Obj("instructionTextures_3").transform.localPosition);
		// One right swipe brings the third card back to the centre.
		SwipeRight();
		Assert.Equal(Vector3.zero, Obj("instructionTextures_3").transform.localPosition);

		Key(KeyCode.Escape);
		Assert.True(Active("playButton"));
		Assert.True(Active("helpButton"));
		for (int n = 1; n <= 4; n++) Assert.False(Active("instructionTextures_" + n), "card " + n);
	}

	[Fact]
	public void GamePadDimsUnfocusedOptionsAndIgnoresOtherClicks()
	{
		// Turning gamepad mode on sets both flags and shows the pad. Play takes the focus at full
		// alpha and the other title options are dimmed.
		Assert.True(Click("gamePadButton"));
		Assert.True(GlobalSettings.gamePadActivated);
		Assert.True(GlobalSettings.gamePadConnected);
		Assert.True(Active("gamePad"));
		Assert.Equal(1, Alpha("playButton"));
		Assert.Equal(0.5f, Alpha("helpButton"));
		Assert.Equal(0.5f, Alpha("soundOnButton"));
		Assert.Equal(0.5f, Alpha("privacyPolicyButton"));

		// While gamepad mode is on, clicks on Play and on sound are ignored: the title stays, no
		// worlds open and sound stays on.
		Click("playButton");
		Click("soundOnButton");
		Wait(0.5f);
		Assert.True(Active("playButton"));
		Assert.False(Active("worldButtons_1"));
		Assert.True(GlobalSettings.sound);

		// A second click turns both flags off, hides the pad and brings every option back to full
		// alpha.
		Assert.True(Click("gamePadButton"));
		Assert.False(GlobalSettings.gamePadActivated);
		Assert.False(GlobalSettings.gamePadConnected);
		Assert.False(Active("gamePad"));
		Assert.Equal(1, Alpha("helpButton"));
		Assert.Equal(1, Alpha("privacyPolicyButton"));
	}

	[Fact]
	public void LevelButtonLoadsItsWorldBehindTheNoseAndShowsItsGoals()
	{
		// maxLevel1 at 2 opens level2Button. Its index 1 becomes levelSelected, and the log line
		// reports world and level as 0,1.
		PlayerProfile.maxLevel1 = 2;
		ToLevels();
		Assert.True(Click("level2Button"));
		Assert.Equal(1, GlobalSettings.levelSelected);
		Assert.True(Logged("world, level: 0,1"));
		// The game scene with index 1 replaces the menu, so no object tagged MainMenu remains
		// while the loading screen shows.
		Assert.Equal(1, Application.loadedLevel);
		Assert.Null(GameObject.FindGameObjectWithTag("MainMenu"));
		Assert.True(Active("load"));
		Assert.True(Active("nose"));
		// The nose animates while loading. Over 30 frames it must show exactly the three sprites
		// nose1 to nose3 and no other.
		var noses = new HashSet<string>();
		for (int f = 0; f < 30; f++) { noses.Add(Sprite("nose")); Frame(); }
		Assert.Equal(new[] { "nose1", "nose2", "nose3" }, noses.OrderBy(s => s));
		// The goals appear between 1.2 s and 1.6 s: the level's time and weight target as labels,
		// with the load sprite faded to 0 and READY shown.
		Wait(1.2f);
		Assert.DoesNotContain("33\nsec", Labels());
		Wait(0.4f);
		Assert.Contains("33\nsec", Labels());
		Assert.Contains("7\nwp", Labels());
		Assert.Equal(0, Get<UISprite>("load").alpha);
		Assert.True(Active("readyButton"));
	}

	[Fact]
	public void BaconIconsLightAtEachThresholdAndNotJustUnder()
	{
		// Even level indices score exactly a threshold and odd ones 0.1 under it. For example,
		// level 3 scores secondBacon exactly and lights two icons ("110"), while level 4 falls
		// just short and lights one ("100").
		PlayerProfile.maxLevel1 = 6;
		// Levels 1 and 2 score at and 0.1 under the first threshold, 3 and 4 the second, 5 and 6 the third.
		string[] lit = { "100", "000", "110", "100", "111", "110" };
		for (int level = 0; level < 6; level++)
		{
			// levelsData is indexed by world, then level, both from 0.
			Level data = GlobalSettings.levelsData[0, level];
			float threshold = level < 2 ? data.firstBacon : level < 4 ? data.secondBacon : data.thirdBacon;
			PlayerProfile.SetHighScore(level % 2 == 0 ? threshold : threshold - 0.1f, 0, level);
		}
		ToLevels();
		// Each level has three icons, named baconLevel, the level number from 1, then _1 to _3.
		// All of them are active, and the digit in lit picks BaconON or BaconOff.
		for (int level = 1; level <= 6; level++)
			for (int i = 0; i < 3; i++)
			{
				string icon = "baconLevel" + level + "_" + (i + 1);
				Assert.True(Active(icon), icon);
				Assert.True(Sprite(icon) == (lit[level - 1][i] == '1' ? "BaconON" : "BaconOff"), icon + " is " + Sprite(icon));
			}
	}

	[Fact]
	public void NextLevelUnlocksTheNextLevelAndAfterLevelSixTheNextWorld()
	{
		// NextLevel is reached through SendMessage on the profile object. Finishing level index 1
		// opens the third level, and finishing index 5, the last, opens the next world.
		GameObject profile = GameObject.FindGameObjectWithTag("PlayerProfile");
		GlobalSettings.worldSelected = 0;
		GlobalSettings.levelSelected = 1;
		profile.SendMessage("NextLevel");
		GlobalSettings.levelSelected = 5;
		profile.SendMessage("NextLevel");
		// Replaying an old level locks nothing again.
		GlobalSettings.levelSelected = 0;
		profile.SendMessage("NextLevel");

		// Only world 2 has opened, while 3 and 4 stay blocked, so finishing a last level opens one
		// world at a time.
		ToWorlds();
		Assert.Equal("worldButtons_2", Texture("worldButtons_2"));
		Assert.Equal("blocked", Texture("worldButtons_3"));
		Assert.Equal("blocked", Texture("worldButtons_4"));
		// In the new world only the first level is open.
		SwipeLeft();
		Tap(640, 360);
		Wait(2);
		Assert.Equal(1, GlobalSettings.worldSelected);
		Assert.True(Active("level1Button"));
		Assert.Equal("SublevelOff", Sprite("level2"));
		Assert.False(Active("level2Button"));

		// Escape and 1.6 s bring the carousel back, and a right swipe refocuses world 1.
		Key(KeyCode.Escape);
		Wait(1.6f);
		SwipeRight();
		Tap(640, 360);
		Wait(2);
		Assert.Equal(0, GlobalSettings.worldSelected);
		// World 1 still has three levels open, so replaying level index 0 after the others left
		// that count unchanged.
		Assert.Equal(new[] { "sublevel", "sublevel", "SublevelOff" }, new[] { Sprite("level2"), Sprite("level3"), Sprite("level4") });
		Assert.True(Active("level3Button"));
		Assert.False(Active("level4Button"));
	}

	[Fact]
	public void ChooseNextLevelGoesOnInTheWorldThenToTheNextWorldAndStaysInTheLastWorld()
	{
		// Inside a world the next level is the next index: world 0, level 2 becomes world 0, level
		// 3.
		GlobalSettings.worldSelected = 0;
		GlobalSettings.levelSelected = 2;
		GlobalSettings.ChooseNextLevel();
		Assert.Equal(new[] { 0, 3 }, new[] { GlobalSettings.worldSelected, GlobalSettings.levelSelected });

		// From the last index, 5, it moves to level 0 of the next world and loads currentLevelData
		// from levelsData at that pair.
		GlobalSettings.levelSelected = 5;
		GlobalSettings.ChooseNextLevel();
		Assert.Equal(new[] { 1, 0 }, new[] { GlobalSettings.worldSelected, GlobalSettings.levelSelected });
		Assert.Equal(GlobalSettings.levelsData[1, 0], GlobalSettings.currentLevelData);

		// From level 5 of world index 3 it stays in that world and goes back to level 0.
		GlobalSettings.worldSelected = 3;
		GlobalSettings.levelSelected = 5;
		GlobalSettings.ChooseNextLevel();
		Assert.Equal(new[] { 3, 0 }, new[] { GlobalSettings.worldSelected, GlobalSettings.levelSelected });
		Assert.Equal(GlobalSettings.levelsData[3, 0], GlobalSettings.currentLevelData);
	}
}
