/// <summary>
/// Names eight guide events, valued 0 (First_Mode_General) to 7 (Support) in order.
/// </summary>
public enum GuideEventType {
	First_Mode_General,
	First_Play,
	Reload,
	Use_Sniper,
	Change_Sniper,
	Upgrade_Level,
	HMG,
	Support
}
