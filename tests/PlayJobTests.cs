// A level in play, through the example's world scenes and the player's input (jobs 10 to 14): READY
// and the countdown, the touch zones, eating, the latrine and its plunger, the obstacles and their
// decals; with them the level sound on READY, the Q10 food area, the plunger ending the
// old out-of-service timer, the generator axes and decals in the virtual screen. Then the rules behind
// them: stomach points, Cochi's refused moves and jumps, the latrine's refusals.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// These tests play real levels through the world scenes. They push taps, touches and collisions
/// through EngineHost, and read HUD counters, CochiMovement state and scene objects after set
/// frames or waits.
/// </summary>
public class PlayJobTests : GameTest
{
	/// <summary>Runs frames until the game has spawned a whole clone of the prefab, and returns it.</summary>
	static GameObject Spawned(string prefab)
	{
		// Polls for at most 1800 frames. A match needs the prefab's name, the "(Clone)" suffix and
		// either no renderer or an enabled one, so hidden clones are passed over. It throws a test
		// failure naming the prefab if none appears.
		for (int n = 0; n < 1800; n++)
		{
			GameObject go = EngineHost.Objects.FirstOrDefault(g => g.name.StartsWith(prefab) && g.name.EndsWith("(Clone)") && (g.renderer == null || g.renderer.enabled));
			if (go != null) return go;
			Frame();
		}
		throw new Xunit.Sdk.XunitException("no " + prefab + " spawned");
	}
	static void Eat(string prefab)
	{
		// Collides Cochi with the next whole clone, then runs one frame so the collision takes
		// effect before the caller asserts.
		EngineHost.Collide(Obj("Cochi"), Spawned(prefab));
		Frame();
	}
	/// <summary>Drags DragAndDrop's icon onto the toilet area.</summary>
	static void DragIconToToilet()
	{
		DragAndDrop drag = Get<DragAndDrop>("DragAndDrop");
		// Swipes from the centre of the icon's bounds to the centre of the target rect.
		Vector2 from = Middle(drag.rectBounder), to = Middle(drag.rectTarget);
		Swipe(from.x, from.y, to.x, to.y);
	}
	/// <summary>
	/// q and -q give the same rotation, so the absolute dot product is compared. Identical
	/// rotations give 1, and anything above 0.999 counts as near.
	/// </summary>
	static bool Near(Quaternion a, Quaternion b) { return System.Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w) > 0.999f; }

	[Fact]
	public void ReadyCountsDownThenStartsPlay()
	{
		// A square 720 by 720 screen is used for this level.
		OnScreen(720, 720);
		ToGoals();
		// READY plays the level sound and starts the countdown: ready, then setS at 1 s, then
		// getFat at 2 s, all gone by 3.1 s.
		Assert.True(Click("readyButton"));
		Assert.False(Active("goals"));
		Assert.Equal("startLevel", Get<AudioSource>("SFX").lastClip.name);
		Assert.True(Get<AudioSource>("BGM").isPlaying);
		Assert.True(Active("ready"));
		Wait(1);
		Assert.True(Active("setS") && !Active("ready"));
		Wait(1);
		Assert.True(Active("getFat") && !Active("setS"));
		Wait(1.1f);
		Assert.False(Active("getFat"));
		// Play then shows the HUD, stops the camera's animator and starts obstacle emission. The
		// move instruction pauses time at timeScale 0 until ok.
		Assert.True(Active("stomach") && Active("clock") && Active("left"));
		Assert.False(Get<Animator>("Main Camera").enabled);
		Assert.True(Get<DynamicObstacles>("Obstacle").enableEmision);
		Assert.True(Active("instructionMove"));
		Assert.Equal(0, Time.timeScale);
		Click("okButton");
		// Ten seconds in, the clock reads 19 and the arrow is turned -120 degrees about z. More
		// than five food clones have fallen, all within x -5 to 5.
		Wait(10);
		Assert.Contains("19", Labels());
		Assert.True(Near(Quaternion.Euler(0, 0, -120), Obj("arrow").transform.localRotation));
		var food = EngineHost.Objects.Where(g => g.name.EndsWith("Food1(Clone)") || g.name.EndsWith("Food2(Clone)")).ToList();
		Assert.True(food.Count > 5);
		Assert.All(food, f => Assert.InRange(f.transform.position.x, -5, 5));
		// Stopped and started again within one interval, the generator drops bad food at its own rate.
		FoodGenerator generator = Get<FoodGenerator>("FoodGenerator");
		generator.StopGenerator();
		Frame();
		generator.StartGenerator();
		var dropped = new System.Collections.Generic.HashSet<GameObject>();
		// The set keeps each BadFood1 clone once, however many of the 180 frames it is seen in, so
		// exactly three distinct drops are counted.
		for (int n = 0; n < 180; n++, Frame()) dropped.UnionWith(EngineHost.Objects.Where(g => g.name == "BadFood1(Clone)"));
		Assert.Equal(3, dropped.Count);
	}

	[Fact]
	public void LeftZoneMovesCochiOnlyWhilePlayIsOn()
	{
		// Marking the control instruction as shown keeps it from pausing play.
		PlayerProfile.showedInstructionControl = true;
		ToGoals();
		Transform cochi = Obj("Cochi").transform;
		BB10UIManager ui = Get<BB10UIManager>("HUD");
		Vector2 left = Middle(ui.leftZone.touchZone), jump = Middle(ui.jumpZone.touchZone);
		// A touch before READY and another during the countdown leave Cochi at x 0.
		Touch(left.x, left.y, TouchPhase.Began);
		Wait(0.5f);
		Assert.True(Click("readyButton"));
		Touch(left.x, left.y, TouchPhase.Began);
		Wait(1);
		Assert.Equal(0, cochi.position.x);
		// Once play is on, holding the left zone moves Cochi to between -3.5 and -2.5 in 0.5 s,
		// and it comes to rest at -8. Lifting the finger sets xDirection to 0, and a jump tap
		// lifts Cochi above y 1 within 0.2 s.
		Wait(2.2f);
		Touch(left.x, left.y, TouchPhase.Began);
		Wait(0.5f);
		Assert.InRange(cochi.position.x, -3.5f, -2.5f);
		Wait(2);
		Assert.Equal(-8, cochi.position.x);
		Touch(left.x, left.y, TouchPhase.Ended);
		Assert.Equal(0, Get<CochiMovement>("Cochi").xDirection);
		Tap(jump.x, jump.y);
		Wait(0.2f);
		Assert.True(cochi.position.y > 1);
	}

	[Fact]
	public void EatingFillsTheStomachAndPukesPastFull()
	{
		// One bad food adds one point and shows its first-time instruction.
		Play();
		Eat("BadFood");
		Assert.Equal(1, HUD.points);
		Assert.True(Active("instructionWeightFood"));
		Click("okButton");
		// One point fills 0.2 of the stomach, so five points fill it, and it sets the body's
		// _Amount to 0.01.
		Assert.Equal(0.2f, Get<UISprite>("stomach").fillAmount, 4);
		Assert.Equal(0.01f, Get<SkinnedMeshRenderer>("Body").material.GetFloat("_Amount"), 4);
		Assert.Equal("badFood", Get<AudioSource>("Cochi").lastClip.name);
		Assert.True(Get<ParticleSystem>("StomachParticles").isPlaying && Get<ParticleSystem>("CatchFood").isPlaying);
		// Good food takes the point back, returning points and _Amount to 0.
		Eat("GoodFood");
		Assert.Equal(0, HUD.points);
		Assert.Equal(0, Get<SkinnedMeshRenderer>("Body").material.GetFloat("_Amount"));
		Assert.Equal("goodFood", Get<AudioSource>("Cochi").lastClip.name);
		Assert.True(Active("instructionLightFood"));
		Click("okButton");
		// These flags keep later instructions from interrupting the six meals.
		PlayerProfile.showedInstructionStomach = PlayerProfile.showedInstructionFullStomach = PlayerProfile.showedInstructionScale = true;
		// Six bad foods run past full: points reset to 0 and Cochi pukes. Within 0.6 s the camera
		// sits within 0.5 of Cochi plus (0, 2.2, -8).
		for (int i = 0; i < 6; i++) Eat("BadFood");
		Assert.True(CochiMovement.puking);
		Assert.Equal(0, HUD.points);
		Assert.True(Get<ParticleSystem>("Puke").isPlaying);
		Wait(0.6f);
		Vector3 cochi = Obj("Cochi").transform.position;
		Assert.InRange((cochi + new Vector3(0, 2.2f, -8) - Obj("Main Camera").transform.position).magnitude, 0, 0.5f);
	}

	[Fact]
	public void DraggingTheIconTakesCochiToTheLatrine()
	{
		PlayerProfile.showedInstructionFatFood = PlayerProfile.showedInstructionStomach = true;
		PlayerProfile.showedInstructionOutToilet = PlayerProfile.showedInstructionToiletPlunger = true;
		// Plays world 0, level index 5.
		Play(0, 5);
		GameObject cochi = Obj("Cochi");
		// A drag the system cancels, or whose fingers lift together, puts the icon back, and the next
		// touch elsewhere leaves it there.
		Transform icon = Obj("bounder").transform;
		Vector3 rest = icon.localPosition;
		Vector2 bounder = Middle(Get<DragAndDrop>("DragAndDrop").rectBounder);
		Touch(bounder.x, bounder.y, TouchPhase.Began);
		Touch(640, 360, TouchPhase.Moved);
		Touch(640, 360, TouchPhase.Canceled);
		Assert.Equal(rest, icon.localPosition);
		Touch(bounder.x, bounder.y, TouchPhase.Began);
		Touch(640, 360, TouchPhase.Moved);
		EngineHost.Touch(640, 360, TouchPhase.Ended);
		// Both fingers lift before the next frame runs, and the icon must end at rest.
		Touch(500, 300, TouchPhase.Ended, 1);
		Frame();
		Assert.Equal(rest, icon.localPosition);
		Touch(300, 400, TouchPhase.Began);
		Touch(320, 400, TouchPhase.Moved);
		Assert.Equal(rest, icon.localPosition);
		// Catching the plunger enables its button, and two bad foods leave two points to turn into
		// weight.
		Eat("Plunger");
		Assert.True(Get<UIImageButton>("toiletPlungerButton").isEnabled);
		Eat("BadFood1");
		Eat("BadFood1");
		Transform door = Obj("Door").transform;
		// The drag sends Cochi to the latrine: the light is on, Cochi is at positive x and the
		// door opens to 135 degrees.
		DragIconToToilet();
		Wait(0.5f);
		Assert.True(Active("Light") && cochi.transform.position.x > 0);
		Assert.True(Near(Quaternion.Euler(270, 135, 0), door.localRotation));
		// Entering the WC closes the door within 2.4 s, with flies and the flush.
		EngineHost.Trigger(cochi, Obj("WC"));
		Wait(2.4f);
		Assert.True(Near(Quaternion.Euler(270, 0, 0), door.localRotation));
		Assert.True(Get<ParticleSystem>("Flies").isPlaying);
		Assert.Equal("flush", Get<AudioSource>("WC").lastClip.name);
		// A second later the two points have become weight 2 and the stomach is empty. The
		// out-of-service bar has started, at 0.1 to 0.2 filled after another second.
		Wait(1);
		Assert.Equal(2, HUD.weight);
		Assert.Equal(0, HUD.points);
		Assert.True(Active("wcProgress") && Active("wcProgressBG"));
		Wait(1);
		Assert.InRange(Get<UISprite>("wcProgress").fillAmount, 0.1f, 0.2f);
		// The plunger ends the out-of-service time at once.
		Assert.True(Click("toiletPlungerButton"));
		Assert.False(Active("wcProgress"));
		Assert.Equal("usePlunger", Get<AudioSource>("HUD").lastClip.name);
		// A second visit: its out-of-service time runs its full length, past the end of the first one.
		DragIconToToilet();
		Assert.True(Active("Light"));
		EngineHost.Trigger(cochi, Obj("WC"));
		Wait(8);
		Assert.True(Active("wcProgress"));
	}

	[Fact]
	public void ObstaclesFlyFromTheGeneratorsHitAndBurst()
	{
		// The large screen checks that decals stay inside it.
		OnScreen(2560, 1440);
		PlayerProfile.showedInstructionControl = PlayerProfile.showedInstructionOutToilet = true;
		Play();
		// EngineHost.Lines holds line endpoints, and their midpoints mark the generators at x 10
		// and -10, height 2.
		Vector3 right = new Vector3(10, 2, 0), left = new Vector3(-10, 2, 0);
		Assert.Contains(EngineHost.Lines, l => (l.Key + l.Value) / 2 == right);
		Assert.Contains(EngineHost.Lines, l => (l.Key + l.Value) / 2 == left);
		// A tomato starts at one generator and flies toward the centre: its x velocity has the
		// opposite sign to its x position.
		GameObject tomato = Spawned("Tomato");
		Vector3 p = tomato.transform.position;
		Assert.True(p == right || p == left);
		Assert.True(tomato.rigidbody.velocity.x * p.x < 0);
		// A hit makes Cochi dizzy and plays the damage clip.
		EngineHost.Collide(tomato, Obj("Cochi"));
		Frame();
		Assert.True(CochiMovement.dizzyState && Get<Renderer>("Dizzy").enabled);
		Assert.Equal("damage", Get<AudioSource>("Cochi").lastClip.name);
		// The hit draws three to seven decals, each inside the screen once the GUI matrix scale is
		// applied.
		var decals = EngineHost.Drawn.Where(d => d.texture != null && d.texture.name.StartsWith("decal")).ToList();
		Assert.InRange(decals.Count, 3, 7);
		foreach (var d in decals)
		{
			Assert.True(d.rect.x >= 0 && d.rect.y >= 0, d.ToString());
			Assert.True((d.rect.x + d.rect.width) * d.matrix.scale.x <= Screen.width && (d.rect.y + d.rect.height) * d.matrix.scale.y <= Screen.height, d.ToString());
		}
		// Dizziness is over by 2.1 s.
		Wait(2.1f);
		Assert.False(CochiMovement.dizzyState);
		tomato = Spawned("Tomato");
		// Heading to the latrine bursts the tomato in flight and stops emission, and restarting
		// from pause bursts the next one too.
		DragIconToToilet();
		Assert.True(!tomato.renderer.enabled && tomato.particleSystem.isPlaying);
		Assert.False(Get<DynamicObstacles>("Obstacle").enableEmision);
		EngineHost.Trigger(Obj("Cochi"), Obj("WC"));
		tomato = Spawned("Tomato");
		Click("pauseButton");
		Click("restartButton");
		Assert.True(!tomato.renderer.enabled && tomato.particleSystem.isPlaying);
	}

	[Fact]
	public void StomachPointsStopAtFullPukePastItStayPositiveAndBecomeWeight()
	{
		Play();
		// Points stop at 5 without puking, and any point past full makes Cochi puke with points
		// reset to 0.
		HUD.AddPoint(3);
		HUD.AddPoint(3);
		Assert.Equal(5, HUD.points);
		Assert.False(CochiMovement.puking);
		HUD.AddPoint(1);
		Assert.Equal(0, HUD.points);
		Assert.True(CochiMovement.puking);
		// RestPoint keeps points at 0, never below.
		HUD.AddPoint(0.5f);
		HUD.RestPoint();
		Assert.Equal(0, HUD.points);
		HUD.RestPoint();
		Assert.Equal(0, HUD.points);
		// GetFat moves points into weight: 2 and then 1 make weight 3 and leave the stomach empty.
		HUD.AddPoint(2);
		HUD.GetFat();
		HUD.AddPoint(1);
		HUD.GetFat();
		Assert.Equal(3, HUD.weight);
		Assert.Equal(0, HUD.points);
	}

	[Fact]
	public void CochiRefusesMovesInTheLatrineAndJumpsInTheAir()
	{
		Play();
		CochiMovement cochi = Get<CochiMovement>("Cochi");
		// The second up swipe comes mid-air and is refused, so the peak stays between 1.5 and 2.
		cochi.ChangeDirection(GestureType.UP_SWIPE);
		Wait(0.3f);
		cochi.ChangeDirection(GestureType.UP_SWIPE);
		float top = 0;
		for (int n = 0; n < 30; n++, Frame()) top = Mathf.Max(top, cochi.transform.position.y);
		Assert.InRange(top, 1.5f, 2);
		// Moves are refused on the way to the latrine and inside it, where Cochi stays at
		// LatrineSpawnPoint.
		DragIconToToilet();
		cochi.ChangeDirection(GestureType.LEFT_SWIPE);
		Assert.Equal(0, cochi.xDirection);
		EngineHost.Trigger(cochi.gameObject, Obj("WC"));
		cochi.ChangeDirection(GestureType.LEFT_SWIPE);
		Wait(0.5f);
		Assert.Equal(0, cochi.xDirection);
		Assert.Equal(Obj("LatrineSpawnPoint").transform.position, cochi.transform.position);
	}

	[Fact]
	public void LatrineRefusesCochiOutOfServicePukingOrDizzy()
	{
		PlayerProfile.showedInstructionOutToilet = true;
		Play();
		WCInteraction wc = Get<WCInteraction>("WC");
		// Six points make Cochi puke, and the latrine refuses it with no light.
		HUD.AddPoint(5);
		HUD.AddPoint(1);
		wc.UseLatrine();
		Assert.False(Active("Light"));
		Wait(2.5f);
		// A dizzy Cochi is refused too, and 2.5 s later the latrine accepts a visit.
		Get<CochiMovement>("Cochi").Dizzy(1);
		wc.UseLatrine();
		Assert.False(Active("Light"));
		Wait(2.5f);
		wc.UseLatrine();
		Assert.True(Active("Light"));
		EngineHost.Trigger(Obj("Cochi"), Obj("WC"));
		Wait(3.2f);
		Assert.True(Active("wcProgress"));
		// Once the visit has started the out-of-service bar, the latrine refuses again.
		wc.UseLatrine();
		Assert.False(Active("Light"));
	}
}
