/// <summary>
/// Claim compares names with MissionRewardType.Gem; any other name pays coins.
/// </summary>
public enum MissionRewardType {
	Coin,
	Gem
}
