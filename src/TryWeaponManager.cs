/// <summary>
/// Weapon trial: on its try level the player fights with a strong weapon lent for it. The first
/// trial (煌龙) is on SCENE_INDEX_TRY_WEAPON0, the second on SCENE_INDEX_TRY_WEAPON1;
/// PlayerData.tryWeaponStep tells which trial is next; the offer after a trial moves it on.
/// </summary>
public class TryWeaponManager {

	/// <summary>
	/// levelID stays that of the last map level chosen, so endless and PK have no trial.
	/// </summary>
	public static bool IsTry() {
		if (GameConst.mapType == MapType.Endless || GameConst.mapType == MapType.PK) {
			return false;
		}
		int step = SystemManager.GetPlayerData().tryWeaponStep;
		return (step == GameConst.TRY_WEAPON_STEP0 && GameConst.levelID == GameConst.SCENE_INDEX_TRY_WEAPON0)
			|| (step == GameConst.TRY_WEAPON_STEP1 && GameConst.levelID == GameConst.SCENE_INDEX_TRY_WEAPON1);
	}

	public static Equipment GetWeapon() {
		bool isFirst = SystemManager.GetPlayerData().tryWeaponStep == GameConst.TRY_WEAPON_STEP0;
		return EquipmentManager.GetWeapon(isFirst ? GameConst.TRY_WEAPON_INDEX0 : GameConst.TRY_WEAPON_INDEX1);
	}

	/// <summary>
	/// The offer before the level, or after it (isEnd) the invitation to buy.
	/// </summary>
	public static string GetTalkText(bool isEnd) {
		if (SystemManager.GetPlayerData().tryWeaponStep == GameConst.TRY_WEAPON_STEP0) {
			return isEnd ? GameConst.TRY_WEAPON_END_TALK0 : GameConst.TRY_WEAPON_START_TALK0;
		}
		return isEnd ? GameConst.TRY_WEAPON_END_TALK1 : GameConst.TRY_WEAPON_START_TALK1;
	}

	/// <summary>
	/// The weapon just tried: the bundle that holds it, else the shop on it. Then the next trial.
	/// </summary>
	public static void ShowSale() {
		Equipment weapon = GetWeapon();
		Sale sale = SaleManager.GetSale(weapon);
		if (sale != null) {
			SaleManager.Show(sale.type);
		} else {
			GameConst.equipmentType = (EquipmentType)weapon.type;
			GameConst.shopEquipment = weapon;
			UIManager.GetInstance().ShowPanel(GameConst.PANEL_SHOP);
		}
		SystemManager.GetPlayerData().tryWeaponStep++;
		SystemManager.UpdatePlayerData();
	}
}
