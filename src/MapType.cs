/// <summary>
/// Column 1 of GameConst.mapData holds 0, 1, 2 or 4: 1 the boss maps (the trial levels are two of
/// them), 4 the tank map that ends each chapter.
/// </summary>
public enum MapType {
	General = 0,
	Boss = 1,
	Sniper = 2,
	Tank = 4,
	Try,
	Target,
	Endless,
	PK
}
