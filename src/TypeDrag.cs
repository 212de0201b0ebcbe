/// <summary>
/// Two draggable kinds: TOILET_PLUNGER is 0 and STOMACH is 1.
/// </summary>
public enum TypeDrag{
	TOILET_PLUNGER,
	STOMACH
}
