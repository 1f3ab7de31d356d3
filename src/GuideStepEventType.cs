/// <summary>
/// Names seven guide step events, valued 0 (Level1) to 6 (Boss1) in order.
/// </summary>
public enum GuideStepEventType {
	Level1,
	Sniper,
	Upgrade,
	HMG,
	Assassinate,
	Support,
	Boss1
}
