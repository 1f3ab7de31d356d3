/// <summary>
/// The row of GameConst.weaponData.
/// </summary>
public enum WeaponType {
	/// <summary>
	/// Values count up from 0 in declaration order, matching each name's number; reordering or
	/// inserting members shifts every GameConst.weaponData row after it.
	/// </summary>
	Weapon0_M4,
	Weapon1_AK47,
	Weapon2_BaoFeng,
	Weapon3_M4Gold,
	Weapon4_SiShen,
	Weapon5_ZiDanFengBao,
	Weapon6_KuangBao,
	Weapon7_M16,
	Weapon8_DuFeng,
	Weapon9_HuiMieZhe,
	Weapon10_XueShi,
	Weapon11_X90,
	Weapon12_ShaLuZhiShou,
	Weapon13_ShaMoZhiWang,
	Weapon14_LieYing,
	Weapon15_HuoShe,
	Weapon16_JuRenZhiNu,
	Weapon17_SiWangZhiLun,
	Weapon18_YanJingShe,
	Weapon19_TaiTan,
	Weapon20_YingYan,
	Weapon21_AnShaZhe,
	Weapon22_ShenSheShou,
	Weapon23_SiGuang,
	/// <summary>
	/// Highest value, 24; the enum has 25 members.
	/// </summary>
	Weapon24_HuangLong
}
