/// <summary>
/// A level; index is its row of GameConst.mapData, star the best stars won.
/// </summary>
public class Map {
	public int index;
	public int star;
}
