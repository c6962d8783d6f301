/// <summary>
/// Defence positions of the team. The fielders are 1..9 in the order of TeamVO's position keys
/// (the order SetAllFielder sends them), the pitchers 10..20 (five starters, five relievers and
/// the closer, the order SetAllPitcher sends them); Count ends the pitchers. PlayerNotFound (also
/// written NiLl) is the answer for a player who holds no position.
/// </summary>
public enum PlayerPosition
{
	PlayerNotFound = -1,
	NiLl = PlayerNotFound,

	PositionC = 1,
	Position1B = 2,
	Position2B = 3,
	Position3B = 4,
	PositionSS = 5,
	PositionRF = 6,
	PositionCF = 7,
	PositionLF = 8,
	PositionDH = 9,

	PositionSP1 = 10,
	PositionSP2 = 11,
	PositionSP3 = 12,
	PositionSP4 = 13,
	PositionSP5 = 14,
	PositionRP1 = 15,
	PositionRP2 = 16,
	PositionRP3 = 17,
	PositionRP4 = 18,
	PositionRP5 = 19,
	PositionCP = 20,

	Count = 21
}
