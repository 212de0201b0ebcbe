/// <summary>
/// Items that can take focus: pause actions, sound, worlds, levels and privacy.
/// </summary>
public enum GameOptionFocus{
	RESUME,
	RESTART,
	CONTINUE,
	SOUND,
	EXIT,
	PLAY,
	HELP,
	WORLD_1,
	WORLD_2,
	LEVEL_1,
	LEVEL_2,
	LEVEL_3,
	LEVEL_4,
	LEVEL_5,
	LEVEL_6,
	POLICY_PRIVACY
}
