/// <summary>
/// Touch kinds for left, right and jump, valued 0, 1 and 2.
/// </summary>
public enum TouchType{
	LEFT,
	RIGHT,
	JUMP
}
