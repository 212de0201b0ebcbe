/// <summary>
/// Six float values, hsLevel1 to hsLevel6, one per level number.
/// </summary>
public struct GameData{
	public float hsLevel1;
	public float hsLevel2;
	public float hsLevel3;
	public float hsLevel4;
	public float hsLevel5;
	public float hsLevel6;
}
