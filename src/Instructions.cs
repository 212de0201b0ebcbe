/*
 * Steps through a paged tutorial drawn in one of two sprite layouts, Z10 or Q10, chosen once from
 * the screen shape. Start hides every sprite of both layouts. StartInstructions shows the current
 * page and its next button. Each NEXT press in ButtonPressedInstruction hides the active layout,
 * advances the page and shows any overlay animation tied to that page. After the last page the
 * index resets and control passes by SendMessage to another component on the same GameObject.
 */
using UnityEngine;

public class Instructions : MonoBehaviour {

    //Z10
    public UISprite[] instructionsZ10;

    public UISprite leftArrowZ10;
    public UISprite rightArrowZ10;

    public UISprite jumpArrowZ10;

    public UISprite fingerZ10;

    public UISprite stomachEffectZ10;

    public UIImageButton nextZ10;

    //Q10
    public UISprite[] instructionsQ10;

    public UISprite leftArrowQ10;
    public UISprite rightArrowQ10;
    
    public UISprite jumpArrowQ10;
    
    public UISprite fingerQ10;
    
    public UISprite stomachEffectQ10;
    
    public UIImageButton nextQ10;

    /// <summary>
    /// Zero-based index into the active layout's page array.
    /// </summary>
    private int indexInstructions;

    private bool showInstructions;

    private bool isZ10;
    
    void Start () {

        indexInstructions = 0;

        showInstructions = false;

        // A width that is an exact multiple of the height selects Q10. For example, 720x720 gives
        // remainder 0, while 768x1280 gives 768 and selects Z10.
        if(Screen.width%Screen.height == 0){
            isZ10 = false;
        }else {
            isZ10 = true;
        }

        foreach(UISprite mySprite in instructionsZ10) {
            mySprite.gameObject.SetActive(false);
        }
        leftArrowZ10.gameObject.SetActive(false);
        rightArrowZ10.gameObject.SetActive(false);
        jumpArrowZ10.gameObject.SetActive(false);
        fingerZ10.gameObject.SetActive(false);
        nextZ10.gameObject.SetActive(false);
        stomachEffectZ10.gameObject.SetActive(false);
		
		foreach(UISprite mySprite in instructionsQ10) {
			mySprite.gameObject.SetActive(false);
		}
		leftArrowQ10.gameObject.SetActive(false);
		rightArrowQ10.gameObject.SetActive(false);
		jumpArrowQ10.gameObject.SetActive(false);
		fingerQ10.gameObject.SetActive(false);
		nextQ10.gameObject.SetActive(false);
		stomachEffectQ10.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides only the layout chosen in Start, since the other layout was hidden there and nothing
    /// here shows it again.
    /// </summary>
    private void ClearAll(){
        if(isZ10) {
            foreach(UISprite mySprite in instructionsZ10) {
                mySprite.gameObject.SetActive(false);
            }
            leftArrowZ10.gameObject.SetActive(false);
            rightArrowZ10.gameObject.SetActive(false);
            jumpArrowZ10.gameObject.SetActive(false);
            fingerZ10.gameObject.SetActive(false);
            nextZ10.gameObject.SetActive(false);
            stomachEffectZ10.gameObject.SetActive(false);
        }else {
            foreach(UISprite mySprite in instructionsQ10) {
                mySprite.gameObject.SetActive(false);
            }
            leftArrowQ10.gameObject.SetActive(false);
            rightArrowQ10.gameObject.SetActive(false);
            jumpArrowQ10.gameObject.SetActive(false);
            fingerQ10.gameObject.SetActive(false);
            nextQ10.gameObject.SetActive(false);
            stomachEffectQ10.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the page at the current index, which is 0 unless an earlier run stopped partway.
    /// </summary>
    public void StartInstructions(){
        
        showInstructions = true;

        if(isZ10) {
            instructionsZ10[indexInstructions].gameObject.SetActive(true);

            nextZ10.gameObject.SetActive(true);
        }else {
            instructionsQ10[indexInstructions].gameObject.SetActive(true);
            
            nextQ10.gameObject.SetActive(true);
        }

    }

    public void ButtonPressedInstruction(TypeButton type){

        Debug.Log("Pressed: " + type);

        // Only NEXT advances the page; any other button type leaves it unchanged.
        if(type == TypeButton.NEXT){
            indexInstructions++;

            // Clearing first removes the previous page and any overlays it added, so only the new
            // page's items are visible. The next button is shown again because ClearAll hid it
            // too.
            ClearAll();

            if(isZ10) {
                nextZ10.gameObject.SetActive(true);
            }else {
                nextQ10.gameObject.SetActive(true);
            }

            // Both layouts are bounded by instructionsZ10.Length, so instructionsQ10 needs at
            // least as many pages to keep its indexing in range.
            if(indexInstructions < instructionsZ10.Length) {

                if(isZ10) {
                    instructionsZ10[indexInstructions].gameObject.SetActive(true);

                    // Pages 2, 3 and 4 get extra animated overlays: the finger with the stomach
                    // effect, the left and right arrows, and the jump arrow respectively. Other
                    // pages show the page sprite alone.
                    switch(indexInstructions) {
                        case 2:
                            fingerZ10.gameObject.SetActive(true);
                            stomachEffectZ10.gameObject.SetActive(true);

                            fingerZ10.gameObject.animation.Play();
                            break;
                        case 3:
                            leftArrowZ10.gameObject.SetActive(true);
                            rightArrowZ10.gameObject.SetActive(true);

                            leftArrowZ10.gameObject.animation.Play();
                            rightArrowZ10.gameObject.animation.Play();
                            break;
                        case 4: 
                            jumpArrowZ10.gameObject.SetActive(true);

                            jumpArrowZ10.gameObject.animation.Play();
                            break;
                    }
                }else {
                    instructionsQ10[indexInstructions].gameObject.SetActive(true);
                    
                    switch(indexInstructions) {
                    case 2:
                        fingerQ10.gameObject.SetActive(true);
                        stomachEffectQ10.gameObject.SetActive(true);
                        
                        fingerQ10.gameObject.animation.Play();
                        break;
                    case 3:
                        leftArrowQ10.gameObject.SetActive(true);
                        rightArrowQ10.gameObject.SetActive(true);
                        
                        leftArrowQ10.gameObject.animation.Play();
                        rightArrowQ10.gameObject.animation.Play();
                        break;
                    case 4: 
                        jumpArrowQ10.gameObject.SetActive(true);
                        
                        jumpArrowQ10.gameObject.animation.Play();
                        break;
                    }
                }
            }else {
                //end of instructions
                ClearAll();
                // Resetting here lets the tutorial run again from the first page.
                indexInstructions = 0;

                //Instruction Tutor
                if(Application.loadedLevel != 0){
                    SendMessage("ReadyToStart");
                }else {
                    SendMessage("ButtonPressed", TypeButton.RETURN);
                }
            }
        
        }
    }
}
