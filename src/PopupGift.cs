/*
 * Daily sign-in popup: each time it is enabled it wires its buttons and redraws every day from
 * GameConst.giftData, marking today and the days already taken. Get grants today's gift once per
 * day. Get All goes through the pay SDK and, when paid, grants the rest of the cycle and moves the
 * timeline day to the cycle's last day. Both paths end in SetGot, which marks the gift taken,
 * saves, shows the gathered hints and redraws.
 */
using UnityEngine;

/// <summary>
/// The daily sign-in: GameConst.giftData's days, today's gift claimed once a day, or every gift
/// left bought at once.
/// </summary>
public class PopupGift : MonoBehaviour {

	private void OnEnable() {
		GameTools.SetButton(gameObject, "Button_Get", OnButtonGet);
		GameTools.SetButton(gameObject, "Button_GetAll", OnButtonGetAll);
		GameTools.SetButton(gameObject, "Button_Close", Close);
		Show();
	}

	private int GetToday() {
		// Position in the cycle; for example, with a cycle of 7, timeline day 9 gives index 2.
		return DataManager.GetTimeLine().day % GameConst.GIFT_DAY_COUNT;
	}

	private void Show() {
		int today = GetToday();
		bool isGot = DataManager.GetTimeLine().isGotGift;
		for (int i = 0; i < GameConst.GIFT_DAY_COUNT; i++) {
			GameObject day = GameTools.GetGameObject(gameObject, "Days/Day" + i);
			Gift gift = new Gift();
			gift.type = GameTools.String2Int(GameConst.giftData[i, 0]);
			GameTools.GetComponent<UISprite>(day, "Sprite_Icon").spriteName = PropManager.GetGiftItemSpriteName(gift);
			GameTools.GetComponent<UILabel>(day, "Label_Count").text = "x" + GetCount(i);
			GameTools.GetGameObject(day, "Sprite_Today").SetActive(i == today);
			// Earlier days in the cycle always count as taken; today counts only once claimed.
			GameTools.GetGameObject(day, "Sprite_Got").SetActive(i < today || (i == today && isGot));
		}
		// Once today's gift is claimed, the single-claim button disappears until a new day resets
		// isGotGift.
		GameTools.GetGameObject(gameObject, "Button_Get").SetActive(!isGot);
		GameTools.GetComponent<UILabel>(gameObject, "Button_GetAll/Label").text = GameConst.TEXT_GIFT_GET;
	}

	/// <summary>
	/// VIP multiplies the sign-in gifts.
	/// </summary>
	private int GetCount(int day) {
		return GameTools.String2Int(GameConst.giftData[day, 1]) * VIPManager.GetLevelGiftMultiple();
	}

	/// <summary>
	/// The type codes are those of PropManager.GetGiftItemSpriteName: coin, gem, grenade, blood,
	/// support.
	/// </summary>
	private void AddGift(int day) {
		int count = GetCount(day);
		// A type code outside 0 to 4 grants nothing and adds no hint.
		switch (GameTools.String2Int(GameConst.giftData[day, 0])) {
		case 0:
			SystemManager.AddCoin(count);
			SystemManager.AddHint(HintType.Coin, count);
			break;
		case 1:
			SystemManager.AddGem(count);
			SystemManager.AddHint(HintType.Gem, count);
			break;
		case 2:
			PropManager.AddProp(PropType.Grenade, count);
			SystemManager.AddHint(HintType.Grenade, count);
			break;
		case 3:
			PropManager.AddProp(PropType.Blood, count);
			SystemManager.AddHint(HintType.Blood, count);
			break;
		case 4:
			PropManager.AddProp(PropType.Support, count);
			SystemManager.AddHint(HintType.Support, count);
			break;
		}
	}

	private void OnButtonGet() {
		if (DataManager.GetTimeLine().isGotGift) {
			return;
		}
		AddGift(GetToday());
		SetGot();
	}

	private void OnButtonGetAll() {
		RaldabexPayObserver.instance.Pay(RaldabexPayObserver.PAY_IDS.LOGIN_GIFT, OnPayFinish);
	}

	/// <summary>
	/// Every gift from today's (unless taken) to the last day; the next new day starts over.
	/// </summary>
	private void OnPayFinish(int index, bool result) {
		if (!result) {
			return;
		}
		int today = GetToday();
		// If today's gift was already claimed, the loop starts at tomorrow so today is not given
		// twice.
		for (int i = DataManager.GetTimeLine().isGotGift ? today + 1 : today; i < GameConst.GIFT_DAY_COUNT; i++) {
			AddGift(i);
		}
		// For example, with a cycle of 7 and today 2, day grows by 4, so day modulo 7 becomes 6,
		// the last slot.
		DataManager.GetTimeLine().day += GameConst.GIFT_DAY_COUNT - 1 - today;
		SetGot();
	}

	private void SetGot() {
		DataManager.GetTimeLine().isGotGift = true;
		GameConst.hasGotGift = true;
		DataManager.GetInstance().UpdateTime();
		UIManager.ShowMessageHint();
		SystemManager.UpdatePlayerData();
		Show();
	}

	private void Close() {
		gameObject.SetActive(false);
	}
}
