/// <summary>
/// Corners and center where WaterMarkLogo.AdjustLogo places its logo rectangle.
/// </summary>
public enum LogoPosition{
	LEFT_TOP,
	RIGHT_TOP,
	RIGHT_BOTTOM,
	LEFT_BOTTOM,
	CENTER
}
