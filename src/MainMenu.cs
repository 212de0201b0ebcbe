/*
 * Runs the main menu scene as a state machine held in currentState, which moves through the main
 * screen, an optional intro cinematic, world selection, level selection, instructions and finally
 * loading the chosen level. ButtonPressed handles each TypeButton value it switches on, and Update
 * routes Escape presses into it. Along the way it toggles NGUI widgets and writes the player's
 * choices into GlobalSettings before calling Loader.LoadGame. Work shared with other components on
 * the same GameObject, such as starting, ending or returning the world and instruction selectors,
 * is triggered by name through SendMessage. Level selection reads PlayerProfile high scores and
 * GlobalSettings.levelsData to show up to three bacon sprites per unlocked level, and OnGUI draws
 * the matching high score labels. Start calls StartMenu once, and returning to the main screen
 * calls it again, so StartMenu resets the loader reference, widgets and cinematic index that later
 * calls depend on.
 */
#region USINGS

using UnityEngine;
using System.Collections;

#endregion

/// <summary>
/// SendMessage only reaches components on the same GameObject as this one, so whatever handles
/// StartSelector, EndSelector, ReturnSelector, FinishSelector and the instruction selector messages
/// has to sit on that GameObject. With Unity's default SendMessage options, a message that no
/// component receives logs an error.
/// </summary>
public class MainMenu : MonoBehaviour
{
    #region EDITOR CONFIGURATION

    //GUI ELEMENTS
    [HideInInspector]
    public UITexture bg;
    /// <summary>
    /// Background and logo textures are activated by StartMenu. The logo is hidden when the player
    /// leaves the main screen, but bg is hidden only by DisableAllMenu, so it stays behind the
    /// world and level selectors.
    /// </summary>
    [HideInInspector]
    public UITexture logo;

    /// <summary>
    /// Tiles for the six levels of the selected world, which the loops below address as indexes 0
    /// to 5. DrawLevels sets their spriteName to "sublevel" when unlocked (level1 keeps its own
    /// sprite) or "SublevelOff" when locked. Their alpha follows the gamepad focus rule.
    /// </summary>
    [HideInInspector]
    public UISprite level1;
    [HideInInspector]
    public UISprite level2;
    [HideInInspector]
    public UISprite level3;
    [HideInInspector]
    public UISprite level4;
    [HideInInspector]
    public UISprite level5;
    [HideInInspector]
    public UISprite level6;

    /// <summary>
    /// Intro cinematic frames. cinematicBG and cinematic1 appear when PLAY is pressed while
    /// PlayerProfile.showedCinematic is false. PlayCinematic then activates the other six, two
    /// seconds apart, in the order cinematic1_2, cinematic1_3, cinematic2, cinematic2_1, cinematic3
    /// and cinematic4.
    /// </summary>
    [HideInInspector]
    public UITexture cinematicBG;
    [HideInInspector]
    public UITexture cinematic1;
    [HideInInspector]
    public UITexture cinematic1_2;
    [HideInInspector]
    public UITexture cinematic1_3;
    [HideInInspector]
    public UITexture cinematic2;
    [HideInInspector]
    public UITexture cinematic2_1;
    [HideInInspector]
    public UITexture cinematic3;
    [HideInInspector]
    public UITexture cinematic4;

    /// <summary>
    /// Bacon sprites for each level tile. EnableBacon writes elements 0, 1 and 2, and ApplyAlpha
    /// loops over exactly three, so every array needs at least three entries. Element 0 is the
    /// first bacon to turn on as the score rises, and element 2 is the last.
    /// </summary>
    [HideInInspector]
    public UISprite[] baconLevel1;
    [HideInInspector]
    public UISprite[] baconLevel2;
    [HideInInspector]
    public UISprite[] baconLevel3;
    [HideInInspector]
    public UISprite[] baconLevel4;
    [HideInInspector]
    public UISprite[] baconLevel5;
    [HideInInspector]
    public UISprite[] baconLevel6;

    /// <summary>
    /// Gamepad indicator, active only while GlobalSettings.gamePadActivated is true. The GAME_PAD
    /// case cycles its TweenAlpha component off and on when gamepad mode is switched on.
    /// </summary>
    [HideInInspector]
    public UISprite gamePad;

    /// <summary>
    /// Buttons set in the inspector. ButtonPressed reacts to them through the TypeButton value each
    /// one reports.
    /// </summary>
    public UIImageButton playButton;
    public UIImageButton soundOnButton;
    /// <summary>
    /// The two sound buttons act as one toggle. Only one of them is active at a time, chosen from
    /// GlobalSettings.sound, and the SOUND case swaps them.
    /// </summary>
    public UIImageButton soundOffButton;
    /// <summary>
    /// Level buttons for levels beyond currentMaxLevel are deactivated by DrawLevels, while their
    /// tiles stay visible as locked.
    /// </summary>
    public UIImageButton level1Button;
    public UIImageButton level2Button;
    public UIImageButton level3Button;
    public UIImageButton level4Button;
    public UIImageButton level5Button;
    public UIImageButton level6Button;
    public UIImageButton returnButton;
    public UIImageButton helpButton;
    public UIImageButton privacyPolicyButton;
    /// <summary>
    /// Shown only together with the last cinematic frame. Pressing it hides the whole cinematic and
    /// re-enters the PLAY case.
    /// </summary>
    public UIImageButton okButton;

    //Loaded script
    public Loader loader;

    //velocidad del fade in de los botonoes
    public float speedAlpha;
    /// <summary>
    /// Screen rectangles where OnGUI draws each level's high score label. They use IMGUI pixel
    /// coordinates, with the origin at the top left.
    /// </summary>
    [HideInInspector]
    public Rect highScoreLv1;
    [HideInInspector]
    public Rect highScoreLv2;
    [HideInInspector]
    public Rect highScoreLv3;
    [HideInInspector]
    public Rect highScoreLv4;
    [HideInInspector]
    public Rect highScoreLv5;
    [HideInInspector]
    public Rect highScoreLv6;

    /// <summary>
    /// Label styles for the two layouts selected by BB10MenuManager.isQ10. StartMenu points
    /// highScoreText at one of them and may change its fontSize.
    /// </summary>
    public GUIStyle highScoreTextZ10;
    public GUIStyle highScoreTextQ10;

    //MESSAGE DEBUG
    private string messageDebug = string.Empty;

    /// <summary>
    /// Address passed to Application.OpenURL when PRIVACY_POLICY is pressed. The platform opens it,
    /// and the menu state does not change.
    /// </summary>
    public string privacyPolicyURL;

    #endregion

    #region PRIVATE

    //Audio state in the game.
    private bool useSound;

    //Index to level
    private int indexLevel;
    private int indexWorld;

    //current State
    private MenuState currentState;
    /// <summary>
    /// The option that currently has gamepad focus. It is reset to PLAY on the main screen and to
    /// LEVEL_1 in level selection whenever gamepad mode is set up, matching the one widget left at
    /// full alpha.
    /// </summary>
    private GameOptionFocus optionFocus;
    /// <summary>
    /// A reference to highScoreTextQ10 or highScoreTextZ10, not a copy, because GUIStyle is a
    /// class. The fontSize set in StartMenu is therefore written into that inspector style itself
    /// and stays there for later calls.
    /// </summary>
    private GUIStyle highScoreText;
    //Level max playable
    private int currentMaxLevel;

    /// <summary>
    /// Rectangle relative to the screen, computed in StartMenu: 10% in from the left and from the
    /// top, 20% of the width wide and 10% of the height high.
    /// </summary>
    private Rect rectStateGamePAD;
    /// <summary>
    /// True during the 0.2-second window started by WaitForReleaseButton.
    /// </summary>
    private bool waitingButton;

    ///RELATIVO A LA CINEMÁTICA
    private int indexCinematic;
    /// <summary>
    /// Shared fade value that ApplyAlpha writes to the level widgets. StartMenu and DisableAllMenu
    /// reset it to 0.
    /// </summary>
    private float alpha;
    /// <summary>
    /// Time.time recorded when DrawLevels last built the level screen.
    /// </summary>
    private float startTimeAlpha;
    /// <summary>
    /// Set once PlayCinematic has revealed its last frame, and cleared again by StartMenu.
    /// </summary>
    private bool endCinematic;

    #endregion

    #region INITIALIZATION

    /// <summary>
    /// Unity calls Start once, before this component's first Update. The menu is therefore set up
    /// on scene load by the same routine that RETURN uses to go back to the main screen.
    /// </summary>
    private void Start()
    {
        StartMenu();
    }

    /// <summary>
    /// Resets the menu to the main screen. It finds the Loader, restores the main-screen widgets
    /// and the sound button, picks the label style and font size, applies gamepad dimming and hides
    /// the whole cinematic. Because RETURN from world selection and from instructions also ends
    /// here, every field it sets has to be valid for a fresh entry.
    /// </summary>
    public void StartMenu()
    {
        // Looks the Loader up on the object tagged PlayerProfile on every call, replacing any
        // value set in the inspector. FindGameObjectWithTag returns null when no object has that
        // tag, and the GetComponent call on that null would then throw.
        loader = GameObject.FindGameObjectWithTag("PlayerProfile").GetComponent<Loader>();
        // Example: on a 1280 by 720 screen this gives x 128, y 72, width 256 and height 72. The
        // screen size is read only at this call, so the rectangle is recomputed only when
        // StartMenu runs again.
        rectStateGamePAD = new Rect((Screen.width*.1f), (Screen.height*.1f), (Screen.width*.2f), (Screen.height*.1f));

        waitingButton = false;
        // Putting the cinematic index back to 0 lets PlayCinematic start again from the first
        // frame if PLAY later finds showedCinematic still false.
        indexCinematic = 0;
        // Back on the main screen, where the only input Update handles is Escape, which quits.
        currentState = MenuState.MAIN;
        optionFocus = GameOptionFocus.PLAY;
        // The background has to be reactivated on every return to the main screen, because
        // DisableAllMenu hides it before a level loads.
        bg.gameObject.SetActive(true);
        playButton.gameObject.SetActive(true);
        soundOnButton.gameObject.SetActive(true);
        // This is only a provisional sound button state. The GlobalSettings.sound check further
        // down decides which of the two buttons stays active.
        soundOffButton.gameObject.SetActive(false);
        logo.gameObject.SetActive(true);
        privacyPolicyButton.gameObject.SetActive(true);
        helpButton.gameObject.SetActive(true);
        alpha = 0;
        endCinematic = false;
        // Each message goes to every component on this GameObject that defines a method with that
        // name, so the world and instruction selectors reset their own state together with this
        // menu.
        SendMessage("StartWorldSelectorMenu");
        SendMessage("StartInstructionSelectorMenu");
        returnButton.gameObject.SetActive(false);

        // The Q10 style is used when BB10MenuManager.isQ10 is set, and the Z10 style otherwise.
        // Only the Q10 style has its font size changed below.
        if (BB10MenuManager.isQ10)
        {
            highScoreText = highScoreTextQ10;
        }
        else
        {
            highScoreText = highScoreTextZ10;
        }

        // Font size depends on the device flags, checked in this order: iPad at high resolution
        // gets 40, any other iPad 25, medium resolution 20 and low resolution 10. A device that is
        // not an iPad and is neither medium nor low resolution keeps the style's existing size.
        // Example: isQ10 set, isIpad clear and isLowRes set gives 10.
        if (BB10MenuManager.isQ10)
        {
            if (BB10MenuManager.isIpad)
            {
                if (BB10MenuManager.isHighRes)
                {
                    highScoreText.fontSize = 40;
                }
                else
                {
                    highScoreText.fontSize = 25;
                }
            }   
            else
            {
                if (BB10MenuManager.isMediumRes)
                {
                    highScoreText.fontSize = 20;
                }
                else if (BB10MenuManager.isLowRes)
                {
                    highScoreText.fontSize = 10;
                }
            }
        }

     

        // The indicator's visibility follows GlobalSettings.gamePadActivated, which the GAME_PAD
        // button toggles.
        if (GlobalSettings.gamePadActivated)
        {
            gamePad.gameObject.SetActive(true);
        }
        else
        {
            gamePad.gameObject.SetActive(false);
        }

        // With a gamepad, only the focused option is drawn at full alpha and the others at 0.5, so
        // PLAY reads as selected. Without a gamepad, all four options are opaque.
        if(GlobalSettings.gamePadActivated)
        {
            optionFocus = GameOptionFocus.PLAY;
            // GetComponentInChildren returns the first UISprite found on the button's GameObject
            // or below it, and that sprite receives the alpha.
            this.playButton.GetComponentInChildren<UISprite>().alpha = 1.0f;
            this.helpButton.GetComponentInChildren<UISprite>().alpha = 0.5f;
            this.soundOnButton.GetComponentInChildren<UISprite>().alpha = 0.5f;
            this.privacyPolicyButton.GetComponentInChildren<UISprite>().alpha = 0.5f;
        }
        else
        {
            this.playButton.GetComponentInChildren<UISprite>().alpha = 1.0f;
            this.helpButton.GetComponentInChildren<UISprite>().alpha = 1.0f;
            this.soundOnButton.GetComponentInChildren<UISprite>().alpha = 1.0f;
            this.privacyPolicyButton.GetComponentInChildren<UISprite>().alpha = 1.0f;

        }


        // This check replaces the provisional state set above, so the icon that stays visible
        // matches the stored sound setting.
        if (GlobalSettings.sound)
        {
            soundOnButton.gameObject.SetActive(true);
            soundOffButton.gameObject.SetActive(false);
        }
        else
        {
            soundOnButton.gameObject.SetActive(false);
            soundOffButton.gameObject.SetActive(true);
        }

        
        // Every cinematic frame and the OK button start hidden. PLAY reveals them only while the
        // cinematic has not yet been shown.
        cinematicBG.gameObject.SetActive(false);
        cinematic1.gameObject.SetActive(false);
        cinematic1_2.gameObject.SetActive(false);
        cinematic1_3.gameObject.SetActive(false);
        cinematic2.gameObject.SetActive(false);
        cinematic2_1.gameObject.SetActive(false);
        cinematic3.gameObject.SetActive(false);
        cinematic4.gameObject.SetActive(false);
        okButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// Coroutine that keeps waitingButton true for 0.2 seconds. WaitForSeconds counts scaled time,
    /// so a Time.timeScale of 0 keeps the flag set until time resumes.
    /// </summary>
    private IEnumerator WaitForReleaseButton()
    {
        waitingButton = true;
        yield return new WaitForSeconds(0.2f);
        waitingButton = false;
    }

    #endregion

    #region UPDATE

    /// <summary>
    /// Checks the Escape key once per frame; on Android the back button also arrives as
    /// KeyCode.Escape. The effect depends on currentState.
    /// </summary>
    private void Update()
    {
        // Menu input runs only in the scene whose build index equals PlayerProfile.splashScreen.
        // Example: with splashScreen set to 1, Update returns early in every scene except scene 1.
        if (Application.loadedLevel != 0 + PlayerProfile.splashScreen)
        {
            return;
        }

        // CINEMATIC and END have no case here, so Escape does nothing while the cinematic plays or
        // while the game loads.
        switch (currentState)
        {
            case MenuState.MAIN:
                // Escape on the main screen quits the application. Application.Quit has no effect
                // inside the editor.
                if(Input.GetKeyDown(KeyCode.Escape))
                {
                    Application.Quit();
                }
                break;
            case MenuState.WORLD_SELECT:
                // Escape is ignored while WorldSelectorMenu.inTransition is true, so a back press
                // cannot interrupt a selector animation. The same flag guards level selection and
                // instructions.
                if (Input.GetKeyDown(KeyCode.Escape) && !WorldSelectorMenu.inTransition)
                {
                    // Escape goes through the same code as the RETURN button.
                    ButtonPressed(TypeButton.RETURN);
                }
                break;
            case MenuState.LEVEL_SELECT:
                if (Input.GetKeyDown(KeyCode.Escape) && !WorldSelectorMenu.inTransition)
                {
                    ButtonPressed(TypeButton.RETURN);
                }
                break;
            case MenuState.INSTRUCTIONS:
                if (Input.GetKeyDown(KeyCode.Escape) && !WorldSelectorMenu.inTransition)
                {
                    ButtonPressed(TypeButton.RETURN);
                }
                break;
        }
    }

    #endregion

    #region GUI

    /// <summary>
    /// Handler for every menu action, choosing what to do from the pressed TypeButton and, for some
    /// buttons, the current state. Most cases change currentState along with the widgets, so Update
    /// and OnGUI act on the new screen the next time they run. TypeButton values without a case are
    /// ignored.
    /// </summary>
    public void ButtonPressed(TypeButton type)
    {
        switch (type)
        {
            case TypeButton.RETURN:
                // From level selection, RETURN sends ReturnSelector, which a component on this
                // GameObject receives, and hides the bacon sprites, which are only shown beside
                // level tiles.
                if(currentState == MenuState.LEVEL_SELECT)
                {
                    SendMessage("ReturnSelector");
                    DisableBacon();
                }
                else if(currentState == MenuState.WORLD_SELECT || currentState == MenuState.INSTRUCTIONS)
                {
                    // The instruction selector is told to finish first. StartMenu then resets the
                    // main screen and sends StartInstructionSelectorMenu again.
                    if (currentState == MenuState.INSTRUCTIONS)
                    {
                        SendMessage("FinishInstructionSelector");
                    }
                    StartMenu();
                }
                break;

            case TypeButton.GAME_PAD:
                // GAME_PAD toggles gamepad mode, and the activated and connected flags are always
                // changed together here.
                if (!GlobalSettings.gamePadActivated)
                {
                    GlobalSettings.gamePadActivated = true;
                    GlobalSettings.gamePadConnected = true;
                    this.gamePad.gameObject.SetActive(true);
                    // Disabling and re-enabling the TweenAlpha in the same call makes Unity run
                    // its OnDisable and then its OnEnable again.
                    this.gamePad.GetComponent<TweenAlpha>().enabled = false;
                    this.gamePad.GetComponent<TweenAlpha>().enabled = true;

                    // Focus is reset to the first option of the current screen. States other than
                    // MAIN and LEVEL_SELECT get only the flag change and the indicator.
                    switch(this.currentState)
                    {
                        case MenuState.MAIN:
                            optionFocus = GameOptionFocus.PLAY; 
                            this.playButton.GetComponentInChildren<UISprite>().alpha = 1.0f;
                            this.helpButton.GetComponentInChildren<UISprite>().alpha = 0.5f;
                            // Only the sound button currently shown, chosen from
                            // GlobalSettings.sound, is dimmed.
                            if(GlobalSettings.sound)
                            {
                                this.soundOnButton.GetComponentInChildren<UISprite>().alpha = 0.5f;
                            }
                            else
                            {
                                this.soundOffButton.GetComponentInChildren<UISprite>().alpha = 0.5f;
                            }
                            this.privacyPolicyButton.GetComponentInChildren<UISprite>().alpha = 0.5f;
                            break;
                        // In level selection the focus moves to level 1, and AlphaLevels(false)
                        // dims the other unlocked levels.
                        case MenuState.LEVEL_SELECT:
                            this.optionFocus = GameOptionFocus.LEVEL_1;
                            this.returnButton.gameObject.SetActive(false);
                            this.AlphaLevels(false);
                            break;
                    }
                }
                else
                {
                    // Turning gamepad mode off restores full alpha on the focusable widgets, so
                    // none of them looks unselected.
                    GlobalSettings.gamePadActivated = false;
                    GlobalSettings.gamePadConnected = false;
                    this.gamePad.gameObject.SetActive(false);
                    
                    switch (this.currentState)
                    {
                        case MenuState.MAIN:
                            optionFocus = GameOptionFocus.PLAY;
                            this.playButton.GetComponentInChildren<UISprite>().alpha = 1.0f;
                            this.helpButton.GetComponentInChildren<UISprite>().alpha = 1.0f;
                            if (GlobalSettings.sound)
                            {
                                this.soundOnButton.GetComponentInChildren<UISprite>().alpha = 1.0f;
                            }
                            else
                            {
                                this.soundOffButton.GetComponentInChildren<UISprite>().alpha = 1.0f;
                            }
                            this.privacyPolicyButton.GetComponentInChildren<UISprite>().alpha = 1.0f;
                            break;
                        // AlphaLevels(true) makes every unlocked level opaque again. Locked levels
                        // keep the look DrawLevels gave them.
                        case MenuState.LEVEL_SELECT:
                            this.optionFocus = GameOptionFocus.LEVEL_1;
                            this.AlphaLevels(true);
                            break;
                    }

                }
                break;

            case TypeButton.HELP:
                // The instruction component receives its message first. Then the main-screen
                // widgets are hidden and the state becomes INSTRUCTIONS, so a later Escape returns
                // through StartMenu.
                SendMessage("StartInstructionSelector");
                currentState = MenuState.INSTRUCTIONS;
                playButton.gameObject.SetActive(false);
                soundOnButton.gameObject.SetActive(false);
                soundOffButton.gameObject.SetActive(false);
                logo.gameObject.SetActive(false);
                helpButton.gameObject.SetActive(false);
                returnButton.gameObject.SetActive(false);
                privacyPolicyButton.gameObject.SetActive(false);
                break;

            case TypeButton.PRIVACY_POLICY:
                Application.OpenURL(privacyPolicyURL);
                break;

            case TypeButton.PLAY:
                // Once the intro has been seen (PlayerProfile.showedCinematic), PLAY goes straight
                // to world selection. Otherwise the cinematic plays first, and its OK button
                // re-enters this case after the flag has been set.
                if (PlayerProfile.showedCinematic)
                {
                    currentState = MenuState.WORLD_SELECT;
                    playButton.gameObject.SetActive(false);
                    soundOnButton.gameObject.SetActive(false);
                    soundOffButton.gameObject.SetActive(false);
                    logo.gameObject.SetActive(false);
                    helpButton.gameObject.SetActive(false);
                    privacyPolicyButton.gameObject.SetActive(false);
                    // StartSelector goes to the world selector on this GameObject. The level tiles
                    // and buttons are hidden so that only the world choices remain.
                    SendMessage("StartSelector");
                    level1.gameObject.SetActive(false);
                    level2.gameObject.SetActive(false);
                    level3.gameObject.SetActive(false);
                    level4.gameObject.SetActive(false);
                    level5.gameObject.SetActive(false);
                    level6.gameObject.SetActive(false);
                    level1Button.gameObject.SetActive(false);
                    level2Button.gameObject.SetActive(false);
                    level3Button.gameObject.SetActive(false);
                    level4Button.gameObject.SetActive(false);
                    level5Button.gameObject.SetActive(false);
                    level6Button.gameObject.SetActive(false);
                    returnButton.gameObject.SetActive(false);
                }
                else
                {
                    // In CINEMATIC, Update has no Escape case and OnGUI draws nothing, so the
                    // sequence runs until OK is pressed.
                    currentState = MenuState.CINEMATIC;
                    playButton.gameObject.SetActive(false);
                    soundOnButton.gameObject.SetActive(false);
                    soundOffButton.gameObject.SetActive(false);
                    logo.gameObject.SetActive(false);
                    helpButton.gameObject.SetActive(false);
                    privacyPolicyButton.gameObject.SetActive(false);
                    cinematicBG.gameObject.SetActive(true);
                    cinematic1.gameObject.SetActive(true);
                    // PlayFrame goes to the components on cinematic1's own GameObject, not to this
                    // one.
                    cinematic1.SendMessage("PlayFrame");
                    // PlayCinematic reveals the remaining frames two seconds apart and schedules
                    // itself again until all six have appeared.
                    StartCoroutine(PlayCinematic());
                }
                break;

            case TypeButton.SOUND:
                // Flips the stored setting and swaps which sound button is visible, so the icon
                // always matches GlobalSettings.sound. Only the flag and the icons change here.
                if(GlobalSettings.sound)
                {
                    soundOnButton.gameObject.SetActive(false);
                    soundOffButton.gameObject.SetActive(true);
                    GlobalSettings.sound = false;
                }
                else
                {
                    soundOnButton.gameObject.SetActive(true);
                    soundOffButton.gameObject.SetActive(false);
                    GlobalSettings.sound = true;
                }
                break;

            // Each world case records that world's unlocked level count from PlayerProfile and a
            // world index starting at 0. For example, WORLD_1 gives worldSelected 0 and
            // currentMaxLevel = PlayerProfile.maxLevel1. DrawLevels, EnableBacon, ApplyAlpha and
            // OnGUI all read these two values. EndSelector then goes to the world selector on this
            // GameObject.
            case TypeButton.WORLD_1:
                currentMaxLevel = PlayerProfile.maxLevel1;
                GlobalSettings.worldSelected = 0;
                SendMessage("EndSelector");
                returnButton.gameObject.SetActive(false);
                break;

            case TypeButton.WORLD_2:
                currentMaxLevel = PlayerProfile.maxLevel2;
                GlobalSettings.worldSelected = 1;
                SendMessage("EndSelector");
                returnButton.gameObject.SetActive(false);
                break;

            case TypeButton.WORLD_3:
                currentMaxLevel = PlayerProfile.maxLevel3;
                GlobalSettings.worldSelected = 2;
                SendMessage("EndSelector");
                returnButton.gameObject.SetActive(false);
                break;

            case TypeButton.WORLD_4:
                currentMaxLevel = PlayerProfile.maxLevel4;
                GlobalSettings.worldSelected = 3;
                SendMessage("EndSelector");
                returnButton.gameObject.SetActive(false);
                break;

            // Each level case stores a level index starting at 0 (LEVEL_1 gives 0, LEVEL_6 gives
            // 5) and sets END, so Update and OnGUI stop acting. It then hides the menu, sends
            // FinishSelector and calls loader.LoadGame, by which point GlobalSettings holds both
            // the world and the level.
            case TypeButton.LEVEL_1:
                GlobalSettings.levelSelected = 0;
                currentState = MenuState.END;
                DisableAllMenu();
                SendMessage("FinishSelector");
                loader.LoadGame();
                break;

            case TypeButton.LEVEL_2:
                GlobalSettings.levelSelected = 1;
                currentState = MenuState.END;
                SendMessage("FinishSelector");
                DisableAllMenu();
                loader.LoadGame();
                break;

            case TypeButton.LEVEL_3:
                GlobalSettings.levelSelected = 2;
                currentState = MenuState.END;
                SendMessage("FinishSelector");
                DisableAllMenu();
                loader.LoadGame();
                break;

            case TypeButton.LEVEL_4:
                GlobalSettings.levelSelected = 3;
                currentState = MenuState.END;
                SendMessage("FinishSelector");
                DisableAllMenu();
                loader.LoadGame();
                break;

            case TypeButton.LEVEL_5:
                GlobalSettings.levelSelected = 4;
                currentState = MenuState.END;
                SendMessage("FinishSelector");
                DisableAllMenu();
                loader.LoadGame();
                break;

            case TypeButton.LEVEL_6:
                GlobalSettings.levelSelected = 5;
                currentState = MenuState.END;
                SendMessage("FinishSelector");
                DisableAllMenu();
                loader.LoadGame();
                break;

            // OK appears only with the last cinematic frame, and in that same step PlayCinematic
            // sets PlayerProfile.showedCinematic. After every frame is hidden, the call to
            // ButtonPressed(PLAY) therefore takes the world-selection branch and starts no second
            // cinematic. Example: frame six appears 12 seconds after PLAY, the flag is set, and
            // pressing OK then opens world selection.
            case TypeButton.OK:
                cinematicBG.gameObject.SetActive(false);
                cinematic1.gameObject.SetActive(false); 
                cinematic1_2.gameObject.SetActive(false); 
                cinematic1_3.gameObject.SetActive(false); 
                cinematic2.gameObject.SetActive(false); 
                cinematic2_1.gameObject.SetActive(false); 
                cinematic3.gameObject.SetActive(false); 
                cinematic4.gameObject.SetActive(false); 
                okButton.gameObject.SetActive(false);
                ButtonPressed(TypeButton.PLAY);
                break;
        }
    }

    /// <summary>
    /// With allOpaque, every unlocked level is made opaque. Without it, level 1 stays opaque and
    /// levels 2 up to currentMaxLevel drop to 0.5, marking level 1 as focused. Locked levels are
    /// not touched, and indices from 6 upward match no case.
    /// </summary>
    void AlphaLevels(bool allOpaque)
    {
        // Both branches visit indexes 0 to currentMaxLevel - 1, using the shared indexLevel field
        // as the loop counter. That field is left equal to currentMaxLevel afterwards. Example:
        // currentMaxLevel 3 with allOpaque false leaves level 1 at 1.0 and levels 2 and 3 at 0.5.
        if (allOpaque)
        {
            for (indexLevel = 0; indexLevel < currentMaxLevel; indexLevel++)
            {
                switch (indexLevel)
                {
                    case 0:
                        // The button's sprite and the tile get the same alpha, so each tile and
                        // its button look alike.
                        this.level1Button.GetComponentInChildren<UISprite>().alpha = 1.0f;
                        this.level1.alpha = 1.0f;
                        break;

                    case 1:

                        this.level2Button.GetComponentInChildren<UISprite>().alpha = 1.0f;
                        this.level2.alpha = 1.0f;
                        break;

                    case 2:

                        this.level3Button.GetComponentInChildren<UISprite>().alpha = 1.0f;
                        this.level3.alpha = 1.0f;
                        break;

                    case 3:

                        this.level4Button.GetComponentInChildren<UISprite>().alpha = 1.0f;
                        this.level4.alpha = 1.0f;
                        break;

                    case 4:

                        this.level5Button.GetComponentInChildren<UISprite>().alpha = 1.0f;
                        this.level5.alpha = 1.0f;
                        break;

                    case 5:

                        this.level6Button.GetComponentInChildren<UISprite>().alpha = 1.0f;
                        this.level6.alpha = 1.0f;
                        break;
                }
            }

        }
        else
        {
            for (indexLevel = 0; indexLevel < currentMaxLevel; indexLevel++)
            {
                switch (indexLevel)
                {
                    case 0:
                        this.level1Button.GetComponentInChildren<UISprite>().alpha = 1.0f;
                        this.level1.alpha = 1.0f;
                        break;

                    case 1:

                        this.level2Button.GetComponentInChildren<UISprite>().alpha = 0.5f;
                        this.level2.alpha = 0.5f;
                        break;

                    case 2:

                        this.level3Button.GetComponentInChildren<UISprite>().alpha = 0.5f;
                        this.level3.alpha = 0.5f;
                        break;

                    case 3:

                        this.level4Button.GetComponentInChildren<UISprite>().alpha = 0.5f;
                        this.level4.alpha = 0.5f;
                        break;

                    case 4:

                        this.level5Button.GetComponentInChildren<UISprite>().alpha = 0.5f;
                        this.level5.alpha = 0.5f;
                        break;

                    case 5:

                        this.level6Button.GetComponentInChildren<UISprite>().alpha = 0.5f;
                        this.level6.alpha = 0.5f;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Each run waits two seconds, activates the frame for indexCinematic, increments it and starts
    /// a new coroutine for the next frame, stopping after index 5. Timeline from PLAY: cinematic1
    /// at 0 s, cinematic1_2 at 2 s, cinematic1_3 at 4 s, cinematic2 at 6 s, cinematic2_1 at 8 s,
    /// cinematic3 at 10 s, and cinematic4 with the OK button at 12 s. Earlier frames are not
    /// deactivated, so all of them stay active until OK hides them.
    /// </summary>
    IEnumerator PlayCinematic()
    {
        // WaitForSeconds uses scaled time, so the two-second gaps grow if Time.timeScale is below
        // 1.
        yield return new WaitForSeconds(2);
        switch (indexCinematic)
        {
            case 0:
                cinematic1_2.gameObject.SetActive(true); 
                break;
            case 1:
                cinematic1_3.gameObject.SetActive(true);
                break;
            case 2:
                cinematic2.gameObject.SetActive(true);
                break;
            case 3:
                cinematic2_1.gameObject.SetActive(true);
                break;
            case 4:
                cinematic3.gameObject.SetActive(true);
                break;
            case 5:
                cinematic4.gameObject.SetActive(true);
                okButton.gameObject.SetActive(true);
                break;
        }
        // The index is incremented before the check. When indexCinematic is 5, the last frame is
        // shown, the index becomes 6 and the chain stops.
        indexCinematic++;
        if (indexCinematic < 6)
        {
            // A new coroutine is started for each frame instead of looping. Each one ends as soon
            // as it has scheduled the next.
            StartCoroutine(PlayCinematic());
        }
        else
        {
            // showedCinematic is set here, before OK can be pressed, and that is what sends the OK
            // case into the world-selection branch of PLAY.
            endCinematic = true;
            PlayerProfile.showedCinematic = true;
        }
    }

    /// <summary>
    /// Unity's immediate-mode GUI pass, which may run several times per frame. It draws high score
    /// labels only during LEVEL_SELECT.
    /// </summary>
    void OnGUI()
    {
        if (currentState == MenuState.LEVEL_SELECT)
        {
            // One label is drawn per unlocked level: currentMaxLevel 3 draws levels 1 to 3 into
            // highScoreLv1 to highScoreLv3. Any value outside 1 to 6, including 0, falls to
            // default and draws all six. Scores come from PlayerProfile.readedHighScores at index
            // GlobalSettings.worldSelected. Example: an hsLevel1 of 1500 shows "Highscore", a
            // blank line, then "1500 wp".
            switch(currentMaxLevel)
            {
                case 1:
                    // Every label uses highScoreText, so the font size StartMenu chose applies to
                    // all of them.
                    GUI.Label(highScoreLv1, "Highscore\n\n" + PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel1 + " wp", highScoreText);
                    break;

                case 2:
                    GUI.Label(highScoreLv1, "Highscore\n\n" + PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel1 + " wp", highScoreText);
                    GUI.Label(highScoreLv2, "Highscore\n\n" + PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel2 + " wp", highScoreText);
                    break;

                case 3:
                    GUI.Label(highScoreLv1, "Highscore\n\n" + PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel1 + " wp", highScoreText);
                    GUI.Label(highScoreLv2, "Highscore\n\n" + PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel2 + " wp", highScoreText);
                    GUI.Label(highScoreLv3, "Highscore\n\n" + PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel3 + " wp", highScoreText);
                    break;

                case 4:
                    GUI.Label(highScoreLv1, "Highscore\n\n" + PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel1 + " wp", highScoreText);
                    GUI.Label(highScoreLv2, "Highscore\n\n" + PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel2 + " wp", highScoreText);
                    GUI.Label(highScoreLv3, "Highscore\n\n" + PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel3 + " wp", highScoreText);
                    GUI.Label(highScoreLv4, "Highscore\n\n" + PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel4 + " wp", highScoreText);
                    break;

                case 5:
                    GUI.Label(highScoreLv1, "Highscore\n\n" + PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel1 + " wp", highScoreText);
                    GUI.Label(highScoreLv2, "Highscore\n\n" + PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel2 + " wp", highScoreText);
                    GUI.Label(highScoreLv3, "Highscore\n\n" + PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel3 + " wp", highScoreText);
                    GUI.Label(highScoreLv4, "Highscore\n\n" + PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel4 + " wp", highScoreText);
                    GUI.Label(highScoreLv5, "Highscore\n\n" + PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel5 + " wp", highScoreText);
                    break;

                case 6:
                    GUI.Label(highScoreLv1, "Highscore\n\n" + PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel1 + " wp", highScoreText);
                    GUI.Label(highScoreLv2, "Highscore\n\n" + PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel2 + " wp", highScoreText);
                    GUI.Label(highScoreLv3, "Highscore\n\n" + PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel3 + " wp", highScoreText);
                    GUI.Label(highScoreLv4, "Highscore\n\n" + PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel4 + " wp", highScoreText);
                    GUI.Label(highScoreLv5, "Highscore\n\n" + PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel5 + " wp", highScoreText);
                    GUI.Label(highScoreLv6, "Highscore\n\n" + PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel6 + " wp", highScoreText);
                    break;
                default :
                    GUI.Label(highScoreLv1, "Highscore\n\n" + PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel1 + " wp", highScoreText);
                    GUI.Label(highScoreLv2, "Highscore\n\n" + PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel2 + " wp", highScoreText);
                    GUI.Label(highScoreLv3, "Highscore\n\n" + PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel3 + " wp", highScoreText);
                    GUI.Label(highScoreLv4, "Highscore\n\n" + PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel4 + " wp", highScoreText);
                    GUI.Label(highScoreLv5, "Highscore\n\n" + PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel5 + " wp", highScoreText);
                    GUI.Label(highScoreLv6, "Highscore\n\n" + PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel6 + " wp", highScoreText);
                    break;
            }
        }
    }
   
    #endregion

    #region AUXILIAR METHODS

    /// <summary>
    /// Builds the level selection screen for the selected world and switches to LEVEL_SELECT. It
    /// first makes all six tiles and buttons active at full alpha and sets their bacon from
    /// currentMaxLevel. It then marks the unlocked levels usable and shows the locked ones as off.
    /// </summary>
    void DrawLevels(int worldNumber)
    {
        currentState = MenuState.LEVEL_SELECT;
        // Records the time this screen was built.
        startTimeAlpha = Time.time;
        // All six tiles are first reset to visible and opaque, so nothing left over from a
        // previously viewed world carries over. The passes below then set the final look.
        level1.alpha = 1.0f;
        level2.alpha = 1.0f;
        level3.alpha = 1.0f;
        level4.alpha = 1.0f;
        level5.alpha = 1.0f;
        level6.alpha = 1.0f;
        level1.gameObject.SetActive(true);
        level2.gameObject.SetActive(true);
        level3.gameObject.SetActive(true);
        level4.gameObject.SetActive(true);
        level5.gameObject.SetActive(true);
        level6.gameObject.SetActive(true);
        // Buttons are activated here even for locked levels, and the lock pass below deactivates
        // those again.
        level1Button.gameObject.SetActive(true);
        level2Button.gameObject.SetActive(true);
        level3Button.gameObject.SetActive(true);
        level4Button.gameObject.SetActive(true);
        level5Button.gameObject.SetActive(true);
        level6Button.gameObject.SetActive(true);
        this.level1Button.GetComponentInChildren<UISprite>().alpha = 1.0f;
        this.level2Button.GetComponentInChildren<UISprite>().alpha = 1.0f;
        this.level3Button.GetComponentInChildren<UISprite>().alpha = 1.0f;
        this.level4Button.GetComponentInChildren<UISprite>().alpha = 1.0f;
        this.level5Button.GetComponentInChildren<UISprite>().alpha = 1.0f;
        this.level6Button.GetComponentInChildren<UISprite>().alpha = 1.0f;
        // EnableBacon shows bacon only for levels 1 to currentMaxLevel. It does not touch the
        // bacon sprites of higher levels.
        EnableBacon(currentMaxLevel);

        // Without a gamepad every unlocked level is opaque. With one, the else branch dims levels
        // 2 and up to 0.5 and gives level 1 the focus.
        if (!GlobalSettings.gamePadActivated)
        {
            // The unlocked pass covers indexes 0 to currentMaxLevel - 1, using the indexLevel
            // field as the counter. Level 1's sprite name is never changed here, while levels 2 to
            // 6 get "sublevel".
            for (indexLevel = 0; indexLevel < currentMaxLevel; indexLevel++)
            {
                switch (indexLevel)
                {
                    case 0:
                        // Unlocked buttons have isEnabled set, so they respond to presses.
                        level1Button.isEnabled = true;
                        this.level1Button.GetComponentInChildren<UISprite>().alpha = 1.0f;
                        level1.alpha = 1.0f;
                        break;

                    case 1:
                        level2Button.isEnabled = true;
                        this.level2Button.GetComponentInChildren<UISprite>().alpha = 1.0f;
                        // Unlocked tiles switch from "SublevelOff" back to "sublevel". This
                        // matters after viewing a world with fewer unlocked levels.
                        level2.spriteName = "sublevel";
                        level2.alpha = 1.0f;
                        break;

                    case 2:
                        level3Button.isEnabled = true;
                        this.level3Button.GetComponentInChildren<UISprite>().alpha = 1.0f;
                        level3.spriteName = "sublevel";
                        level3.alpha = 1.0f;
                        break;

                    case 3:
                        level4Button.isEnabled = true;
                        this.level4Button.GetComponentInChildren<UISprite>().alpha = 1.0f;
                        level4.spriteName = "sublevel";
                        level4.alpha = 1.0f;
                        break;

                    case 4:
                        level5Button.isEnabled = true;
                        this.level5Button.GetComponentInChildren<UISprite>().alpha = 1.0f;
                        level5.spriteName = "sublevel";
                        level5.alpha = 1.0f;
                        break;

                    case 5:
                        level6Button.isEnabled = true;
                        this.level6Button.GetComponentInChildren<UISprite>().alpha = 1.0f;
                        level6.spriteName = "sublevel";
                        level6.alpha = 1.0f;
                        break;
                }
            }
            //Desactivamos los niveles que no se han desbloqueado
            for(int i = indexLevel; i < 6; i++)
            {
                // The lock pass starts where the unlocked pass stopped, because indexLevel then
                // equals currentMaxLevel, or 0 when currentMaxLevel is 0 or below. Example:
                // currentMaxLevel 4 deactivates the buttons of levels 5 and 6 and shows their
                // tiles as "SublevelOff" at full alpha. With 6 or more, nothing is locked. Locked
                // tiles stay visible while their buttons are deactivated, so they cannot be
                // pressed.
                switch(i)
                {
                    case 0:
                        level1Button.gameObject.SetActive(false);
                        level1.spriteName = "SublevelOff";
                        this.level1.alpha = 1.0f;
                        break;

                    case 1:
                        level2Button.gameObject.SetActive(false);
                        this.level2.spriteName = "SublevelOff";
                        this.level2.alpha = 1.0f;
                        break;

                    case 2:
                        level3Button.gameObject.SetActive(false);
                        this.level3.spriteName = "SublevelOff";
                        this.level3.alpha = 1.0f;
                        break;

                    case 3:
                        level4Button.gameObject.SetActive(false);
                        this.level4.spriteName = "SublevelOff";
                        this.level4.alpha = 1.0f;
                        break;

                    case 4:
                        level5Button.gameObject.SetActive(false);
                        this.level5.spriteName = "SublevelOff";
                        this.level5.alpha = 1.0f;
                        break;

                    case 5:
                        level6Button.gameObject.SetActive(false);
                        this.level6.spriteName = "SublevelOff";
                        this.level6.alpha = 1.0f;
                        break;
                }
            }

        }
        else
        {
            // Same unlocked pass as above, except that levels 2 to 6 are drawn at 0.5, so level 1
            // reads as focused.
            for (indexLevel = 0; indexLevel < currentMaxLevel; indexLevel++)
            {
                switch (indexLevel)
                {
                    case 0:
                        level1Button.isEnabled = true;
                        this.level1Button.GetComponentInChildren<UISprite>().alpha = 1.0f;
                        level1.alpha = 1.0f;
                        break;

                    case 1:
                        level2Button.isEnabled = true;
                        this.level2Button.GetComponentInChildren<UISprite>().alpha = 0.5f;
                        level2.spriteName = "sublevel";
                        level2.alpha = 0.5f;
                        break;

                    case 2:
                        level3Button.isEnabled = true;
                        this.level3Button.GetComponentInChildren<UISprite>().alpha = 0.5f;
                        level3.spriteName = "sublevel";
                        level3.alpha = 0.5f;
                        break;

                    case 3:
                        level4Button.isEnabled = true;
                        this.level4Button.GetComponentInChildren<UISprite>().alpha = 0.5f;
                        level4.spriteName = "sublevel";
                        level4.alpha = 0.5f;
                        break;

                    case 4:
                        level5Button.isEnabled = true;
                        this.level5Button.GetComponentInChildren<UISprite>().alpha = 0.5f;
                        level5.spriteName = "sublevel";
                        level5.alpha = 0.5f;
                        break;

                    case 5:
                        level6Button.isEnabled = true;
                        this.level6Button.GetComponentInChildren<UISprite>().alpha = 0.5f;
                        level6.spriteName = "sublevel";
                        level6.alpha = 0.5f;
                        break;
                }
            }

            //Desactivamos los niveles que no se han desbloqueado
            for (int i = indexLevel; i < 6; i++)
            {
                // Same lock pass as in the branch without a gamepad, and locked tiles stay at full
                // alpha here as well.
                switch (i)
                {
                    case 0:
                        level1Button.gameObject.SetActive(false);
                        level1.spriteName = "SublevelOff";
                        this.level1.alpha = 1.0f;
                        break;

                    case 1:
                        level2Button.gameObject.SetActive(false);
                        this.level2.spriteName = "SublevelOff";
                        this.level2.alpha = 1.0f;
                        break;

                    case 2:
                        level3Button.gameObject.SetActive(false);
                        this.level3.spriteName = "SublevelOff";
                        this.level3.alpha = 1.0f;
                        break;

                    case 3:
                        level4Button.gameObject.SetActive(false);
                        this.level4.spriteName = "SublevelOff";
                        this.level4.alpha = 1.0f;
                        break;

                    case 4:
                        level5Button.gameObject.SetActive(false);
                        this.level5.spriteName = "SublevelOff";
                        this.level5.alpha = 1.0f;
                        break;

                    case 5:
                        level6Button.gameObject.SetActive(false);
                        this.level6.spriteName = "SublevelOff";
                        this.level6.alpha = 1.0f;
                        break;
                }
            }

            // Focus is set after both passes, so the gamepad starts on level 1, the only unlocked
            // level at full alpha.
            optionFocus = GameOptionFocus.LEVEL_1;
        }
    }

    public void DrawReturn()
    {
    }

    //Métodos auxiliares
    void DisableAllMenu()
    {
        // Hides every menu widget, the background and the gamepad indicator before a level loads,
        // and resets the shared fade value. The OK case hides the cinematic frames separately.
        alpha = 0;
        playButton.gameObject.SetActive(false);
        soundOnButton.gameObject.SetActive(false);
        soundOffButton.gameObject.SetActive(false);
        logo.gameObject.SetActive(false);
        level1.gameObject.SetActive(false);
        level2.gameObject.SetActive(false);
        level3.gameObject.SetActive(false);
        level4.gameObject.SetActive(false);
        level5.gameObject.SetActive(false);
        level6.gameObject.SetActive(false);
        level1Button.gameObject.SetActive(false);
        level2Button.gameObject.SetActive(false);
        level3Button.gameObject.SetActive(false);
        level4Button.gameObject.SetActive(false);
        level5Button.gameObject.SetActive(false);
        level6Button.gameObject.SetActive(false);
        bg.gameObject.SetActive(false);
        returnButton.gameObject.SetActive(false);
        gamePad.gameObject.SetActive(false);
        DisableBacon();
    }

    /// <summary>
    /// Returns the screen to world selection by setting WORLD_SELECT and hiding the level tiles,
    /// the level buttons, the return button and the bacon. It does not touch the main-screen
    /// widgets.
    /// </summary>
    public void DisableLevels()
    {
        currentState = MenuState.WORLD_SELECT;
        level1.gameObject.SetActive(false);
        level2.gameObject.SetActive(false);
        level3.gameObject.SetActive(false);
        level4.gameObject.SetActive(false);
        level5.gameObject.SetActive(false);
        level6.gameObject.SetActive(false);
        level1Button.gameObject.SetActive(false);
        level2Button.gameObject.SetActive(false);
        level3Button.gameObject.SetActive(false);
        level4Button.gameObject.SetActive(false);
        level5Button.gameObject.SetActive(false);
        level6Button.gameObject.SetActive(false);
        returnButton.gameObject.SetActive(false);
        DisableBacon();
    }

    /// <summary>
    /// Hides every bacon sprite of all six levels. It is used when RETURN leaves level selection
    /// and, through DisableAllMenu and DisableLevels, when those screens are cleared.
    /// </summary>
    void DisableBacon()
    {
        // These loops use each array's own length, while EnableBacon and ApplyAlpha index elements
        // 0 to 2 directly.
        for(int i = 0; i < baconLevel1.Length; i ++)
            baconLevel1[i].gameObject.SetActive(false);

        for (int i = 0; i < baconLevel2.Length; i++)
            baconLevel2[i].gameObject.SetActive(false);

        for (int i = 0; i < baconLevel3.Length; i++)
            baconLevel3[i].gameObject.SetActive(false);

        for (int i = 0; i < baconLevel4.Length; i++)
            baconLevel4[i].gameObject.SetActive(false);

        for (int i = 0; i < baconLevel5.Length; i++)
            baconLevel5[i].gameObject.SetActive(false);

        for (int i = 0; i < baconLevel6.Length; i++)
            baconLevel6[i].gameObject.SetActive(false);
    }

    /// <summary>
    /// For maxLevel n from 1 to 6, shows and sets the bacon of levels 1 to n, and any other value
    /// changes nothing. Each level's high score for the selected world is compared with that
    /// level's entry in GlobalSettings.levelsData[world, level - 1], highest threshold first. The
    /// first threshold the score reaches decides how many sprites read "BaconON".
    /// </summary>
    void EnableBacon(int maxLevel)
    {
        switch (maxLevel)
        {
            case 1:
                for (int i = 0; i < baconLevel1.Length; i++)
                {
                    // Each sprite is activated and set back to alpha 1 before its name is chosen,
                    // which clears any fade ApplyAlpha left on it.
                    baconLevel1[i].gameObject.SetActive(true);
                    baconLevel1[i].alpha = 1;
                }
                // Example: firstBacon 1000, secondBacon 2000, thirdBacon 3000 and an hsLevel1 of
                // 2500. The third test fails and the second passes, so elements 0 and 1 become
                // BaconON and element 2 BaconOff. A score below 1000 turns all three off, and a
                // score equal to a threshold counts as reaching it.
                if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel1 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 0].thirdBacon)
                {
                    baconLevel1[2].spriteName = "BaconON";
                    baconLevel1[1].spriteName = "BaconON";
                    baconLevel1[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel1 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 0].secondBacon)
                {
                    baconLevel1[2].spriteName = "BaconOff";
                    baconLevel1[1].spriteName = "BaconON";
                    baconLevel1[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel1 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 0].firstBacon)
                {
                    baconLevel1[2].spriteName = "BaconOff";
                    baconLevel1[1].spriteName = "BaconOff";
                    baconLevel1[0].spriteName = "BaconON";
                }
                else
                {
                    baconLevel1[2].spriteName = "BaconOff";
                    baconLevel1[1].spriteName = "BaconOff";
                    baconLevel1[0].spriteName = "BaconOff";
                }
                break;


            // Each higher case repeats the blocks of the lower cases and adds one more level,
            // using hsLevelN and column N - 1 of levelsData for the selected world.
            case 2:
                for (int i = 0; i < baconLevel1.Length; i++)
                {
                    baconLevel1[i].gameObject.SetActive(true);
                    baconLevel1[i].alpha = 1;
                }

                if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel1 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 0].thirdBacon)
                {
                    baconLevel1[2].spriteName = "BaconON";
                    baconLevel1[1].spriteName = "BaconON";
                    baconLevel1[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel1 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 0].secondBacon)
                {
                    baconLevel1[2].spriteName = "BaconOff";
                    baconLevel1[1].spriteName = "BaconON";
                    baconLevel1[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel1 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 0].firstBacon)
                {
                    baconLevel1[2].spriteName = "BaconOff";
                    baconLevel1[1].spriteName = "BaconOff";
                    baconLevel1[0].spriteName = "BaconON";
                }
                else
                {
                    baconLevel1[2].spriteName = "BaconOff";
                    baconLevel1[1].spriteName = "BaconOff";
                    baconLevel1[0].spriteName = "BaconOff";
                }
                for (int i = 0; i < baconLevel2.Length; i++)
                {
                    baconLevel2[i].gameObject.SetActive(true);
                    baconLevel2[i].alpha = 1;
                }

                // Level 2 uses column 1 of levelsData and hsLevel2.
                if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel2 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 1].thirdBacon)
                {
                    baconLevel2[2].spriteName = "BaconON";
                    baconLevel2[1].spriteName = "BaconON";
                    baconLevel2[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel2 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 1].secondBacon)
                {
                    baconLevel2[2].spriteName = "BaconOff";
                    baconLevel2[1].spriteName = "BaconON";
                    baconLevel2[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel2 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 1].firstBacon)
                {
                    baconLevel2[2].spriteName = "BaconOff";
                    baconLevel2[1].spriteName = "BaconOff";
                    baconLevel2[0].spriteName = "BaconON";
                }
                else
                {
                    baconLevel2[2].spriteName = "BaconOff";
                    baconLevel2[1].spriteName = "BaconOff";
                    baconLevel2[0].spriteName = "BaconOff";
                }
                break;

            // With three unlocked levels, the bacon of levels 1 to 3 is set.
            case 3:
                for (int i = 0; i < baconLevel1.Length; i++)
                {
                    baconLevel1[i].gameObject.SetActive(true);
                    baconLevel1[i].alpha = 1;
                }

                if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel1 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 0].thirdBacon)
                {
                    baconLevel1[2].spriteName = "BaconON";
                    baconLevel1[1].spriteName = "BaconON";
                    baconLevel1[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel1 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 0].secondBacon)
                {
                    baconLevel1[2].spriteName = "BaconOff";
                    baconLevel1[1].spriteName = "BaconON";
                    baconLevel1[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel1 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 0].firstBacon)
                {
                    baconLevel1[2].spriteName = "BaconOff";
                    baconLevel1[1].spriteName = "BaconOff";
                    baconLevel1[0].spriteName = "BaconON";
                }
                else
                {
                    baconLevel1[2].spriteName = "BaconOff";
                    baconLevel1[1].spriteName = "BaconOff";
                    baconLevel1[0].spriteName = "BaconOff";
                }
                for (int i = 0; i < baconLevel2.Length; i++)
                {
                    baconLevel2[i].gameObject.SetActive(true);
                    baconLevel2[i].alpha = 1;
                }

                if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel2 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 1].thirdBacon)
                {
                    baconLevel2[2].spriteName = "BaconON";
                    baconLevel2[1].spriteName = "BaconON";
                    baconLevel2[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel2 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 1].secondBacon)
                {
                    baconLevel2[2].spriteName = "BaconOff";
                    baconLevel2[1].spriteName = "BaconON";
                    baconLevel2[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel2 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 1].firstBacon)
                {
                    baconLevel2[2].spriteName = "BaconOff";
                    baconLevel2[1].spriteName = "BaconOff";
                    baconLevel2[0].spriteName = "BaconON";
                }
                else
                {
                    baconLevel2[2].spriteName = "BaconOff";
                    baconLevel2[1].spriteName = "BaconOff";
                    baconLevel2[0].spriteName = "BaconOff";
                }
                for (int i = 0; i < baconLevel3.Length; i++)
                {
                    baconLevel3[i].gameObject.SetActive(true);
                    baconLevel3[i].alpha = 1;
                }

                // Level 3 uses column 2 of levelsData and hsLevel3.
                if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel3 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 2].thirdBacon)
                {
                    baconLevel3[2].spriteName = "BaconON";
                    baconLevel3[1].spriteName = "BaconON";
                    baconLevel3[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel3 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 2].secondBacon)
                {
                    baconLevel3[2].spriteName = "BaconOff";
                    baconLevel3[1].spriteName = "BaconON";
                    baconLevel3[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel3 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 2].firstBacon)
                {
                    baconLevel3[2].spriteName = "BaconOff";
                    baconLevel3[1].spriteName = "BaconOff";
                    baconLevel3[0].spriteName = "BaconON";
                }
                else
                {
                    baconLevel3[2].spriteName = "BaconOff";
                    baconLevel3[1].spriteName = "BaconOff";
                    baconLevel3[0].spriteName = "BaconOff";
                }
                break;

            // With four unlocked levels, the bacon of levels 1 to 4 is set.
            case 4:
                for (int i = 0; i < baconLevel1.Length; i++)
                {
                    baconLevel1[i].gameObject.SetActive(true);
                    baconLevel1[i].alpha = 1;
                }

                if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel1 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 0].thirdBacon)
                {
                    baconLevel1[2].spriteName = "BaconON";
                    baconLevel1[1].spriteName = "BaconON";
                    baconLevel1[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel1 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 0].secondBacon)
                {
                    baconLevel1[2].spriteName = "BaconOff";
                    baconLevel1[1].spriteName = "BaconON";
                    baconLevel1[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel1 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 0].firstBacon)
                {
                    baconLevel1[2].spriteName = "BaconOff";
                    baconLevel1[1].spriteName = "BaconOff";
                    baconLevel1[0].spriteName = "BaconON";
                }
                else
                {
                    baconLevel1[2].spriteName = "BaconOff";
                    baconLevel1[1].spriteName = "BaconOff";
                    baconLevel1[0].spriteName = "BaconOff";
                }
                for (int i = 0; i < baconLevel2.Length; i++)
                {
                    baconLevel2[i].gameObject.SetActive(true);
                    baconLevel2[i].alpha = 1;
                }

                if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel2 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 1].thirdBacon)
                {
                    baconLevel2[2].spriteName = "BaconON";
                    baconLevel2[1].spriteName = "BaconON";
                    baconLevel2[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel2 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 1].secondBacon)
                {
                    baconLevel2[2].spriteName = "BaconOff";
                    baconLevel2[1].spriteName = "BaconON";
                    baconLevel2[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel2 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 1].firstBacon)
                {
                    baconLevel2[2].spriteName = "BaconOff";
                    baconLevel2[1].spriteName = "BaconOff";
                    baconLevel2[0].spriteName = "BaconON";
                }
                else
                {
                    baconLevel2[2].spriteName = "BaconOff";
                    baconLevel2[1].spriteName = "BaconOff";
                    baconLevel2[0].spriteName = "BaconOff";
                }
                for (int i = 0; i < baconLevel3.Length; i++)
                {
                    baconLevel3[i].gameObject.SetActive(true);
                    baconLevel3[i].alpha = 1;
                }
                if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel3 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 2].thirdBacon)
                {
                    baconLevel3[2].spriteName = "BaconON";
                    baconLevel3[1].spriteName = "BaconON";
                    baconLevel3[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel3 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 2].secondBacon)
                {
                    baconLevel3[2].spriteName = "BaconOff";
                    baconLevel3[1].spriteName = "BaconON";
                    baconLevel3[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel3 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 2].firstBacon)
                {
                    baconLevel3[2].spriteName = "BaconOff";
                    baconLevel3[1].spriteName = "BaconOff";
                    baconLevel3[0].spriteName = "BaconON";
                }
                else
                {
                    baconLevel3[2].spriteName = "BaconOff";
                    baconLevel3[1].spriteName = "BaconOff";
                    baconLevel3[0].spriteName = "BaconOff";
                }
                for (int i = 0; i < baconLevel4.Length; i++)
                {
                    baconLevel4[i].gameObject.SetActive(true);
                    baconLevel4[i].alpha = 1;
                }

                // Level 4 uses column 3 of levelsData and hsLevel4.
                if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel4 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 3].thirdBacon)
                {
                    baconLevel4[2].spriteName = "BaconON";
                    baconLevel4[1].spriteName = "BaconON";
                    baconLevel4[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel4 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 3].secondBacon)
                {
                    baconLevel4[2].spriteName = "BaconOff";
                    baconLevel4[1].spriteName = "BaconON";
                    baconLevel4[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel4 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 3].firstBacon)
                {
                    baconLevel4[2].spriteName = "BaconOff";
                    baconLevel4[1].spriteName = "BaconOff";
                    baconLevel4[0].spriteName = "BaconON";
                }
                else
                {
                    baconLevel4[2].spriteName = "BaconOff";
                    baconLevel4[1].spriteName = "BaconOff";
                    baconLevel4[0].spriteName = "BaconOff";
                }
                break;

            // With five unlocked levels, the bacon of levels 1 to 5 is set.
            case 5:
                for (int i = 0; i < baconLevel1.Length; i++)
                {
                    baconLevel1[i].gameObject.SetActive(true);
                    baconLevel1[i].alpha = 1;
                }
                if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel1 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 0].thirdBacon)
                {
                    baconLevel1[2].spriteName = "BaconON";
                    baconLevel1[1].spriteName = "BaconON";
                    baconLevel1[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel1 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 0].secondBacon)
                {
                    baconLevel1[2].spriteName = "BaconOff";
                    baconLevel1[1].spriteName = "BaconON";
                    baconLevel1[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel1 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 0].firstBacon)
                {
                    baconLevel1[2].spriteName = "BaconOff";
                    baconLevel1[1].spriteName = "BaconOff";
                    baconLevel1[0].spriteName = "BaconON";
                }
                else
                {
                    baconLevel1[2].spriteName = "BaconOff";
                    baconLevel1[1].spriteName = "BaconOff";
                    baconLevel1[0].spriteName = "BaconOff";
                }
                for (int i = 0; i < baconLevel2.Length; i++)
                {
                    baconLevel2[i].gameObject.SetActive(true);
                    baconLevel2[i].alpha = 1;
                }

                if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel2 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 1].thirdBacon)
                {
                    baconLevel2[2].spriteName = "BaconON";
                    baconLevel2[1].spriteName = "BaconON";
                    baconLevel2[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel2 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 1].secondBacon)
                {
                    baconLevel2[2].spriteName = "BaconOff";
                    baconLevel2[1].spriteName = "BaconON";
                    baconLevel2[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel2 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 1].firstBacon)
                {
                    baconLevel2[2].spriteName = "BaconOff";
                    baconLevel2[1].spriteName = "BaconOff";
                    baconLevel2[0].spriteName = "BaconON";
                }
                else
                {
                    baconLevel2[2].spriteName = "BaconOff";
                    baconLevel2[1].spriteName = "BaconOff";
                    baconLevel2[0].spriteName = "BaconOff";
                }
                for (int i = 0; i < baconLevel3.Length; i++)
                {
                    baconLevel3[i].gameObject.SetActive(true);
                    baconLevel3[i].alpha = 1;
                }
                if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel3 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 2].thirdBacon)
                {
                    baconLevel3[2].spriteName = "BaconON";
                    baconLevel3[1].spriteName = "BaconON";
                    baconLevel3[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel3 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 2].secondBacon)
                {
                    baconLevel3[2].spriteName = "BaconOff";
                    baconLevel3[1].spriteName = "BaconON";
                    baconLevel3[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel3 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 2].firstBacon)
                {
                    baconLevel3[2].spriteName = "BaconOff";
                    baconLevel3[1].spriteName = "BaconOff";
                    baconLevel3[0].spriteName = "BaconON";
                }
                else
                {
                    baconLevel3[2].spriteName = "BaconOff";
                    baconLevel3[1].spriteName = "BaconOff";
                    baconLevel3[0].spriteName = "BaconOff";
                }
                for (int i = 0; i < baconLevel4.Length; i++)
                {
                    baconLevel4[i].gameObject.SetActive(true);
                    baconLevel4[i].alpha = 1;
                }

                if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel4 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 3].thirdBacon)
                {
                    baconLevel4[2].spriteName = "BaconON";
                    baconLevel4[1].spriteName = "BaconON";
                    baconLevel4[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel4 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 3].secondBacon)
                {
                    baconLevel4[2].spriteName = "BaconOff";
                    baconLevel4[1].spriteName = "BaconON";
                    baconLevel4[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel4 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 3].firstBacon)
                {
                    baconLevel4[2].spriteName = "BaconOff";
                    baconLevel4[1].spriteName = "BaconOff";
                    baconLevel4[0].spriteName = "BaconON";
                }
                else
                {
                    baconLevel4[2].spriteName = "BaconOff";
                    baconLevel4[1].spriteName = "BaconOff";
                    baconLevel4[0].spriteName = "BaconOff";
                }
                for (int i = 0; i < baconLevel5.Length; i++)
                {
                    baconLevel5[i].gameObject.SetActive(true);
                    baconLevel5[i].alpha = 1;
                }

                // Level 5 uses column 4 of levelsData and hsLevel5.
                if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel5 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 4].thirdBacon)
                {
                    baconLevel5[2].spriteName = "BaconON";
                    baconLevel5[1].spriteName = "BaconON";
                    baconLevel5[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel5 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 4].secondBacon)
                {
                    baconLevel5[2].spriteName = "BaconOff";
                    baconLevel5[1].spriteName = "BaconON";
                    baconLevel5[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel5 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 4].firstBacon)
                {
                    baconLevel5[2].spriteName = "BaconOff";
                    baconLevel5[1].spriteName = "BaconOff";
                    baconLevel5[0].spriteName = "BaconON";
                }
                else
                {
                    baconLevel5[2].spriteName = "BaconOff";
                    baconLevel5[1].spriteName = "BaconOff";
                    baconLevel5[0].spriteName = "BaconOff";
                }
                break;

            // With all six levels unlocked, every bacon array is activated and set.
            case 6:
                for (int i = 0; i < baconLevel1.Length; i++)
                {
                    baconLevel1[i].gameObject.SetActive(true);
                    baconLevel1[i].alpha = 1;
                }
                if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel1 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 0].thirdBacon)
                {
                    baconLevel1[2].spriteName = "BaconON";
                    baconLevel1[1].spriteName = "BaconON";
                    baconLevel1[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel1 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 0].secondBacon)
                {
                    baconLevel1[2].spriteName = "BaconOff";
                    baconLevel1[1].spriteName = "BaconON";
                    baconLevel1[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel1 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 0].firstBacon)
                {
                    baconLevel1[2].spriteName = "BaconOff";
                    baconLevel1[1].spriteName = "BaconOff";
                    baconLevel1[0].spriteName = "BaconON";
                }
                else
                {
                    baconLevel1[2].spriteName = "BaconOff";
                    baconLevel1[1].spriteName = "BaconOff";
                    baconLevel1[0].spriteName = "BaconOff";
                }
                for (int i = 0; i < baconLevel2.Length; i++)
                {
                    baconLevel2[i].gameObject.SetActive(true);
                    baconLevel2[i].alpha = 1;
                }

                if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel2 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 1].thirdBacon)
                {
                    baconLevel2[2].spriteName = "BaconON";
                    baconLevel2[1].spriteName = "BaconON";
                    baconLevel2[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel2 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 1].secondBacon)
                {
                    baconLevel2[2].spriteName = "BaconOff";
                    baconLevel2[1].spriteName = "BaconON";
                    baconLevel2[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel2 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 1].firstBacon)
                {
                    baconLevel2[2].spriteName = "BaconOff";
                    baconLevel2[1].spriteName = "BaconOff";
                    baconLevel2[0].spriteName = "BaconON";
                }
                else
                {
                    baconLevel2[2].spriteName = "BaconOff";
                    baconLevel2[1].spriteName = "BaconOff";
                    baconLevel2[0].spriteName = "BaconOff";
                }
                for (int i = 0; i < baconLevel3.Length; i++)
                {
                    baconLevel3[i].gameObject.SetActive(true);
                    baconLevel3[i].alpha = 1;
                }
                if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel3 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 2].thirdBacon)
                {
                    baconLevel3[2].spriteName = "BaconON";
                    baconLevel3[1].spriteName = "BaconON";
                    baconLevel3[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel3 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 2].secondBacon)
                {
                    baconLevel3[2].spriteName = "BaconOff";
                    baconLevel3[1].spriteName = "BaconON";
                    baconLevel3[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel3 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 2].firstBacon)
                {
                    baconLevel3[2].spriteName = "BaconOff";
                    baconLevel3[1].spriteName = "BaconOff";
                    baconLevel3[0].spriteName = "BaconON";
                }
                else
                {
                    baconLevel3[2].spriteName = "BaconOff";
                    baconLevel3[1].spriteName = "BaconOff";
                    baconLevel3[0].spriteName = "BaconOff";
                }
                for (int i = 0; i < baconLevel4.Length; i++)
                {
                    baconLevel4[i].gameObject.SetActive(true);
                    baconLevel4[i].alpha = 1;
                }

                if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel4 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 3].thirdBacon)
                {
                    baconLevel4[2].spriteName = "BaconON";
                    baconLevel4[1].spriteName = "BaconON";
                    baconLevel4[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel4 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 3].secondBacon)
                {
                    baconLevel4[2].spriteName = "BaconOff";
                    baconLevel4[1].spriteName = "BaconON";
                    baconLevel4[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel4 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 3].firstBacon)
                {
                    baconLevel4[2].spriteName = "BaconOff";
                    baconLevel4[1].spriteName = "BaconOff";
                    baconLevel4[0].spriteName = "BaconON";
                }
                else
                {
                    baconLevel4[2].spriteName = "BaconOff";
                    baconLevel4[1].spriteName = "BaconOff";
                    baconLevel4[0].spriteName = "BaconOff";
                }
                for (int i = 0; i < baconLevel5.Length; i++)
                {
                    baconLevel5[i].gameObject.SetActive(true);
                    baconLevel5[i].alpha = 1;
                }

                if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel5 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 4].thirdBacon)
                {
                    baconLevel5[2].spriteName = "BaconON";
                    baconLevel5[1].spriteName = "BaconON";
                    baconLevel5[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel5 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 4].secondBacon)
                {
                    baconLevel5[2].spriteName = "BaconOff";
                    baconLevel5[1].spriteName = "BaconON";
                    baconLevel5[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel5 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 4].firstBacon)
                {
                    baconLevel5[2].spriteName = "BaconOff";
                    baconLevel5[1].spriteName = "BaconOff";
                    baconLevel5[0].spriteName = "BaconON";
                }
                else
                {
                    baconLevel5[2].spriteName = "BaconOff";
                    baconLevel5[1].spriteName = "BaconOff";
                    baconLevel5[0].spriteName = "BaconOff";
                }
                for (int i = 0; i < baconLevel6.Length; i++)
                {
                    baconLevel6[i].gameObject.SetActive(true);
                    baconLevel6[i].alpha = 1;
                }

                // Level 6 uses column 5, the last of the six level columns read here, and
                // hsLevel6.
                if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel6 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 5].thirdBacon)
                {
                    baconLevel6[2].spriteName = "BaconON";
                    baconLevel6[1].spriteName = "BaconON";
                    baconLevel6[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel6 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 5].secondBacon)
                {
                    baconLevel6[2].spriteName = "BaconOff";
                    baconLevel6[1].spriteName = "BaconON";
                    baconLevel6[0].spriteName = "BaconON";
                }
                else if (PlayerProfile.readedHighScores[GlobalSettings.worldSelected].hsLevel6 >= GlobalSettings.levelsData[GlobalSettings.worldSelected, 5].firstBacon)
                {
                    baconLevel6[2].spriteName = "BaconOff";
                    baconLevel6[1].spriteName = "BaconOff";
                    baconLevel6[0].spriteName = "BaconON";
                }
                else
                {
                    baconLevel6[2].spriteName = "BaconOff";
                    baconLevel6[1].spriteName = "BaconOff";
                    baconLevel6[0].spriteName = "BaconOff";
                }
                break;
        }
    }

    /// <summary>
    /// Writes the shared alpha field to all six tiles, to level 1's button sprite, and to the
    /// button sprites of levels 2 to 6 whose UIImageButton component is enabled. The bacon of
    /// levels 1 to currentMaxLevel gets the same value, three sprites per level.
    /// </summary>
    void ApplyAlpha()
    {
            // The tiles take the fade value whether their level is locked or unlocked.
            level1.alpha = alpha;
            level2.alpha = alpha;
            level3.alpha = alpha;
            level4.alpha = alpha;
            level5.alpha = alpha;
            level6.alpha = alpha;
            // Level 1's button sprite is set without the enabled test that levels 2 to 6 go
            // through.
            this.level1Button.GetComponentInChildren<UISprite>().alpha = alpha;
            if (this.level2Button.enabled)
            {
                this.level2Button.GetComponentInChildren<UISprite>().alpha = alpha;
            }
            if (this.level3Button.enabled)
            {
                this.level3Button.GetComponentInChildren<UISprite>().alpha = alpha;
            }
            if (this.level4Button.enabled)
            {
                this.level4Button.GetComponentInChildren<UISprite>().alpha = alpha;
            }
            if (this.level5Button.enabled)
            {
                this.level5Button.GetComponentInChildren<UISprite>().alpha = alpha;
            }
            if (this.level6Button.enabled)
            {
                this.level6Button.GetComponentInChildren<UISprite>().alpha = alpha;
            }
           
            // Example: currentMaxLevel 2 sets the alpha of baconLevel1[0..2] and
            // baconLevel2[0..2]. Values outside 1 to 6 leave the bacon unchanged.
            switch (currentMaxLevel)
            {
                case 1:
                    for (int i = 0; i < 3; i++)
                    {
                        this.baconLevel1[i].alpha = alpha;
                    }
                    break;
                case 2:
                    for (int i = 0; i < 3; i++)
                    {
                        this.baconLevel1[i].alpha = alpha;
                        this.baconLevel2[i].alpha = alpha;
                    }
                    break;
                case 3:
                    for (int i = 0; i < 3; i++)
                    {
                        this.baconLevel1[i].alpha = alpha;
                        this.baconLevel2[i].alpha = alpha;
                        this.baconLevel3[i].alpha = alpha;
                    }
                    break;
                case 4:
                    for (int i = 0; i < 3; i++)
                    {
                        this.baconLevel1[i].alpha = alpha;
                        this.baconLevel2[i].alpha = alpha;
                        this.baconLevel3[i].alpha = alpha;
                        this.baconLevel4[i].alpha = alpha;
                    }
                    break;
                case 5:
                    for (int i = 0; i < 3; i++)
                    {
                        this.baconLevel1[i].alpha = alpha;
                        this.baconLevel2[i].alpha = alpha;
                        this.baconLevel3[i].alpha = alpha;
                        this.baconLevel4[i].alpha = alpha;
                        this.baconLevel5[i].alpha = alpha;
                    }
                    break;
                case 6:
                    for (int i = 0; i < 3; i++)
                    {
                        this.baconLevel1[i].alpha = alpha;
                        this.baconLevel2[i].alpha = alpha;
                        this.baconLevel3[i].alpha = alpha;
                        this.baconLevel4[i].alpha = alpha;
                        this.baconLevel5[i].alpha = alpha;
                        this.baconLevel6[i].alpha = alpha;
                    }
                    break;
            }
    }
    #endregion
}
