/// <summary>
/// A PK score entry; PKManager.Finish changes point and sends it to the server.
/// </summary>
public class PKRank {
	public string pid;
	public int point;
}
