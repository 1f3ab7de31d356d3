/// <summary>
/// Row 3 of GameConst.levelGiftData holds these values.
/// </summary>
public enum HintType {
	Coin = 0,
	Gem = 1,
	SmallExpCard = 2,
	MiddleExpCard = 3,
	LargeExpCard = 4,
	Grenade = 5,
	Blood = 6,
	Support = 7
}
