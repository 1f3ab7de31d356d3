/// <summary>
/// A weapon, armor or prop the player has; type is an EquipmentType value, index the row of its table.
/// </summary>
public class Equipment {
	public int type;
	public int index;
	public int quality;
	public int level;
	public int exp;
	public int count;
	public bool isGot;
	public bool isUnlock;
	public bool isShowUnlock;
}
