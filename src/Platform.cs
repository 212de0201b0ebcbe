/// <summary>
/// Four platform values, numbered zero to three in declared order.
/// </summary>
public enum Platform{
	BB,
	IOS,
	WP8,
	ANDROID
}
