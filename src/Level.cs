/// <summary>
/// Per-level tuning: time limit, goal weight, stomach limit, food ID, three bacon values.
/// </summary>
public struct Level{
	public float limitTime;
	public float goalWeight;
	public float limitStomach;
	public int maxFoodID;
	public float firstBacon;
	public float secondBacon;
	public float thirdBacon;
}
