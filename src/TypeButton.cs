/// <summary>
/// Button kinds; WORLD_3 and WORLD_4 sit at the end after OK, not after WORLD_2.
/// </summary>
public enum TypeButton{
	PAUSE,
	PLAY,
	YES,
	NO,
	RESTART,
	EXIT,
	RESUME,
	SOUND,
	CONTINUE,
	LEVEL_1,
	LEVEL_2,
	LEVEL_3,
	LEVEL_4,
	LEVEL_5,
	LEVEL_6,
	WORLD_1,
	WORLD_2,
	RETURN,
	READY,
	NEXT,
	GAME_PAD,
	HELP,
	PRIVACY_POLICY,
    PLUNGER,
    OK,
	WORLD_3,
	WORLD_4
}
