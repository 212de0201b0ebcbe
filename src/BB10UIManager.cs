/*
 * Picks one device layout in Awake from the screen size and pushes it into shared objects. It
 * loads the GUIElementsManager panel for one platform and model, hands the inspector-assigned UI
 * widgets to the HUD and the three touch zones, and sets HUD and touch rectangles as fractions of
 * the screen. The chosen model and a resolution tier are published in static flags for other code
 * to read. Once the rects are set, the camera is told by SendMessage which animator controller to
 * use and is given the matching field of view.
 */
using UnityEngine;

public class BB10UIManager:MonoBehaviour {
	/// <summary>
	/// Must carry a GUIElementsManager component, since every branch of Awake calls GetComponent on
	/// it and uses the result directly.
	/// </summary>
	public GameObject panel;

	/// <summary>
	/// Applied to activeCamera by SetZ10HUD; fieldOfViewQ10 is applied by SetQ10HUD.
	/// </summary>
	public float fieldOfViewZ10;
	public float fieldOfViewQ10;
	
	/// <summary>
	/// Receives the SetZ10 or SetQ10 message; CameraAnimator has methods of those names, so it
	/// reacts if it sits on this camera's GameObject.
	/// </summary>
	public Camera activeCamera;

	public HUD hud;
	/// <summary>
	/// Their defaultRect and touchZone are overwritten by the layout methods, and their sprite by
	/// AssignPanelElements.
	/// </summary>
	public TouchZone leftZone, rightZone, jumpZone;

	public UISprite stomachBGManager;
	public UISprite stomachManager;
	public UISprite fingerSprite;
	public UISprite exitManager;
	public UISprite onManager;
	public UISprite offManager;

	public UITexture readyManager;
	public UITexture setSManager;
	public UITexture getFatManager;

	public UISprite clockManager;
	public UISprite arrowManager;
	public UISprite scaleManager;

	public UITexture endHappyManager;
	public UITexture endSadManager;

	public UITexture goalsManager;
	public UISprite clockGoalManager;

	public UISprite scaleGoalManager;

	public UISprite leftManager;
	public UISprite rightManager;
	public UISprite jumpManager;

	public UISprite bgGoalsManager;
	public UISprite upArrowStomachManager;
	public UISprite downArrowStomachManager;

	public UISprite instructionArrowLeftManager;
	public UISprite instructionArrowRightManager;
	public UISprite instructionArrowUpManager;
	public UITexture instructionDiferentWeightManager;
	public UISprite instructionJumpManager;
	public UITexture instructionLightFoodManager;
	public UISprite instructionMoveManager;
	public UITexture instructionStomach1Manager;
	public UITexture instructionStomach2Manager;
	public UITexture instructionStomach3Manager;
	public UITexture instructionWCManager;
	public UITexture instructionWeightFoodManager;
	public UITexture instructionWeightScaleManager;
	public UITexture instructionToiletPlungerManager;

	public UISprite coomingSoonBgManager;
	public UITexture coomingSoonHeadManager;
	public UISprite coomingSoonTitle1Manager;
	public UISprite coomingSoonTitle2Manager;
	public UITexture gamepadSPriteManager;

	public UISprite startClockManager;
	public UISprite startScaleManager;
	public UISprite mudClockManager;
	public UISprite mudScaleManager;
	public UISprite gamePadManager;
	public UISprite firstBaconManager;
	public UISprite secondBaconManager;
	public UISprite thirdBaconManager;

	public UIImageButton pauseButtonManager;
	public UIImageButton resumeButtonManager;
	public UIImageButton restartButtonManager;
	public UIImageButton soundButtonManager;
	public UIImageButton exitButtonManager;
	public UIImageButton continueButtonManager;
	public UIImageButton endExitButtonManager;
	public UIImageButton restartEndButtonManager;
	public UIImageButton readyButtonManager;
	public UIImageButton toiletPlungerButtonManager;
	public UIImageButton okButtonManager;

	/// <summary>
	/// Width divided by height, computed once in Awake and reused by SetZ10HUD's aspect checks;
	/// 1280x720 gives about 1.778.
	/// </summary>
	private float scaleScreen;

	/// <summary>
	/// Static so other classes can read the detected model without a reference; values persist
	/// between scenes until Awake runs again. The Q10 branch sets isQ10 but leaves isReallyZ10 as
	/// it was.
	/// </summary>
	public static bool isQ10 = false;
	public static bool isIpad = false;
	public static bool isReallyZ10 = false;

	/// <summary>
	/// Resolution tier by screen height; exactly one is true after Awake.
	/// </summary>
	public static bool isLowRes = false;
	public static bool isMediumRes = false;
	public static bool isHighRes = false;

	/// <summary>
	/// Awake runs before Start, so the HUD rects, touch zones and widget references are in place
	/// before other components read them in their Start.
	/// </summary>
	void Awake () {
		// Cast before dividing; integer division would make 1280/720 equal 1, and no aspect range
		// would ever match.
		scaleScreen = (float)Screen.width/Screen.height;		

		isLowRes = false;
		isMediumRes = false;
		isHighRes = false;
		isIpad = false;
		// Height tiers: below 720 is low, 720 to 1079 is medium, 1080 and up is high; a 1280x720
		// screen is medium.
		if(Screen.height < 720) {
			isLowRes = true;
		} 
		else if(Screen.height < 1080) {
			isMediumRes = true;	
		} else {
			isHighRes = true;
		}

		// A width that is an exact multiple of the height, such as a square 720x720 screen (720 %
		// 720 = 0), selects the Q10 layout. This test comes first, so a 1440x720 screen lands here
		// too.
		if(Screen.width % Screen.height == 0) {
			panel.SetActive(true);
			panel.GetComponent<GUIElementsManager>().Load(Platform.BB, Model.Q10);
			AssignPanelElements();

			isQ10 = true;
			SetQ10HUD();
		} else if(scaleScreen <= 1.57f && scaleScreen >= 1.53f) {
			Debug.Log("nexus4");

			isReallyZ10 = true;
			panel.GetComponent<GUIElementsManager>().Load(Platform.ANDROID, Model.NEXUS4);
			AssignPanelElements();
			
			panel.SetActive(true);
			SetZ10HUD(isReallyZ10);
			isQ10 = false;
		} else if(Screen.height == 720) {
			panel.GetComponent<GUIElementsManager>().Load(Platform.BB, Model.Z10);
			AssignPanelElements();

			panel.SetActive(true);
			isReallyZ10 = false;
			SetZ10HUD(isReallyZ10);
			isQ10 = false;
		} else {
			isReallyZ10 = true;
			panel.GetComponent<GUIElementsManager>().Load(Platform.BB, Model.Z10);
			AssignPanelElements();

			panel.SetActive(true);
			SetZ10HUD(isReallyZ10);
			isQ10 = false;
		}
	}
	
	/// <summary>
	/// Sets the HUD and zone rects in two passes: first by stateZ, then, if the ratio falls in a
	/// known range, a second block replaces all of them. Each Rect is x, y, width and height as
	/// screen fractions; on 1280x720, jumpZone becomes (1113.6, 554.4, 166.4, 136.8), whose right
	/// edge lands exactly at 1280.
	/// </summary>
	void SetZ10HUD(bool stateZ) {
		if(stateZ) {
			hud.timeRect = new Rect(Screen.width * 0.40f, Screen.height * 0.16f, Screen.width * 0.2f, Screen.height * 0.1f);
			hud.weightRect = new Rect(Screen.width * 0.005f , Screen.height * 0.01f , Screen.width * 0.1f , Screen.height * 0.1f);
			hud.finalWeight = new Rect(Screen.width * 0.07f , Screen.height * 0.33f , Screen.width * 0.1f , Screen.height * 0.1f);
			hud.goalWeightRect = new Rect(Screen.width * 0.24f , Screen.height * 0.73f , Screen.width * 0.13f , Screen.height * 0.1f);
			hud.goalTimeRect = new Rect(Screen.width * 0.05f , Screen.height * 0.73f , Screen.width * 0.13f , Screen.height * 0.1f);
			hud.endHighScore = new Rect(Screen.width * 0.15f , Screen.height * 0.85f , Screen.width * 0.1f , Screen.height * 0.1f);
			
			leftZone.defaultRect = new Rect(Screen.width * 0.02f , Screen.height * 0.8f , Screen.width * 0.11f , Screen.height * 0.17f);
			rightZone.defaultRect = new Rect(Screen.width * 0.16f , Screen.height * 0.8f , Screen.width * 0.11f , Screen.height * 0.17f);
			jumpZone.defaultRect = new Rect(Screen.width * 0.87f , Screen.height * 0.77f , Screen.width * 0.13f , Screen.height *  0.19f);
		} else {
			hud.timeRect = new Rect(Screen.width * 0.40f, Screen.height * 0.16f, Screen.width * 0.2f, Screen.height * 0.1f);
			hud.weightRect = new Rect(Screen.width * 0.03f , Screen.height * 0.01f , Screen.width * 0.1f , Screen.height * 0.1f);
			hud.finalWeight = new Rect(Screen.width * 0.095f , Screen.height * 0.33f , Screen.width * 0.1f , Screen.height * 0.1f);
			hud.goalWeightRect = new Rect(Screen.width * 0.24f , Screen.height * 0.73f , Screen.width * 0.15f , Screen.height * 0.1f);
			hud.goalTimeRect = new Rect(Screen.width * 0.065f , Screen.height * 0.73f , Screen.width * 0.15f , Screen.height * 0.1f);
			hud.endHighScore = new Rect(Screen.width * 0.17f , Screen.height * 0.85f , Screen.width * 0.1f , Screen.height * 0.1f);
			
			leftZone.defaultRect = new Rect(Screen.width * 0.045f , Screen.height * 0.8f , Screen.width * 0.11f , Screen.height * 0.17f);
			rightZone.defaultRect = new Rect(Screen.width * 0.175f , Screen.height * 0.8f , Screen.width * 0.11f , Screen.height * 0.17f);
			jumpZone.defaultRect = new Rect(Screen.width * 0.83f , Screen.height * 0.77f , Screen.width * 0.13f , Screen.height * 0.19f);
		}

		Debug.Log("scale screen: "+scaleScreen);
		// The ranges do not overlap and are tested in order; a ratio in none of them, like 1.67,
		// leaves the stateZ rects untouched.
		if(scaleScreen <= 1.79f && scaleScreen >= 1.77f) {
			Debug.Log("aspect 16:9");
			hud.timeRect = new Rect(Screen.width * 0.40f, Screen.height * 0.16f, Screen.width * 0.2f, Screen.height * 0.1f);
			hud.weightRect = new Rect(Screen.width * 0.02f , Screen.height * 0.01f , Screen.width * 0.1f , Screen.height * 0.1f);
			hud.finalWeight = new Rect(Screen.width * 0.09f , Screen.height * 0.33f , Screen.width * 0.1f , Screen.height * 0.1f);
			hud.goalWeightRect = new Rect(Screen.width * 0.24f , Screen.height * 0.73f , Screen.width * 0.13f , Screen.height * 0.1f);
			hud.goalTimeRect = new Rect(Screen.width * 0.05f , Screen.height * 0.73f , Screen.width * 0.13f , Screen.height * 0.1f);
			hud.endHighScore = new Rect(Screen.width * 0.15f , Screen.height * 0.85f , Screen.width * 0.1f , Screen.height * 0.1f);

			leftZone.defaultRect = new Rect(Screen.width * 0.02f , Screen.height * 0.8f , Screen.width * 0.11f , Screen.height * 0.17f);
			rightZone.defaultRect = new Rect(Screen.width * 0.16f , Screen.height * 0.8f , Screen.width * 0.11f , Screen.height * 0.17f);
			jumpZone.defaultRect = new Rect(Screen.width * 0.87f , Screen.height * 0.77f , Screen.width * 0.13f , Screen.height *  0.19f);
		} 
		else if(scaleScreen <= 1.61f && scaleScreen >= 1.59f) {
			Debug.Log("aspect 16:10");
			hud.timeRect = new Rect(Screen.width * 0.40f, Screen.height * 0.16f, Screen.width * 0.2f, Screen.height * 0.1f);
			hud.weightRect = new Rect(Screen.width * 0.00f , Screen.height * 0.01f , Screen.width * 0.09f , Screen.height * 0.1f);
			hud.finalWeight = new Rect(Screen.width * 0.07f , Screen.height * 0.33f , Screen.width * 0.1f , Screen.height * 0.1f);
			hud.goalWeightRect = new Rect(Screen.width * 0.22f , Screen.height * 0.73f , Screen.width * 0.13f , Screen.height * 0.1f);
			hud.goalTimeRect = new Rect(Screen.width * 0.05f , Screen.height * 0.73f , Screen.width * 0.13f , Screen.height * 0.1f);
			hud.endHighScore = new Rect(Screen.width * 0.15f , Screen.height * 0.85f , Screen.width * 0.1f , Screen.height * 0.1f);
			
			leftZone.defaultRect = new Rect(Screen.width * 0.02f , Screen.height * 0.8f , Screen.width * 0.11f , Screen.height * 0.17f);
			rightZone.defaultRect = new Rect(Screen.width * 0.16f , Screen.height * 0.8f , Screen.width * 0.11f , Screen.height * 0.17f);
			jumpZone.defaultRect = new Rect(Screen.width * 0.87f , Screen.height * 0.77f , Screen.width * 0.13f , Screen.height *  0.19f);
		}
		else if(scaleScreen <= 1.57f && scaleScreen >= 1.53f) {
			Debug.Log("aspect nexus");
			hud.timeRect = new Rect(Screen.width * 0.40f, Screen.height * 0.16f, Screen.width * 0.2f, Screen.height * 0.1f);
			hud.weightRect = new Rect(Screen.width * 0.029f , Screen.height * 0.01f , Screen.width * 0.09f , Screen.height * 0.1f);
			hud.finalWeight = new Rect(Screen.width * 0.12f , Screen.height * 0.33f , Screen.width * 0.1f , Screen.height * 0.1f);
			hud.goalWeightRect = new Rect(Screen.width * 0.22f , Screen.height * 0.73f , Screen.width * 0.13f , Screen.height * 0.1f);
			hud.goalTimeRect = new Rect(Screen.width * 0.05f , Screen.height * 0.73f , Screen.width * 0.13f , Screen.height * 0.1f);
			hud.endHighScore = new Rect(Screen.width * 0.15f , Screen.height * 0.85f , Screen.width * 0.1f , Screen.height * 0.1f);

			leftZone.defaultRect = new Rect(Screen.width * 0.02f , Screen.height * 0.8f , Screen.width * 0.11f , Screen.height * 0.17f);
			rightZone.defaultRect = new Rect(Screen.width * 0.16f , Screen.height * 0.8f , Screen.width * 0.11f , Screen.height * 0.17f);
			jumpZone.defaultRect = new Rect(Screen.width * 0.87f , Screen.height * 0.77f , Screen.width * 0.13f , Screen.height *  0.19f);
		}

		// touchZone is copied from defaultRect only after the final rect is chosen; Rect is a
		// struct, so a later change to one does not affect the other.
		leftZone.touchZone = leftZone.defaultRect;
		rightZone.touchZone = rightZone.defaultRect;
		jumpZone.touchZone = jumpZone.defaultRect;
		
		// SendMessage reaches every component on the camera's GameObject that has a SetZ10 method;
		// with no receiver, Unity logs an error.
		activeCamera.SendMessage("SetZ10");
		activeCamera.fieldOfView = fieldOfViewZ10;
	}
	
	/// <summary>
	/// Q10 layout sets the same rects as the Z10 path, with the Q10 camera controller and field of
	/// view.
	/// </summary>
	void SetQ10HUD() {
		// Unlike SetZ10HUD, there is no aspect check: these fractions apply to any screen that
		// passed the width % height test, and the touch zones are wider (0.16 and 0.18 of the
		// width) than in the Z10 sets.
		hud.timeRect = new Rect(Screen.width * 0.40f, Screen.height * 0.10f, Screen.width * 0.2f, Screen.height * 0.1f);
		hud.weightRect = new Rect(Screen.width * 0.01f , Screen.height * 0.004f , Screen.width * 0.1f , Screen.height * 0.1f);
		
		hud.endHighScore = new Rect(Screen.width * 0.15f , Screen.height * 0.73f , Screen.width * 0.1f , Screen.height * 0.1f);
		hud.finalWeight = new Rect(Screen.width * 0.082f , Screen.height * 0.37f , Screen.width * 0.1f , Screen.height * 0.1f);
		hud.goalWeightRect = new Rect(Screen.width * 0.32f , Screen.height * 0.7f , Screen.width * 0.15f , Screen.height * 0.1f);
		hud.goalTimeRect = new Rect(Screen.width * 0.07f , Screen.height * 0.7f , Screen.width * 0.15f , Screen.height * 0.1f);
		
		leftZone.defaultRect = new Rect(Screen.width * 0.03f , Screen.height * 0.78f , Screen.width * 0.16f , Screen.height * 0.17f);
		rightZone.defaultRect = new Rect(Screen.width * 0.22f , Screen.height * 0.78f , Screen.width * 0.16f , Screen.height * 0.17f);
		jumpZone.defaultRect = new Rect(Screen.width * 0.8f , Screen.height * 0.78f , Screen.width * 0.18f , Screen.height *  0.19f);
		
		leftZone.touchZone = leftZone.defaultRect;
		rightZone.touchZone = rightZone.defaultRect;
		jumpZone.touchZone = jumpZone.defaultRect;

		// Reaches CameraAnimator.SetQ10 if that component is on the camera's GameObject; the field
		// of view is then set directly on the camera.
		activeCamera.SendMessage("SetQ10");
		activeCamera.fieldOfView = fieldOfViewQ10;
	}
	
	/// <summary>
	/// Copies the panel widgets into the HUD and gives each touch zone its sprite. Awake calls it
	/// right after Load in every branch and before the layout methods run; it only sets references
	/// and changes no rects.
	/// </summary>
	private void AssignPanelElements() {
		hud.stomach = stomachManager;
		hud.stomachBG = stomachBGManager;
		hud.finger = fingerSprite;
		hud.on = onManager;
		hud.off = offManager;
		
		hud.ready = readyManager; 
		hud.setS = setSManager;
		hud.getFat = getFatManager;
		
		hud.clock = clockManager;
		hud.arrow = arrowManager;
		hud.toiletPlungerButton = toiletPlungerButtonManager;
		hud.scale = scaleManager;
		
		hud.endHappy = endHappyManager;
		hud.endSad = endSadManager;
		
		hud.left = leftManager;
		hud.right = rightManager;
		hud.jump = jumpManager;
		
		hud.bgGoals = bgGoalsManager;
		hud.upArrowStomach = upArrowStomachManager;
		hud.downArrowStomach = downArrowStomachManager;
		
		hud.instructionArrowLeft = instructionArrowLeftManager;
		hud.instructionArrowRight = instructionArrowRightManager;
		hud.instructionArrowUp = instructionArrowUpManager;
		hud.instructionDiferentWieght = instructionDiferentWeightManager;
		hud.instructionJump = instructionJumpManager;
		hud.instructionLightFood = instructionLightFoodManager; 
		hud.instructionMove = instructionMoveManager;
		hud.instructionStomach1 = instructionStomach1Manager;
		hud.instructionStomach2 = instructionStomach2Manager;
		hud.instructionStomach3 = instructionStomach3Manager; 
		hud.instructionWC = instructionWCManager;
		hud.instructionWeightFood = instructionWeightFoodManager; 
		hud.instructionWeightScale = instructionWeightScaleManager;
		hud.instructionToiletPlunger = instructionToiletPlungerManager;

		hud.coomingSoonBg = coomingSoonBgManager;
		hud.coomingSoonHead = coomingSoonHeadManager;
		hud.coomingSoonTitle1 = coomingSoonTitle1Manager;
		hud.coomingSoonTitle2 = coomingSoonTitle2Manager;
		hud.gamepadSPrite = gamepadSPriteManager;
		
		hud.startClock = startClockManager;
		hud.startScale = startScaleManager;
		hud.mudClock = mudClockManager;
		hud.mudScale = mudScaleManager;
		hud.firstBacon = firstBaconManager;
		hud.secondBacon = secondBaconManager;
		hud.thirdBacon = thirdBaconManager;
		
		// The same sprites, leftManager, rightManager and jumpManager, go both to the HUD fields
		// above and to the touch zones.
		leftZone.sprite = leftManager;
		rightZone.sprite = rightManager;
		jumpZone.sprite = jumpManager;
		
		hud.pauseButton = pauseButtonManager;
		hud.resumeButton = resumeButtonManager;
		hud.restartButton = restartButtonManager;
		hud.soundButton = soundButtonManager;
		hud.exitButton = exitButtonManager;
		hud.continueButton = continueButtonManager;
		hud.endExitButton = endExitButtonManager;
		hud.restartEndButton = restartEndButtonManager;
		
		hud.goals = goalsManager;
		hud.clockGoal = clockGoalManager;
		hud.scaleGoal = scaleGoalManager;
		hud.readyButton = readyButtonManager;
		hud.gamePad = gamePadManager;
		hud.okButton = okButtonManager;
		
	}
}
