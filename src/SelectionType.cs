/// <summary>
/// Four values: All, then MainWeapon, DeputyWeapon and Armor, numbered 0 to 3.
/// </summary>
public enum SelectionType {
	All,
	MainWeapon,
	DeputyWeapon,
	Armor
}
