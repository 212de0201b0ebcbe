/// <summary>
/// Instruction kinds; WCInteraction passes WC to hud.PauseForInstruction on first out-of-service.
/// </summary>
public enum InstructionType{
	CONTROLS,
	LIGHT_FOOD,
	WEIGHT_FOOD,
	DIFERENT_WEIGHT,
	STOMACH_1,
	STOMACH_2,
	STOMACH_3,
	WC,  
	WEIGHT_SCALE,
	TOILET_PLUNGER,
	COMING_SOON,
	GAMEPAD,
	FINGER
}
