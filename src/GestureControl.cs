using UnityEngine;

/// <summary>
/// Each instance handles one screen half, chosen by typeGesture; place one per half, both pointing
/// at the same cochi.
/// </summary>
public class GestureControl : MonoBehaviour {
	public CochiMovement cochi;	//linking the script with variable(just for move it)
	public GestureOption typeGesture;
	public float tapTimeDelta;  //extra time for do the tap
	public float minTimeToPress; //tthe time that the player need to press one time
	private float tapTimeWindow;
	private int tapCount; //to check how much does he taped?
	private Touch finger;
	private Vector2 fixedPosition;  //test which is the position that it's inside in screen
	private Rect actionArea;//there i'll save the size of each touch
	private float startTime;
	private float gestureTotalTime;

	void Start () {
		if(typeGesture == GestureOption.RIGHT_TOUCH){
			// Rect here uses a top-left origin, so the top 15% of the screen is left out; the
			// height of a full Screen.height runs past the bottom edge, which Contains simply
			// never reaches.
			actionArea = new Rect(Screen.width * 0.5f,Screen.height * 0.15f, (Screen.width * 0.5f), Screen.height);//giving value to the touch
		}else if(typeGesture == GestureOption.LEFT_TOUCH){
			actionArea = new Rect(0, Screen.height * 0.15f, (Screen.width * 0.5f), Screen.height );
		}
		tapTimeWindow = 0;
		tapCount = 0;
	}
	void Update () {
		// The tap window counts down each frame; once it runs out the tap count falls back to
		// zero, so a second tap only counts if it begins within tapTimeDelta seconds of the first.
		if(tapTimeWindow > 0)  //checks if touch or press ended to wait the amont settled and to start agian
			tapTimeWindow -= Time.deltaTime;
		else
			tapCount = 0;

		if(Input.touchCount>0){  // check how many fingers did in the zonez
			for(int i =0; i < Input.touchCount;i++ ){
				finger = Input.GetTouch (i);
				fixedPosition = finger.position;
				// Touch positions have their origin at the bottom-left, while actionArea is built
				// from the top-left, so y is flipped before the Contains test.
				fixedPosition.y = Screen.height - fixedPosition.y;//invert the position of tehe screen
				if(actionArea.Contains(fixedPosition)){  //check if the area that has in each actionarea contains the finger area 
					switch(finger.phase){
					case TouchPhase.Began:
						startTime = Time.time;	//save the time
						// Only the first tap opens the window; later taps inside it add to the
						// count without extending it.
						if(tapTimeWindow>0){	//checks if the player taps quickly
							tapCount++;
						}else{
							tapCount = 1;
							tapTimeWindow = tapTimeDelta;//assign the delta time to the next tap
						}
						break;
					case TouchPhase.Canceled:
					case TouchPhase.Ended:
						// Jump is decided on release, so a double tap jumps when the second finger
						// lifts, not when it lands.
						gestureTotalTime = Time.time - startTime;// another check if the person just touches the screen only
						JumpInput();
						ClearInput();
						break;
					case TouchPhase.Moved:
					case TouchPhase.Stationary:
						gestureTotalTime = Time.time - startTime;
						CheckZones();
						break;
					}
				}
			}
		}else{ //check if there is a finger in the screen;
			// With no finger on screen the movement for this half is stopped every frame.
			ClearInput ();
		}
	}

	void JumpInput(){
		// Needs two or more taps inside the window; a single tap never jumps here.
		if(tapCount > 1)  //Check if the player do a double tap, "tapCount is the variable where saved how many taps did"
			cochi.ChangeDirection(GestureType.UP_SWIPE);
	}
	void CheckZones(){
		switch(typeGesture){
		case GestureOption.LEFT_TOUCH:
			cochi.ChangeDirection(GestureType.LEFT_SWIPE);//move cochi Left
			break;
		case GestureOption.RIGHT_TOUCH:
			cochi.ChangeDirection(GestureType.RIGHT_SWIPE);//move Right
			break;
		}
	}
	void ClearInput(){ //stop cochi action
		switch(typeGesture){
		case GestureOption.LEFT_TOUCH:
			cochi.ChangeDirection(GestureType.NON_LEFT);
			break;
		case GestureOption.RIGHT_TOUCH:
			cochi.ChangeDirection(GestureType.NON_RIGHT);
			break;
		}
	}
}
