/*
 * Animates one world card through three modes checked in Update: a carousel move started by
 * StartTransition, an open that grows the card and flips it 0 to 180 degrees to show postalBack,
 * and a close that flips it back and shrinks it. Each mode interpolates from values captured when
 * it starts and holds WorldSelectorMenu.inTransition while running. On finishing, an open messages
 * the controller to draw levels, and a close has it redraw return and restart the selector.
 * InitPostal resets the modes and hides the object.
 */
using UnityEngine;

public class WorldAnimation : MonoBehaviour {

	public UITexture worldAloneSprite;
	public Texture postalBack;
	public float speedRotation;

	public GameObject controller;

	private Vector3 startPosition;
	private Vector3 endPosition;

	private Quaternion startRotation;
	private Quaternion endRotation;

	private Vector3 startScale;
	private Vector3 endScale;

	private Vector3 selectedScale;
	
	private float speed;
	private bool viewing;
	private bool animated;
	private bool going;
	private bool closing;
	private float startTimeSelected;
	private float startTransitionTime;

	private string worldName;
	private Texture worldTexture;

	private Vector3 tmpScale;

	private int side;
	// Use this for initialization
	void Start () 
	{
		animated = false;
		viewing = false;
		going = false;
		side = 1;
		worldTexture = worldAloneSprite.mainTexture;
	}
	
	// Update is called once per frame
	void Update () {
		if(animated){
			// t is elapsed time over speed, e.g. 0.2 s into a 0.4 s move is halfway; Lerp clamps
			// t, so the card rests at the end values.
			transform.localScale = Vector3.Lerp (startScale, endScale, (Time.time - startTransitionTime)/speed);
			transform.localPosition = Vector3.Lerp (startPosition, endPosition, (Time.time - startTransitionTime)/speed);
			transform.localRotation = Quaternion.Lerp(startRotation, endRotation, (Time.time - startTransitionTime)/speed);
			// Clearing inTransition lets WorldSelectorMenu.Update accept taps again.
			if(Time.time - startTransitionTime > speed){
				animated = false;
				WorldSelectorMenu.inTransition = false;
			}
		}

		if(viewing){
			// Scale reaches selectedScale after a fixed 1.5 s, while rotation follows
			// speedRotation separately.
			transform.localScale = Vector3.Lerp (startScale, selectedScale, (Time.time - startTimeSelected)/1.5f);
			transform.localEulerAngles = Vector3.up * Mathf.Lerp(0,180,(Time.time-startTimeSelected)/speedRotation);
			transform.localScale = new Vector3( Mathf.Clamp(transform.localScale.x, 0, selectedScale.x),Mathf.Clamp(transform.localScale.y,0, selectedScale.y),Mathf.Clamp(transform.localScale.z,0, selectedScale.z));

				// Between 80 and 100 degrees the card is edge-on, so the texture swap is hidden;
				// clearing going here means the open can only finish after this band is passed,
				// and startScale is re-captured so the scale lerp continues from the current size.
				if(transform.localEulerAngles.y >=80 && transform.localEulerAngles.y <= 100){
					worldAloneSprite.mainTexture = postalBack;
					going = false;
					startScale = transform.localScale;
					side = -1;
				}

				if(transform.localScale.y >= selectedScale.y && !going){
					// Finishes when scale is full and the angle has reached 179, then asks the
					// controller to draw the selected world's levels.
					if(transform.localEulerAngles.y >= 179){
						viewing = false;
						WorldSelectorMenu.inTransition = false;
						controller.SendMessage("DrawLevels", GlobalSettings.worldSelected);
					}
				}
		}

		if(closing){
			transform.localScale = Vector3.Lerp (startScale, selectedScale, (Time.time - startTimeSelected)/1.5f);
			transform.localEulerAngles = Vector3.up * Mathf.Lerp(180,0,(Time.time-startTimeSelected)/speedRotation);
			// Shrinking, so the clamp keeps scale from undershooting the smaller selectedScale.
			transform.localScale = new Vector3( Mathf.Max(transform.localScale.x, selectedScale.x),Mathf.Max(transform.localScale.y, selectedScale.y),Mathf.Max(transform.localScale.z, selectedScale.z));

			// Edge-on again on the way back, so the front texture is restored while hidden.
			if(transform.localEulerAngles.y >=80 && transform.localEulerAngles.y <= 100){
				worldAloneSprite.mainTexture = worldTexture;
				going = false;
				side = 1;
			}

			if(transform.localScale.y <= selectedScale.y){
				// Finishes once scale is down to selectedScale and the angle is at most 5, then
				// snaps the angle to exactly zero.
				if(transform.localEulerAngles.y <= 5){
					closing = false;
					transform.localEulerAngles = Vector3.zero;
					worldAloneSprite.GetComponent<ButtonController>().isEnable = true;
					// The controller redraws its return control and lays out the other cards, and
					// this card's own button is re-enabled.
					controller.SendMessage("DrawReturn");
					controller.SendMessage("RestartSelector");
					SendMessage("EnableButton");
					WorldSelectorMenu.inTransition = false;
				}
			}
		}
	}

	public void StartTransition(Vector3 position, Vector3 rotation, Vector3 scale, float speedTransition){
		// Starts from the current local transform, so a call during a move continues from wherever
		// the card is.
		startPosition = transform.localPosition;
		startRotation = transform.localRotation; 
		startScale = transform.localScale;

		endPosition = position;
		endRotation = Quaternion.Euler(rotation);
		endScale = scale;

		speed = speedTransition;
		animated = true;

		startTransitionTime = Time.time;
		WorldSelectorMenu.inTransition = true;
	}

	public void OpenPostal(Vector3 scale){
		viewing = true;
		// Clearing animated stops any carousel move from overwriting the open; going blocks
		// finishing until the edge-on band is passed.
		animated = false;
		selectedScale = scale;
		SendMessage("DisableButton");
		going = true;
		startScale = transform.localScale;
		startTimeSelected = Time.time;
		WorldSelectorMenu.inTransition = true;
	}

	public void ClosePostal(Vector3 scale){
		closing = true;
		animated = false;
		selectedScale = scale;
		going = true;
		startScale = transform.localScale;
		// The selected world's levels are disabled before the card flips back.
		controller.SendMessage("DisableLevels", GlobalSettings.worldSelected);
		startTimeSelected = Time.time;
		WorldSelectorMenu.inTransition = true;
	}

	public void UseWorld(){
		// Ignored while a carousel move is running.
		if(!animated){
			SendMessage("EnableButton");
			SendMessage("ClickedButton");
			WorldSelectorMenu.inTransition = true;
		}
	}

	public void InitPostal(){
		worldAloneSprite.mainTexture = worldTexture;
		closing = false;
		animated = false;
		viewing = false;
		gameObject.SetActive(false);
	}
}
