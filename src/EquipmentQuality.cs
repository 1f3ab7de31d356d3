/// <summary>
/// Equipment.quality 0 to 3.
/// </summary>
public enum EquipmentQuality {
	White,
	Green,
	Blue,
	Purple
}
