/// <summary>
/// Parts count by GameConst.upgradeParts[type, quality, location].
/// </summary>
public class UpgradePart {
	public int type;
	public int quality;
	public int location;
	public int count;
}
