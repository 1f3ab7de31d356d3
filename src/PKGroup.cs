/// <summary>
/// The index of GameConst.PKLevelNames.
/// </summary>
public enum PKGroup {
	Copper,
	Silver,
	Gold,
	Platinum
}
