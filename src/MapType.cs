/// <summary>
/// Column 1 of GameConst.mapData holds 0, 1, 2 or 4.
/// </summary>
public enum MapType {
	General = 0,
	Tank = 1,
	Sniper = 2,
	Boss = 4,
	Try,
	Target,
	Endless,
	PK
}
