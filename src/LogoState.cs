/// <summary>
/// Ordered steps of a logo sequence, from first logo to finish.
/// </summary>
public enum LogoState{
	FIRST_LOGO,
	FADE_OUT,
	SECOND_LOGO,
	FINISH
}
