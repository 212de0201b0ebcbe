/// <summary>
/// Enum of four analytics build targets, numbered zero to three.
/// </summary>
public enum Analytics_Type{
	DEVELOPER,
	RELEASE_GLOBAL,
	RELEASE_INDONESIA,
	RELEASE_KOREA
}
