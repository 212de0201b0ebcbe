/// <summary>
/// Game states; as plain enum values they count from zero.
/// </summary>
public enum GameState{
	GOALS,
	INSTRUCTIONS,
	INIT,
	START,
	PLAYING,
	PAUSE,
	END,
	END_TOTAL,
	COOMING_SOON,
	NONE,
	INSTRUCTION_PAUSE
}
