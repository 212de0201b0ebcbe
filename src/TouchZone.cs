using UnityEngine;

/// <summary>
/// One on-screen control on the HUD object. touchZone is in GUI coordinates, with the origin at the
/// top left, so the touch's y is flipped before the test. enableInput, sent by HUD and GameCamera,
/// turns the zone on and off.
/// </summary>
public class TouchZone : MonoBehaviour {

	public TouchType type;
	public Rect defaultRect;
	public Rect touchZone;
	public UISprite sprite;

	private bool inputEnabled;
	private int fingerId = -1;
	private Touch finger;
	private Vector2 fixedPosition;

	public void enableInput(bool state){
		inputEnabled = state;
		fingerId = -1;
	}

	void Update () {
		if(!inputEnabled) return;
		for(int i = 0; i < Input.touchCount; i++){
			finger = Input.GetTouch(i);
			fixedPosition = finger.position;
			fixedPosition.y = Screen.height - fixedPosition.y;
			// A finger is held from where it began inside the zone until it lifts, wherever it
			// lifts.
			if(finger.phase == TouchPhase.Began && touchZone.Contains(fixedPosition)){
				fingerId = finger.fingerId;
			}else if(finger.fingerId != fingerId){
				continue;
			}
			bool released = finger.phase == TouchPhase.Ended || finger.phase == TouchPhase.Canceled;
			switch(type){
			case TouchType.LEFT:
				HUD.cochi.ChangeDirection(released ? GestureType.NON_LEFT : GestureType.LEFT_SWIPE);
				break;
			case TouchType.RIGHT:
				HUD.cochi.ChangeDirection(released ? GestureType.NON_RIGHT : GestureType.RIGHT_SWIPE);
				break;
			case TouchType.JUMP:
				if(finger.phase == TouchPhase.Began){
					HUD.cochi.ChangeDirection(GestureType.UP_SWIPE);
				}
				break;
			}
			if(released){
				fingerId = -1;
			}
		}
	}
}
