using UnityEngine;

/// <summary>
/// The first-play guide's overlay, driven by GuideManager: an input box, a timed lock, the talk
/// bubble, the pointing finger, the move arrow and the try-weapon offers. Tapping the talk,
/// closing an offer or dragging under the drag finger finishes the step; the buttons that the
/// finger points at finish theirs. Made at boot while the guide is unfinished, it stays through
/// the levels.
/// </summary>
public class GuideUIManager : MonoBehaviour {

	private static GuideUIManager instance;
	private GameObject box;
	private GameObject lockBox;
	private GameObject talk;
	private UILabel labelTalk;
	private UISprite spriteTalk;
	private GameObject mask;
	private GameObject point;
	private GameObject finger;
	private GameObject fingerPosition;
	private GameObject fingerScale;
	private GameObject arrow;
	private GameObject tryWeapon;
	private string[] targets;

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
		point = GameTools.GetGameObject(gameObject, "Point");
		finger = GameTools.GetGameObject(point, "Item_Finger");
		fingerPosition = GameTools.GetGameObject(point, GameConst.ITEM_FINGER_POSITION);
		fingerScale = GameTools.GetGameObject(point, GameConst.ITEM_FINGER_SCALE);
		arrow = GameTools.GetGameObject(gameObject, "Arrow");
		tryWeapon = GameTools.GetGameObject(gameObject, "TryWeapon");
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

	/// <summary>
	/// A drag on the screen finishes a drag step (the view stays still while guiding).
	/// </summary>
	private void Update() {
		if (fingerPosition.activeInHierarchy && Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved) {
			GuideManager.StepDone();
		}
		PlaceFinger();
	}

	/// <summary>
	/// The finger stays the guide's own and sits where the first of its step's targets that shows
	/// is, so it follows the player from panel to panel and outlives a target that is rebuilt; it
	/// hides while none shows. While a level loads there is neither menu nor game panel.
	/// </summary>
	private void PlaceFinger() {
		if (targets == null || (!UIManager.GetInstance().gameObject.activeSelf && GameUIManager.GetInstance() == null)) {
			return;
		}
		Transform root = UIManager.GetInstance().gameObject.activeSelf ? UIManager.GetInstance().transform : GameUIManager.GetPanelGame().transform;
		foreach (string path in targets) {
			Transform target = root.FindChild(path);
			if (target != null && target.gameObject.activeInHierarchy) {
				point.SetActive(true);
				point.transform.position = target.position;
				return;
			}
		}
		point.SetActive(false);
	}

	/// <summary>
	/// What the finger points at in each step: paths under the UI root in the menus, under the
	/// game panel in a level, the first that shows. The drag steps point at no button.
	/// </summary>
	private static string[] GetTargets(int step) {
		switch (step) {
			case GuideManager.MODE_GENERAL0:
			case GuideManager.MODE_GENERAL1:
				return new string[] { "Panel_Main/Buttons_Mode/Button_Mode_General" };
			case GuideManager.BUTTON_MAP_PLAY:
				return new string[] { "Panel_Ready/Button_Play", "Panel_Map/Levels/Button_Level0" };
			case GuideManager.SHOOT:
			case GuideManager.HIT_ENEMY:
				return new string[] { "Button_Shoot" };
			case GuideManager.RELOAD:
				return new string[] { "Button_Reload" };
			case GuideManager.BLOOD:
				return new string[] { "Button_Blood" };
			case GuideManager.ARROW:
				return new string[] { "Button_Right" };
			case GuideManager.CHANGE_WEAPON:
				return new string[] { "Button_Weapon" };
			case GuideManager.BUTTON_SNIPER_BACK:
			case GuideManager.BUTTON_UPGRADE_BACK:
				return new string[] { "Panel_Top/Button_Back" };
			case GuideManager.MENU_UPGRADE_LEVEL:
				return new string[] { "Panel_Main/Buttons_Menu/Button_Upgrade" };
			case GuideManager.BUTTON_UPGRADE_ITEM:
				return new string[] { "Panel_UpgradeLevel/Items/Item_UpgradeLevel0" };
			case GuideManager.SELECT_EXPCARD:
				return new string[] { "Panel_ExpCards/Items/Items/" + GameTools.IndexToName(0) };
			case GuideManager.BUTTON_ACCEPT:
				return new string[] { "Panel_ExpCards/Button_OK" };
			case GuideManager.BUTTON_UPGRADE_LEVEL:
				return new string[] { "Panel_UpgradeLevel/Buttons/Button_Upgrade" };
			case GuideManager.GRENADE:
				return new string[] { "Button_Grenade" };
			case GuideManager.SUPPORT_SHOOT:
				return new string[] { "Button_Support" };
			default:
				return null;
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
	/// The finger of the given kind (tap, drag or press) on the step's target, with the dark mask
	/// round it when isMask.
	/// </summary>
	public static void ShowPoint(bool isMask, FingerType type) {
		instance.mask.SetActive(isMask);
		instance.finger.SetActive(type == FingerType.None);
		instance.fingerPosition.SetActive(type == FingerType.Position);
		instance.fingerScale.SetActive(type == FingerType.Scale);
		instance.targets = GetTargets(GuideManager.GetStep());
		instance.PlaceFinger();
	}

	public static void ShowArrow(bool isShow) {
		instance.arrow.SetActive(isShow);
	}

	public static void ShowTryWeapon() {
		Equipment weapon = GuideManager.GetTryWeapon();
		instance.tryWeapon.SetActive(true);
		GameTools.GetComponent<UILabel>(instance.tryWeapon, "Label_Name").text = EquipmentManager.GetShowName(weapon);
		GameTools.GetComponent<UISprite>(instance.tryWeapon, "Sprite_Icon").spriteName = EquipmentManager.GetSpriteName(weapon);
	}

	/// <summary>
	/// Instead of the trial, the bundle that holds the weapon is offered; bought or closed, the
	/// step goes on. A weapon already got has no offer.
	/// </summary>
	public static void ShowSaleBuyWeapon() {
		Sale sale = SaleManager.GetSale(GuideManager.GetTryWeapon());
		if (sale == null) {
			GuideManager.StepDone();
			return;
		}
		GameObject popup = GameTools.Create("UI/" + GameConst.SALE_GUIDE_TRY_WEAPON, instance.gameObject);
		popup.name = GameConst.SALE_GUIDE_TRY_WEAPON;
		GameTools.GetComponent<UILabel>(popup, "Label_Name").text = EquipmentManager.GetShowName(GuideManager.GetTryWeapon());
		GameTools.GetComponent<UILabel>(popup, "Label_Contents").text = SaleInfo.GetContents(sale);
		GameTools.GetComponent<UILabel>(popup, "Button_Buy/Label_Price").text = sale.price + GameConst.TEXT_RMB_UNIT;
		GameTools.SetButton(popup, "Button_Buy", delegate {
			SaleManager.Buy(sale);
			Destroy(popup);
			GuideManager.StepDone();
		});
		GameTools.SetButton(popup, "Button_Close", delegate {
			Destroy(popup);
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
		instance.targets = null;
		instance.point.SetActive(true);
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
