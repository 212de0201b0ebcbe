using UnityEngine;

/// <summary>
/// Debug overlay: each instance marks the one finger it has latched, and tells the other instances
/// to drop that finger so a touch is drawn by only one.
/// </summary>
public class GestureEvent : MonoBehaviour {
	public GestureOption gesture; //this variable will tell to the script which item should check

	private GestureEvent[] gestureEvents;//this variable will be an array to the same script using in others options
	private bool gesturesListed;
	private Touch touch;
	private int touchCount;
	private int touchID = -1;
	private int iterator;

	void Start () {
		gesturesListed = false;
		iterator = 0;
		touchCount = 0;
	}
	void OnGUI(){
		if(!gesturesListed){	//here will be saved the script arrays 
			// The list is built once on the first OnGUI call; instances created later are not
			// included.
			gestureEvents = FindObjectsOfType(typeof(GestureEvent)) as GestureEvent[];
			gesturesListed = true;
		}
		touchCount = Input.touchCount;
		if(touchCount > 0){
			iterator = 0;
			while(iterator < touchCount){
				touch = Input.GetTouch (iterator);
				// A finger already latched by this instance is not latched again, so the others
				// are told only once, when it begins.
				if(touchID == -1 || touchID != touch.fingerId){
					if(touch.phase == TouchPhase.Began){
						touchID = touch.fingerId;
						for(int i = 0; i < gestureEvents.Length;i++){
							if(gestureEvents[i] != this){
								gestureEvents[i].LatchedFingerID(touchID);
							}
						}
					}
				}
				if(touchID == touch.fingerId){  //use to draw the button
					switch(gesture){
					case GestureOption.TOUCH_AREAS:
						GUI.color = Color.red;
						// GUI rects use a top-left origin while touch.position is bottom-left, so
						// the marker's y is flipped.
						GUI.Button(new Rect(touch.position.x,Screen.height - touch.position.y, 100,50), "Touch");
						break;
					case GestureOption.VERTICAL_SWIPE:
						GUI.color = Color.blue;
						GUI.Button(new Rect(touch.position.x,Screen.height - touch.position.y, 100,100), "Swipe");
						break;
					}
					// Releasing the latched finger frees this instance to latch the next touch
					// that begins.
					if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
						ResetGesture();
					}
				}
				iterator ++;
			}	
		}
	}
	public void LatchedFingerID(int id){
		if(id == touchID)
			ResetGesture();
	}
	void ResetGesture(){
		touchID = -1;
	}
	bool IsFingerDown(){  // cheks if the finger is in the screen
		return touchID != -1;
	}
}
