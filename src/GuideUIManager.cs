using UnityEngine;

/// <summary>
/// The first-play guide's overlay, driven by GuideManager: an input box, a timed lock, the talk
/// bubble, the pointing finger, the move arrow and the try-weapon offer. Tapping the talk or
/// accepting the offer finishes the step. Made at boot while the guide is unfinished, it stays
/// through the levels.
/// </summary>
public class GuideUIManager : MonoBehaviour {

	private static GuideUIManager instance;
	private GameObject box;
	private GameObject lockBox;
	private GameObject talk;
	private UILabel labelTalk;
	private UISprite spriteTalk;
	private GameObject mask;
	private GameObject finger;
	private GameObject fingerPosition;
	private GameObject fingerScale;
	private GameObject arrow;
	private GameObject tryWeapon;
	private UILabel labelTryWeapon;

	private void Awake() {
		instance = this;
		name = "GuideUIManager";
		DontDestroyOnLoad(this);
		box = GameTools.GetGameObject(gameObject, "Box");
		lockBox = GameTools.GetGameObject(gameObject, "Lock");
		talk = GameTools.GetGameObject(gameObject, "Talk");
		labelTalk = GameTools.GetComponent<UILabel>(gameObject, "Talk/Label_Text");
		spriteTalk = GameTools.GetComponent<UISprite>(gameObject, "Talk/Sprite_Talk");
		mask = GameTools.GetGameObject(gameObject, "Mask");
		finger = GameTools.GetGameObject(gameObject, "Item_Finger");
		fingerPosition = GameTools.GetGameObject(gameObject, GameConst.ITEM_FINGER_POSITION);
		fingerScale = GameTools.GetGameObject(gameObject, GameConst.ITEM_FINGER_SCALE);
		arrow = GameTools.GetGameObject(gameObject, "Arrow");
		tryWeapon = GameTools.GetGameObject(gameObject, "TryWeapon");
		labelTryWeapon = GameTools.GetComponent<UILabel>(gameObject, "TryWeapon/Label_Name");
		GameTools.SetButton(gameObject, "Talk", OnButtonTalk);
		GameTools.SetButton(gameObject, "TryWeapon/Button_OK", OnButtonTryWeapon);
		Hide();
		HideLock();
	}

	/// <summary>
	/// A new player's guide starts here; later restart points are started by the menu and the
	/// levels that they belong to.
	/// </summary>
	private void Start() {
		if (GuideManager.IsInStep(GuideManager.START_GAME)) {
			GuideManager.StepContinue();
		}
	}

	public static void ShowBox() {
		instance.box.SetActive(true);
	}

	public static void HideBox() {
		instance.box.SetActive(false);
	}

	/// <summary>
	/// With a time the lock lifts by itself after it; without, it waits for HideLock.
	/// </summary>
	public static void ShowLock(float time = 0) {
		instance.lockBox.SetActive(true);
		if (time > 0) {
			instance.Invoke("Unlock", time);
		}
	}

	public static void HideLock() {
		instance.lockBox.SetActive(false);
	}

	private void Unlock() {
		HideLock();
	}

	public static void ShowTalk() {
		int step = GuideManager.GetStep();
		instance.talk.SetActive(true);
		instance.spriteTalk.spriteName = "Talk_" + step;
		instance.labelTalk.text = GetTalkText(step);
	}

	/// <summary>
	/// The talks that GameConst writes out; the others are drawn on their sprite.
	/// </summary>
	private static string GetTalkText(int step) {
		switch (step) {
			case GuideManager.TALK_TRY_WEAPON:
				return GameConst.TEXT_TRY_WEAPON;
			case GuideManager.TALK_TRY_WEAPON1:
				return GameConst.TEXT_BUY_TRY_WEAPON;
			case GuideManager.TALK_ASSASSINATE_TARGET:
				return GameConst.TEXT_TARGET_SNIPER;
			default:
				return string.Empty;
		}
	}

	/// <summary>
	/// The finger of the given kind (tap, drag or press), with the dark mask round it when
	/// isMask.
	/// </summary>
	public static void ShowPoint(bool isMask, FingerType type) {
		instance.mask.SetActive(isMask);
		instance.finger.SetActive(type == FingerType.None);
		instance.fingerPosition.SetActive(type == FingerType.Position);
		instance.fingerScale.SetActive(type == FingerType.Scale);
	}

	public static void ShowArrow(bool isShow) {
		instance.arrow.SetActive(isShow);
	}

	public static void ShowTryWeapon() {
		instance.tryWeapon.SetActive(true);
		instance.labelTryWeapon.text = EquipmentManager.GetShowName(GuideManager.GetTryWeapon());
	}

	/// <summary>
	/// The same offer as a sale pop-up; closing it goes on with the step.
	/// </summary>
	public static void ShowSaleBuyWeapon() {
		GameObject sale = GameTools.Create("UI/" + GameConst.SALE_GUIDE_TRY_WEAPON, instance.gameObject);
		sale.name = GameConst.SALE_GUIDE_TRY_WEAPON;
		GameTools.GetComponent<UILabel>(sale, "Label_Name").text = EquipmentManager.GetShowName(GuideManager.GetTryWeapon());
		GameTools.SetButton(sale, "Button_OK", delegate {
			Destroy(sale);
			GuideManager.StepDone();
		});
	}

	/// <summary>
	/// Clears the overlay when a step is done; the lock stays, since the next step may hold it.
	/// </summary>
	public static void Hide() {
		instance.box.SetActive(false);
		instance.talk.SetActive(false);
		instance.mask.SetActive(false);
		instance.finger.SetActive(false);
		instance.fingerPosition.SetActive(false);
		instance.fingerScale.SetActive(false);
		instance.arrow.SetActive(false);
		instance.tryWeapon.SetActive(false);
	}

	private void OnButtonTalk() {
		GuideManager.StepDone();
	}

	private void OnButtonTryWeapon() {
		GuideManager.StepDone();
	}
}
