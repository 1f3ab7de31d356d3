/// <summary>
/// One gift of the level gift box. probability is a cumulative bound out of 100.
/// </summary>
public class LevelGift {
	public int type;
	public int probability;
	public int count;
	public HintType hintType;
	public bool isSelected;

	public LevelGift (int type, float probability, int count, HintType hintType) {
		this.type = type;
		this.probability = (int)System.Math.Round (probability * 100);
		this.count = count;
		this.hintType = hintType;
	}
}
