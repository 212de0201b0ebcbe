/*
 * Runs one level's on-screen flow as a state machine held in currentState. The states are the
 * goals screen, a three-second countdown, timed play and the result screen, plus pause,
 * instruction and coming-soon overlays. OnGUI draws the text labels and makes the time-based
 * transitions, Update runs the shake effects and the Escape key, and ButtonPressed handles each
 * button by turning whole groups of widgets on or off. Other code changes the static points and
 * weight through AddPoint, RestPoint and GetFat without needing a HUD reference, and the stomach
 * bar, scale shake and result count-up all read these values. Start only hides everything in INIT;
 * ReadyToStart must be called to reach the goals screen, and RESTART or CONTINUE run InitAll and
 * then ReadyToStart.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Besides the screens, the HUD closes each level: it stores the high score, tells the player
/// object and the camera to finish, and stops the food generator, the music and the obstacles.
/// </summary>
public class HUD : MonoBehaviour 
{
	
	#region vars_public
	
	/// <summary>
	/// Receives the StartCamera, EndCamera and pukeZoomSecuence messages sent by this class.
	/// </summary>
	public Camera activeCamera ;
	public float stomachLimit;
	/// <summary>
	/// Round length in seconds. Both init methods replace the inspector value with
	/// GlobalSettings.currentLevelData.limitTime.
	/// </summary>
	public float limitTime;
	/// <summary>
	/// Seconds the result screen takes to count the final weight up from 0. FinalWeightEffect
	/// divides the elapsed time by this value.
	/// </summary>
	public float speedFinalWeight;
	
	/// <summary>
	/// cochiStyleOutline and cochiStyle draw the same countdown text into timeRect, outline first,
	/// so the plain text lands on top.
	/// </summary>
	public GUIStyle cochiStyle;
	public GUIStyle cochiStyleOutline;
	/// <summary>
	/// InitAllStart overrides the font sizes of cochiStyleWeight and cochiStyleGoals for low and
	/// high resolution. When BB10UIManager.isQ10 is set, OnGUI draws weights with
	/// cochiStyleWeightQ10 instead.
	/// </summary>
	public GUIStyle cochiStyleWeight;
	public GUIStyle cochiStyleWeightQ10;
	public GUIStyle cochiStyleGoals;
	public GUIStyle cochiStyleHS;
	
	public float initialWeight;
			
	#endregion
	
	
	#region vars_private
	
	
	/// <summary>
	/// These widgets are public but hidden from the inspector, and nothing in this class assigns
	/// them. InitAllStart calls SetActive on every one, and each screen is built by switching their
	/// GameObjects on and off.
	/// </summary>
	[HideInInspector] public UISprite stomachBG;
	[HideInInspector] public UISprite		stomach;
	[HideInInspector] public UISprite		finger;
	[HideInInspector] public UISprite		exit;
	[HideInInspector] public UISprite		on;
	[HideInInspector] public UISprite		off;
	[HideInInspector] public UISprite		yes;
	[HideInInspector] public UISprite		no;
	/// <summary>
	/// ready, setS and getFat are the countdown images; OnGUI shows one per second in START.
	/// </summary>
	[HideInInspector] public UITexture ready;
	[HideInInspector] public UITexture setS;
	[HideInInspector] public UITexture getFat;	
	[HideInInspector] public UISprite		clock;
	[HideInInspector] public UISprite		arrow;
	[HideInInspector] public UISprite		scale;
	[HideInInspector] public UITexture	endHappy;	
	[HideInInspector] public UITexture	endSad;	
	[HideInInspector] public UITexture	goals;	
	[HideInInspector] public UISprite		clockGoal;
	[HideInInspector] public UISprite		scaleGoal;
	[HideInInspector] public UISprite		left;
	[HideInInspector] public UISprite		right;
	[HideInInspector] public UISprite		jump;
	[HideInInspector] public UISprite		bgGoals;
	/// <summary>
	/// Arrows shown for 1.5 s next to the stomach when food goes in (up) or light food comes out
	/// (down).
	/// </summary>
	[HideInInspector] public UISprite		upArrowStomach;	
	[HideInInspector] public UISprite 	downArrowStomach;	
	
	//INTRUCTIONS	
	[HideInInspector] public UISprite instructionArrowLeft;		
	[HideInInspector] public UISprite instructionArrowRight;		
	[HideInInspector] public UISprite instructionArrowUp ;
	[HideInInspector] public UITexture instructionDiferentWieght;	
	[HideInInspector] public UISprite instructionJump;
	[HideInInspector] public UITexture instructionLightFood;
	[HideInInspector] public UISprite instructionMove;
	[HideInInspector] public UITexture instructionStomach1;
	[HideInInspector] public UITexture instructionStomach2;
	[HideInInspector] public UITexture instructionStomach3;
	[HideInInspector] public UITexture instructionWC;
	[HideInInspector] public UITexture instructionWeightFood;
	[HideInInspector] public UITexture instructionWeightScale;
	[HideInInspector] public UITexture instructionToiletPlunger;
	
	[HideInInspector] public UISprite coomingSoonBg;
	[HideInInspector] public UITexture coomingSoonHead;
	[HideInInspector] public UISprite coomingSoonTitle1;
	[HideInInspector] public UISprite coomingSoonTitle2;
	[HideInInspector] public UITexture gamepadSPrite;
	
	[HideInInspector] public UISprite startClock;
	[HideInInspector] public UISprite startScale;
	[HideInInspector] public UISprite mudClock;
	[HideInInspector] public UISprite mudScale;
	[HideInInspector] public UISprite gamePad;
	
	/// <summary>
	/// Result-screen icons. TotalEndGame sets each to "BaconON" or "BaconOff" from the stored high
	/// score.
	/// </summary>
	[HideInInspector] public UISprite firstBacon;
	[HideInInspector] public UISprite secondBacon;	
	[HideInInspector] public UISprite thirdBacon;	
	
	/// <summary>
	/// pauseButton shows during play; the other four are visible only in PAUSE.
	/// </summary>
	[HideInInspector] public UIImageButton pauseButton;
	[HideInInspector] public UIImageButton resumeButton;
	[HideInInspector] public UIImageButton restartButton;
	[HideInInspector] public UIImageButton soundButton;
	[HideInInspector] public UIImageButton exitButton;
	
	/// <summary>
	/// Result-screen buttons shown by TotalEndGame. continueButton appears only when the goal
	/// weight was reached.
	/// </summary>
	[HideInInspector] public UIImageButton continueButton;
	[HideInInspector] public UIImageButton endExitButton;
	[HideInInspector] public UIImageButton restartEndButton;
	
	[HideInInspector] public UIImageButton readyButton;
	
	/// <summary>
	/// Its isEnabled follows hasToiletPlunger. shakeToiletPlunger moves its first child, not the
	/// button itself.
	/// </summary>
	[HideInInspector] public UIImageButton toiletPlungerButton;
	[HideInInspector] public UIImageButton okButton;
			
	/// <summary>
	/// Started in StartGame. Stopped on restart, on continue and at level end.
	/// </summary>
	public FoodGenerator generator;
	/// <summary>
	/// Current stomach fill, in the same units as pointsLimit. It is static so the static AddPoint,
	/// RestPoint and GetFat can change it, and both init methods reset it to 0.
	/// </summary>
	public static float points;
	/// <summary>
	/// Weight banked by GetFat this round. At the end it is compared with the level's goalWeight
	/// and may become the high score.
	/// </summary>
	public static float weight;
	/// <summary>
	/// points divided by pointsLimit, recomputed on each PLAYING OnGUI call. It stays between 0 and
	/// 1 while points is within the limit.
	/// </summary>
	private float stomachLevel;
	
	/// <summary>
	/// Selects the branch in both OnGUI and Update.
	/// </summary>
	private GameState 	currentState;
	/// <summary>
	/// Set by GotPlunger and cleared by PLUNGER and by both inits. StartGame, RESUME and OK copy it
	/// into toiletPlungerButton.isEnabled.
	/// </summary>
	private bool hasToiletPlunger;
	
	/// <summary>
	/// Time.time when PLAYING began. Time.time is scaled time, so it and playTime stand still while
	/// Time.timeScale is 0.
	/// </summary>
	private float startPlayingTime;
	private float playTime;
	
	/// <summary>
	/// Screen-pixel rectangles for the GUI.Label calls in OnGUI.
	/// </summary>
	public Rect timeRect;
	public Rect timeRectOutline;
	public Rect weightRect;
	public Rect finalWeight;
	public Rect goalTimeRect;
	public Rect goalWeightRect;
	public Rect endHighScore;
	
	/// <summary>
	/// ReadyToStart sets startTime and the READY button sets it again. currentTime is the seconds
	/// since then and drives only the three-step countdown.
	/// </summary>
	private float startTime;
	private float currentTime;
	
	/// <summary>
	/// Each clip plays once through PlayOneShot, and only while GlobalSettings.sound is on.
	/// </summary>
	public AudioClip numberCount;
	public AudioClip getPLunger;
	public AudioClip usePlunger;
		
	/// <summary>
	/// Stomach capacity taken from the level data. When points go above it, AddPoint empties the
	/// stomach and makes the player puke.
	/// </summary>
	private static float pointsLimit;
	
	/// <summary>
	/// Player component, looked up by the "Player" tag in each init.
	/// </summary>
	public static CochiMovement cochi;
	
	/// <summary>
	/// The option a gamepad user is on. It is set to RESUME on pause and to RESTART or CONTINUE on
	/// the result screen, and the focused button is drawn at alpha 1 while the others are at 0.5.
	/// </summary>
	private GameOptionFocus optionFocus;
	
	private bool waitingButton;
	
	public MusicManager musicManager;
	
	private float arrowRotation;
	
	/// <summary>
	/// Last instruction passed to PauseForInstruction. The OK button reads it to chain STOMACH_2
	/// into STOMACH_3.
	/// </summary>
	private InstructionType showedInstruction;
	
	private bool upPressed;
	private bool downPressed;
	
	/// <summary>
	/// Weight shown on the result screen while it counts up.
	/// </summary>
	private float finalWeightIncreased ;
	
	/// <summary>
	/// Time.time when END_TOTAL began, which is the start of the count-up.
	/// </summary>
	private float initWeightTime;
	
	/// <summary>
	/// Limits the full-stomach finger hint to once per play. Both init methods reset it.
	/// </summary>
	private bool showedFinger ;
	
	/// <summary>
	/// Limits the last-second vibration and end sound to once per round. StartGame clears it.
	/// </summary>
	private bool endWarned ;
	
	// Shake effect
	[Range(0.0f, 0.1f)]
	private float shakeDecayStomach = 0.02f;
	/// <summary>
	/// Shake tuning values. Intensity is the starting jitter radius and decay is subtracted on each
	/// Update, so the default stomach shake lasts 0.8 / 0.02 = 40 Update calls.
	/// </summary>
	[Range(0.0f, 1.0f)]
	public  float shakeIntensityStomach = .8f;
	/// <summary>
	/// Rest poses captured when each shake starts. Update jitters each widget around its saved
	/// pose.
	/// </summary>
	private Vector3 originPosStomachBG;
	private Vector3 originPosStomach;
	private Vector3 originPosClock;
	private Vector3 originPosArrow;
	private Vector3 originPosScale;
	private Vector3 originPosToiletPlunger;
	private Quaternion originRotationStomachBG;
	private Quaternion originRotationStomach;
	private Quaternion originRotationClock;
	private Quaternion originRotationArrow;
	private Quaternion originRotationScale;
	private Quaternion originRotationToiletPlunger;
	/// <summary>
	/// Working intensity and decay copied from the tuning fields. A shake runs while its intensity
	/// is above 0.
	/// </summary>
	private float shake_decayStomach;
	private float shake_intensityStomach;
	
	/// <summary>
	/// Clock defaults give 0.6 / 0.002 = 300 Update calls of shaking.
	/// </summary>
	[Range(0.0f, 0.1f)]
	public float shakeDecayClock= .002f;
	[Range(0.0f, 1.0f)]
	public  float shakeIntensityClock = .6f; 
	private float shake_decayClock;
	private float shake_intensityClock;
	
	/// <summary>
	/// Scale defaults give 0.8 / 0.015, about 54 Update calls.
	/// </summary>
	[Range(0.0f, 0.1f)]
	public float shakeDecayScale = .015f;
	[Range(0.0f, 1.0f)]
	public  float shakeIntensityScale = .8f; 
	private float shake_decayScale;
	private float shake_intensityScale;
	
	/// <summary>
	/// Plunger icon defaults give 0.8 / 0.02 = 40 Update calls.
	/// </summary>
	[Range(0.0f, 0.1f)]
	public float shakeDecayToiletPlunger = .02f;
	[Range(0.0f, 1.0f)]
	public  float shakeIntensityToiletPlunger = .8f; 
	private float shake_decayToiletPlunger;
	private float shake_intensityToiletPlunger;
	
	/// <summary>
	/// Weight seen by the previous Update. A different value starts the scale shake.
	/// </summary>
	private float oldWeight;
	
	#endregion
	
	#region methods_unity
	
	

	/// <summary>
	/// Only prepares the HUD; the state stays INIT with every widget hidden until ReadyToStart is
	/// called.
	/// </summary>
	private void Start ()
	{	
		InitAllStart();
	}
	
	/// <summary>
	/// First-time setup. Unlike InitAll, it keeps the goals screen hidden and does not call
	/// cochi.InitGame. It also does one-off work: saving the clock pose, reparenting the arrow,
	/// setting font sizes and placing the props.
	/// </summary>
	private void InitAllStart()
	{
		points = 0;
		weight = 0;
		arrowRotation = 0;
		upPressed = false;
		downPressed = false;
		hasToiletPlunger = false;
		showedFinger = false;
		
		cochi = GameObject.FindGameObjectWithTag("Player").GetComponent<CochiMovement>();
		
		limitTime = GlobalSettings.currentLevelData.limitTime;
		pointsLimit = GlobalSettings.currentLevelData.limitStomach;
		currentState = GameState.INIT;	

		// The bar starts empty before it is first shown.
		stomach.fillAmount = 0;
		
		waitingButton = false;
		
		optionFocus = GameOptionFocus.RESUME;
		
		pauseButton.gameObject.SetActive(false);
		toiletPlungerButton.gameObject.SetActive(false);
		resumeButton.gameObject.SetActive(false);
		restartButton.gameObject.SetActive(false);
		soundButton.gameObject.SetActive(false);
		exitButton.gameObject.SetActive(false);
		stomach.gameObject.SetActive(false);
		stomachBG.gameObject.SetActive(false);
		finger.gameObject.SetActive(false);
		on.gameObject.SetActive(false);
		off.gameObject.SetActive(false);
		ready.gameObject.SetActive(false);
		setS.gameObject.SetActive(false);
		getFat.gameObject.SetActive(false);
		clock.gameObject.SetActive(false);
		arrow.gameObject.SetActive(false);
		scale.gameObject.SetActive(false);
		endExitButton.gameObject.SetActive(false);
		continueButton.gameObject.SetActive(false);
		endHappy.gameObject.SetActive(false);
		endSad.gameObject.SetActive(false);
		restartEndButton.gameObject.SetActive(false);
		goals.gameObject.SetActive(false);
		clockGoal.gameObject.SetActive(false);
		scaleGoal.gameObject.SetActive(false);
		readyButton.gameObject.SetActive(false);
		startClock.gameObject.SetActive(false);
		startScale.gameObject.SetActive(false);
		mudClock.gameObject.SetActive(false);
		mudScale.gameObject.SetActive(false);
		left.gameObject.SetActive(false);
		right.gameObject.SetActive(false);
		jump.gameObject.SetActive(false);	
		gamePad.gameObject.SetActive(false);
		bgGoals.gameObject.SetActive(false);
		upArrowStomach.gameObject.SetActive(false);
		downArrowStomach.gameObject.SetActive(false);
		
		instructionArrowLeft.gameObject.SetActive(false);
		instructionArrowRight.gameObject.SetActive(false);
		instructionArrowUp.gameObject.SetActive(false);
		instructionDiferentWieght.gameObject.SetActive(false);
		instructionJump.gameObject.SetActive(false);
		instructionLightFood.gameObject.SetActive(false);
		instructionMove.gameObject.SetActive(false);
		instructionStomach1.gameObject.SetActive(false);
		instructionStomach2.gameObject.SetActive(false);
		instructionStomach3.gameObject.SetActive(false);
		instructionWC.gameObject.SetActive(false);
		instructionWeightFood.gameObject.SetActive(false);
		instructionWeightScale.gameObject.SetActive(false);
		instructionToiletPlunger.gameObject.SetActive(false);
		coomingSoonBg.gameObject.SetActive(false);
		coomingSoonHead.gameObject.SetActive(false);
		coomingSoonTitle1.gameObject.SetActive(false);
		coomingSoonTitle2.gameObject.SetActive(false);
		okButton.gameObject.SetActive(false);
		gamepadSPrite.gameObject.SetActive(false);
		
		firstBacon.gameObject.SetActive(false);
		secondBacon.gameObject.SetActive(false);
		thirdBacon.gameObject.SetActive(false);
		
		// Matching oldWeight to the weight just set to 0 keeps Update from shaking the scale on
		// the first frame.
		this.oldWeight = HUD.weight;
		
		// Resting pose of the clock. OnGUI puts the clock back here when time runs out during a
		// shake.
		this.initialClockPos = this.clock.transform.localPosition;
		this.initialClockRot = this.clock.transform.localRotation;
		
		// As a child of the clock, the arrow moves with the clock's shake and hides with it. From
		// here on, its localPosition and localRotation are relative to the clock.
		this.arrow.transform.parent = this.clock.transform;
		
		// Font sizes for the two resolution classes. Any other resolution keeps the inspector
		// sizes.
		if(BB10UIManager.isLowRes)
		{
			cochiStyleWeight.fontSize = 20;
			cochiStyleGoals.fontSize = 45;
		}
		else if(BB10UIManager.isHighRes)
		{
			cochiStyleWeight.fontSize = 35;
			cochiStyleGoals.fontSize = 55;
		}
		
		// Asks every "DynamicProp" object to move to a new position. Objects without a NewPosition
		// method are skipped without error.
		GameObject[] gos = GameObject.FindGameObjectsWithTag("DynamicProp") ;
		foreach(GameObject go in gos)
		{
			go.SendMessage("NewPosition",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// Resets the round for a replay or the next level and shows the goals artwork. The state stays
	/// INIT, so ReadyToStart must follow to set GOALS, show bgGoals and start the timing.
	/// </summary>
	private void InitAll()
	{
		points = 0;
		weight = 0;
		arrowRotation = 0;
		upPressed = false;
		downPressed = false;
		
		hasToiletPlunger = false;
		showedFinger = false;
		
		cochi = GameObject.FindGameObjectWithTag("Player").GetComponent<CochiMovement>();
		
		limitTime = GlobalSettings.currentLevelData.limitTime;
		pointsLimit = GlobalSettings.currentLevelData.limitStomach;
		currentState = GameState.INIT;	

		stomach.fillAmount = 0;
		
		optionFocus = GameOptionFocus.RESUME;
		
		// Lets the player object reset itself for the new round.
		cochi.InitGame();	
		
		pauseButton.gameObject.SetActive(false);
		toiletPlungerButton.gameObject.SetActive(false);
		resumeButton.gameObject.SetActive(false);
		restartButton.gameObject.SetActive(false);
		soundButton.gameObject.SetActive(false);
		exitButton.gameObject.SetActive(false);
		stomach.gameObject.SetActive(false);
		stomachBG.gameObject.SetActive(false);
		finger.gameObject.SetActive(false);
		on.gameObject.SetActive(false);
		off.gameObject.SetActive(false);
		ready.gameObject.SetActive(false);
		setS.gameObject.SetActive(false);
		getFat.gameObject.SetActive(false);
		clock.gameObject.SetActive(false);
		arrow.gameObject.SetActive(false);
		scale.gameObject.SetActive(false);
		endExitButton.gameObject.SetActive(false);
		continueButton.gameObject.SetActive(false);
		endHappy.gameObject.SetActive(false);
		endSad.gameObject.SetActive(false);
		restartEndButton.gameObject.SetActive(false);
		// The goals screen items appear now, but OnGUI draws the goal numbers only after
		// ReadyToStart sets GOALS.
		goals.gameObject.SetActive(true);
		clockGoal.gameObject.SetActive(true);
		scaleGoal.gameObject.SetActive(true);
		readyButton.gameObject.SetActive(true);
		startClock.gameObject.SetActive(true);
		startScale.gameObject.SetActive(true);
		mudClock.gameObject.SetActive(true);
		mudScale.gameObject.SetActive(true);
		left.gameObject.SetActive(false);
		right.gameObject.SetActive(false);
		jump.gameObject.SetActive(false);	
		gamePad.gameObject.SetActive(false);
		bgGoals.gameObject.SetActive(false);
		
		firstBacon.gameObject.SetActive(false);
		secondBacon.gameObject.SetActive(false);
		thirdBacon.gameObject.SetActive(false);
		
		coomingSoonBg.gameObject.SetActive(false);
		coomingSoonHead.gameObject.SetActive(false);
		coomingSoonTitle1.gameObject.SetActive(false);
		coomingSoonTitle2.gameObject.SetActive(false);
		
		instructionArrowLeft.gameObject.SetActive(false);
		instructionArrowRight.gameObject.SetActive(false);
		instructionArrowUp.gameObject.SetActive(false);
		instructionDiferentWieght.gameObject.SetActive(false);
		instructionJump.gameObject.SetActive(false);
		instructionLightFood.gameObject.SetActive(false);
		instructionMove.gameObject.SetActive(false);
		instructionStomach1.gameObject.SetActive(false);
		instructionStomach2.gameObject.SetActive(false);
		instructionStomach3.gameObject.SetActive(false);
		instructionWC.gameObject.SetActive(false);
		instructionWeightFood.gameObject.SetActive(false);
		instructionWeightScale.gameObject.SetActive(false);
		okButton.gameObject.SetActive(false);
		instructionToiletPlunger.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Unity may call OnGUI more than once per frame, so each branch must cope with repeats. Work
	/// that must happen once is guarded by a flag or by a state change.
	/// </summary>
	private void OnGUI ()
	{
		switch (currentState) 
		{
			case GameState.GOALS:
				// Prints the goal time and goal weight over the goals artwork.
				GUI.Label (goalTimeRect, ""+limitTime+"\nsec", cochiStyleGoals); //BB10
				GUI.Label (goalWeightRect, ""+GlobalSettings.currentLevelData.goalWeight+"\nwp", cochiStyleGoals); //BB10
				break;
			
			case GameState.PLAYING:
			
				// Example: limitTime 60, play started at Time.time 100, now 112.5 gives playTime
				// 47.5, shown as 47.
				playTime = limitTime - (Time.time - startPlayingTime);
				
				GUI.Label (timeRect, ""+(int)playTime, cochiStyleOutline); //BB10
				GUI.Label (timeRect, ""+(int)playTime, cochiStyle); //BB10
				
				
				if(!BB10UIManager.isQ10)
					GUI.Label (weightRect, "+"+weight.ToString(), cochiStyleWeight); //BB10
				else
					GUI.Label (weightRect, "+"+weight.ToString(), cochiStyleWeightQ10); //BB10
				
				// With 10 seconds left, the background music object is sent HurryUp.
				if((int)playTime == 10)
				{
					GameObject.FindGameObjectWithTag("BGM").SendMessage("HurryUp");
				}
				
				// shakeClock starts the shake once, in the fifth second, from the clock's resting
				// pose; Update runs it until time-out.
				if((int)playTime == 5 && shake_intensityClock <= 0)
				{
					
					shakeClock();
				}
				
			    // An int cast truncates toward zero, so the whole last second (0.999 down to just
			    // above -1) passes this test on every call; endWarned lets the vibration and the end
			    // sound run once.
			    if((int)playTime == 0 && !endWarned)
				{
					endWarned = true;
					Handheld.Vibrate();
					GameObject.FindGameObjectWithTag("SFX").SendMessage("endLevel");
					
					shake_intensityClock = 0;
					// The clock is put back at the pose saved in InitAllStart, and its arrow at the
					// pose shakeClock saved, so a shake that is cut short does not leave them
					// displaced on the result screen or in the next play.
					clock.transform.localPosition = initialClockPos;
					clock.transform.localRotation = initialClockRot;
					arrow.transform.localPosition = originPosArrow;
					
					transform.SendMessage("enableInput",false);
					
				}
			    
			    // Example: pointsLimit 10 and points 7 give a stomach bar filled to 0.7.
			    stomachLevel = points/pointsLimit;
			    
			    stomach.fillAmount = stomachLevel;

			    // The arrow turns clockwise (negative z) one full turn over the round. Example:
			    // limitTime 60 and playTime 45 give 15/60 = 0.25, so -90 degrees.
			    arrow.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, -((this.limitTime - this.playTime) / this.limitTime) * 360);
			    
			    // Setting END before EndGame stops this branch from running again on the next
			    // call. EndGame itself ends by setting END.
			    if(playTime <= 0)
			    {
		    		currentState = GameState.END;
		    		shake_intensityClock = 0;
			    	EndGame();
			    }
			    
			    // The first full stomach ever shows STOMACH_2, and OK then chains to STOMACH_3. A
			    // later full stomach shows WEIGHT_SCALE once. After both flags are set, neither
			    // shows again. The equality test matches because AddPoint(float) can clamp points
			    // to exactly pointsLimit.
			    if(points == pointsLimit && !PlayerProfile.showedInstructionFullStomach)
			    {
			    	
			    	PauseForInstruction(InstructionType.STOMACH_2);
			    	PlayerProfile.showedInstructionFullStomach = true;
			    	
			    }
			    else if(points == pointsLimit && !PlayerProfile.showedInstructionScale )
			    {
			    	
			    	PauseForInstruction(InstructionType.WEIGHT_SCALE);
			    	PlayerProfile.showedInstructionScale = true;
			    	
			    }
			    
			    // The finger hint is shown only in world 0, levels 0 and 1, after the full-stomach
			    // instruction has been seen, and once per play.
			    if(points == pointsLimit && PlayerProfile.showedInstructionFullStomach && 
			       GlobalSettings.levelSelected < 2 && GlobalSettings.worldSelected == 0 && 
			       !showedFinger)
			    {
			    	
			    	showedFinger = true;
			    	finger.gameObject.SetActive(true);
			    }
				
			    break;
		    // Keeps input off during the 1.2 s before TotalEndGame switches to END_TOTAL.
		    case GameState.END:
		    	
		    	transform.SendMessage("enableInput",false);
		    	break;
		    
		    case GameState.END_TOTAL:
		    	
		    	// Updates the counted-up number before the label below draws it.
		    	FinalWeightEffect();
				
				if(!BB10UIManager.isQ10)
					GUI.Label (finalWeight, ""+finalWeightIncreased.ToString("0.0")+" wp", cochiStyleWeight); //BB10
				else
					GUI.Label (finalWeight, ""+finalWeightIncreased.ToString("0.0")+" wp", cochiStyleWeightQ10); //BB10
					
				// Shows the stored high score, which EndGame has already updated.
				GUI.Label (endHighScore, "HighScore: "+PlayerProfile.GetHighScore(GlobalSettings.worldSelected,GlobalSettings.levelSelected), cochiStyleHS); //BB10
				
		    	break;
		
			// Countdown started by the READY button. Example: startTime 20 and Time.time 21.4 give
			// 1.4, so the second image shows. After 3 s, StartGame switches to PLAYING, so the
			// last branch runs only once.
			case GameState.START:
					
				currentTime = Time.time - startTime ;
				
				if (currentTime <= 1 )
				{
					ready.gameObject.SetActive(true);
					setS.gameObject.SetActive(false);
					getFat.gameObject.SetActive(false);
				}
				else if(currentTime <= 2 )
				{
					ready.gameObject.SetActive(false);
					setS.gameObject.SetActive(true);
					getFat.gameObject.SetActive(false);
				}
				else if (currentTime <= 3 )
				{
					ready.gameObject.SetActive(false);
					setS.gameObject.SetActive(false);
					getFat.gameObject.SetActive(true);	
				}
				else
				{
					ready.gameObject.SetActive(false);
					setS.gameObject.SetActive(false);
					getFat.gameObject.SetActive(false);	
					
					StartGame();
					transform.SendMessage("enableInput",true);
				}
				
				break;
				
		}
		
	}
	
	/// <summary>
	/// Keeps waitingButton true for 0.2 s of scaled time. While Time.timeScale is 0 the wait does
	/// not finish.
	/// </summary>
	IEnumerator WaitForReleaseButton()
	{
		waitingButton = true;
		yield return new WaitForSeconds (0.2f); 
		waitingButton = false;
	}
		
	/// <summary>
	/// Per-frame work: the decaying shakes, detecting weight changes, and the Escape key.
	/// </summary>
	private void Update()
	{
		//START SHAKE
		if (shake_intensityStomach > 0)
		{
			
			// On each shake frame, the widget gets a new random offset from its saved pose, within
			// a radius equal to the remaining intensity. Each quaternion component also gets up to
			// ±0.2 × intensity added.
			stomach.transform.localPosition = originPosStomach + UnityEngine.Random.insideUnitSphere * shake_intensityStomach;
			stomach.transform.localRotation = new Quaternion(
				originRotationStomach.x + UnityEngine.Random.Range (-shake_intensityStomach, shake_intensityStomach) * 0.2f,
				originRotationStomach.y + UnityEngine.Random.Range (-shake_intensityStomach, shake_intensityStomach) * 0.2f,
				originRotationStomach.z + UnityEngine.Random.Range (-shake_intensityStomach, shake_intensityStomach) * 0.2f,
				originRotationStomach.w + UnityEngine.Random.Range (-shake_intensityStomach, shake_intensityStomach) * 0.2f);
			
			stomachBG.transform.localPosition = originPosStomachBG + UnityEngine.Random.insideUnitSphere * shake_intensityStomach;
			stomachBG.transform.localRotation = new Quaternion(
				originRotationStomachBG.x + UnityEngine.Random.Range (-shake_intensityStomach, shake_intensityStomach) * 0.2f,
				originRotationStomachBG.y + UnityEngine.Random.Range (-shake_intensityStomach, shake_intensityStomach) * 0.2f,
				originRotationStomachBG.z + UnityEngine.Random.Range (-shake_intensityStomach, shake_intensityStomach) * 0.2f,
				originRotationStomachBG.w + UnityEngine.Random.Range (-shake_intensityStomach, shake_intensityStomach) * 0.2f);
			shake_intensityStomach -= shake_decayStomach;
			
		}
		
		if (shake_intensityClock > 0)
		{
			clock.transform.localPosition = originPosClock + UnityEngine.Random.insideUnitSphere * shake_intensityClock;
			clock.transform.localRotation = new Quaternion(
				originRotationClock.x + UnityEngine.Random.Range (-shake_intensityClock, shake_intensityClock) * 0.2f,
				originRotationClock.y + UnityEngine.Random.Range (-shake_intensityClock, shake_intensityClock) * 0.2f,
				originRotationClock.z + UnityEngine.Random.Range (-shake_intensityClock, shake_intensityClock) * 0.2f,
				originRotationClock.w + UnityEngine.Random.Range (-shake_intensityClock, shake_intensityClock) * 0.2f);
			arrow.transform.localPosition = originPosArrow + UnityEngine.Random.insideUnitSphere * shake_intensityClock;
			arrow.transform.localRotation = new Quaternion(
				originRotationArrow.x + UnityEngine.Random.Range (-shake_intensityClock, shake_intensityClock) * 0.2f,
				originRotationArrow.y + UnityEngine.Random.Range (-shake_intensityClock, shake_intensityClock) * 0.2f,
				originRotationArrow.z + UnityEngine.Random.Range (-shake_intensityClock, shake_intensityClock) * 0.2f,
				originRotationArrow.w + UnityEngine.Random.Range (-shake_intensityClock, shake_intensityClock) * 0.2f);
			shake_intensityClock -= shake_decayClock;
		}
		if (shake_intensityScale > 0)
		{
			
			scale.transform.localPosition = originPosScale + UnityEngine.Random.insideUnitSphere * shake_intensityScale;
			scale.transform.localRotation = new Quaternion(
				originRotationScale.x + UnityEngine.Random.Range (-shake_intensityScale, shake_intensityScale) * 0.2f,
				originRotationScale.y + UnityEngine.Random.Range (-shake_intensityScale, shake_intensityScale) * 0.2f,
				originRotationScale.z + UnityEngine.Random.Range (-shake_intensityScale, shake_intensityScale) * 0.2f,
				originRotationScale.w + UnityEngine.Random.Range (-shake_intensityScale, shake_intensityScale) * 0.2f);
			shake_intensityScale -= shake_decayScale;
			
		}
		
		if (shake_intensityToiletPlunger > 0)
		{
			// The plunger button's first child is moved, so the button itself stays in place.
			toiletPlungerButton.transform.GetChild(0).transform.localPosition = originPosToiletPlunger + UnityEngine.Random.insideUnitSphere * shake_intensityToiletPlunger;
			toiletPlungerButton.transform.GetChild(0).transform.localRotation = new Quaternion(
				originRotationToiletPlunger.x + UnityEngine.Random.Range (-shake_intensityToiletPlunger, shake_intensityToiletPlunger) * 0.2f,
				originRotationToiletPlunger.y + UnityEngine.Random.Range (-shake_intensityToiletPlunger, shake_intensityToiletPlunger) * 0.2f,
				originRotationToiletPlunger.z + UnityEngine.Random.Range (-shake_intensityToiletPlunger, shake_intensityToiletPlunger) * 0.2f,
				originRotationToiletPlunger.w + UnityEngine.Random.Range (-shake_intensityToiletPlunger, shake_intensityToiletPlunger) * 0.2f);
			shake_intensityToiletPlunger -= shake_decayToiletPlunger;
		}
		
		// Any weight change since the last Update, such as one made by GetFat, shakes the scale.
		if(this.oldWeight != HUD.weight)
		{
			this.oldWeight = HUD.weight;
			
			shakeScale();

			
		}
		
		//END SHAKE
		
		switch (currentState)
		{
		// Escape switches between PAUSE and PLAYING through the same paths as the on-screen
		// buttons.
		case GameState.PAUSE:
			
			if (Input.GetKeyDown (KeyCode.Escape))
			{
				ButtonPressed(TypeButton.RESUME);
			}
			break;
		
		case GameState.PLAYING:
			
			
			if (Input.GetKeyDown (KeyCode.Escape))
			{
				ButtonPressed(TypeButton.PAUSE);
			}
			break;
		}
		
		if (!GlobalSettings.gamePadActivated) 
		{
			return;
		}
		
		switch (currentState)
		{
	
			case GameState.PAUSE:
				break;
				
			case GameState.PLAYING:
				break;
				
			case GameState.END_TOTAL:
				break;
				
			case GameState.GOALS:
				break;
			
			case GameState.INSTRUCTION_PAUSE:
				break;
			
			case GameState.COOMING_SOON:
				break;
		}
	}
		
	#endregion
	
	#region methods_private
	
	/// <summary>
	/// Enters PLAYING: shows the play HUD, starts the food generator, the player and the obstacles,
	/// and sets startPlayingTime, which starts the countdown.
	/// </summary>
	private void StartGame()
	{
		stomach.gameObject.SetActive(true);
		// The stomach's first child holds the particle system that FoodEffect plays.
		stomach.transform.GetChild(0).gameObject.SetActive(true);
		stomachBG.gameObject.SetActive(true);
		pauseButton.gameObject.SetActive(true);
		toiletPlungerButton.gameObject.SetActive(true);
		
		// The button follows hasToiletPlunger, which the init methods set to false.
		if(hasToiletPlunger)
		{
			toiletPlungerButton.isEnabled = true;
		}
		else
		{
			toiletPlungerButton.isEnabled = false;
		}
		
		clock.gameObject.SetActive(true);
		arrow.gameObject.SetActive(true);
		scale.gameObject.SetActive(true);
		
		// PLAYING is set before the first-play CONTROLS instruction below, which replaces it with
		// INSTRUCTION_PAUSE.
		currentState = GameState.PLAYING;
		
		generator.StartGenerator();
		
		
		
		CochiMovement.isPlaying = true;
		
		cochi.CochiSideView();
		cochi.StopDance();
		cochi.StopSad();
		
		// The on-screen left, right and jump buttons are shown only when no gamepad is active.
		if(!GlobalSettings.gamePadActivated)
		{
			left.gameObject.SetActive(true);
			right.gameObject.SetActive(true);
			jump.gameObject.SetActive(true);
		}
		else
		{
			left.gameObject.SetActive(false);
			right.gameObject.SetActive(false);
			jump.gameObject.SetActive(false);
		}
		
		// Clearing endWarned lets the last second of this round warn again.
		startPlayingTime = Time.time;
		endWarned = false;
		
		if(!GlobalSettings.sound)
		{
			musicManager.MuteMusic();
		}
		else
		{
			musicManager.UnMuteMusic();
		}
		
		// On the first play ever, the game stops right away on the controls instruction.
		// Time.timeScale 0 holds the clock at the full limitTime until OK.
		if(!PlayerProfile.showedInstructionControl)
		{
			
			PauseForInstruction(InstructionType.CONTROLS);
		
			PlayerProfile.showedInstructionControl = true;
		}
		
		// Each "Obstacle" object is told to start. Objects without StartObstacleManager are
		// skipped.
		GameObject[] gos = GameObject.FindGameObjectsWithTag("Obstacle") ;
		foreach(GameObject go in gos)
		{
			go.SendMessage("StartObstacleManager",SendMessageOptions.DontRequireReceiver);
		}
		
	}
	
	/// <summary>
	/// Shows the goals screen: the state becomes GOALS, the play widgets are hidden, and the goal
	/// art and READY button are shown. RESTART and CONTINUE call it after InitAll; Start does not.
	/// </summary>
	public void ReadyToStart()
	{
		startTime = Time.time ;
		
		currentState = GameState.GOALS;
		
		
		
		stomach.gameObject.SetActive(false);
		stomachBG.gameObject.SetActive(false);
		left.gameObject.SetActive(false);
		right.gameObject.SetActive(false);
		jump.gameObject.SetActive(false);
		
		goals.gameObject.SetActive(true);
		clockGoal.gameObject.SetActive(true);
		scaleGoal.gameObject.SetActive(true);
		readyButton.gameObject.SetActive(true);
		bgGoals.gameObject.SetActive(true);
		startClock.gameObject.SetActive(true);
		startScale.gameObject.SetActive(true);
		mudClock.gameObject.SetActive(true);
		mudScale.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Adds one point. Going past the limit empties the stomach and makes the player puke. Example:
	/// pointsLimit 5, points 5 becomes 6, then 0 with Puke.
	/// </summary>
	public static void AddPoint()
	{
		
		points ++;
		
		if(points > pointsLimit)
		{
			points = 0;
			
			cochi.Puke();
		}
	}
	
	/// <summary>
	/// Adds a weighted amount with one step of grace. An amount that would overflow from below the
	/// limit fills the stomach exactly, and only a further add while full overflows. Example with
	/// pointsLimit 10: points 8 plus 3 gives 10; then 10 plus 3 gives 13, so 0 and Puke.
	/// </summary>
	public static void AddPoint(float foodPoints)
	{
		if(points + foodPoints> pointsLimit && points != pointsLimit)
		{
			points =pointsLimit;
		}
		else
			points += foodPoints;
		
		if(points > pointsLimit)
		{
			points = 0;
			
			cochi.Puke();
		}
	}
	
	/// <summary>
	/// Removes one point and clamps at 0. Example: 0.5 becomes -0.5, then 0.
	/// </summary>
	public static void RestPoint()
	{
		if(points>0)
			points--;
		
		if(points < 0)
			points = 0;
	}
	
	/// <summary>
	/// Screen size decides whether the stomach arrows are used: they show only when Screen.width is
	/// not an exact multiple of Screen.height. Example: 1280×720 leaves 560 and shows them; 720×720
	/// leaves 0 and skips them. The particles always play, and the stomach shakes when food leaves
	/// it exactly full.
	/// </summary>
	public void FoodEffect()
	{
		if ((Screen.width % Screen.height) != 0)
		{
			if(downArrowStomach.gameObject.activeSelf)
			{
				downArrowStomach.gameObject.SetActive(false);
			}
			
			upArrowStomach.gameObject.SetActive(true);
			
			StartCoroutine(WaitToStopUpArrow());
			
		}
		
		stomach.transform.GetChild(0).particleSystem.Play();
		
		if(points == pointsLimit)
		{
			shakeStomach();
		}
	}
	
	/// <summary>
	/// Light-food version of FoodEffect: shows only the down arrow, with no particles and no shake.
	/// </summary>
	public void LightFoodEffect()
	{
		if ((Screen.width % Screen.height) != 0)
		{
			if(upArrowStomach.gameObject.activeSelf)
			{
				upArrowStomach.gameObject.SetActive(false);
			}
			
			downArrowStomach.gameObject.SetActive(true);
			
			StartCoroutine(WaitToStopDownArrow());
		}
	}
	
	/// <summary>
	/// Hides the up arrow at once without waiting for its timer.
	/// </summary>
	public void StopUpStomachEffect()
	{
		upArrowStomach.gameObject.SetActive(false);
	}
	
	public void StopDownStomachEffect()
	{
		downArrowStomach.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Hides the up arrow 1.5 s of scaled time later. Each FoodEffect call starts its own timer.
	/// </summary>
	IEnumerator WaitToStopUpArrow()
	{
		
		yield return new WaitForSeconds (1.5f);

		upArrowStomach.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Hides the down arrow 1.5 s of scaled time later. Each LightFoodEffect call starts its own
	/// timer.
	/// </summary>
	IEnumerator WaitToStopDownArrow()
	{
		
		yield return new WaitForSeconds (1.5f);

		downArrowStomach.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Single handler for the HUD buttons, the Escape key, application pause and OK chaining. Each
	/// case sets the full widget set for its screen, together with the matching currentState and
	/// Time.timeScale.
	/// </summary>
	public void ButtonPressed(TypeButton type)
	{

		switch (type)
		{
		// Leaves the goals screen for START. OnGUI then runs the three-second countdown from
		// startTime.
		case TypeButton.READY:
		
			pauseButton.gameObject.SetActive(false);
			toiletPlungerButton.gameObject.SetActive(false);
			resumeButton.gameObject.SetActive(false);
			restartButton.gameObject.SetActive(false);
			soundButton.gameObject.SetActive(false);
			exitButton.gameObject.SetActive(false);
			stomach.gameObject.SetActive(false);
			stomachBG.gameObject.SetActive(false);
			on.gameObject.SetActive(false);
			off.gameObject.SetActive(false);
			ready.gameObject.SetActive(false);
			setS.gameObject.SetActive(false);
			getFat.gameObject.SetActive(false);
			clock.gameObject.SetActive(false);
			arrow.gameObject.SetActive(false);
			scale.gameObject.SetActive(false);
			endExitButton.gameObject.SetActive(false);
			continueButton.gameObject.SetActive(false);
			endHappy.gameObject.SetActive(false);
			endSad.gameObject.SetActive(false);
			restartEndButton.gameObject.SetActive(false);
			startClock.gameObject.SetActive(false);
			startScale.gameObject.SetActive(false);
			mudClock.gameObject.SetActive(false);
			mudScale.gameObject.SetActive(false);
			
			goals.gameObject.SetActive(false);
			clockGoal.gameObject.SetActive(false);
			scaleGoal.gameObject.SetActive(false);
			readyButton.gameObject.SetActive(false);
			left.gameObject.SetActive(false);
			right.gameObject.SetActive(false);
			jump.gameObject.SetActive(false);	
			bgGoals.gameObject.SetActive(false);
			
			startTime = Time.time ;
			currentState = GameState.START ;
			activeCamera.SendMessage("StartCamera");
			
			// The start sound and the music begin only when sound is on.
			if(GlobalSettings.sound == true)
			{
				GameObject.FindGameObjectWithTag("SFX").SendMessage("startLevel");
				musicManager.PlayMusic();
			}
			break;
		
		// Freezes the game. Time.timeScale 0 stops Time.time and with it the countdown, isPlaying
		// stops player control, and the music is muted.
		case TypeButton.PAUSE:
		
			pauseButton.gameObject.SetActive(false);
			toiletPlungerButton.gameObject.SetActive(false);
			resumeButton.gameObject.SetActive(true);
			restartButton.gameObject.SetActive(true);
			soundButton.gameObject.SetActive(true);
			
			if(GlobalSettings.sound == true)
			{
				on.gameObject.SetActive(true);
				off.gameObject.SetActive(false);
			}
			else
			{
				on.gameObject.SetActive(false);
				off.gameObject.SetActive(true);
			}
			
			exitButton.gameObject.SetActive(true);
			stomach.gameObject.SetActive(false);
			stomachBG.gameObject.SetActive(false);
			finger.gameObject.SetActive(false);
			ready.gameObject.SetActive(false);
			setS.gameObject.SetActive(false);
			getFat.gameObject.SetActive(false);
			clock.gameObject.SetActive(false);
			arrow.gameObject.SetActive(false);
			scale.gameObject.SetActive(false);
			
			CochiMovement.isPlaying =false;
			
			left.gameObject.SetActive(false);
			right.gameObject.SetActive(false);
			jump.gameObject.SetActive(false);	
			
			upArrowStomach.gameObject.SetActive(false);
			downArrowStomach.gameObject.SetActive(false);
			
			if(GlobalSettings.gamePadConnected )
			{
				gamePad.gameObject.SetActive(true);
			}
			else
			{
				gamePad.gameObject.SetActive(false);
			}
			
			currentState = GameState.PAUSE ;
			
			optionFocus = GameOptionFocus.RESUME;
			
			// With a gamepad, only the focused RESUME button is at full alpha. Touch play gets
			// every button at full alpha.
			if(GlobalSettings.gamePadActivated)
			{
				resumeButton.GetComponentInChildren<UISprite>().alpha =1;
				restartButton.GetComponentInChildren<UISprite>().alpha= 0.5f;
				soundButton.GetComponentInChildren<UISprite>().alpha= 0.5f;
				exitButton.GetComponentInChildren<UISprite>().alpha= 0.5f;
				on.alpha = 0.5f;
				off.alpha = 0.5f;
			}
			else
			{
				resumeButton.GetComponentInChildren<UISprite>().alpha =1;
				restartButton.GetComponentInChildren<UISprite>().alpha= 1f;
				soundButton.GetComponentInChildren<UISprite>().alpha= 1f;
				exitButton.GetComponentInChildren<UISprite>().alpha= 1f;
				on.alpha = 1f;
				off.alpha = 1f;
			}
			
			musicManager.MuteMusic();
			Time.timeScale = 0;
			break;
			
		// Undoes PAUSE. Time.timeScale 1 restarts the clock where it stopped, and the music is
		// unmuted only if sound is on.
		case TypeButton.RESUME:
		
			pauseButton.gameObject.SetActive(true);
			toiletPlungerButton.gameObject.SetActive(true);
			
			if(hasToiletPlunger)
			{
				toiletPlungerButton.isEnabled = true;
			}
			else
			{
				toiletPlungerButton.isEnabled = false;
			}
			
			resumeButton.gameObject.SetActive(false);
			restartButton.gameObject.SetActive(false);
			soundButton.gameObject.SetActive(false);
			exitButton.gameObject.SetActive(false);
			stomach.gameObject.SetActive(true);
			stomachBG.gameObject.SetActive(true);
			on.gameObject.SetActive(false);
			off.gameObject.SetActive(false);
			ready.gameObject.SetActive(false);
			setS.gameObject.SetActive(false);
			getFat.gameObject.SetActive(false);
			clock.gameObject.SetActive(true);
			arrow.gameObject.SetActive(true);
			scale.gameObject.SetActive(true);
			
			currentState = GameState.PLAYING ;
			CochiMovement.isPlaying = true;
			
			if(!GlobalSettings.gamePadActivated)
			{
				left.gameObject.SetActive(true);
				right.gameObject.SetActive(true);
				jump.gameObject.SetActive(true);
			}
			else
			{
				left.gameObject.SetActive(false);
				right.gameObject.SetActive(false);
				jump.gameObject.SetActive(false);
			}
			
			gamePad.gameObject.SetActive(false);
			
			if(GlobalSettings.sound == true)
			{
				musicManager.UnMuteMusic();
			}
			
			currentState = GameState.PLAYING ;
			Time.timeScale = 1;
			break;
			
		// Switches GlobalSettings.sound and the on/off icons. Turning sound on starts the music if
		// it is not already playing.
		case TypeButton.SOUND:
			
			if(GlobalSettings.sound == true)
			{
				GlobalSettings.sound = false;
				
				on.gameObject.SetActive(false);
				off.gameObject.SetActive(true);
				
				Analytics.changeScreen("Level: "+GlobalSettings.worldSelected.ToString()+"-"+GlobalSettings.levelSelected.ToString()+" Mute Sound  "); //BB10
			}
			else
			{
				if(!musicManager.isPlaying)
					musicManager.PlayMusic();
				
				GlobalSettings.sound = true;
				on.gameObject.SetActive(true);
				off.gameObject.SetActive(false);
				
				Analytics.changeScreen("Level: "+GlobalSettings.worldSelected.ToString()+"-"+GlobalSettings.levelSelected.ToString()+" Unmute Sound  "); //BB10
			}
			
			break;
			
		case TypeButton.RESTART:
			
			// From PAUSE, the player and camera are ended first with EndGame(0); on the result
			// screen EndGame has already ended them.
			if(currentState == GameState.PAUSE)
			{
				cochi.EndGame(0);
				activeCamera.SendMessage("EndCamera");
			}
			
			// Time.timeScale is restored before the reset so the next countdown is not frozen.
			Time.timeScale = 1;
			
			generator.StopGenerator();
			
			musicManager.StopMusic();

			InitAll();
			ReadyToStart();
			GameObject[] gos = GameObject.FindGameObjectsWithTag("Obstacle") ;
			foreach(GameObject go in gos)
			{
				go.SendMessage("StopObstacleManager",SendMessageOptions.DontRequireReceiver);
			}
			
			GameObject.FindGameObjectWithTag("BGM").SendMessage("NormalSpeed");
			
			Analytics.changeScreen("Restart Level: "+GlobalSettings.worldSelected.ToString()+"-"+GlobalSettings.levelSelected.ToString());
			
			break;
		
		
		case TypeButton.EXIT:
			
			// Time.timeScale is global and stays set when another scene loads, so it is reset
			// before leaving.
			Time.timeScale = 1;
			currentState = GameState.NONE;
			
			GameObject.FindGameObjectWithTag("PlayerProfile").SendMessage("Exit");
			
			Application.LoadLevel(0+PlayerProfile.splashScreen);
			
			break;
			
		case TypeButton.CONTINUE:
			
			Time.timeScale = 1;
			
			// World 3, level 5 shows the coming-soon screen instead of a next level. EndGame also
			// skips NextLevel there, and OK on this screen exits.
			if(GlobalSettings.levelSelected == 5 && GlobalSettings.worldSelected == 3)
			{
				currentState = GameState.COOMING_SOON;
				
				coomingSoonBg.gameObject.SetActive(true);
				coomingSoonHead.gameObject.SetActive(true);
				coomingSoonTitle1.gameObject.SetActive(true);
				coomingSoonTitle2.gameObject.SetActive(true);
				okButton.gameObject.SetActive(true);
				
				pauseButton.gameObject.SetActive(false);
				resumeButton.gameObject.SetActive(false);
				restartButton.gameObject.SetActive(false);
				soundButton.gameObject.SetActive(false);
				exitButton.gameObject.SetActive(false);
				on.gameObject.SetActive(false);
				off.gameObject.SetActive(false);
				endExitButton.gameObject.SetActive(false);
				continueButton.gameObject.SetActive(false);
				endHappy.gameObject.SetActive(false);
				endSad.gameObject.SetActive(false);
				restartEndButton.gameObject.SetActive(false);
				goals.gameObject.SetActive(false);
				clockGoal.gameObject.SetActive(false);
				scaleGoal.gameObject.SetActive(false);
				readyButton.gameObject.SetActive(false);
				startClock.gameObject.SetActive(false);
				startScale.gameObject.SetActive(false);
				mudClock.gameObject.SetActive(false);
				mudScale.gameObject.SetActive(false);
				left.gameObject.SetActive(false);
				right.gameObject.SetActive(false);
				jump.gameObject.SetActive(false);
				gamePad.gameObject.SetActive(false);
				bgGoals.gameObject.SetActive(false);
				upArrowStomach.gameObject.SetActive(false);
				downArrowStomach.gameObject.SetActive(false);
				gamepadSPrite.gameObject.SetActive(false);
				firstBacon.gameObject.SetActive(false);
				secondBacon.gameObject.SetActive(false);
				thirdBacon.gameObject.SetActive(false);
				
				Analytics.changeScreen("Cooming Soon Screen"); //BB10
				
			}
			else
			{
				generator.StopGenerator();
			
				musicManager.StopMusic();
				
				// After the level selection moves on, a new level index of 0 below maxWorldIndex
				// calls LoadGame on the Loader found on the PlayerProfile object. Otherwise this
				// HUD is reset in place.
				GlobalSettings.ChooseNextLevel();
				
				if(GlobalSettings.levelSelected < GlobalSettings.maxWorldIndex && GlobalSettings.levelSelected == 0)
				{
					InitAll();
					
					GameObject.FindGameObjectWithTag("PlayerProfile").GetComponent<Loader>().LoadGame();
				}
				else
				{
					InitAll();
	
					ReadyToStart();
				}
				
					
				// Props get new positions for the new level, as in InitAllStart.
				GameObject[] props = GameObject.FindGameObjectsWithTag("DynamicProp") ;
				foreach(GameObject go in props)
				{
					go.SendMessage("NewPosition",SendMessageOptions.DontRequireReceiver);
				}
			}
			
			break;
			
		case TypeButton.GAME_PAD:
			
			// When a gamepad is active, both gamepad flags are cleared and every option is
			// restored to full alpha. In the other branch the flags are also cleared, and the
			// gamepad focus look is applied: the focused option at alpha 1, the rest at 0.5.
			if(GlobalSettings.gamePadActivated)
			{
				gamePad.gameObject.SetActive(false);
				
				GlobalSettings.gamePadActivated = false;
				GlobalSettings.gamePadConnected = false;
				
				switch(currentState)
				{
					case GameState.PAUSE:
					
						resumeButton.GetComponentInChildren<UISprite>().alpha =1;
						restartButton.GetComponentInChildren<UISprite>().alpha= 1f;
						soundButton.GetComponentInChildren<UISprite>().alpha= 1f;
						exitButton.GetComponentInChildren<UISprite>().alpha= 1f;
						on.alpha = 1f;
						off.alpha = 1f;
						break;
						
					case GameState.PLAYING:
					
						left.gameObject.SetActive(true);
						right.gameObject.SetActive(true);
						jump.gameObject.SetActive(true);	
						
						break;
						
					case GameState.END:
					case GameState.END_TOTAL:
					
						// In this branch continueButton is brightened only when weight is strictly
						// above the goal.
						if(weight > GlobalSettings.currentLevelData.goalWeight)
						{
							continueButton.GetComponentInChildren<UISprite>().alpha=1f;
						}
						
						restartEndButton.GetComponentInChildren<UISprite>().alpha= 1f;
						endExitButton.GetComponentInChildren<UISprite>().alpha= 1f;
		
						break;
				}
				
			}
			else
			{
				gamePad.gameObject.SetActive(false);
				
				GlobalSettings.gamePadActivated = false;
				GlobalSettings.gamePadConnected = false;
				
				switch(currentState)
				{
				case GameState.PAUSE:
					
					optionFocus = GameOptionFocus.RESUME;
					
					resumeButton.GetComponentInChildren<UISprite>().alpha =1;
					restartButton.GetComponentInChildren<UISprite>().alpha= 0.5f;
					soundButton.GetComponentInChildren<UISprite>().alpha= 0.5f;
					exitButton.GetComponentInChildren<UISprite>().alpha= 0.5f;
					on.alpha = 0.5f;
					off.alpha = 0.5f;
					break;
					
				case GameState.PLAYING:
					
					left.gameObject.SetActive(false);
					right.gameObject.SetActive(false);
					jump.gameObject.SetActive(false);	
					
					break;
					
				case GameState.END:
				case GameState.END_TOTAL:
					
					if(weight < GlobalSettings.currentLevelData.goalWeight)
					{
						restartEndButton.GetComponentInChildren<UISprite>().alpha= 1f;
						optionFocus = GameOptionFocus.RESTART;
					}
					else
					{
						continueButton.GetComponentInChildren<UISprite>().alpha=1f;
						restartEndButton.GetComponentInChildren<UISprite>().alpha= 0.5f;
						optionFocus = GameOptionFocus.CONTINUE;
					}
					
					endExitButton.GetComponentInChildren<UISprite>().alpha= 0.5f;
	
					break;
			}
			}
			
			break;
			
		// Uses the plunger: the player stops waiting at the latrine, the icon shakes, and the
		// button stays disabled until GotPlunger runs again.
		case TypeButton.PLUNGER:
			
			cochi.StopWaitingLatrine();
			
			if(GlobalSettings.sound)
			{
				audio.PlayOneShot(usePlunger);
				
			}
			
			shakeToiletPlunger();
			
			hasToiletPlunger = false;	
			
			toiletPlungerButton.isEnabled = false;
			
			Analytics.changeScreen("Level: "+GlobalSettings.worldSelected.ToString()+"-"+GlobalSettings.levelSelected.ToString()+" Plunger use:  "); //BB10
			
			break;
			
			
		case TypeButton.OK:
		
			// On the coming-soon screen, OK exits. Otherwise it closes any instruction overlay and
			// returns to PLAYING with Time.timeScale 1.
			if(currentState == GameState.COOMING_SOON)
			{
				ButtonPressed(TypeButton.EXIT);
			}
			else
			{
				okButton.gameObject.SetActive(false);
				
				instructionArrowLeft.gameObject.SetActive(false);
				instructionArrowRight.gameObject.SetActive(false);
				instructionArrowUp.gameObject.SetActive(false);
				instructionDiferentWieght.gameObject.SetActive(false);
				instructionJump.gameObject.SetActive(false);
				instructionLightFood.gameObject.SetActive(false);
				instructionMove.gameObject.SetActive(false);
				instructionStomach1.gameObject.SetActive(false);
				instructionStomach2.gameObject.SetActive(false);
				instructionStomach3.gameObject.SetActive(false);
				instructionWC.gameObject.SetActive(false);
				instructionWeightFood.gameObject.SetActive(false);
				instructionWeightScale.gameObject.SetActive(false);
				instructionToiletPlunger.gameObject.SetActive(false);
				gamepadSPrite.gameObject.SetActive(false);
	
				pauseButton.gameObject.SetActive(true);
				toiletPlungerButton.gameObject.SetActive(true);
				
				if(hasToiletPlunger)
				{
					toiletPlungerButton.isEnabled = true;
				}
				else
				{
					toiletPlungerButton.isEnabled = false;
				}
				
				resumeButton.gameObject.SetActive(false);
				restartButton.gameObject.SetActive(false);
				soundButton.gameObject.SetActive(false);
				exitButton.gameObject.SetActive(false);
				stomach.gameObject.SetActive(true);
				stomachBG.gameObject.SetActive(true);
				on.gameObject.SetActive(false);
				off.gameObject.SetActive(false);
				ready.gameObject.SetActive(false);
				setS.gameObject.SetActive(false);
				getFat.gameObject.SetActive(false);
				clock.gameObject.SetActive(true);
				arrow.gameObject.SetActive(true);
				scale.gameObject.SetActive(true);
				
				currentState = GameState.PLAYING ;
				CochiMovement.isPlaying = true;
				
				if(!GlobalSettings.gamePadActivated)
				{
					left.gameObject.SetActive(true);
					right.gameObject.SetActive(true);
					jump.gameObject.SetActive(true);
				}
				else
				{
					left.gameObject.SetActive(false);
					right.gameObject.SetActive(false);
					jump.gameObject.SetActive(false);
				}
				
				gamePad.gameObject.SetActive(false);
				
				if(GlobalSettings.sound == true)
				{
					musicManager.UnMuteMusic();
				}
				
				currentState = GameState.PLAYING ;
				Time.timeScale = 1;
				
				// STOMACH_2 leads straight into STOMACH_3. showedInstruction is then STOMACH_3, so
				// the chain stops after one step.
				if(showedInstruction == InstructionType.STOMACH_2)
				{
					PauseForInstruction(InstructionType.STOMACH_3);
				}
				
			}
			
			break;
		}
		
	}
	
	/// <summary>
	/// Freezes play behind an instruction overlay until OK. The state becomes INSTRUCTION_PAUSE
	/// (OnGUI draws no timer), Time.timeScale goes to 0, the music is muted and player control is
	/// off. The play HUD stays visible behind the overlay.
	/// </summary>
	public void PauseForInstruction(InstructionType instruction)
	{
		currentState = GameState.INSTRUCTION_PAUSE;
		
		showedInstruction = instruction;
		
		switch (instruction)
		{
			case InstructionType.CONTROLS:
			
				instructionArrowLeft.gameObject.SetActive(true);
				instructionArrowRight.gameObject.SetActive(true);
				instructionArrowUp.gameObject.SetActive(true);
				instructionMove.gameObject.SetActive(true);
				instructionJump.gameObject.SetActive(true);
				
				break;
				
			case InstructionType.DIFERENT_WEIGHT:
				
				instructionDiferentWieght.gameObject.SetActive(true);
				
				break;
				
			case InstructionType.LIGHT_FOOD:
			
				instructionLightFood.gameObject.SetActive(true);
				
				break;
				
			case InstructionType.STOMACH_1:
			
				instructionStomach1.gameObject.SetActive(true);
				
				break;
				
			case InstructionType.STOMACH_2:
			
				instructionStomach2.gameObject.SetActive(true);
				
				break;
				
			case InstructionType.STOMACH_3:
			
				Analytics.changeScreen("goToLatrineInstruction");//BB10
				instructionStomach3.gameObject.SetActive(true);
				
				break;
				
			case InstructionType.WC:
			
				instructionWC.gameObject.SetActive(true);
				
				break;
				
			case InstructionType.WEIGHT_FOOD:
			
				instructionWeightFood.gameObject.SetActive(true);
				
				break;
				
			case InstructionType.WEIGHT_SCALE:
			
				instructionWeightScale.gameObject.SetActive(true);
				
				break;
				
			case InstructionType.TOILET_PLUNGER:
			
				instructionToiletPlunger.gameObject.SetActive(true);
				
				break;
				
			case InstructionType.GAMEPAD:
				
				gamepadSPrite.gameObject.SetActive(true);
				
				break;
				
		}
		
		okButton.gameObject.SetActive(true);
		
		pauseButton.gameObject.SetActive(false);
		toiletPlungerButton.gameObject.SetActive(true);
		resumeButton.gameObject.SetActive(false);
		restartButton.gameObject.SetActive(false);
		soundButton.gameObject.SetActive(false);
		on.gameObject.SetActive(false);
		off.gameObject.SetActive(false);
		exitButton.gameObject.SetActive(false);
		stomach.gameObject.SetActive(true);
		stomachBG.gameObject.SetActive(true);
		ready.gameObject.SetActive(false);
		setS.gameObject.SetActive(false);
		getFat.gameObject.SetActive(false);
		clock.gameObject.SetActive(true);
		arrow.gameObject.SetActive(true);
		scale.gameObject.SetActive(true);

		CochiMovement.isPlaying =false;
		
		left.gameObject.SetActive(true);
		right.gameObject.SetActive(true);
		jump.gameObject.SetActive(true);	
		
		gamePad.gameObject.SetActive(false);
		
		musicManager.MuteMusic();
		Time.timeScale = 0;
	}
	
	/// <summary>
	/// Moves the stomach contents into weight. Example: points 7 and weight 20 become points 0 and
	/// weight 27. Update sees the change and shakes the scale.
	/// </summary>
	public static void GetFat()
	{
		weight += points;
		points = 0;
	}
	
	/// <summary>
	/// Called when the player picks up a plunger; the first time ever, the plunger instruction is
	/// shown. The button is enabled here only in PLAYING. During the instruction, OK enables it
	/// from hasToiletPlunger.
	/// </summary>
	public void GotPlunger()
	{
		if(!PlayerProfile.showedInstructionToiletPlunger)
		{
			
			PauseForInstruction(InstructionType.TOILET_PLUNGER);
		
			PlayerProfile.showedInstructionToiletPlunger = true;
		}
		
		if(GlobalSettings.sound)
		{
			audio.PlayOneShot(getPLunger);
		}
		
		hasToiletPlunger = true;
		
		if(currentState == GameState.PLAYING)
		{
			toiletPlungerButton.isEnabled = true;
		}
	}
	
	/// <summary>
	/// Shows the result screen 1.2 s of scaled time after EndGame. StartCoroutine runs the body
	/// only up to this wait, so EndGame finishes storing the high score before the code below reads
	/// it.
	/// </summary>
	IEnumerator TotalEndGame()
	{
		yield return new WaitForSeconds (1.2f);
		
		currentState = GameState.END_TOTAL;
		
		initWeightTime = Time.time;
		
		restartEndButton.gameObject.SetActive(true);
		endExitButton.gameObject.SetActive(true);
		
		if(GlobalSettings.sound)
		{
			audio.PlayOneShot(numberCount);
		}
		
		// Below the goal: sad art, no continue button, focus on RESTART. At or above the goal:
		// happy art, continue shown, focus on CONTINUE.
		if(weight < GlobalSettings.currentLevelData.goalWeight)
		{
			continueButton.gameObject.SetActive (false);
		
			endHappy.gameObject.SetActive(false);
			endSad.gameObject.SetActive(true);
		
			optionFocus = GameOptionFocus.RESTART;
		
		}
		else
		{
			continueButton.gameObject.SetActive(true);
			
			optionFocus = GameOptionFocus.CONTINUE;
		
			endHappy.gameObject.SetActive(true);
			endSad.gameObject.SetActive(false);
		}
		
		firstBacon.gameObject.SetActive(true);
		secondBacon.gameObject.SetActive(true);
		thirdBacon.gameObject.SetActive(true);
		
		// Bacons compare the stored high score with the level thresholds. Example: firstBacon 10,
		// secondBacon 20, thirdBacon 30 and a high score of 25 light the first two.
		if(PlayerProfile.GetHighScore(GlobalSettings.worldSelected,GlobalSettings.levelSelected) >= GlobalSettings.currentLevelData.thirdBacon)
		{
			firstBacon.spriteName = "BaconON";
			secondBacon.spriteName = "BaconON";
			thirdBacon.spriteName = "BaconON";
		}
		else if(PlayerProfile.GetHighScore(GlobalSettings.worldSelected,GlobalSettings.levelSelected) >= GlobalSettings.currentLevelData.secondBacon)
		{
			firstBacon.spriteName = "BaconON";
			secondBacon.spriteName = "BaconON";
			thirdBacon.spriteName = "BaconOff";
		}
		else if(PlayerProfile.GetHighScore(GlobalSettings.worldSelected,GlobalSettings.levelSelected) >= GlobalSettings.currentLevelData.firstBacon)
		{
			firstBacon.spriteName = "BaconON";
			secondBacon.spriteName = "BaconOff";
			thirdBacon.spriteName = "BaconOff";
		}
		else
		{
			firstBacon.spriteName = "BaconOff";
			secondBacon.spriteName = "BaconOff";
			thirdBacon.spriteName = "BaconOff";
		}	
						
		left.gameObject.SetActive(false);
		right.gameObject.SetActive(false);
		jump.gameObject.SetActive(false);	
		
		if(showedInstruction!= InstructionType.COMING_SOON)
		{
			if(GlobalSettings.gamePadActivated)
			{
				gamePad.gameObject.SetActive(true);
				if(weight < GlobalSettings.currentLevelData.goalWeight)
				{
				
					restartEndButton.GetComponentInChildren<UISprite>().alpha= 1f;
					optionFocus = GameOptionFocus.RESTART;
				}
				else
				{
					continueButton.GetComponentInChildren<UISprite>().alpha=1f;
					restartEndButton.GetComponentInChildren<UISprite>().alpha= 0.5f;
					optionFocus = GameOptionFocus.CONTINUE;
				}

				endExitButton.GetComponentInChildren<UISprite>().alpha= 0.5f;

			}
			else
			{
				if(weight > GlobalSettings.currentLevelData.goalWeight)
				{
					continueButton.GetComponentInChildren<UISprite>().alpha=1f;
				}
				
				restartEndButton.GetComponentInChildren<UISprite>().alpha= 1f;
				endExitButton.GetComponentInChildren<UISprite>().alpha= 1f;

			}
		}
		
	}
	
	/// <summary>
	/// Shows the finger for 2.2 s of scaled time, then hides it.
	/// </summary>
	IEnumerator WaitForFinger()
	{
		finger.gameObject.SetActive(true);
		
		yield return new WaitForSeconds (2.2f);
		
		finger.gameObject.SetActive(false);
	}
	
	public void StopFinger()
	{
		finger.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Ends the round: hides the play HUD, schedules the result screen, stores the high score,
	/// unlocks the next level, and stops the player, obstacles, music, generator and camera.
	/// </summary>
	private void EndGame()
	{
		GameObject.FindGameObjectWithTag("BGM").SendMessage("NormalSpeed");
		
		Analytics.changeScreen("Level Finished: "+GlobalSettings.worldSelected.ToString()+"-"+GlobalSettings.levelSelected.ToString() + " Total weight:  "+HUD.weight);//BB10
		
		pauseButton.gameObject.SetActive(false);
		toiletPlungerButton.gameObject.SetActive(false);
		resumeButton.gameObject.SetActive(false);
		restartButton.gameObject.SetActive(false);
		soundButton.gameObject.SetActive(false);
		exitButton.gameObject.SetActive(false);
		stomach.gameObject.SetActive(false);
		stomachBG.gameObject.SetActive(false);
		finger.gameObject.SetActive(false);
		on.gameObject.SetActive(false);
		off.gameObject.SetActive(false);
		upArrowStomach.gameObject.SetActive(false);
		downArrowStomach.gameObject.SetActive(false);
		ready.gameObject.SetActive(false);
		setS.gameObject.SetActive(false);
		getFat.gameObject.SetActive(false);
		clock.gameObject.SetActive(false);
		arrow.gameObject.SetActive(false);
		scale.gameObject.SetActive(false);
		
		StartCoroutine("TotalEndGame");
		
		// A weight above the stored high score replaces it, and the PlayerProfile object is told
		// to writeDB.
		if(PlayerProfile.GetHighScore(GlobalSettings.worldSelected,GlobalSettings.levelSelected) < weight)
		{
			PlayerProfile.SetHighScore(weight ,GlobalSettings.worldSelected,GlobalSettings.levelSelected);
			
			GameObject.FindGameObjectWithTag("PlayerProfile").SendMessage("writeDB");
		}
		
		if(weight >= GlobalSettings.currentLevelData.goalWeight)
		{
			if(PlayerProfile.GetHighScore(GlobalSettings.worldSelected,GlobalSettings.levelSelected) < weight)
			{
				PlayerProfile.SetHighScore(weight ,GlobalSettings.worldSelected,GlobalSettings.levelSelected);
			
				GameObject.FindGameObjectWithTag("PlayerProfile").SendMessage("writeDB");
			}
			
			// Reaching the goal unlocks and saves the next level everywhere except world 3, level
			// 5.
			if((GlobalSettings.levelSelected < 5 || GlobalSettings.worldSelected < 3) )
			{
				GameObject.FindGameObjectWithTag("PlayerProfile").SendMessage("NextLevel");
				GameObject.FindGameObjectWithTag("PlayerProfile").SendMessage("Save");
			}
		}
		
		// Every level end counts towards the video ads' schedule.
		GameObject.FindGameObjectWithTag("ApplifierImpact").SendMessage("LaunchVideoOnEndLevel");
		
		
		
		CochiMovement.isPlaying = false;
		
		GameObject[] gos = GameObject.FindGameObjectsWithTag("Obstacle") ;
		foreach(GameObject go in gos)
		{
			go.SendMessage("StopObstacleManager",SendMessageOptions.DontRequireReceiver);
		}
		
		// The player's end code is 2 below the goal and 1 otherwise; RESTART from pause uses 0.
		if(weight < GlobalSettings.currentLevelData.goalWeight)
		{
			cochi.EndGame(2);
		}
		else
		{
			cochi.EndGame(1);
		}
		
		musicManager.StopMusic();
		generator.StopGenerator();
		
		activeCamera.SendMessage("EndCamera");
		
		// The PlayerProfile object is asked to show the rate pop-up once maxWorld is above 1.
		if(PlayerProfile.maxWorld > 1)
		{
			GameObject.FindGameObjectWithTag("PlayerProfile").SendMessage("ShowRatePopUp",true,SendMessageOptions.DontRequireReceiver);
		}
		
		currentState = GameState.END;
	}
	
	/// <summary>
	/// Unity calls this when the application is paused. Opening the pause menu during play also
	/// sets Time.timeScale to 0, which freezes the countdown.
	/// </summary>
	private void OnApplicationPause(bool pauseStatus)
	{
		if(pauseStatus && currentState == GameState.PLAYING)
		{
			ButtonPressed(TypeButton.PAUSE);
		}
	}
	
	/// <summary>
	/// Starts the stomach shake from the current pose of the stomach and its background, which
	/// share one intensity. Calling it again restarts the shake at full intensity.
	/// </summary>
	public void shakeStomach() 
	{
		originPosStomach = stomach.transform.localPosition;
		originRotationStomach = stomach.transform.localRotation;
		
		originPosStomachBG = stomachBG.transform.localPosition;
		originRotationStomachBG = stomachBG.transform.localRotation;
		
		shake_intensityStomach = shakeIntensityStomach;
		shake_decayStomach = shakeDecayStomach;
	}

	
	/// <summary>
	/// Saves the clock and arrow poses, the arrow's relative to the clock, before shaking. OnGUI
	/// calls this with 5 seconds left.
	/// </summary>
	private void shakeClock() 
	{
		originPosArrow = arrow.transform.localPosition;
		originRotationClock = clock.transform.localRotation;
		
		originPosClock = clock.transform.localPosition;
		originRotationArrow = arrow.transform.localRotation;
		
		shake_intensityClock = shakeIntensityClock;
		shake_decayClock = shakeDecayClock;
	}
	
	/// <summary>
	/// Update calls this whenever the weight changes.
	/// </summary>
	private void shakeScale() 
	{
		originPosScale = scale.transform.localPosition;
		originRotationScale = scale.transform.localRotation;
		
		shake_intensityScale = shakeIntensityScale;
		shake_decayScale = shakeDecayScale;
	}
	
	/// <summary>
	/// The PLUNGER button case calls this.
	/// </summary>
	private void shakeToiletPlunger() 
	{
		originPosToiletPlunger = toiletPlungerButton.transform.GetChild(0).transform.localPosition;
		originRotationToiletPlunger = toiletPlungerButton.transform.GetChild(0).transform.localRotation;
		
		shake_intensityToiletPlunger = shakeIntensityToiletPlunger;
		shake_decayToiletPlunger = shakeDecayToiletPlunger;
	}
	
	/// <summary>
	/// Returns the fraction last computed during PLAYING; it does not change in other states.
	/// </summary>
	public float getStomachLevel()
	{
		return stomachLevel;
	}
	
	/// <summary>
	/// Sends the seconds left to the camera's pukeZoomSecuence. A camera without that method is
	/// skipped.
	/// </summary>
	public void pukeSecuence()
	{		
		activeCamera.SendMessage("pukeZoomSecuence",playTime,SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Mathf.Lerp clamps t to the range 0 to 1. Example: weight 30 and speedFinalWeight 2 show 15
	/// after 1 s, and 30 from 2 s on.
	/// </summary>
	public void FinalWeightEffect()
	{
		finalWeightIncreased = Mathf.Lerp(0,weight,(Time.time - initWeightTime)/speedFinalWeight);
	}
	
	#endregion

	/// <summary>
	/// Clock rest pose saved once in InitAllStart and restored when time runs out.
	/// </summary>
	Vector3 initialClockPos;
	Quaternion initialClockRot;
	
}
