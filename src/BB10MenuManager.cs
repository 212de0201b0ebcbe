/*
 * Chooses a main menu layout from the screen's aspect ratio and height, loads it into the panel's
 * GUIElementsManager, and hands the scene's UI references to the main menu, world selector and
 * instructions menu. Awake does all the work, running Load, AssignPanelElements, panel activation
 * and SetZ10 in that order in each of its three branches, so the high-score rectangles match the
 * current screen.
 */
using UnityEngine;

public class BB10MenuManager : MonoBehaviour 
{
	public GameObject panel;
	public MainMenu menu;	
	public Loader loader;
	public WorldSelectorMenu selector;
	public InstructionsMainMenu instructionMenu;	
	public UITexture logoManager;
	public UISprite level1Manager;
	public UISprite level2Manager;
	public UISprite level3Manager;
	public UISprite level4Manager;
	public UISprite level5Manager;
	public UISprite level6Manager;
	public UITexture bgManager;
	public UISprite noseManager;
	public UISprite loadManager;
	public UITexture cinematicBGManager;
	public UITexture cinematic1Manager;
	public UITexture cinematic1_2Manager;
	public UITexture cinematic1_3Manager;
	public UITexture cinematic2Manager;
	public UITexture cinematic2_1Manager;
	public UITexture cinematic3Manager;
	public UITexture cinematic4Manager;
	public UISprite[] baconLevel1Manager;
	public UISprite[] baconLevel2Manager;
	public UISprite[] baconLevel3Manager;
	public UISprite[] baconLevel4Manager;
	public UISprite[] baconLevel5Manager;
	public UISprite[] baconLevel6Manager;
	public UISprite gamePadManager;	
	public UITexture[] instructionTexturesManager;
	public UIImageButton playButtonManager;
	public UIImageButton soundOnButtonManager;
	public UIImageButton soundOffButtonManager;
	public UIImageButton level1ButtonManager;
	public UIImageButton level2ButtonManager;
	public UIImageButton level3ButtonManager;
	public UIImageButton level4ButtonManager;
	public UIImageButton level5ButtonManager;
	public UIImageButton level6ButtonManager;
	public UIImageButton returnButtonManager;
	public UIImageButton helpButtonManager;
	public UIImageButton privacyPolicyButtonManager;
	public UIImageButton okButtonManager;
	public UITexture[] worldButtonsManager;
	private float scaleScreen;
	/// <summary>
	/// Static so other scripts can read it; every branch of Awake sets it to false.
	/// </summary>
	public static bool isQ10;//q10
	private bool isReallyZ10;//z10
	/// <summary>
	/// Statics outlive a scene, so Awake resets these flags to false first; nothing in this class
	/// sets them true.
	/// </summary>
	public static bool isIpad;
	public static bool isHighRes;
	public static bool isLowRes;
	public static bool isMediumRes;	
	
	void Awake () 
	{
		isIpad = false;
	    isHighRes = false;
		isLowRes = false;	
		isMediumRes = false;
		
		// The float cast avoids integer division, which would turn 1280 by 768 into 1 instead of
		// about 1.667.
		scaleScreen = ((float)Screen.width/Screen.height);
		// Inclusive band from 1.53 to 1.57, tested before the height check, so 1110x720 (about
		// 1.542) lands here rather than in the 720 branch.
		if(scaleScreen  <= 1.57f && scaleScreen >= 1.53f)//nexus
		{
			Debug.Log ("nexus4");
			// The panel must carry a GUIElementsManager, or GetComponent returns null and Load
			// throws.
			panel.GetComponent<GUIElementsManager>().Load(Platform.ANDROID, Model.NEXUS4);
			AssignPanelElements ();
			panel.SetActive(true);
			
			isReallyZ10 = true;
			SetZ10(isReallyZ10);
			isQ10 = false;
		}
		else if(Screen.height == 720)
		{		
			// Reached only outside the band with a height of exactly 720, such as 1280x720; it
			// loads the same model as the fallback and differs only by passing false to SetZ10.
			panel.GetComponent<GUIElementsManager>().Load(Platform.ANDROID, Model.AR16_9);
			AssignPanelElements ();
			panel.SetActive(true);		
			
			isReallyZ10 = false;
			SetZ10(isReallyZ10);
			isQ10 = false;
		}
		else
		{
			// Every other screen, such as 1280x768 or 1920x1080, loads this model with the flag
			// true.
			panel.GetComponent<GUIElementsManager>().Load(Platform.ANDROID, Model.AR16_9);
			AssignPanelElements ();
			panel.SetActive(true);
			
			isReallyZ10 = true;
			SetZ10(isReallyZ10);
			isQ10 = false;	
		}
		
	}

	/// <summary>
	/// Lays the six high-score rectangles out in screen pixels as three columns at 10, 40 and 70
	/// percent of the width and rows at 35 and 82 percent of the height, each 20 percent wide and
	/// 15 percent high; both values of stateZ give the same grid. On 1280x720 highScoreLv1 is (128,
	/// 252, 256, 108). Values are fixed when called and don't follow later resizes.
	/// </summary>
	void SetZ10(bool stateZ){
		if(stateZ){
			menu.highScoreLv1 = new Rect(Screen.width*0.1f, Screen.height*0.35f, Screen.width*0.2f, Screen.height*0.15f);
			menu.highScoreLv2 = new Rect(Screen.width*0.4f, Screen.height*0.35f, Screen.width*0.2f, Screen.height*0.15f);
			menu.highScoreLv3 = new Rect(Screen.width*0.7f, Screen.height*0.35f, Screen.width*0.2f, Screen.height*0.15f);
			menu.highScoreLv4 = new Rect(Screen.width*0.1f, Screen.height*0.82f, Screen.width*0.2f, Screen.height*0.15f);
			menu.highScoreLv5 = new Rect(Screen.width*0.4f, Screen.height*0.82f, Screen.width*0.2f, Screen.height*0.15f);
			menu.highScoreLv6 = new Rect(Screen.width*0.7f, Screen.height*0.82f, Screen.width*0.2f, Screen.height*0.15f);
		}
		else{
			menu.highScoreLv1 = new Rect(Screen.width*0.1f, Screen.height*0.35f, Screen.width*0.2f, Screen.height*0.15f);
			menu.highScoreLv2 = new Rect(Screen.width*0.4f, Screen.height*0.35f, Screen.width*0.2f, Screen.height*0.15f);
			menu.highScoreLv3 = new Rect(Screen.width*0.7f, Screen.height*0.35f, Screen.width*0.2f, Screen.height*0.15f);
			menu.highScoreLv4 = new Rect(Screen.width*0.1f, Screen.height*0.82f, Screen.width*0.2f, Screen.height*0.15f);
			menu.highScoreLv5 = new Rect(Screen.width*0.4f, Screen.height*0.82f, Screen.width*0.2f, Screen.height*0.15f);
			menu.highScoreLv6 = new Rect(Screen.width*0.7f, Screen.height*0.82f, Screen.width*0.2f, Screen.height*0.15f);
		}
	}
	
	/// <summary>
	/// Sets the same grid as SetZ10.
	/// </summary>
	void SetQ10(){
		menu.highScoreLv1 = new Rect(Screen.width*0.1f, Screen.height*0.35f, Screen.width*0.2f, Screen.height*0.15f);
		menu.highScoreLv2 = new Rect(Screen.width*0.4f, Screen.height*0.35f, Screen.width*0.2f, Screen.height*0.15f);
		menu.highScoreLv3 = new Rect(Screen.width*0.7f, Screen.height*0.35f, Screen.width*0.2f, Screen.height*0.15f);
		menu.highScoreLv4 = new Rect(Screen.width*0.1f, Screen.height*0.82f, Screen.width*0.2f, Screen.height*0.15f);
		menu.highScoreLv5 = new Rect(Screen.width*0.4f, Screen.height*0.82f, Screen.width*0.2f, Screen.height*0.15f);
		menu.highScoreLv6 = new Rect(Screen.width*0.7f, Screen.height*0.82f, Screen.width*0.2f, Screen.height*0.15f);
	}
	
	/// <summary>
	/// Copies this component's inspector references into menu, selector and instructionMenu, which
	/// must all be assigned or the first access to each throws; arrays pass by reference, so both
	/// sides share the same array objects.
	/// </summary>
	void AssignPanelElements ()
	{
		menu.logo = logoManager;
		menu.level1 = level1Manager;
		menu.level2 = level2Manager;
		menu.level3 = level3Manager;
		menu.level4 = level4Manager;
		menu.level5 = level5Manager;
		menu.level6 = level6Manager;
		menu.bg = bgManager;
		menu.playButton = playButtonManager;
		menu.soundOnButton = soundOnButtonManager;
		menu.soundOffButton = soundOffButtonManager;
		menu.level1Button = level1ButtonManager;
		menu.level2Button = level2ButtonManager;
		menu.level3Button = level3ButtonManager;
		menu.level4Button = level4ButtonManager;
		menu.level5Button = level5ButtonManager;
		menu.level6Button = level6ButtonManager;
		selector.worldButtons = worldButtonsManager;
		instructionMenu.instructionTextures = instructionTexturesManager;
		
		menu.returnButton = returnButtonManager;
		menu.helpButton = helpButtonManager;
		menu.gamePad = gamePadManager;
		menu.privacyPolicyButton = privacyPolicyButtonManager;
		menu.okButton = okButtonManager;
		
		//cinematics
		menu.cinematicBG = cinematicBGManager;
		menu.cinematic1 = cinematic1Manager;
		menu.cinematic1_2 = cinematic1_2Manager;
		menu.cinematic1_3 = cinematic1_3Manager;
		menu.cinematic2 = cinematic2Manager;
		menu.cinematic2_1 = cinematic2_1Manager;
		menu.cinematic3 = cinematic3Manager;
		menu.cinematic4 = cinematic4Manager;
		
		menu.baconLevel1 = baconLevel1Manager;
		menu.baconLevel2 = baconLevel2Manager;
		menu.baconLevel3 = baconLevel3Manager;
		menu.baconLevel4 = baconLevel4Manager;
		menu.baconLevel5 = baconLevel5Manager;
		menu.baconLevel6 = baconLevel6Manager;
	}
	
	
}
