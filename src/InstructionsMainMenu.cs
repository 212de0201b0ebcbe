/*
 * Runs a swipeable carousel of instruction textures. StartInstructionSelectorMenu must run first:
 * it picks the Q10 or Z10 scales and spacing, caches the texture count and hides every slot.
 * StartInstructionSelector then lays the slots out with the first one focused and enables swipe
 * input. Update turns swipes into RightMove or LeftMove, which shift the focus and hand each
 * slot's new pose to its InstructionAnimation component for a 0.4 s transition.
 * FinishInstructionSelector hides the slots and stops input.
 */
using UnityEngine;
using System.Collections;

public class InstructionsMainMenu : MonoBehaviour {

    public UITexture[] instructionTextures;

    public Vector3 mainPosition;
    public Vector3 leftRotation;
    public Vector3 rightRotation;

    public Vector3 mainScaleZ10;
    public Vector3 secondScaleZ10;

    public Vector3 mainScaleQ10;
    public Vector3 secondScaleQ10;

    public AudioClip woosh;

    private Vector3 mainScale;
    private Vector3 secondScale;

    public static bool inTransition;

    /// <summary>
    /// Horizontal spacing per slot away from the focused one, copied from incrementQ10 or
    /// incrementZ10.
    /// </summary>
    private int increment;
    public  int incrementZ10;
    public  int incrementQ10;

    private int indexInstruction;

    private int instructionFocus;

    public int minSwipeDistance;

    private Touch finger;
    private Vector2 startPosition;
    private Vector2 endPosition;
    private Vector2 finalVector;

    private bool started;
    private float sleepTimer;

    private bool waitingButton;

    /// <summary>
    /// Seconds after StartInstructionSelector during which touches are ignored, measured from
    /// sleepTimer.
    /// </summary>
    private float sleepTime = 0.5f;

    /// <summary>
    /// Cached in StartInstructionSelectorMenu. The other methods loop to this count, so their loops
    /// do nothing until that call has run.
    /// </summary>
    private int instructionsLength;

    public void StartInstructionSelectorMenu() {

        started = false;
        
        instructionsLength = instructionTextures.Length;
        
        //By default fixed to Z10
        if(BB10MenuManager.isQ10) {
            mainScale = mainScaleQ10;
            secondScale = secondScaleQ10;
            increment = incrementQ10;
        }else {
            mainScale = mainScaleZ10;
            secondScale = secondScaleZ10;
            increment = incrementZ10;
        }

        //Start slots deactivated
        if(instructionTextures != null) {
            for(int i=0; i<instructionTextures.Length; i++) {
                instructionTextures[i].gameObject.SetActive(false);
            }
        }
    }

    public void StartInstructionSelector(){

        instructionFocus = 0;

        started = true;

        sleepTimer = Time.time;

        for(int i=0; i<instructionsLength; i++) {
            instructionTextures[i].gameObject.SetActive(true);
            
            if(i == instructionFocus) {
                //Set Focused Instruction

                instructionTextures[i].transform.localEulerAngles = Vector3.zero;
                
                instructionTextures[i].transform.localScale = mainScale;

                instructionTextures[i].transform.localPosition = mainPosition;
                
            }else {
                //Set Transition Instruction
                
                instructionTextures[i].transform.localEulerAngles = rightRotation;
                
                instructionTextures[i].transform.localScale = secondScale;

                // Unfocused slots start to the right, one increment per index and pushed 85 back
                // on z. With increment 300, slot 2 sits at mainPosition plus (600, 0, 85).
                instructionTextures[i].transform.localPosition = mainPosition + new Vector3(increment*i, 0 , 85);
            }
        }
        
    }

    public void FinishInstructionSelector(){
        started = false;
        for(int i=0; i<instructionsLength; i++) {
            instructionTextures[i].gameObject.SetActive(false);
        }
    }

    public void RightMove(){
        // Focus is clamped to the last slot. At that end the focus stays put, but every slot still
        // restarts a transition toward its unchanged target.
        if(instructionFocus<(instructionsLength-1)){
            instructionFocus++;
        }
        
        for(int i=0; i<instructionsLength; i++) {
            instructionTextures[i].gameObject.SetActive(true); 
            
            // Slots are placed by their distance from the focus. With increment 300 and focus 1,
            // slot 0 goes to mainPosition plus (-300, 0, 85) with leftRotation, and slot 3 goes to
            // plus (600, 0, 85) with rightRotation.
            if(i == instructionFocus) {
                //Set Focused Instruction
                instructionTextures[i].GetComponent<InstructionAnimation>().StartTransition(mainPosition, Vector3.zero, mainScale, 0.4f);
            }else if(i > instructionFocus){
                //Set Transition Instruction(right)
                instructionTextures[i].GetComponent<InstructionAnimation>().StartTransition(mainPosition + new Vector3(increment*(i-instructionFocus), 0 , 85), rightRotation, secondScale, 0.4f);
            }else {
                //Set Transition Instruction(Left)
                instructionTextures[i].GetComponent<InstructionAnimation>().StartTransition(mainPosition - new Vector3(increment*(instructionFocus-i), 0 , -85), leftRotation , secondScale, 0.4f);
            }
        }
    }

    public void LeftMove(){
        
        // Mirrors RightMove with the focus clamped at 0; the placement rules are the same.
        if(instructionFocus>0){
            instructionFocus--;
        }
        
        for(int i=0; i<instructionsLength; i++) {
            instructionTextures[i].gameObject.SetActive(true);
            
            if(i == instructionFocus) {
                //Set Focused Instruction
                instructionTextures[i].GetComponent<InstructionAnimation>().StartTransition(mainPosition, Vector3.zero, mainScale, 0.4f);
            }else if(i > instructionFocus){
                //Set Transition Instruction(right)
                instructionTextures[i].GetComponent<InstructionAnimation>().StartTransition(mainPosition + new Vector3(increment*(i-instructionFocus), 0 , 85), rightRotation, secondScale, 0.4f);
            }else {
                //Set Transition Instruction(Left)
                instructionTextures[i].GetComponent<InstructionAnimation>().StartTransition(mainPosition - new Vector3(increment*(instructionFocus-i), 0 , -85), leftRotation, secondScale, 0.4f);
            }
        }
    }

    void Update () {

        //Dont control if not started
        if(!started){
            return;
        }

        // While a gamepad is active, no touch input is read here.
        if(GlobalSettings.gamePadActivated){

        }else {
            // Only single-finger touches count, and only after sleepTime has passed since
            // StartInstructionSelector set sleepTimer.
            if(Input.touchCount == 1 && (Time.time - sleepTimer) >= sleepTime) {
                finger = Input.GetTouch(0);
                switch(finger.phase){
                    case TouchPhase.Began:
                    startPosition = finger.position;
                    break;
                    case TouchPhase.Ended:
                    endPosition = finger.position;
                    // The vector runs from end to start, so a positive x means the finger moved
                    // left. Starting at x 500 and ending at 200 gives 300, which advances the
                    // focus with RightMove if the length exceeds minSwipeDistance.
                    finalVector = startPosition-endPosition;

                    if(finalVector.magnitude > minSwipeDistance){
                        if(finalVector.x >=0){
                            //Derecha

                            if(GlobalSettings.sound){
                                audio.PlayOneShot(woosh);
                            }

                            RightMove();
                        }else {
                            //izquierda
                            if(GlobalSettings.sound){
                                audio.PlayOneShot(woosh);
                            }
                            
                            LeftMove();
                        }
                    }
                    break;
                }
            }
        }
    }

    private IEnumerator WaitForReleaseButton() {
        // Marks a 0.2 s window as a coroutine; waitingButton is true only while it waits.
        waitingButton = true;
        
        yield return new WaitForSeconds(0.2f);
        
        waitingButton = false;
    }
}
