/// <summary>
/// Normal, hard, elite: added to column 4 of GameConst.mapData.
/// </summary>
public enum MapDifficulty {
}
