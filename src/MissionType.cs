/// <summary>
/// The row of GameConst's mission tables.
/// </summary>
public enum MissionType {
	WinLevel = 0,
	KillEndless = 1,
	UpgradeLevelWeapon = 2,
	UpgradeLevelArmor = 3,
	BuyGem = 4,
	GetGrenade = 5,
	GetBlood = 6,
	GetSupport = 7,
	GetWeapon = 8,
	UseGrenade = 10,
	Revive = 11,
	UseSupport = 12,
	UseBlood = 13,
	UpgradeQualityWeapon = 14
}
