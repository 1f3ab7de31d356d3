/// <summary>
/// ExpCard.type, the column of GameConst.expCardData.
/// </summary>
public enum ExpCardType {
	Small,
	Middle,
	Large
}
