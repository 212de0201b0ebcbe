/*
 * Drives a swipeable carousel of world cards: the card at worldFocus sits at mainPosition with
 * mainScale, and the others spread right or left by increment per step, turned and at secondScale.
 * StartWorldSelectorMenu must run first to pick per-device scales and increment and hide the
 * cards; StartSelector then lays them out and sets which worlds are enabled. Update reads one
 * touch: a long swipe moves focus, a short tap in the central area tells the focused card to
 * UseWorld. EndSelector, ReturnSelector and FinishSelector hand the focused card to its
 * WorldAnimation for open, close and reset.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WorldSelectorMenu : MonoBehaviour {

	public UITexture[] worldButtons;
	public Vector3 mainPosition;
	public Vector3 leftRotation;
	public Vector3 rightRotation;

	public Vector3 mainScaleZ10;
	public Vector3 secondScaleZ10;
	public Vector3 selectedScaleZ10;
    public Vector3 mainScaleQ10;
    public Vector3 secondScaleQ10;
    public Vector3 selectedScaleQ10;
    public Vector3 mainScaleiPad;
    public Vector3 secondScaleiPad;
    public Vector3 selectedScaleiPad;

	private Vector3 mainScale;
	private Vector3 secondScale;
	private Vector3 selectedScale;
	
	private int increment;
	public int incrementZ10;
	public int incrementQ10;
    public int incrementiPad;
	public int minSwipeDistance;

    public AudioClip woosh;

	private int indexWorld;

    /// <summary>
    /// Static and shared with WorldAnimation: set while a card animates, and blocks tap selection
    /// in Update.
    /// </summary>
    public static bool inTransition;
	
	private int worldFocus;
	private Touch finger;
	private Vector2 startPosition;
	private Vector2 endPosition;
	private Vector2 finalVector;
	private bool started;
	private float sleepTimer;
	/// <summary>
	/// Touches are ignored for this many seconds after StartSelector.
	/// </summary>
	private float sleepTime = 0.5f;
	string messageDebug = string.Empty;
		
	private bool waitingButton;
	private Rect touchWorldArea;
	private Vector2 correctTouchPosition;
	private Rect rectStateGamePAD;

	// Use this for initialization
	public void StartWorldSelectorMenu () 
	{
		started = false;
        // Q10 devices get their own set; every other device uses the Z10 values.
        if(BB10MenuManager.isQ10){
            mainScale = mainScaleQ10;
            secondScale = secondScaleQ10;
            selectedScale = selectedScaleQ10;
            increment = incrementQ10;
        }else{
            mainScale = mainScaleZ10;
            secondScale = secondScaleZ10;
            selectedScale = selectedScaleZ10;
            increment = incrementZ10;
        }

		if(worldButtons != null){
			for(int i=0; i< worldButtons.Length; i++)
				worldButtons[i].gameObject.SetActive(false);
		}
	}

	public void StartSelector(){

		worldFocus = 0;

		started = true;
		sleepTimer = Time.time;

		// Central 60% of the screen; e.g. 1280x720 gives x 256 to 1024 and y 144 to 576.
		touchWorldArea = new Rect(Screen.width * 0.2f, Screen.height*0.2f, Screen.width*0.6f, Screen.height*0.6f);
		rectStateGamePAD = new Rect(Screen.width * 0.1f, Screen.height*0.1f, Screen.width*0.2f, Screen.height*0.1f);

		for(int i=0; i < worldButtons.Length; i++){
			worldButtons[i].gameObject.SetActive(true);

			if(i == worldFocus){
				worldButtons[i].transform.localEulerAngles = Vector3.zero;
				worldButtons[i].transform.localScale = mainScale;
				worldButtons[i].transform.localPosition = mainPosition;
			}else{
				worldButtons[i].transform.localEulerAngles = rightRotation;
				worldButtons[i].transform.localScale = secondScale;
				// Focus is 0 here, so i is each card's distance to the right, with z pushed back
				// by 85.
				worldButtons[i].transform.localPosition = mainPosition + new Vector3(increment * i,0,85);

			}
		}

		// indexWorld carries into the next loop, e.g. maxWorld 2 and maxWorldIndex 4 enable cards
		// 0 and 1 and disable 2 and 3; both counts index worldButtons, so neither may exceed its
		// length.
		for(indexWorld = 0; indexWorld < PlayerProfile.maxWorld; indexWorld++){
			worldButtons[indexWorld].GetComponent<ButtonController>().SetEnable(true);
		}

		for(; indexWorld < GlobalSettings.maxWorldIndex; indexWorld++){
			worldButtons[indexWorld].GetComponent<ButtonController>().SetEnable(false);
		}
	}

	public void EndSelector(){
		started = false;
		// Opens the focused card to selectedScale and hides the rest; WorldAnimation messages
		// DrawLevels when the flip ends.
		worldButtons[worldFocus].gameObject.GetComponent<WorldAnimation>().OpenPostal(selectedScale);

		for(int i=0; i < worldButtons.Length; i++){
			if(i != worldFocus){
				worldButtons[i].gameObject.SetActive(false);
			}
		}
	}

	public void FinishSelector(){
		started = false;
		// InitPostal deactivates the focused card, so after this loop every card is hidden.
		worldButtons[worldFocus].gameObject.GetComponent<WorldAnimation>().InitPostal();
		for(int i=0; i < worldButtons.Length; i++){
			if(i != worldFocus){
				worldButtons[i].gameObject.SetActive(false);
			}
		}
	}

	public void ReturnSelector(){
		started = false;
		// Closes the focused card back to mainScale; WorldAnimation calls RestartSelector when
		// done.
		worldButtons[worldFocus].gameObject.GetComponent<WorldAnimation>().ClosePostal(mainScale);
	}

	public void RestartSelector(){
		started = true;

		// Only the other cards are re-shown and placed; the focused one keeps the state its close
		// left it in.
		for(int i=0; i < worldButtons.Length; i++){
			
			if(i > worldFocus){
				worldButtons[i].gameObject.SetActive(true);
				worldButtons[i].transform.localEulerAngles = rightRotation;
				worldButtons[i].transform.localScale = secondScale;
				worldButtons[i].transform.localPosition = mainPosition + new Vector3(increment * (i-worldFocus),0,85);
			}
			else if(i < worldFocus){
				worldButtons[i].gameObject.SetActive(true);
				worldButtons[i].transform.localEulerAngles = leftRotation;
				worldButtons[i].transform.localScale = secondScale;
				// Subtracting a z of -85 adds 85, so left cards sit as far back as right ones;
				// e.g. increment 300, focus 2, i 0 puts x at -600 from mainPosition.
				worldButtons[i].transform.localPosition = mainPosition - new Vector3(increment * (worldFocus-i),0,-85);
			}
		}
	}

	public void RightMove(){

		// Focus stops at the last card; at the end the loop still replays moves to the same
		// layout.
		if(worldFocus < worldButtons.Length-1){
			worldFocus ++;
		}

		for(int i=0; i < worldButtons.Length;i++){
			worldButtons[i].gameObject.SetActive(true);
			if(i == worldFocus){
				// Every card gets a 0.4 s move at once, each setting inTransition.
				worldButtons[i].GetComponent<WorldAnimation>().StartTransition(mainPosition, Vector3.zero, mainScale, 0.4f);
			}
			else if(i > worldFocus){
				worldButtons[i].GetComponent<WorldAnimation>().StartTransition(mainPosition + new Vector3(increment * (i-worldFocus),0,85),rightRotation, secondScale, 0.4f);
			}else{
				worldButtons[i].GetComponent<WorldAnimation>().StartTransition(mainPosition - new Vector3(increment * (worldFocus-i),0,-85),leftRotation, secondScale, 0.4f);
			}
		}
	}

	public void LeftMove(){

		if(worldFocus > 0){
			worldFocus --;
		}
		
		for(int i=0; i < worldButtons.Length;i++){
			worldButtons[i].gameObject.SetActive(true);
			if(i == worldFocus){
				worldButtons[i].GetComponent<WorldAnimation>().StartTransition(mainPosition, Vector3.zero, mainScale, 0.4f);
			}
			else if(i > worldFocus){
				worldButtons[i].GetComponent<WorldAnimation>().StartTransition(mainPosition + new Vector3(increment * (i-worldFocus),0,85),rightRotation, secondScale, 0.4f);
			}else{
				worldButtons[i].GetComponent<WorldAnimation>().StartTransition(mainPosition - new Vector3(increment * (worldFocus-i),0,-85),leftRotation, secondScale, 0.4f);
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!started) return;

		// Touch input is skipped entirely while a game pad is active.
		if(GlobalSettings.gamePadActivated){
		}
		else if(Input.touchCount == 1 && Time.time - sleepTimer >= sleepTime){
			finger = Input.GetTouch(0);

			correctTouchPosition = finger.position;
			// y is flipped to a top-left origin for the touchWorldArea test, while swipe vectors
			// keep the touch coordinates.
			correctTouchPosition.y = Screen.height - correctTouchPosition.y;

			switch(finger.phase){
				case TouchPhase.Began:
				startPosition = finger.position;
				break;
				
				case TouchPhase.Moved: case TouchPhase.Stationary:
				endPosition = finger.position;
				break;
				
				case TouchPhase.Ended:
				endPosition = finger.position;
				// start minus end, so a finger moving left gives positive x, e.g. start x 600 and
				// end x 300 gives 300, which calls RightMove.
				finalVector = startPosition - endPosition;
				if(finalVector.magnitude > minSwipeDistance){
					// A swipe with x exactly 0 also counts as RightMove.
					if(finalVector.x >= 0){
                        if(GlobalSettings.sound){
                            audio.PlayOneShot(woosh);
                        }
						RightMove();
					}else{
                        if(GlobalSettings.sound){
                            audio.PlayOneShot(woosh);
                        }
						LeftMove();
					}
				}else{
					// A short touch is a tap at its end point, ignored while any card is
					// animating.
					if(touchWorldArea.Contains(correctTouchPosition) && !inTransition){
						worldButtons[worldFocus].gameObject.SendMessage("UseWorld");
					}
				}
				break;
			}
		}
	}
	
	IEnumerator WaitForReleaseButton(){
		waitingButton = true;
		yield return new WaitForSeconds(0.2f);
		waitingButton = false;
	}
}
