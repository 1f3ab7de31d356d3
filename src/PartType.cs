/// <summary>
/// UpgradePart.type, the first index of GameConst.upgradeParts.
/// </summary>
public enum PartType {
	Weapon,
	Armor
}
