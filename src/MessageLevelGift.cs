using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The gift box after a won level (prefab "Message_LevelGift"): six gifts are shown, opening the
/// box gives the one PropManager picked, and the paid take-all gives the other five too.
/// </summary>
public class MessageLevelGift : MonoBehaviour {

	private List<LevelGift> gifts;

	private void Awake() {
		gifts = PropManager.GetLevelGifts();
		for (int i = 0; i < gifts.Count; i++) {
			GameTools.GetComponent<UISprite>(gameObject, "Gifts/Gift" + i + "/Sprite_Icon").spriteName = PropManager.GetLevelSpriteName((LevelGiftType)gifts[i].type);
			GameTools.GetComponent<UILabel>(gameObject, "Gifts/Gift" + i + "/Label_Count").text = gifts[i].count.ToString();
		}
		GameTools.SetButton(gameObject, "Button_Open", OnButtonOpen);
		GameTools.SetButton(gameObject, "Button_GetAll", OnButtonGetAll);
		GameTools.SetButton(gameObject, "Button_Close", OnButtonClose);
	}

	private void OnButtonOpen() {
		for (int i = 0; i < gifts.Count; i++) {
			GameTools.GetGameObject(gameObject, "Gifts/Gift" + i + "/Sprite_Selected").SetActive(gifts[i].isSelected);
			if (gifts[i].isSelected) {
				PropManager.AddSelectedGift(gifts[i]);
			}
		}
		GameTools.GetGameObject(gameObject, "Button_Open").SetActive(false);
	}

	private void OnButtonGetAll() {
		RaldabexPayObserver.instance.Pay(RaldabexPayObserver.PAY_IDS.LEVEL_GIFT, OnPayFinish);
	}

	/// <summary>
	/// A paid take-all gives the gifts not yet taken; the picked one is given here first if the box
	/// was not opened.
	/// </summary>
	private void OnPayFinish(int index, bool result) {
		if (!result) {
			return;
		}
		if (GameTools.GetGameObject(gameObject, "Button_Open").activeSelf) {
			OnButtonOpen();
		}
		PropManager.AddAllLevelGift();
		Destroy(gameObject);
	}

	private void OnButtonClose() {
		Destroy(gameObject);
	}
}
