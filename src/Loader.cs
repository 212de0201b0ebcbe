/*
 * Shows a loading screen while a game scene loads in the background, then hands over to the
 * scene's HUD. LoadGame destroys the main menu, turns on the loader camera and sprites, starts the
 * looping nose animation and begins the async load. Update polls the load, and once it is done,
 * WaitForStart pauses 2.5 s, hides the loading screen and calls ReadyToStart on the object tagged
 * HUD. The object is kept across scene loads so it can finish this work in the new scene.
 */
using UnityEngine;
using System.Collections;

public class Loader : MonoBehaviour {

    public GameObject mainMenu;
    public int        levelToPlay;
    public float      animationSpeed1;
    public float      animationSpeed2;

    public UISprite   load;
    public UISprite   nose;

    public Camera     activeCamera;

    public string[]   noseFrames;

    public MainMenu   menu;

    private int       indexFrame;

    private AsyncOperation gameLoader;
    private bool      loading;
    private bool      animating;
    private float     animationSpeed;

    private HUD       hud;

    void Start () {
        DontDestroyOnLoad(gameObject);

        InitAll();
    }

    void InitAll(){
        loading = false;
        animating = false;

        if(mainMenu == null){
            mainMenu = GameObject.FindGameObjectWithTag("MainMenu");
        }
        

        activeCamera.enabled = false;

        load.gameObject.SetActive(false);
        nose.gameObject.SetActive(false);

        indexFrame  = 0;
    }

    void Update () {
        if(loading){
            // Before LoadGame, gameLoader is unset, but loading is false then, so it is not read.
            if (gameLoader.isDone) {
                loading = false;
                StartCoroutine(WaitForStart());
            }
        }
    }

    public void LoadGame(){

        InitAll();

        loading = true;
        animating = true;

        //Res Main Menu
        Destroy(mainMenu);

        activeCamera.enabled = true;

        nose.gameObject.SetActive(true);
        load.gameObject.SetActive(true);

        load.alpha = 1.0f;
        nose.alpha = 1.0f;

        StartCoroutine(AnimateNose());

        Debug.Log("world, level: " + GlobalSettings.worldSelected + "," + GlobalSettings.levelSelected);

        GlobalSettings.GetLevelData();

        // The scene index is worldSelected + 1 + splashScreen; for example, world 0 with
        // splashScreen 1 loads scene 2.
        gameLoader = Application.LoadLevelAsync(GlobalSettings.worldSelected + 1 + PlayerProfile.splashScreen);

    }


    IEnumerator WaitForStart() {

        yield return new WaitForSeconds(2.5f);

        activeCamera.enabled = false;
        
        animating = false;

        load.alpha = 0.0f;
        nose.alpha = 0.0f;

        //Send Ready to Start
        hud = GameObject.FindGameObjectWithTag("HUD").GetComponent<HUD>();
        hud.ReadyToStart();
        
    }

    IEnumerator AnimateNose() {
        nose.spriteName = noseFrames[indexFrame];

        indexFrame++;

        // Each frame shows for animationSpeed1. After the last frame the wait is animationSpeed2
        // and the index wraps, so three frames run 0, 1, 2, then the animationSpeed2 pause, then 0
        // again.
        if(indexFrame >= noseFrames.Length){
            animationSpeed = animationSpeed2;
            indexFrame = 0;
        }else {
            animationSpeed = animationSpeed1;
        }

        yield return new WaitForSeconds(animationSpeed);

        // The coroutine restarts itself each step until WaitForStart clears animating, and then it
        // hides the sprites.
        if(animating){
            StartCoroutine(AnimateNose());
        }else {
            load.gameObject.SetActive(false);
            nose.gameObject.SetActive(false);
        }

    }

    public void Exit(){
        activeCamera.enabled = false;
    }
}
