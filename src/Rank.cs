public class Rank {
	public string nickname;
}
