/// <summary>
/// Two pop-up choices: LATER is 0 and RATE is 1.
/// </summary>
public enum PopUpButton{
	LATER,
	RATE
}
