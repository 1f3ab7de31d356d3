using UnityEngine;
using System;
using System.Reflection;

/// <summary>
/// Offers: builds a Sale for a SaleType from RaldabexPayObserver.payParams, opens its pop-up,
/// and gives its contents when the billing SDK answers paid.
/// </summary>
public class SaleManager {
	/// <summary>
	/// The offer that the Sale_Info pop-up shows; set before it is opened.
	/// </summary>
	public static Sale currentSale;
	private static Sale paying;

	/// <summary>
	/// The offer's pop-up; the VIP offer has its own.
	/// </summary>
	public static void Show (SaleType type) {
		if (type == SaleType.Marshal) {
			UIManager.ShowPopupVIP();
			return;
		}
		currentSale = GetSale(type);
		UIManager.GetInstance().ShowPopup(RaldabexPayObserver.IsZiFeiXinXi() ? GameConst.SALE_INFO_BLACKBOX : GameConst.SALE_INFO);
	}

	/// <summary>
	/// Contents as payParams describes them; the weapons come with the first purchase only.
	/// </summary>
	public static Sale GetSale (SaleType type) {
		Sale sale = new Sale();
		sale.type = type;
		// payParams prices are in fen.
		sale.price = GameTools.String2Int(RaldabexPayObserver.instance.payParams[(int)GetPayID(type)][1]) / 100f;
		switch (type) {
		case SaleType.First:
			SetContents(sale, 1000, 100, 0, 0, 0, 0, 0, 1);
			break;
		case SaleType.Supply:
			SetContents(sale, 0, 0, 0, 0, 0, 1, 1, 1);
			break;
		case SaleType.Exp:
			SetContents(sale, 0, 0, 2, 5, 20, 0, 0, 0);
			break;
		case SaleType.Prop:
			SetContents(sale, 0, 0, 0, 0, 0, 10, 3, 10);
			break;
		case SaleType.XinBingTeZhan:
			SetContents(sale, 5000, 0, 0, 0, 10, 3, 0, 0, 2);
			break;
		case SaleType.JuDuFengWang:
			SetContents(sale, 12000, 120, 0, 0, 10, 0, 0, 0, 8);
			break;
		case SaleType.HanBingShaShou:
			SetContents(sale, 25000, 250, 0, 0, 20, 0, 0, 0, 22);
			break;
		case SaleType.KuangBaoShaShou:
			SetContents(sale, 40000, 300, 0, 10, 0, 5, 0, 0, 6, 21);
			break;
		case SaleType.BingHuoZhanShen:
			SetContents(sale, 60000, 500, 0, 15, 0, 0, 0, 6, 4, 22);
			break;
		case SaleType.WuQingShaLu:
			SetContents(sale, 100000, 800, 10, 0, 0, 8, 3, 8, 23, 9);
			break;
		case SaleType.SiWangShiZhe:
			SetContents(sale, 200000, 1200, 20, 0, 0, 10, 5, 10, 17, 15, 24);
			if (!IsBought(type))
				sale.equipments.Add(EquipmentManager.GetArmor(4));
			break;
		}
		return sale;
	}

	private static void SetContents (Sale sale, int coin, int gem, int expLarge, int expMiddle, int expSmall, int grenade, int support, int blood, params int[] weapons) {
		sale.coin = coin;
		sale.gem = gem;
		sale.expLarge = expLarge;
		sale.expMiddle = expMiddle;
		sale.expSmall = expSmall;
		sale.grenade = grenade;
		sale.support = support;
		sale.blood = blood;
		if (IsBought(sale.type))
			return;
		foreach (int index in weapons)
			sale.equipments.Add(EquipmentManager.GetWeapon(index));
	}

	/// <summary>
	/// The first bundle not yet bought that holds this equipment, or null.
	/// </summary>
	public static Sale GetSale (Equipment equipment) {
		if (equipment.isGot)
			return null;
		foreach (string name in GameConst.saleData) {
			Sale sale = GetSale((SaleType)Enum.Parse(typeof(SaleType), name));
			if (sale.equipments.Contains(equipment))
				return sale;
		}
		return null;
	}

	/// <summary>
	/// With the bundle pop-up switch on, entering the store or shop offers the first bundle not
	/// yet bought.
	/// </summary>
	public static void ShowOnPanelChange () {
		if (!RaldabexPayObserver.IsLiBaoTanChuang())
			return;
		foreach (string name in GameConst.saleData) {
			SaleType type = (SaleType)Enum.Parse(typeof(SaleType), name);
			if (!IsBought(type)) {
				Show(type);
				return;
			}
		}
	}

	public static void Buy (Sale sale) {
		if (sale.type == SaleType.Marshal) {
			VIPManager.Buy(VIPType.Marshal);
			return;
		}
		// The SDK answers only the pay already open; another offer must not take its place.
		if (RaldabexPayObserver.isPaying)
			return;
		paying = sale;
		RaldabexPayObserver.instance.Pay(GetPayID(sale.type), OnPayFinish);
	}

	private static void OnPayFinish (int index, bool result) {
		if (!result)
			return;
		Sale sale = paying;
		SystemManager.AddCoin(sale.coin);
		SystemManager.AddGem(sale.gem);
		EquipmentManager.AddExpCard(ExpCardType.Large, sale.expLarge);
		EquipmentManager.AddExpCard(ExpCardType.Middle, sale.expMiddle);
		EquipmentManager.AddExpCard(ExpCardType.Small, sale.expSmall);
		PropManager.AddProp(PropType.Grenade, sale.grenade);
		PropManager.AddProp(PropType.Support, sale.support);
		PropManager.AddProp(PropType.Blood, sale.blood);
		AddHint(HintType.Coin, sale.coin);
		AddHint(HintType.Gem, sale.gem);
		AddHint(HintType.LargeExpCard, sale.expLarge);
		AddHint(HintType.MiddleExpCard, sale.expMiddle);
		AddHint(HintType.SmallExpCard, sale.expSmall);
		AddHint(HintType.Grenade, sale.grenade);
		AddHint(HintType.Support, sale.support);
		AddHint(HintType.Blood, sale.blood);
		foreach (Equipment equipment in sale.equipments) {
			equipment.isGot = true;
			equipment.isUnlock = true;
			equipment.isShowUnlock = true;
			SystemManager.AddHint(equipment);
		}
		FieldInfo flag = GetFlag(sale.type);
		if (flag != null)
			flag.SetValue(SystemManager.GetPlayerData(), true);
		SystemManager.GetPlayerData().mainPanelSales.Remove(sale.type);
		UIManager.ShowMessageHint();
		UmengManager.SaleEvent(sale.type);
		SystemManager.UpdateEquipments();
		SystemManager.UpdateSale();
	}

	private static void AddHint (HintType type, int count) {
		if (count > 0)
			SystemManager.AddHint(type, count);
	}

	/// <summary>
	/// A bundle's flag is PlayerData's "isBought" and its name; Exp and Prop have none.
	/// </summary>
	private static FieldInfo GetFlag (SaleType type) {
		return typeof(PlayerData).GetField("isBought" + (type == SaleType.Marshal ? "VIPMarshal" : type.ToString()));
	}

	public static bool IsBought (SaleType type) {
		FieldInfo flag = GetFlag(type);
		return flag != null && (bool)flag.GetValue(SystemManager.GetPlayerData());
	}

	private static RaldabexPayObserver.PAY_IDS GetPayID (SaleType type) {
		// The named bundles have their pay ids in GameConst.saleData's order.
		int index = Array.IndexOf(GameConst.saleData, type.ToString());
		if (index >= 0)
			return RaldabexPayObserver.PAY_IDS.SALE_XIN_BIN_TE_ZHAN + index;
		switch (type) {
		case SaleType.First:
			return RaldabexPayObserver.PAY_IDS.SALE_FIRST;
		case SaleType.Supply:
			return RaldabexPayObserver.PAY_IDS.SALE_SUPPLY;
		case SaleType.Exp:
			return RaldabexPayObserver.PAY_IDS.SALE_EXP;
		case SaleType.Prop:
			return RaldabexPayObserver.PAY_IDS.SALE_PROP;
		case SaleType.OneKeyMax:
			return RaldabexPayObserver.PAY_IDS.UPGRADE_MAX;
		case SaleType.AllLevelRewards:
			return RaldabexPayObserver.PAY_IDS.LEVEL_GIFT;
		}
		// SaleType.Marshal
		return RaldabexPayObserver.PAY_IDS.VIP_MARSHAL;
	}
}
