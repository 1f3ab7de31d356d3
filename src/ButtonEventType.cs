/// <summary>
/// Button event kinds, numbered from 0 in the order declared.
/// </summary>
public enum ButtonEventType {
	Main_General,
	Main_Endless,
	Main_PVP,
	Main_Equipment,
	Main_Shop,
	Main_Upgrade,
	Main_Mission,
	Main_Set,
	Main_Gift,
	Main_Gem,
	Ready_Play,
	Endless_Play,
	PK_Play
}
