/// <summary>
/// LevelGift.type, the column of GameConst.levelGiftData.
/// </summary>
public enum LevelGiftType {
	Coin,
	MiddleExpCard,
	Grenade,
	Blood,
	Support,
	Gem
}
