/// <summary>
/// Equipment.type; weapons take theirs from column 1 of GameConst.weaponData (0, 1, 2).
/// </summary>
public enum EquipmentType {
	LightWeapon,
	HeavyWeapon,
	Sniper,
	Armor,
	Prop,
	Sale
}
