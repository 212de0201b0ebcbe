/// <summary>
/// Menu screens, from main through world and level select to end.
/// </summary>
public enum MenuState{
	MAIN,
	WORLD_SELECT,
	LEVEL_SELECT,
	INSTRUCTIONS,
	CINEMATIC,
	END
}
