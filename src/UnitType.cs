/// <summary>
/// Column 3 of GameConst.buyPropData holds 2 for gem prices.
/// </summary>
public enum UnitType {
	Gem = 2
}
