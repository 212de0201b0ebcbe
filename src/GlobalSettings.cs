/*
 * Keeps the game-wide world and level selection in static fields, so other scripts can read it
 * without a reference to this component. Awake copies the inspector world count into
 * maxWorldIndex. Start then sizes levelsData as that many worlds by six levels, fills it through
 * InitLevelData, and selects world 0, level 0. ChooseNextLevel advances the selection and
 * refreshes currentLevelData through GetLevelData. Because the fields are static, every
 * GlobalSettings instance that runs Start resets them.
 */
using UnityEngine;

public class GlobalSettings : MonoBehaviour {
	public int totalWorlds;
	public MainMenu menu;

	/// <summary>
	/// Level index within a world, kept in 0..5 by ChooseNextLevel.
	/// </summary>
	public static int levelSelected;
	/// <summary>
	/// World index, kept below maxWorldIndex by ChooseNextLevel.
	/// </summary>
	public static int worldSelected;
	public static int maxWorldIndex;
	public static bool sound;
	/// <summary>
	/// First index is the world and second is the level. Start fixes the second dimension at six.
	/// </summary>
	public static Level[,] levelsData;
	/// <summary>
	/// The entry of levelsData picked by the two selection indexes, refreshed by GetLevelData.
	/// </summary>
	public static Level currentLevelData;
	public static bool gamePadConnected;
	public static bool gamePadActivated;//just for the example

	/// <summary>
	/// Scratch value that InitLevelData refills for each entry before storing it.
	/// </summary>
	private Level tmpLevel;
	
	/// <summary>
	/// Awake runs before any Start, so maxWorldIndex is already set when Start allocates
	/// levelsData.
	/// </summary>
	void Awake(){
		maxWorldIndex = totalWorlds;

	}
	void Start () {
		sound = true;
		// InitLevelData writes rows 0 through 3, so totalWorlds needs to be at least 4 for every
		// row to fit.
		levelsData = new Level[maxWorldIndex,6];
		InitLevelData();
		// Read only after InitLevelData has filled the array. The selection indexes below match
		// this entry.
		currentLevelData = levelsData[0,0];
		levelSelected = 0;
		worldSelected = 0;
		gamePadActivated = false;
	}

	/// <summary>
	/// Each block sets all seven fields of tmpLevel and then stores it at [world, level].
	/// limitStomach is the same for every level of a world: 5, 7, 10 and 15 for worlds 1 to 4.
	/// maxFoodID runs 1 to 5 over levels 1 to 5 and stays 5 at level 6. In every entry firstBacon
	/// is goalWeight + 1, and the three bacon thresholds never decrease. For example, world 1 level
	/// 1 has goal 5 and thresholds 6, 7 and 9.
	/// </summary>
	void InitLevelData(){  //this script is to save the levels data into a class
		//level 1 world 1
		tmpLevel.limitTime = 30;
		tmpLevel.maxFoodID = 1;
		tmpLevel.goalWeight = 5;
		tmpLevel.limitStomach = 5;
		tmpLevel.firstBacon = 6;
		tmpLevel.secondBacon = 7;
		tmpLevel.thirdBacon = 9;
		levelsData[0,0]=tmpLevel;
		//level 2 world 1
		tmpLevel.limitTime = 33;
		tmpLevel.maxFoodID = 2;
		tmpLevel.goalWeight = 7;
		tmpLevel.limitStomach = 5;
		tmpLevel.firstBacon = 8;
		tmpLevel.secondBacon = 9;
		tmpLevel.thirdBacon = 10;
		levelsData[0,1]=tmpLevel;
		//level 3 world 1
		tmpLevel.limitTime = 39;
		tmpLevel.maxFoodID = 3;
		tmpLevel.goalWeight = 10;
		tmpLevel.limitStomach = 5;
		tmpLevel.firstBacon = 11;
		tmpLevel.secondBacon = 12;
		tmpLevel.thirdBacon = 14;
		levelsData[0,2]=tmpLevel;
		//level 4 world 1
		tmpLevel.limitTime = 45;
		tmpLevel.maxFoodID = 4;
		tmpLevel.goalWeight = 11;
		tmpLevel.limitStomach = 5;
		tmpLevel.firstBacon = 12;
		tmpLevel.secondBacon = 14;
		tmpLevel.thirdBacon = 18;
		levelsData[0,3]=tmpLevel;
		//level 5 world 1
		tmpLevel.limitTime = 50;
		tmpLevel.maxFoodID = 5;
		tmpLevel.goalWeight = 14;
		tmpLevel.limitStomach = 5;
		tmpLevel.firstBacon = 15;
		tmpLevel.secondBacon = 18;
		tmpLevel.thirdBacon = 22;
		levelsData[0,4]=tmpLevel;
		//level 6 world 1
		tmpLevel.limitTime = 60;
		tmpLevel.maxFoodID = 5;
		tmpLevel.goalWeight = 22;
		tmpLevel.limitStomach = 5;
		tmpLevel.firstBacon = 23;
		tmpLevel.secondBacon = 23;
		tmpLevel.thirdBacon = 25;
		levelsData[0,5]=tmpLevel;
		
		//level 1 world 2
		tmpLevel.limitTime = 37;
		tmpLevel.maxFoodID = 1;
		tmpLevel.goalWeight = 10;
		tmpLevel.limitStomach = 7;
		tmpLevel.firstBacon = 11;
		tmpLevel.secondBacon = 12;
		tmpLevel.thirdBacon = 13;
		levelsData[1,0]=tmpLevel;
		//level 2 world 2
		tmpLevel.limitTime = 40;
		tmpLevel.maxFoodID = 2;
		tmpLevel.goalWeight = 12;
		tmpLevel.limitStomach = 7;
		tmpLevel.firstBacon = 13;
		tmpLevel.secondBacon = 14;
		tmpLevel.thirdBacon = 15;
		levelsData[1,1]=tmpLevel;
		//level 3 world 2
		tmpLevel.limitTime = 55;
		tmpLevel.maxFoodID = 3;
		tmpLevel.goalWeight = 15;
		tmpLevel.limitStomach = 7;
		tmpLevel.firstBacon = 16;
		tmpLevel.secondBacon = 17;
		tmpLevel.thirdBacon = 18;
		levelsData[1,2]=tmpLevel;
		//level 4 world 2
		tmpLevel.limitTime = 60;
		tmpLevel.maxFoodID = 4;
		tmpLevel.goalWeight = 18;
		tmpLevel.limitStomach = 7;
		tmpLevel.firstBacon = 19;
		tmpLevel.secondBacon = 20;
		tmpLevel.thirdBacon = 21;
		levelsData[1,3]=tmpLevel;
		//level 5 world 2
		tmpLevel.limitTime = 70;
		tmpLevel.maxFoodID = 5;
		tmpLevel.goalWeight = 30;
		tmpLevel.limitStomach = 7;
		tmpLevel.firstBacon = 31;
		tmpLevel.secondBacon = 32;
		tmpLevel.thirdBacon = 33;
		levelsData[1,4]=tmpLevel;
		//level 6 world 2
		tmpLevel.limitTime = 75;
		tmpLevel.maxFoodID = 5;
		tmpLevel.goalWeight = 34;
		tmpLevel.limitStomach = 7;
		tmpLevel.firstBacon = 35;
		tmpLevel.secondBacon = 36;
		tmpLevel.thirdBacon = 38;
		levelsData[1,5]=tmpLevel;

		//level 1 world 3
		tmpLevel.limitTime = 35;
		tmpLevel.maxFoodID = 1;
		tmpLevel.goalWeight = 12;
		tmpLevel.limitStomach = 10;
		tmpLevel.firstBacon = 13;
		tmpLevel.secondBacon = 18;
		tmpLevel.thirdBacon = 20;
		levelsData[2,0]=tmpLevel;
		//level 2 world 3
		tmpLevel.limitTime = 38;
		tmpLevel.maxFoodID = 2;
		tmpLevel.goalWeight = 15;
		tmpLevel.limitStomach = 10;
		tmpLevel.firstBacon = 16;
		tmpLevel.secondBacon = 20;
		tmpLevel.thirdBacon = 24;
		levelsData[2,1]=tmpLevel;
		//level 3 world 3
		tmpLevel.limitTime = 40;
		tmpLevel.maxFoodID = 3;
		tmpLevel.goalWeight = 19;
		tmpLevel.limitStomach = 10;
		tmpLevel.firstBacon = 20;
		tmpLevel.secondBacon = 25;
		tmpLevel.thirdBacon = 28;
		levelsData[2,2]=tmpLevel;
		//level 4 world 3
		tmpLevel.limitTime = 45;
		tmpLevel.maxFoodID = 4;
		tmpLevel.goalWeight = 25;
		tmpLevel.limitStomach = 10;
		tmpLevel.firstBacon = 26;
		tmpLevel.secondBacon = 28;
		tmpLevel.thirdBacon = 31;
		levelsData[2,3]=tmpLevel;
		//level 5 world 3
		tmpLevel.limitTime = 50;
		tmpLevel.maxFoodID = 5;
		tmpLevel.goalWeight = 29;
		tmpLevel.limitStomach = 10;
		tmpLevel.firstBacon = 30;
		tmpLevel.secondBacon = 34;
		tmpLevel.thirdBacon = 36;
		levelsData[2,4]=tmpLevel;
		//level 6 world 3
		tmpLevel.limitTime = 55;
		tmpLevel.maxFoodID = 5;
		tmpLevel.goalWeight = 35;
		tmpLevel.limitStomach = 10;
		tmpLevel.firstBacon = 36;
		tmpLevel.secondBacon = 38;
		tmpLevel.thirdBacon = 40;
		levelsData[2,5]=tmpLevel;

		//level 1 world 4
		tmpLevel.limitTime = 37;
		tmpLevel.maxFoodID = 1;
		tmpLevel.goalWeight = 20;
		tmpLevel.limitStomach = 15;
		tmpLevel.firstBacon = 21;
		tmpLevel.secondBacon = 27;
		tmpLevel.thirdBacon = 30;
		levelsData[3,0]=tmpLevel;
		//level 2 world 4
		tmpLevel.limitTime = 40;
		tmpLevel.maxFoodID = 2;
		tmpLevel.goalWeight = 25;
		tmpLevel.limitStomach = 15;
		tmpLevel.firstBacon = 26;
		tmpLevel.secondBacon = 28;
		tmpLevel.thirdBacon = 31;
		levelsData[3,1]=tmpLevel;
		//level 3 world 4
		tmpLevel.limitTime = 55;
		tmpLevel.maxFoodID = 3;
		tmpLevel.goalWeight = 40;
		tmpLevel.limitStomach = 15;
		tmpLevel.firstBacon = 41;
		tmpLevel.secondBacon = 43;
		tmpLevel.thirdBacon = 45;
		levelsData[3,2]=tmpLevel;
		//level 4 world 4
		tmpLevel.limitTime = 60;
		tmpLevel.maxFoodID = 4;
		tmpLevel.goalWeight = 44;
		tmpLevel.limitStomach = 15;
		tmpLevel.firstBacon = 45;
		tmpLevel.secondBacon = 50;
		tmpLevel.thirdBacon = 55;
		levelsData[3,3]=tmpLevel;
		//level 5 world 4
		tmpLevel.limitTime = 70;
		tmpLevel.maxFoodID = 5;
		tmpLevel.goalWeight = 55;
		tmpLevel.limitStomach = 15;
		tmpLevel.firstBacon = 56;
		tmpLevel.secondBacon = 60;
		tmpLevel.thirdBacon = 65;
		levelsData[3,4]=tmpLevel;
		//level 6 world 4
		tmpLevel.limitTime = 75;
		tmpLevel.maxFoodID = 5;
		tmpLevel.goalWeight = 67;
		tmpLevel.limitStomach = 15;
		tmpLevel.firstBacon = 68;
		tmpLevel.secondBacon = 69;
		tmpLevel.thirdBacon = 70;
		levelsData[3,5]=tmpLevel;
	}

	/// <summary>
	/// Callers that set levelSelected or worldSelected directly must call this afterwards, or
	/// currentLevelData keeps the old entry.
	/// </summary>
	public static void GetLevelData(){  //To give to the script the value of each level to handle the food
		currentLevelData = levelsData[worldSelected,levelSelected];
	}
	
	/// <summary>
	/// Steps through levels and rolls over into the next world. From world 0, level 5, it moves to
	/// world 1, level 0. From level 5 of the last world (maxWorldIndex - 1), it moves to level 0 of
	/// that same world.
	/// </summary>
	public static void ChooseNextLevel(){
	
		// 5 is the last index of the six-level dimension.
		if(levelSelected < 5){   // check if the level is lowered the 5 index the level 
			levelSelected++;
		}else{
			levelSelected =0;
			// Keeps worldSelected below the array's first dimension, so the final world repeats
			// instead of advancing.
			if(worldSelected < (maxWorldIndex-1)){
				worldSelected++;  //check if the world selected is not igual the max number to not pass the array
			}
		}
		// Runs on both branches, so currentLevelData always matches the new indexes.
		GetLevelData();
	}

	void Update () {
	
	}
}
