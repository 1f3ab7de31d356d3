/// <summary>
/// A mission; type is a MissionType value, count the progress toward target.
/// </summary>
public class Mission {
	public int type;
	public int index;
	public int level;
	public int target;
	public int count;
	public bool isGot;
}
