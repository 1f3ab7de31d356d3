/// <summary>
/// Plain data: a nickname string and an integer wave.
/// </summary>
public class Rank {
	public string nickname;
	public int wave;
}
