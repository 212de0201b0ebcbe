/// <summary>
/// Eight device model values, numbered zero to seven in declared order.
/// </summary>
public enum Model{
	Q10,
	Z10,
	AR16_9,
	AR15_9,
	IPAD,
	IPOD4,
	IPOD5,
	NEXUS4
}
