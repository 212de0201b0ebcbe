using UnityEngine;

/// <summary>
/// TOUCH uses the lower half of the screen for holding left or right; any other option uses the
/// upper half for jumping.
/// </summary>
public class GesturesProvider : MonoBehaviour {
	//Variables to save the options of which periphericals the player can use in the game
	public float minTimeToSwipe;
	public float maxDistanceToTouchZone;
	public CochiMovement cochi; //Here i'll save a reference to modify the movement of Cochi
	public GestureOption option;//Options to handle the example
	private Touch finger; //class where the proprierties of the finger are saved
	private Vector2 startPosition,endPosition, fixedPosition; 
	private float startTime,endTime;
	private Rect actionArea;
	
	void Start(){
		//check where the zone should be created
		if(option == GestureOption.TOUCH_AREAS){
			actionArea = new Rect (0, Screen.height * 0.5f, Screen.width, Screen.height * 0.5f);

		}else{
			actionArea = new Rect (0, 0, Screen.width, Screen.height * 0.5f);
		}
	}
	void Update () {
		// Three or more fingers cancel all movement instead of reading any touch.
		if(Input.touchCount <= 2){  //check how many fingers in the screen "it "should be two max because we are not going to use the tree option
			for(int i = 0; i < Input.touchCount;i++){
				finger = Input.GetTouch(i);  //if there is a touch, it gonna take the firs positions and save the finger into the variable
				fixedPosition = finger.position;
				// Flips y from the touch's bottom-left origin to the top-left origin used by
				// actionArea.
				fixedPosition.y = Screen.height - fixedPosition.y;
				if(actionArea.Contains(fixedPosition)){
					switch(finger.phase){  //each option wil use a switch to check if the finger is moving and touching the screen or just touching
					case TouchPhase.Began:
						// Start position and time are kept in raw touch coordinates; the distance
						// check compares them with endPosition, which is also raw, so both sides
						// match.
						startPosition = finger.position;
						startTime = Time.time;
						break;
					// Moved is not handled, so a finger that drifts does not steer until it
					// settles again or lifts.
					case TouchPhase.Stationary: //this option will check the touch area option
						endTime = Time.time;
						endPosition = finger.position;
						if(option == GestureOption.TOUCH_AREAS){
							CalculateTouchArea();
						}
						break;
					case TouchPhase.Ended:  //calculateTouchArea to calculate the final position that it took
						endPosition = finger.position;
						endTime = Time.time;
						if(option == GestureOption.TOUCH_AREAS){
							CalculateTouchArea();
						}else if(option == GestureOption.JUMP_AREA){ //calculatejump
							CalculateJumpTap();
						}
						break;
					}
				}
			}
		}else{
			cochi.ChangeDirection(GestureType.NON);  //clear the movement to cochi if there are more than two fingers in the screen
		}
	}
	void CalculateTouchArea(){
		// A press counts as a hold only if the finger stays within maxDistanceToTouchZone of where
		// it began; a longer drag moves nothing.
		if((endPosition - startPosition).magnitude <= maxDistanceToTouchZone){  //check the magnitude of the hightt of the finger to move
			// The side is taken from where the finger first landed, not from where it is now.
			if(startPosition.x > (Screen.width * 0.5f)){  //check if the finger is in the rigth part of the screen
				Debug.Log ("RighZone");
				cochi.ChangeDirection(GestureType.RIGHT_SWIPE);
			}else{
				Debug.Log ("left zone");
				cochi.ChangeDirection(GestureType.LEFT_SWIPE); //else it will move to left
			}
		}
		// On release, movement stops even when the distance check above failed.
		if(finger.phase == TouchPhase.Ended){ // if the player doesnt touch the screen it will clear the data of move to cochi 
			cochi.ChangeDirection(GestureType.NON);
		}
	}
	void CalculateJumpTap(){
		// Only the first tap of a sequence jumps; quick repeat taps report tapCount 2 or more and
		// are ignored.
		if(finger.tapCount == 1){ //just use to jump, another way to handle
			Debug.Log ("up swipe");
			cochi.ChangeDirection(GestureType.UP_SWIPE);
		}
	}
}
