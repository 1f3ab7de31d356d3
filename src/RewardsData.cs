/// <summary>
/// A reward sent by the rank server.
/// </summary>
public class RewardsData {
	public int types;
	public int itemid;
	public int num;
}
