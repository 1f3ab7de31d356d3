/*
 * Shows the equipment returned by EquipmentManager.GetUpgradeEquipment: its stats next to their
 * max-level values, its exp bar, its exp-card slots and the upgrade price. DoInit resolves the
 * child widgets and binds the buttons, and DoShow redraws everything through UpdateView. An
 * upgrade first records the starting level and bar value and calls EquipmentManager.UpgradeLevel.
 * When that succeeds, OnUpgradeFinish works out how many levels were gained and arms the per-frame
 * animation in Update. The animation sweeps the bar once per level and then either opens
 * Panel_UpgradeQuality or refreshes the view. UIManager.ShowBox stays on from the button press
 * until a failure or three seconds after the effect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PanelUpgradeLevel : PanelBasic
{
	private const string ICON = "Button_Equipment/Icon";
	private const string UPGRADE_LEVEL = "Items/Item_UpgradeLevel";
	private const string LABEL_INFO = "Info/Label";
	private const string QUALITY = "Info/Sprite_Quality";
	private const string LABEL_MAX = "Buttons/Label_MAX";
	private const string BUTTON_EQUIPMENT = "Button_Equipment";
	private const string BUTTON_UPGRADE = "Buttons/Button_Upgrade";
	private const string BUTTON_QUICK_ADD = "Buttons/Button_Qiack_Add";
	private const string BUTTON_MAX = "Info/Button_Max";
	private const string ICON_COIN = "Buttons/Icon_Coin";
	private const string LABEL_COIN = "Buttons/Icon_Coin/Label_Coin";
	private const string INFO_WEAPON = "Info/Info_Weapon";
	private const string INFO_ARMOR = "Info/Info_Armor";
	private const string NAME = "Info/Label_Name";
	private const string DAMAGE = "Info/Info_Weapon/Label_Damage";
	private const string CRITICAL_HIT = "Info/Info_Weapon/Label_CriticalHit";
	private const string RELOAD_TIME = "Info/Info_Weapon/Label_ReloadTime";
	private const string SCORE = "Info/Info_Weapon/Label_Score";
	private const string BULLET_COUNT = "Info/Info_Weapon/Label_BulletCount";
	private const string HP = "Info/Info_Armor/Label_HP";
	private const string MAX = "Label_Max";
	private const string LV = "Info/Label_Level";
	private const string EXP = "Info/Slider_Exp";
	private const string LABEL_EXPCARD_LARGE = "Labels_ExpCard/Label_Large_ExpCard";
	private const string LABEL_EXPCARD_MIDDLE = "Labels_ExpCard/Label_Middle_ExpCard";
	private const string LABEL_EXPCARD_SMALL = "Labels_ExpCard/Label_Small_ExpCard";
	private const string LABEL_PRICE_GENERAL = "Info/Button_Max/Label_Price_General";
	private const string LABEL_PRICE_BLACKBOX = "Info/Button_Max/Label_Price_BlackBox";
	private UISprite spriteUpgradeItem;
	private UISprite spriteButtonUpgrade;
	private UISprite spriteQuality;
	private UIButton buttonEquipment;
	private UILabel labelMAX;
	private UIButton buttonUpgrade;
	private UIButton buttonQuickAdd;
	private UIButton buttonMax;
	private UISprite spriteCoin;
	private GameObject infoWeapon;
	private GameObject infoArmor;
	private UILabel labelName;
	private UILabel labelDamage;
	private UILabel labelDamageMax;
	private UILabel labelCriticalHit;
	private UILabel labelCriticalHitMax;
	private UILabel labelReloadTime;
	private UILabel labelReloadTimeMax;
	private UILabel labelBulletCount;
	private UILabel labelBulletCountMax;
	private UILabel labelScore;
	private UILabel labelHP;
	private UILabel labelHPMax;
	private UILabel labelLv;
	private UILabel labelExpCardLarge;
	private UILabel labelExpCardMiddle;
	private UILabel labelExpCardSmall;
	private UILabel labelCoin;
	private UILabel labelPriceGeneral;
	private UILabel labelPriceBlackBox;
	private UISlider sliderExp;
	/// <summary>
	/// Holds GameConst.EXP_CARD_COUNT slots, filled in order in DoInit; UpdateView addresses them
	/// by position in the player's upgradeExpCards list.
	/// </summary>
	private List<ItemUpgradeLevel> itemsUpgrade = new List<ItemUpgradeLevel>();
	/// <summary>
	/// The level before the upgrade. OnUpgradeFinish subtracts it from the new level, and Update
	/// adds the segment count to it for the level label.
	/// </summary>
	private int markLevel;
	private Equipment currentEquipment;
	/// <summary>
	/// The bar value when the upgrade was pressed; the first animation segment starts from it.
	/// </summary>
	private float markValue;
	/// <summary>
	/// The bar fraction after the upgrade; the final animation segment ends on it.
	/// </summary>
	private float targetValue;
	private bool isUpdateExp;
	/// <summary>
	/// The number of levels gained, which is one less than the number of animation segments.
	/// </summary>
	private int showCount;
	/// <summary>
	/// Index of the animation segment in progress, from 0 to showCount.
	/// </summary>
	private int currentCount;
	/// <summary>
	/// Start time of the current segment; each segment runs for 1/8 of a second.
	/// </summary>
	private float markTime;
	/// <summary>
	/// Passed in by OnUpgradeFinish; decides where the animation hands off once it ends.
	/// </summary>
	private bool isCanUpgrade;

	public override void DoInit()
	{
		GameTools.SetButton(base.gameObject, "Button_Equipment", OnSelectEquipment);
		GameTools.SetButton(base.gameObject, "Buttons/Button_Upgrade", OnButtonUpgrade);
		GameTools.SetButton(base.gameObject, "Buttons/Button_Qiack_Add", OnButtonQuickAddExpCards);
		GameTools.SetButton(base.gameObject, "Info/Button_Max", OnButtonMax);
		GameTools.SetButton(base.gameObject, "Button_Call", RaldabexPayObserver.Call);
		buttonEquipment = GameTools.GetComponent<UIButton>(base.gameObject, "Button_Equipment");
		spriteQuality = GameTools.GetComponent<UISprite>(base.gameObject, "Info/Sprite_Quality");
		labelMAX = GameTools.GetComponent<UILabel>(base.gameObject, "Buttons/Label_MAX");
		buttonUpgrade = GameTools.GetComponent<UIButton>(base.gameObject, "Buttons/Button_Upgrade");
		buttonMax = GameTools.GetComponent<UIButton>(base.gameObject, "Info/Button_Max");
		buttonQuickAdd = GameTools.GetComponent<UIButton>(base.gameObject, "Buttons/Button_Qiack_Add");
		spriteCoin = GameTools.GetComponent<UISprite>(base.gameObject, "Buttons/Icon_Coin");
		labelCoin = GameTools.GetComponent<UILabel>(base.gameObject, "Buttons/Icon_Coin/Label_Coin");
		labelExpCardLarge = GameTools.GetComponent<UILabel>(base.gameObject, "Labels_ExpCard/Label_Large_ExpCard");
		labelExpCardMiddle = GameTools.GetComponent<UILabel>(base.gameObject, "Labels_ExpCard/Label_Middle_ExpCard");
		labelExpCardSmall = GameTools.GetComponent<UILabel>(base.gameObject, "Labels_ExpCard/Label_Small_ExpCard");
		labelPriceGeneral = GameTools.GetComponent<UILabel>(base.gameObject, "Info/Button_Max/Label_Price_General");
		labelPriceBlackBox = GameTools.GetComponent<UILabel>(base.gameObject, "Info/Button_Max/Label_Price_BlackBox");
		// Slot children are named Item_UpgradeLevel0, Item_UpgradeLevel1 and so on, and every slot
		// opens the exp-card panel when tapped.
		for (int i = 0; i < GameConst.EXP_CARD_COUNT; i++)
		{
			ItemUpgradeLevel itemUpgradeLevel = GameTools.GetComponent<ItemUpgradeLevel>(base.gameObject, "Items/Item_UpgradeLevel" + i);
			itemUpgradeLevel.Init(OnSelectExpCard);
			itemsUpgrade.Add(itemUpgradeLevel);
		}
		infoWeapon = base.transform.FindChild("Info/Info_Weapon").gameObject;
		infoArmor = base.transform.FindChild("Info/Info_Armor").gameObject;
		labelName = GameTools.GetComponent<UILabel>(base.gameObject, "Info/Label_Name");
		labelDamage = GameTools.GetComponent<UILabel>(base.gameObject, "Info/Info_Weapon/Label_Damage");
		// Each max value is a Label_Max child found under its stat label rather than from the
		// panel root.
		labelDamageMax = GameTools.GetComponent<UILabel>(labelDamage.gameObject, "Label_Max");
		labelCriticalHit = GameTools.GetComponent<UILabel>(base.gameObject, "Info/Info_Weapon/Label_CriticalHit");
		labelCriticalHitMax = GameTools.GetComponent<UILabel>(labelCriticalHit.gameObject, "Label_Max");
		labelReloadTime = GameTools.GetComponent<UILabel>(base.gameObject, "Info/Info_Weapon/Label_ReloadTime");
		labelReloadTimeMax = GameTools.GetComponent<UILabel>(labelReloadTime.gameObject, "Label_Max");
		labelScore = GameTools.GetComponent<UILabel>(base.gameObject, "Info/Info_Weapon/Label_Score");
		labelBulletCount = GameTools.GetComponent<UILabel>(base.gameObject, "Info/Info_Weapon/Label_BulletCount");
		labelBulletCountMax = GameTools.GetComponent<UILabel>(labelBulletCount.gameObject, "Label_Max");
		labelHP = GameTools.GetComponent<UILabel>(base.gameObject, "Info/Info_Armor/Label_HP");
		labelHPMax = GameTools.GetComponent<UILabel>(labelHP.gameObject, "Label_Max");
		labelLv = GameTools.GetComponent<UILabel>(base.gameObject, "Info/Label_Level");
		sliderExp = GameTools.GetComponent<UISlider>(base.gameObject, "Info/Slider_Exp");
	}

	/// <summary>
	/// Fraction of the exp to the next level already earned, from 0 to 1. For example, 30 exp against
	/// a 120-exp level gives 0.25.
	/// </summary>
	private float GetSliderValue()
	{
		Equipment upgradeEquipment = EquipmentManager.GetUpgradeEquipment();
		return GameTools.Int2Float(upgradeEquipment.exp) / GameTools.Int2Float(EquipmentManager.GetExpValue(upgradeEquipment.level + 1));
	}

	private int GetLevel()
	{
		return EquipmentManager.GetUpgradeEquipment().level;
	}

	public override void DoShow()
	{
		UpdateView();
	}

	public override void Back()
	{
		// Returns to the previous panel only when it was Ready, Equipment or Shop; any other
		// origin goes to the main panel.
		switch (UIManager.GetInstance().GetOldPanel())
		{
		case "Panel_Ready":
		case "Panel_Equipment":
		case "Panel_Shop":
			UIManager.GetInstance().BackPanel();
			break;
		default:
			UIManager.GetInstance().BackMainPanel();
			break;
		}
	}

	private void UpdateView(bool turnCamera = true)
	{
		Equipment upgradeEquipment = EquipmentManager.GetUpgradeEquipment();
		// The camera turns only when asked and only while the panel is active; refreshes after
		// upgrades or quick-add pass false.
		if (turnCamera && base.gameObject.activeSelf)
		{
			ShowModelManager.ChangeTurnCamera(upgradeEquipment);
		}
		currentEquipment = upgradeEquipment;
		// At max level, the upgrade, max, quick-add and coin widgets are hidden and the MAX label
		// is shown.
		bool isMaxLevel = upgradeEquipment.level >= GameConst.EQUIPMENT_LEVEL_MAX;
		spriteQuality.color = EquipmentManager.GetQualityColor((EquipmentQuality)upgradeEquipment.quality);
		labelMAX.gameObject.SetActive(isMaxLevel);
		buttonUpgrade.gameObject.SetActive(!isMaxLevel);
		buttonMax.gameObject.SetActive(!isMaxLevel);
		buttonQuickAdd.gameObject.SetActive(!isMaxLevel);
		spriteCoin.gameObject.SetActive(!isMaxLevel);
		ShowText(upgradeEquipment);
		// Every slot is emptied first and then refilled from the list, so leftover slots stay
		// blank; with 2 cards and 5 slots, slots 2 to 4 show null.
		for (int i = 0; i < GameConst.EXP_CARD_COUNT; i++)
		{
			itemsUpgrade[i].Show(null);
		}
		List<ExpCard> upgradeExpCards = SystemManager.GetPlayerData().upgradeExpCards;
		for (int j = 0; j < upgradeExpCards.Count; j++)
		{
			itemsUpgrade[j].Show(upgradeExpCards[j]);
		}
		labelCoin.text = EquipmentManager.GetUpgradePrice().ToString();
		labelExpCardLarge.text = EquipmentManager.GetExpCardCount(ExpCardType.Large).ToString();
		labelExpCardMiddle.text = EquipmentManager.GetExpCardCount(ExpCardType.Middle).ToString();
		labelExpCardSmall.text = EquipmentManager.GetExpCardCount(ExpCardType.Small).ToString();
		// Exactly one of the two price labels is visible, chosen by IsZiFeiXinXi.
		SetActive(labelPriceGeneral, !RaldabexPayObserver.IsZiFeiXinXi());
		SetActive(labelPriceBlackBox, RaldabexPayObserver.IsZiFeiXinXi());
	}

	private void ShowText(Equipment equipment)
	{
		labelName.text = EquipmentManager.GetShowName(equipment);
		// The level is shown 1-based, so stored level 0 displays as "1".
		labelLv.text = (GetLevel() + 1).ToString();
		sliderExp.value = GetSliderValue();
		// Weapon types fill the weapon panel and armor fills the HP panel; any other type leaves
		// both panels as they were.
		switch ((EquipmentType)equipment.type)
		{
		case EquipmentType.LightWeapon:
		case EquipmentType.HeavyWeapon:
		case EquipmentType.Sniper:
			labelDamage.text = EquipmentManager.GetWeaponDamage(equipment).ToString();
			// The max column asks for the same equipment index at GameConst.EQUIPMENT_LEVEL_MAX.
			labelDamageMax.text = EquipmentManager.GetWeaponDamage(equipment.index, GameConst.EQUIPMENT_LEVEL_MAX).ToString();
			labelCriticalHit.text = GameTools.FloatLimit2(EquipmentManager.GetWeaponCriticleHit(equipment)) + "%";
			labelCriticalHitMax.text = GameTools.FloatLimit2(EquipmentManager.GetWeaponCriticleHit(equipment.index, GameConst.EQUIPMENT_LEVEL_MAX)) + "%";
			labelReloadTime.text = GameTools.FloatLimit2(EquipmentManager.GetWeaponReloadTime(equipment)) + "s";
			labelReloadTimeMax.text = GameTools.FloatLimit2(EquipmentManager.GetWeaponReloadTime(equipment.index, GameConst.EQUIPMENT_LEVEL_MAX)) + "s";
			labelBulletCount.text = EquipmentManager.GetBulletCount(equipment).ToString();
			labelBulletCountMax.text = EquipmentManager.GetBulletCount(equipment).ToString();
			labelScore.text = GameTools.Float2Int(EquipmentManager.GetWeaponScore(equipment)) + "/" + EquipmentManager.GetWeaponScore(equipment.index, GameConst.EQUIPMENT_LEVEL_MAX);
			infoWeapon.SetActive(true);
			infoArmor.SetActive(false);
			break;
		case EquipmentType.Armor:
			labelHP.text = EquipmentManager.GetArmorHP(equipment).ToString();
			labelHPMax.text = EquipmentManager.GetArmorHP(equipment.index, GameConst.EQUIPMENT_LEVEL_MAX).ToString();
			infoArmor.SetActive(true);
			infoWeapon.SetActive(false);
			break;
		}
	}

	private void OnSelectEquipment()
	{
		GameConst.selectionType = SelectionType.All;
		UIManager.GetInstance().ShowPanel("Panel_SelectEquipment");
	}

	private void OnSelectExpCard()
	{
		// With no exp cards owned, only a short message appears; the panel stays closed and the
		// tutorial step is not advanced.
		if (SystemManager.GetPlayerData().expCards.Count <= 0)
		{
			UIManager.ShowMessageFly("缺少道具“经验牌”");
			return;
		}
		UIManager.GetInstance().ShowPanel("Panel_ExpCards");
		if (GuideManager.GetStep() == GuideManager.BUTTON_UPGRADE_ITEM)
		{
			GuideManager.StepDone(0f);
		}
	}

	private void OnButtonUpgrade()
	{
		// The box is hidden again either by the failure path in OnUpgradeFinish or by
		// HideBox_Invoke after the effect.
		UIManager.ShowBox(true);
		// OnUpgradeFinish later reads currentEquipment.level and subtracts this mark to get the
		// levels gained.
		markLevel = currentEquipment.level;
		markValue = sliderExp.value;
		EquipmentManager.UpgradeLevel(OnUpgradeFinish);
		if (GuideManager.GetStep() == GuideManager.BUTTON_UPGRADE_LEVEL)
		{
			GuideManager.StepDone(0f);
			UmengManager.GuideEvent(GuideEventType.Upgrade_Level);
		}
	}

	private void OnButtonQuickAddExpCards()
	{
		// The view is redrawn without a camera turn, and the message appears if no card landed in
		// the slots.
		EquipmentManager.QuickAddExpCards();
		UpdateView(false);
		if (SystemManager.GetPlayerData().upgradeExpCards.Count <= 0)
		{
			UIManager.ShowMessageFly("缺少道具“经验牌”");
		}
	}

	private void OnButtonMax()
	{
		// DoBuy receives the payment result, and only a successful result runs the max upgrade.
		RaldabexPayObserver.instance.Pay(RaldabexPayObserver.PAY_IDS.UPGRADE_MAX, DoBuy);
	}

	private void DoBuy(int index, bool result)
	{
		if (result)
		{
			EquipmentManager.UpgradeLevelAndQualityToMax(UpgradeLevelAndQualityToMaxResult);
		}
	}

	private void UpgradeLevelAndQualityToMaxResult()
	{
		CreateEffect();
		UpdateView(false);
	}

	private void Update()
	{
		if (isUpdateExp)
		{
			if (currentCount == 0)
			{
				// Segment 0 runs from markValue to targetValue when no level was gained, and to a
				// full bar otherwise. For example, starting at 0.6 and gaining 2 levels to end at
				// 0.3 gives 0.6 to 1, then 0 to 1, then 0 to 0.3.
				sliderExp.value = Mathf.Lerp(markValue, (showCount <= 0) ? targetValue : 1f, (Time.time - markTime) * 8f);
			}
			else if (currentCount > 0 && currentCount < showCount)
			{
				// Middle segments fill the whole bar, one for each level crossed in full.
				sliderExp.value = Mathf.Lerp(0f, 1f, (Time.time - markTime) * 8f);
			}
			else if (currentCount == showCount)
			{
				sliderExp.value = Mathf.Lerp(0f, targetValue, (Time.time - markTime) * 8f);
			}
			// Once a segment's 1/8 second has passed, the clock resets and the segment index moves
			// on.
			if ((Time.time - markTime) * 8f >= 1f)
			{
				markTime = Time.time;
				currentCount++;
				if (currentCount > showCount)
				{
					// All animation state is cleared before the hand-off, so the next upgrade
					// starts from a clean state.
					isUpdateExp = false;
					showCount = 0;
					currentCount = 0;
					if (isCanUpgrade)
					{
						UIManager.GetInstance().ShowPanel("Panel_UpgradeQuality");
					}
					else
					{
						UpdateView(false);
					}
				}
				else
				{
					// Shows the level reached so far; with markLevel 4, the label reads 6 after
					// the first segment.
					labelLv.text = (markLevel + currentCount + 1).ToString();
				}
			}
		}
	}

	private void OnUpgradeFinish(bool isCanUpgrade, bool isFinished)
	{
		if (isFinished)
		{
			// The animation is armed here, with targetValue taken from the equipment's exp after
			// the upgrade.
			showCount = currentEquipment.level - markLevel;
			markTime = Time.time;
			targetValue = GetSliderValue();
			isUpdateExp = true;
			CreateEffect();
			this.isCanUpgrade = isCanUpgrade;
		}
		else
		{
			// On failure, the box is hidden at once and no animation runs.
			UIManager.ShowBox(false);
		}
	}

	private void CreateEffect()
	{
		UIManager.ShowEffect(EffectType.Upgrade, buttonEquipment.gameObject, true);
		// The string must match the name of the method below; the box is cleared three seconds
		// after the effect starts.
		Invoke("HideBox_Invoke", 3f);
	}

	private void HideBox_Invoke()
	{
		UIManager.ShowBox(false);
	}

	public UISprite GetUpgradeItem()
	{
		// The sprite is looked up on the first call and cached for later calls.
		if (spriteUpgradeItem == null)
		{
			spriteUpgradeItem = GameTools.GetComponent<UISprite>(base.gameObject, "Item_Exp");
		}
		return spriteUpgradeItem;
	}

	public UISprite GetButtonUpgrade()
	{
		// The sprite is looked up on the first call and cached for later calls.
		if (spriteButtonUpgrade == null)
		{
			spriteButtonUpgrade = GameTools.GetComponent<UISprite>(base.gameObject, "Item_ButtonUpgrade");
		}
		return spriteButtonUpgrade;
	}
}
