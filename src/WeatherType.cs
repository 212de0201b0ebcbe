/// <summary>
/// Kinds of weather; WeatherManager handles only RAIN.
/// </summary>
public enum WeatherType{
	RAIN,
	THUNDER_STORM,
	SNOW_STORM,
	WIND_STORM,
	TORNADO,
	BLIZZARD,
	MIST
}
