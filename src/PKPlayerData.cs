/// <summary>
/// The PK opponent sent by the server.
/// </summary>
public class PKPlayerData {
	public string playername;
	public float hp;
	public int weapon1;
	public int weapon1lv;
}
