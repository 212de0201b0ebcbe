using UnityEngine;

/// <summary>
/// The player's progress, on the object tagged "PlayerProfile" beside Loader: the tips already
/// shown, the unlocked worlds and levels and the high scores. All of it is kept in PlayerPrefs and
/// read back when the object wakes. The HUD sends writeDB, NextLevel and Save to this object.
/// </summary>
public class PlayerProfile : MonoBehaviour {

	/// <summary>
	/// Scenes before the menu; there is no splash scene, so the menu is scene 0.
	/// </summary>
	public static int splashScreen = 0;

	public static bool showedCinematic;
	public static bool showedInstructionControl;
	public static bool showedInstructionHealthyFood;
	public static bool showedInstructionFatFood;
	public static bool showedInstructionStomach;
	public static bool showedInstructionBalance;
	public static bool showedInstructionFullStomach;
	public static bool showedInstructionScale;
	public static bool showedInstructionToiletPlunger;
	public static bool showedInstructionOutToilet;

	/// <summary>
	/// Unlocked worlds, and unlocked levels of worlds 1 to 4; one of each is open at first.
	/// </summary>
	public static int maxWorld = 1;
	public static int maxLevel1 = 1;
	public static int maxLevel2 = 1;
	public static int maxLevel3 = 1;
	public static int maxLevel4 = 1;

	/// <summary>
	/// One entry per world, indexed by GlobalSettings.worldSelected.
	/// </summary>
	public static GameData[] readedHighScores;

	private const int worlds = 4;

	void Awake () {
		// The object outlives scene loads; the copy that a reload of the menu scene brings is
		// removed, as ApplifierLauncher does.
		if(GameObject.FindGameObjectsWithTag("PlayerProfile").Length > 1){
			Destroy(gameObject);
			return;
		}
		readDB();
		maxWorld = PlayerPrefs.GetInt("maxWorld", 1);
		maxLevel1 = PlayerPrefs.GetInt("maxLevel1", 1);
		maxLevel2 = PlayerPrefs.GetInt("maxLevel2", 1);
		maxLevel3 = PlayerPrefs.GetInt("maxLevel3", 1);
		maxLevel4 = PlayerPrefs.GetInt("maxLevel4", 1);
		showedCinematic = PlayerPrefs.GetInt("showedCinematic") == 1;
		showedInstructionControl = PlayerPrefs.GetInt("showedInstructionControl") == 1;
		showedInstructionHealthyFood = PlayerPrefs.GetInt("showedInstructionHealthyFood") == 1;
		showedInstructionFatFood = PlayerPrefs.GetInt("showedInstructionFatFood") == 1;
		showedInstructionStomach = PlayerPrefs.GetInt("showedInstructionStomach") == 1;
		showedInstructionBalance = PlayerPrefs.GetInt("showedInstructionBalance") == 1;
		showedInstructionFullStomach = PlayerPrefs.GetInt("showedInstructionFullStomach") == 1;
		showedInstructionScale = PlayerPrefs.GetInt("showedInstructionScale") == 1;
		showedInstructionToiletPlunger = PlayerPrefs.GetInt("showedInstructionToiletPlunger") == 1;
		showedInstructionOutToilet = PlayerPrefs.GetInt("showedInstructionOutToilet") == 1;
	}

	private void readDB(){
		readedHighScores = new GameData[worlds];
		for(int world = 0; world < worlds; world++){
			for(int level = 0; level < 6; level++){
				SetHighScore(PlayerPrefs.GetFloat("hs" + world + "_" + level), world, level);
			}
		}
	}

	/// <summary>
	/// Stores every high score.
	/// </summary>
	public void writeDB(){
		for(int world = 0; world < worlds; world++){
			for(int level = 0; level < 6; level++){
				PlayerPrefs.SetFloat("hs" + world + "_" + level, GetHighScore(world, level));
			}
		}
		PlayerPrefs.Save();
	}

	public static float GetHighScore(int world, int level){
		switch(level){
		case 0: return readedHighScores[world].hsLevel1;
		case 1: return readedHighScores[world].hsLevel2;
		case 2: return readedHighScores[world].hsLevel3;
		case 3: return readedHighScores[world].hsLevel4;
		case 4: return readedHighScores[world].hsLevel5;
		default: return readedHighScores[world].hsLevel6;
		}
	}

	public static void SetHighScore(float score, int world, int level){
		switch(level){
		case 0: readedHighScores[world].hsLevel1 = score; break;
		case 1: readedHighScores[world].hsLevel2 = score; break;
		case 2: readedHighScores[world].hsLevel3 = score; break;
		case 3: readedHighScores[world].hsLevel4 = score; break;
		case 4: readedHighScores[world].hsLevel5 = score; break;
		default: readedHighScores[world].hsLevel6 = score; break;
		}
	}

	/// <summary>
	/// Unlocks the level after the one selected; after a world's sixth level, the next world.
	/// Counts never go down, so replaying an old level keeps what is open.
	/// </summary>
	public void NextLevel(){
		if(GlobalSettings.levelSelected == 5){
			if(maxWorld < GlobalSettings.worldSelected + 2) maxWorld = GlobalSettings.worldSelected + 2;
			return;
		}
		int unlocked = GlobalSettings.levelSelected + 2;
		switch(GlobalSettings.worldSelected){
		case 0: if(maxLevel1 < unlocked) maxLevel1 = unlocked; break;
		case 1: if(maxLevel2 < unlocked) maxLevel2 = unlocked; break;
		case 2: if(maxLevel3 < unlocked) maxLevel3 = unlocked; break;
		case 3: if(maxLevel4 < unlocked) maxLevel4 = unlocked; break;
		}
	}

	/// <summary>
	/// Stores the unlocked counts and the tips already shown.
	/// </summary>
	public void Save(){
		PlayerPrefs.SetInt("maxWorld", maxWorld);
		PlayerPrefs.SetInt("maxLevel1", maxLevel1);
		PlayerPrefs.SetInt("maxLevel2", maxLevel2);
		PlayerPrefs.SetInt("maxLevel3", maxLevel3);
		PlayerPrefs.SetInt("maxLevel4", maxLevel4);
		PlayerPrefs.SetInt("showedCinematic", showedCinematic ? 1 : 0);
		PlayerPrefs.SetInt("showedInstructionControl", showedInstructionControl ? 1 : 0);
		PlayerPrefs.SetInt("showedInstructionHealthyFood", showedInstructionHealthyFood ? 1 : 0);
		PlayerPrefs.SetInt("showedInstructionFatFood", showedInstructionFatFood ? 1 : 0);
		PlayerPrefs.SetInt("showedInstructionStomach", showedInstructionStomach ? 1 : 0);
		PlayerPrefs.SetInt("showedInstructionBalance", showedInstructionBalance ? 1 : 0);
		PlayerPrefs.SetInt("showedInstructionFullStomach", showedInstructionFullStomach ? 1 : 0);
		PlayerPrefs.SetInt("showedInstructionScale", showedInstructionScale ? 1 : 0);
		PlayerPrefs.SetInt("showedInstructionToiletPlunger", showedInstructionToiletPlunger ? 1 : 0);
		PlayerPrefs.SetInt("showedInstructionOutToilet", showedInstructionOutToilet ? 1 : 0);
		PlayerPrefs.Save();
	}
}
