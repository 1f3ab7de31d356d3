/*
 * Keeps the player's prop, coin and gem balances in the saved player data and hands out level
 * gifts and reward packages. In-game use goes from UsePropIngame through GetProp and, when the
 * count is zero, BuyPropIngame, then to PlayerManager for the effect. Level gifts are a static
 * list that GetLevelGifts rebuilds and marks; AddSelectedGift and AddAllLevelGift then grant from
 * that same list, so GetLevelGifts must run first. Most grant paths end with
 * SystemManager.UpdatePlayerData to save the changed data.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Prop manager.
/// This is a important script to manager all props, currency, 10 times one gift
/// </summary>
public class PropManager
{
	/// <summary>
	/// Number of coin picks in a row after which the level-gift draw skips the coin range.
	/// </summary>
	const int GET_LEVEL_GIFT_COIN_CYCLE = 3;
	/// <summary>
	/// Only this reward type is handled by GetRewards; other types are ignored.
	/// </summary>
	const int REWARD_TYPE_PROP = 1;
	public const int REWARD_ID_GRENADE = 18;
	public const int REWARD_ID_BLOOD = 19;
	public const int REWARD_ID_SUPPORT = 20;
	public const int REWARD_ID_COIN = 24;
	public const int REWARD_ID_GEM = 25;

	public delegate void OnUsed (Equipment prop);
	/// <summary>
	/// A single static slot that each UsePropIngame call overwrites, so only the latest caller is
	/// notified.
	/// </summary>
	static OnUsed onUsed;

	/// <summary>
	/// The show500 gem count.
	/// 3 times show 500 diamondsst at least
	/// </summary>
	static int show500GemCount = 0;
	/// <summary>
	/// The is show500 gem.
	/// </summary>
	public static bool isShow500Gem = false;

	/// <summary>
	/// The show500 gem target.
	/// 3 ~ 5 times show 500 diamonds
	/// </summary>
	static int show500GemTarget = 3;

	//在游戏中使用道具
	static Equipment currentProp;

	/// <summary>
	/// Uses the prop in game. If the player has none, one is bought with diamonds; without enough diamonds nothing is used
	/// </summary>
	/// <param name="index">Index.</param>
	/// <param name="ou">Ou.</param>
	public static void UsePropIngame (PropType index, OnUsed ou)
	{
		// Saved before any early return, so a failed purchase still replaces the previous
		// callback.
		onUsed = ou;
		Equipment prop = GetProp (index);
		//计数器减少1个
		if (GameConst.mapType != MapType.PK) {
			if (prop.count > 0) {
				prop.count--;
			} else {
				// When BuyPropIngame returns false, nothing is used, counted or saved.
				if (!BuyPropIngame (prop)) {
					return;
				}
			}
		}

		//区分逻辑
		switch (index) {
		case PropType.Blood:
			// Heals half the configured maximum, e.g. playerHP 1000 adds 500.
			PlayerManager.GetInstance ().AddHP (GameConst.playerHP / 2f);
			StatisticsManager.UseBloodVial ();
			MissionManager.Check (MissionType.UseBlood);
			break;
		case PropType.Grenade:
			PlayerManager.GetInstance ().Grenade ();
			StatisticsManager.AddGrenadeCount ();
			MissionManager.Check (MissionType.UseGrenade);
			break;
		case PropType.Support:
			PlayerManager.GetInstance ().Support ();
			StatisticsManager.UseSupport ();
			MissionManager.Check (MissionType.UseSupport);
			break;
		}
		UmengManager.UseProp (index.ToString ());
		if (onUsed != null) {
			onUsed (prop);
		}
		// Saves the decremented count, or the reduced gem balance after a purchase.
		SystemManager.UpdatePlayerData ();
	}

	/// <summary>
	/// Buys the prop in game with diamonds. Returns false when the diamonds are not enough
	/// </summary>
	/// <param name="prop">Prop.</param>
	private static bool BuyPropIngame (Equipment prop)
	{
		// Starts true, so only the dialog branch reports failure; both the direct gem payment and
		// the pay request return true.
		bool hasPlenty = true;
		// The price is looked up twice, once to compare and once to deduct.
		if (SystemManager.GetGemCount () >= EquipmentManager.GetPriceOfBuyInGame (prop)) {
			SystemManager.MinusGem (EquipmentManager.GetPriceOfBuyInGame (prop));
		} else if (RaldabexPayObserver.IsDaiBiKongZhi ()) {
			RaldabexPayObserver.instance.Pay (RaldabexPayObserver.PAY_IDS.CHARGE_720_GEM, OnBuyCurrencyFinished);
		} else {
			UIManager.ShowAsk ("钻石不足,前往充值商店,以获得更多.", string.Empty, "确定", "取消", UIManager.ShowCurrencyShop, null);
			hasPlenty = false;
		}
		return hasPlenty;
	}

	//充值完成之类的过程
	private static void OnBuyCurrencyFinished (int index, bool result)
	{
		if (!result) {
			return;
		}
		string[,] data = GameConst.currencyData;
		// Builds a currency from row 7 of the currency table and only its value is used, added as
		// gems.
		Currency currency = new Currency (
			                    (CurrencyType)7,
			                    GameTools.String2Int (data [7, 0]),
			                    GameTools.String2Int (data [7, 1]),
			                    GameTools.String2Bool (data [7, 2])
		                    );
		SystemManager.AddGem (currency.value);
		SystemManager.UpdatePlayerData ();
	}

	//获取每种道具数量
	public static Equipment GetProp (PropType index)
	{
		// Linear search by index; returns null when the player data has no entry of that type.
		List<Equipment> props = SystemManager.GetPlayerData ().props;
		for (int i = 0; i < props.Count; i++) {
			if (props [i].index == (int)index) {
				return props [i];
			}
		}
		return null;
	}

	//各种途径增加道具
	public static void AddProp (PropType index, int count = 1)
	{
		// The prop must already exist in the player data, because GetProp's result is used
		// directly.
		GetProp (index).count += count;
		SystemManager.UpdatePlayerData ();
		switch (index) {
		case PropType.Grenade:
			MissionManager.Check (MissionType.GetGrenade, count);
			break;
		case PropType.Blood:
			MissionManager.Check (MissionType.GetBlood, count);
			break;
		case PropType.Support:
			MissionManager.Check (MissionType.GetSupport, count);
			break;
		}
	}

	/// <summary>
	/// Buys the currency in shop. 
	/// </summary>
	/// <param name="currency">Currency.</param>
	public static void BuyCurrency (Currency currency)
	{
		// Grants the currency at once with no payment step.
		OnBuyCurrencyFinish (currency);
	}

	//成功购买后反馈
	private static void OnBuyCurrencyFinish (Currency currency)
	{
		if (currency.isGem) {
			SystemManager.AddGem (currency.value);
			MissionManager.Check (MissionType.BuyGem, 1);
			SystemManager.AddHint (HintType.Gem, currency.value);
		} else {
			SystemManager.AddCoin (currency.value);
			SystemManager.AddHint (HintType.Coin, currency.value);
		}
		UIManager.ShowMessageHint ();
		UmengManager.CurrentyEvent (currency.index);
		SystemManager.UpdatePlayerData ();
	}

	/// <summary>
	/// Shared by GetLevelGifts, AddSelectedGift and AddAllLevelGift; it holds the list from the
	/// latest CreateLevelGifts call.
	/// </summary>
	static List<LevelGift> gifts = new List<LevelGift> ();

	///get gift
	public static List<LevelGift> GetLevelGifts ()
	{
		CreateLevelGifts ();
		// The enum value is compared with each gift's type, which CreateLevelGifts sets to its
		// index 0..5, so the enum order must match the table columns.
		int index = (int)RandomGiftType ();
		for (int i = 0; i < gifts.Count; i++) {
			if (gifts [i].type == index) {
				gifts [i].isSelected = true;
			}
		}
		return gifts;
	}

	///get one gift
	public static void AddSelectedGift (LevelGift gift)
	{
		// Granted alone; AddAllLevelGift later grants only the gifts not marked as selected.
		AddLevelGift (gift);
		MarkLevelGiftCount (gift);
		SystemManager.UpdatePlayerData ();
		SystemManager.AddHint (gift.hintType, gift.count);
		GameUIManager.ShowMessageHint ();
	}

	///creat gift list
	static void CreateLevelGifts ()
	{
		//show 500 diamond
		if (++show500GemCount >= show500GemTarget) {
			// Random.Range with ints excludes the maximum, so the target moves 2 or 3 calls ahead.
			// E.g. target 3: calls 1 and 2 give false, call 3 gives true and the next target is 5
			// or 6.
			show500GemTarget += Random.Range (2, 4);
			isShow500Gem = true;
		} else {
			isShow500Gem = false;
		}

		gifts = new List<LevelGift> ();
		for (int i = 0; i < 6; i++) {
			// Row 0 holds cumulative thresholds, row 1 the base count (scaled by the VIP multiple)
			// and row 3 the hint type.
			gifts.Add (new LevelGift (
				i,
				GameTools.String2Float (GameConst.levelGiftData [0, i]),
				GameTools.String2Int (GameConst.levelGiftData [1, i]) * VIPManager.GetLevelGiftMultiple (),
				(HintType)GameTools.String2Int (GameConst.levelGiftData [3, i])
			));
		}
		if (isShow500Gem) {
			// The last gift is the gem slot in the draw order below, and its count is replaced
			// with 500.
			gifts [gifts.Count - 1].count = 500;
		}
	}

	///which type of gift random get
	static LevelGiftType RandomGiftType ()
	{
		LevelGiftType type = LevelGiftType.Coin;
		int random;
		if (SystemManager.GetPlayerData ().levelGiftCoinSerialCount >= GET_LEVEL_GIFT_COIN_CYCLE) {
			// After a coin streak, the draw starts at the coin threshold, so coin cannot be
			// picked.
			random = Random.Range (gifts [0].probability, 100);
		} else {
			random = Random.Range (0, 100);
		}
		//削减看到500钻石的机会
		if (isShow500Gem) {
			// Replaces the earlier draw and stays below the gem threshold, so the 500-gem gift is
			// shown but not picked.
			random = Random.Range (gifts [0].probability, gifts [4].probability);
		}
		// Thresholds are exclusive upper bounds. E.g. 40, 60, 75, 85, 95, 100 and a draw of 70
		// gives Grenade; a value above every range keeps the Coin default.
		if (random >= 0 && random < gifts [0].probability) {
			type = LevelGiftType.Coin;
		} else if (random >= gifts [0].probability && random < gifts [1].probability) {
			type = LevelGiftType.MiddleExpCard;
		} else if (random >= gifts [1].probability && random < gifts [2].probability) {
			type = LevelGiftType.Grenade;
		} else if (random >= gifts [2].probability && random < gifts [3].probability) {
			type = LevelGiftType.Blood;
		} else if (random >= gifts [3].probability && random < gifts [4].probability) {
			type = LevelGiftType.Support;
		} else if (random >= gifts [4].probability && random < gifts [5].probability) {
			type = LevelGiftType.Gem;
		}
		return type;
	}

	///add all gifts
	public static void AddAllLevelGift ()
	{
		// The gift marked in GetLevelGifts is skipped here.
		for (int i = 0; i < gifts.Count; i++) {
			if (!gifts [i].isSelected) {
				AddLevelGift (gifts [i]);
			}
		}
		SystemManager.UpdatePlayerData ();
		// The hint amounts are fixed numbers; only the gem hint follows the 500-gem flag, and none
		// are read from the gift list.
		SystemManager.AddHint (HintType.Coin, 60);
		SystemManager.AddHint (HintType.Gem, isShow500Gem ? 500 : 40);
		SystemManager.AddHint (HintType.MiddleExpCard, 2, 1);
		SystemManager.AddHint (HintType.Blood, 1, 1);
		SystemManager.AddHint (HintType.Support, 1, 1);
		SystemManager.AddHint (HintType.Grenade, 1, 1);
		GameUIManager.ShowMessageHint ();
		UmengManager.SaleEvent (SaleType.AllLevelRewards);
	}

	///add gift
	static void AddLevelGift (LevelGift gift)
	{
		// Types follow the level-gift table order 0..5; AddProp also saves and runs a mission
		// check for each prop.
		switch (gift.type) {
		case 0:
			SystemManager.AddCoin (gift.count);
			break;
		case 1:
			EquipmentManager.AddExpCard (ExpCardType.Middle, gift.count);
			break;
		case 2:
			AddProp (PropType.Grenade, gift.count);
			break;
		case 3:
			AddProp (PropType.Blood, gift.count);
			break;
		case 4:
			AddProp (PropType.Support, gift.count);
			break;
		case 5:
			SystemManager.AddGem (gift.count);
			break;
		}
	}

	/// <summary>
	/// Marks the level gift count.
	/// </summary>
	/// <param name="gift">Gift.</param>
	static void MarkLevelGiftCount (LevelGift gift)
	{
		// Counts consecutive coin picks, which RandomGiftType compares with
		// GET_LEVEL_GIFT_COIN_CYCLE; any other pick resets the count.
		if (gift.type == 0) {
			SystemManager.GetPlayerData ().levelGiftCoinSerialCount++;
		} else {
			SystemManager.GetPlayerData ().levelGiftCoinSerialCount = 0;
		}
	}
	
	/// <summary>
	/// Gets the rewards.
	/// </summary>
	/// <param name="type">Type.</param>
	/// <param name="itemID">Item I.</param>
	/// <param name="count">Count.</param>
	private static void GetRewards (int type, int itemID, int count)
	{
		switch (type) {
		case REWARD_TYPE_PROP:
			// Item ids not listed here are ignored silently.
			switch (itemID) {
			case REWARD_ID_GRENADE:
				AddProp (PropType.Grenade, count);
				break;
			case REWARD_ID_BLOOD:
				AddProp (PropType.Blood, count);
				break;
			case REWARD_ID_SUPPORT:
				AddProp (PropType.Support, count);
				break;
			case REWARD_ID_COIN:
				SystemManager.AddCoin (count);
				break;
			case REWARD_ID_GEM:
				SystemManager.AddGem (count);
				break;
			}
			break;
		}
	}

	///创建一个整理过的字典奖励包礼物.
	public static void AddRewards (List<RewardsData> data)
	{
		for (int i = 0; i < data.Count; i++) {
			GetRewards (data [i].types, data [i].itemid, data [i].num);
		}
		// Saved once after the whole list, although each AddProp call also saves.
		SystemManager.UpdatePlayerData ();
	}

	#region gift about ui esay to get item
	public static string GetGiftItemSpriteName (Gift gift)
	{
		string spriteName = string.Empty;
		// This numbering differs from the level-gift types: here 1 is the gem. Unlisted types
		// return an empty name.
		switch (gift.type) {
		case 0:
			spriteName = "Item_Coin";
			break;
		case 1:
			spriteName = "Item_Gem";
			break;
		case 2:
			spriteName = "Item_Grenade";
			break;
		case 3:
			spriteName = "Item_Blood";
			break;
		case 4:
			spriteName = "Item_Support";
			break;
		}
		return spriteName;
	}

	///due to sprite name different from level gift content
	public static string GetLevelSpriteName (LevelGiftType type)
	{
		string spriteName = string.Empty;
		switch (type) {
		case LevelGiftType.Coin:
			spriteName = "Item_Coin";
			break;
		case LevelGiftType.MiddleExpCard:
			// The middle exp card uses a sprite name without the Item_ prefix.
			spriteName = "Exp";
			break;
		case LevelGiftType.Grenade:
			spriteName = "Item_Grenade";
			break;
		case LevelGiftType.Blood:
			spriteName = "Item_Blood";
			break;
		case LevelGiftType.Support:
			spriteName = "Item_Support";
			break;
		case LevelGiftType.Gem:
			spriteName = "Item_Gem";
			break;
		}
		return spriteName;
	}
	#endregion

	//buy power and others
	public static bool BuyPower ()
	{
		bool isSuccessful = false;
		// Power costs a fixed 50 gems.
		if (SystemManager.GetGemCount () >= 50) {
			SystemManager.MinusGem (50);
			SystemManager.BuyPowerCompleted ();
			isSuccessful = true;
			SystemManager.UpdatePlayerData ();
			UmengManager.BuyEvent (OtherEventType.Power.ToString ());
		} else if (RaldabexPayObserver.IsDaiBiKongZhi ()) {
			// Returns false here even if the pay request later succeeds; that callback only adds
			// gems and does not buy the power.
			RaldabexPayObserver.instance.Pay (RaldabexPayObserver.PAY_IDS.CHARGE_720_GEM, OnBuyCurrencyFinished);
		} else {
			UIManager.ShowAsk ("钻石不足,前往充值商店,以获得更多.", string.Empty, "确定", "取消", UIManager.ShowCurrencyShop, null);
			isSuccessful = false;
		}
		return isSuccessful;
	}

	public static bool IsHaveExpcards ()
	{
		// True when any exp card of any size is held.
		return SystemManager.GetPlayerData ().expCards.Count > 0;
	}

	public static void GetRedeemGifts ()
	{
		// 5 ExpCard, 100 Gem, 2 Prop.
		EquipmentManager.AddExpCard (ExpCardType.Small, 5);
		SystemManager.AddGem (100);
		AddProp (PropType.Grenade, 2);
		AddProp (PropType.Support, 2);
		AddProp (PropType.Blood, 2);

		// The hints repeat the amounts granted above, so both sets must be changed together.
		SystemManager.AddHint (HintType.SmallExpCard, 5);
		SystemManager.AddHint (HintType.Gem, 100);
		SystemManager.AddHint (HintType.Grenade, 2);
		SystemManager.AddHint (HintType.Support, 2);
		SystemManager.AddHint (HintType.Blood, 2);
		UIManager.ShowMessageHint ();
		SystemManager.UpdatePlayerData ();
	}
}
