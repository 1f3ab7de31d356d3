using UnityEngine;

/// <summary>
/// VIP perks as RaldabexPayObserver.payParams 24-25 describe them: Sergeant gives stamina cap +5,
/// stamina 1.5 times as fast and rewards x2; Marshal cap +10, 3 times as fast and rewards x3.
/// </summary>
public class VIPManager {

	/// <summary>
	/// The multiple of level and daily sign-in rewards.
	/// </summary>
	public static int GetLevelGiftMultiple () {
		switch (SystemManager.GetPlayerData().vipType) {
		case VIPType.Marshal:
			return 3;
		case VIPType.Sergeant:
			return 2;
		}
		return 1;
	}

	public static int GetPowerMaxAdd () {
		switch (SystemManager.GetPlayerData().vipType) {
		case VIPType.Marshal:
			return 10;
		case VIPType.Sergeant:
			return 5;
		}
		return 0;
	}

	public static float GetPowerRecoverMultiple () {
		switch (SystemManager.GetPlayerData().vipType) {
		case VIPType.Marshal:
			return 3f;
		case VIPType.Sergeant:
			return 1.5f;
		}
		return 1f;
	}

	/// <summary>
	/// Buys a VIP rank through the billing SDK; nothing changes unless it is paid.
	/// </summary>
	public static void Buy (VIPType type) {
		RaldabexPayObserver.instance.Pay(type == VIPType.Marshal ? RaldabexPayObserver.PAY_IDS.VIP_MARSHAL : RaldabexPayObserver.PAY_IDS.VIP_SERGEANT, OnPayFinish);
	}

	private static void OnPayFinish (int index, bool result) {
		if (!result)
			return;
		PlayerData data = SystemManager.GetPlayerData();
		VIPType type = VIPType.Sergeant;
		if (index == (int)RaldabexPayObserver.PAY_IDS.VIP_MARSHAL) {
			type = VIPType.Marshal;
			data.isBoughtVIPMarshal = true;
			data.mainPanelSales.Remove(SaleType.Marshal);
			UmengManager.SaleEvent(SaleType.Marshal);
		} else {
			data.isBoughtVIPSergeant = true;
		}
		// A higher rank is kept when a lower one is bought later.
		if (type > data.vipType)
			data.vipType = type;
		TimerManager.UpdateTimer();
		SystemManager.UpdatePlayerData();
		SystemManager.UpdateSale();
	}
}
