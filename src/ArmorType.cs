/// <summary>
/// Armor by its row in GameConst.armorData.
/// </summary>
public enum ArmorType {
	Armor1_JingYong = 1
}
