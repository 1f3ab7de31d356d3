/*
 * Shop panel that lists every weapon, armor and prop from player data as shop items in five grids
 * by type, with tabs showing one grid, and a detail pane for the chosen equipment with stats,
 * price, rating, 3D model and action buttons. DoInit resolves the UI, wires buttons and tabs,
 * subscribes UpdateInfo to equipment updates and builds the items once. selectedEquipment is the
 * shared state: ShowInfo sets it, the button handlers act on it and UpdateInfo redraws it. DoShow
 * switches to the tab in GameConst.equipmentType and shows GameConst.shopEquipment once if set;
 * equip and upgrade set GameConst.selectionType before handing the selection to EquipmentManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class PanelShop : PanelBasic
{
    private const string INFO_WEAPON = "Infos/Info_Weapon";
    private const string INFO_ARMOR = "Infos/Info_Armor";
    private const string INFO_PROP = "Infos/Info_Prop";
    private const string INFO_SALE = "Infos/Info_Sale";
    private const string NAME = "Infos/Label_Name";
    private const string DAMAGE = "Infos/Info_Weapon/Label_Damage";
    private const string CRITICAL_HIT = "Infos/Info_Weapon/Label_CriticalHit";
    private const string RELOAD_TIME = "Infos/Info_Weapon/Label_ReloadTime";
    private const string SCORE = "Infos/Label_Score";
    private const string BULLET_COUNT = "Infos/Info_Weapon/Label_BulletCount";
    private const string HP = "Infos/Info_Armor/Label_HP";
    private const string TEXT = "Infos/Info_Prop/Label_Text";
    private const string INFO = "Infos/Info_Sale/Label_Text";

    /// <summary>
    /// Child name looked up under each stat label, so every stat label carries its own max-level
    /// label beneath it.
    /// </summary>
    private const string MAX = "Label_Max";
    /// <summary>
    /// Looked up under two parents: the buy button for the purchase price and parentUnlock for the
    /// unlock price.
    /// </summary>
    private const string PRICE = "Label_Price";
    private const string UNLOCK_CONDITION = "Infos/Label_UnlockCondition";

    private const string BUTTON_BUY = "Infos/Button_Buy";
    private const string BUTTON_EQUIP = "Infos/Button_Equip";
    private const string BUTTON_UPGRADE = "Infos/Button_Upgrade";
    /// <summary>
    /// Resolved relative to parentUnlock, unlike the other button paths, which start at the panel
    /// root.
    /// </summary>
    private const string BUTTON_UNLOCK = "Button_Unlock";
    private const string BUTTON_SALE = "Button_Sale";
    private const string BUTTON_SERVICE = "Infos/Button_Service";

    private const string UNITE = "Sprite_Unit";
    private const string RATING = "Infos/Sprite_Rating";

    private const string ROOT_LIGHT_WEAPON = "Items/Items_LightWeapon";
    private const string ROOT_HEAVY_WEAPON = "Items/Items_HeavyWeapon";
    private const string ROOT_SNIPER = "Items/Items_Sniper";
    private const string ROOT_ARMOR = "Items/Items_Armor";
    private const string ROOT_PROP = "Items/Items_Prop";

    private const string TOGGLE_LIGHT_WEAPON = "Buttons/Toggle_LightWeapon";
    private const string TOGGLE_HEAVY_WEAPON = "Buttons/Toggle_HeavyWeapon";
    private const string TOGGLE_SNIPER = "Buttons/Toggle_Sniper";
    private const string TOGGLE_ARMOR = "Buttons/Toggle_Armor";
    private const string TOGGLE_PROP = "Buttons/Toggle_Prop";
    private const string TOGGLE_SALE = "Buttons/Toggle_Sale";

    private const string TEXTURE_MODEL = "Texture_Show";
    private const string PARENT_UNLOCK = "Infos/Parent_Unlock";

    private GameObject infoWeapon;
    private GameObject infoArmor;
    private GameObject infoProp;
    private GameObject infoSale;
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
    private UILabel labelText;
    private UILabel labelPrice;
    private UILabel labelUnlockPrice;
    private UILabel labelUnlockCondition;

    private UIButton buttonBuy;
    private UIButton buttonEquip;
    private UIButton buttonUpgrade;
    private UIButton buttonSale;

    private UISprite spriteUnit;
    private UISprite spriteRating;

    private UIGrid rootLightWeapon;
    private UIGrid rootHeavyWeapon;
    private UIGrid rootSniper;
    private UIGrid rootArmor;
    private UIGrid rootProp;

    private UIToggle toggleLightWeapon;
    private UIToggle toggleHeavyWeapon;
    private UIToggle toggleSniper;
    private UIToggle toggleArmor;
    private UIToggle toggleProp;

    private UITexture textureModel;
    private GameObject parentUnlock;

    /// <summary>
    /// Equipment shown in the detail pane and acted on by every button; it is null when the active
    /// tab has no items.
    /// </summary>
    private Equipment selectedEquipment;
    /// <summary>
    /// The sale SaleManager returns for selectedEquipment, refreshed in each ShowInfo; the Sale
    /// button is shown only while this is not null.
    /// </summary>
    private Sale selectedSale;

    public override void DoInit()
    {
        parentUnlock = transform.FindChild(PARENT_UNLOCK).gameObject;
        infoWeapon = transform.FindChild(INFO_WEAPON).gameObject;
        infoArmor = transform.FindChild(INFO_ARMOR).gameObject;
        infoProp = transform.FindChild(INFO_PROP).gameObject;
        infoSale = transform.FindChild(INFO_SALE).gameObject;
        labelName = GameTools.GetComponent<UILabel>(this.gameObject, NAME);
        labelDamage = GameTools.GetComponent<UILabel>(this.gameObject, DAMAGE);
        // Each max label is found under its stat label, so the stat label must be resolved first.
        labelDamageMax = GameTools.GetComponent<UILabel>(labelDamage.gameObject, MAX);
        labelCriticalHit = GameTools.GetComponent<UILabel>(this.gameObject, CRITICAL_HIT);
        labelCriticalHitMax = GameTools.GetComponent<UILabel>(labelCriticalHit.gameObject, MAX);
        labelReloadTime = GameTools.GetComponent<UILabel>(this.gameObject, RELOAD_TIME);
        labelReloadTimeMax = GameTools.GetComponent<UILabel>(labelReloadTime.gameObject, MAX);
        labelScore = GameTools.GetComponent<UILabel>(this.gameObject, SCORE);
        labelBulletCount = GameTools.GetComponent<UILabel>(this.gameObject, BULLET_COUNT);
        labelBulletCountMax = GameTools.GetComponent<UILabel>(labelBulletCount.gameObject, MAX);
        labelHP = GameTools.GetComponent<UILabel>(this.gameObject, HP);
        labelHPMax = GameTools.GetComponent<UILabel>(labelHP.gameObject, MAX);
        labelText = GameTools.GetComponent<UILabel>(this.gameObject, TEXT);

        buttonBuy = GameTools.GetComponent<UIButton>(this.gameObject, BUTTON_BUY);
        buttonEquip = GameTools.GetComponent<UIButton>(this.gameObject, BUTTON_EQUIP);
        buttonUpgrade = GameTools.GetComponent<UIButton>(this.gameObject, BUTTON_UPGRADE);
        buttonSale = GameTools.GetComponent<UIButton>(this.gameObject, BUTTON_SALE);

        spriteUnit = GameTools.GetComponent<UISprite>(buttonBuy.gameObject, UNITE);
        spriteRating = GameTools.GetComponent<UISprite>(this.gameObject, RATING);
        labelPrice = GameTools.GetComponent<UILabel>(buttonBuy.gameObject, PRICE);
        labelUnlockPrice = GameTools.GetComponent<UILabel>(parentUnlock.gameObject, PRICE);
        labelUnlockCondition = GameTools.GetComponent<UILabel>(this.gameObject, UNLOCK_CONDITION);

        GameTools.SetButton(this.gameObject, BUTTON_BUY, OnButtonBuy);
        GameTools.SetButton(this.gameObject, BUTTON_EQUIP, OnButtonEquip);
        GameTools.SetButton(this.gameObject, BUTTON_UPGRADE, OnButtonUpgrade);
        GameTools.SetButton(parentUnlock.gameObject, BUTTON_UNLOCK, OnButtonUnlock);
        GameTools.SetButton(this.gameObject, BUTTON_SALE, OnButtonSale);
        GameTools.SetButton(this.gameObject, "Button_Call", RaldabexPayObserver.Call);

        rootLightWeapon = GameTools.GetComponent<UIGrid>(this.gameObject, ROOT_LIGHT_WEAPON);
        rootHeavyWeapon = GameTools.GetComponent<UIGrid>(this.gameObject, ROOT_HEAVY_WEAPON);
        rootSniper = GameTools.GetComponent<UIGrid>(this.gameObject, ROOT_SNIPER);
        rootArmor = GameTools.GetComponent<UIGrid>(this.gameObject, ROOT_ARMOR);
        rootProp = GameTools.GetComponent<UIGrid>(this.gameObject, ROOT_PROP);

        toggleLightWeapon = GameTools.GetToggle(this.gameObject, TOGGLE_LIGHT_WEAPON, OnToggleChange);
        // Marks the light weapon tab as the one checked at start.
        toggleLightWeapon.startsActive = true;
        toggleHeavyWeapon = GameTools.GetToggle(this.gameObject, TOGGLE_HEAVY_WEAPON, OnToggleChange);
        toggleSniper = GameTools.GetToggle(this.gameObject, TOGGLE_SNIPER, OnToggleChange);
        toggleArmor = GameTools.GetToggle(this.gameObject, TOGGLE_ARMOR, OnToggleChange);
        toggleProp = GameTools.GetToggle(this.gameObject, TOGGLE_PROP, OnToggleChange);

        textureModel = GameTools.GetComponent<UITexture>(this.gameObject, TEXTURE_MODEL);

        // UpdateInfo redraws the detail pane for the current selection on equipment changes; the
        // grid items themselves are built only here.
        SystemManager.GetInstance().onUpdateEquipments += UpdateInfo;
        CreateItems();
    }

    public override void DoShow()
    {
        ChangePage();
        // shopEquipment is a one-shot request: it is shown and cleared, so the next DoShow without
        // a new request keeps the previous selection and only refreshes its model. ShowInfo runs
        // after ChangePage, so the requested equipment is what stays in the pane.
        if (GameConst.shopEquipment != null)
        {
            ShowInfo(GameConst.shopEquipment);
            GameConst.shopEquipment = null;
        }
        else if (selectedEquipment != null)
        {
            ShowModel(selectedEquipment);
        }
        SaleManager.ShowOnPanelChange();
    }

    private void ChangePage()
    {
        toggleLightWeapon.value = GameConst.equipmentType == EquipmentType.LightWeapon;
        toggleHeavyWeapon.value = GameConst.equipmentType == EquipmentType.HeavyWeapon;
        toggleSniper.value = GameConst.equipmentType == EquipmentType.Sniper;
        toggleArmor.value = GameConst.equipmentType == EquipmentType.Armor;
        // Unlike the equipment selection panel, props have their own tab here.
        toggleProp.value = GameConst.equipmentType == EquipmentType.Prop;
    }

    public override void Back()
    {
        UIManager.GetInstance().BackPanel();
    }

    /// <summary>
    /// One item is created for every equipment in player data, with no filter on got or unlock
    /// state, so locked and unowned entries appear too and the detail pane decides which actions
    /// apply.
    /// </summary>
    private void CreateItems()
    {
        List<Equipment> weapons = SystemManager.GetPlayerData().weapons;
        List<Equipment> armors = SystemManager.GetPlayerData().armors;
        List<Equipment> props = SystemManager.GetPlayerData().props;

        for (int i = 0; i < weapons.Count; i++)
        {
            ItemShop item = (ItemShop)UIManager.GetInstance().LoadItem("Item_Shop", GetRoot(weapons[i]));
            item.Init(weapons[i], OnSelect);
        }

        for (int i = 0; i < armors.Count; i++)
        {
            ItemShop item = (ItemShop)UIManager.GetInstance().LoadItem("Item_Shop", GetRoot(armors[i]));
            item.Init(armors[i], OnSelect);
        }

        for (int i = 0; i < props.Count; i++)
        {
            ItemShop item = (ItemShop)UIManager.GetInstance().LoadItem("Item_Shop", GetRoot(props[i]));
            item.Init(props[i], OnSelect);
        }
    }

    private void ShowInfo(Equipment equipment)
    {
        // Stored before the null check, so an empty tab leaves selectedEquipment null and later
        // updates keep the pane hidden.
        selectedEquipment = equipment;
        // A null selection, as from an empty category, hides the name, stat groups, model and
        // buttons instead of failing.
        if (equipment == null)
        {
            buttonBuy.gameObject.SetActive(false);
            buttonEquip.gameObject.SetActive(false);
            buttonUpgrade.gameObject.SetActive(false);
            buttonSale.gameObject.SetActive(false);
            parentUnlock.SetActive(false);
            labelName.gameObject.SetActive(false);
            infoWeapon.SetActive(false);
            infoArmor.SetActive(false);
            infoProp.SetActive(false);
            textureModel.enabled = false;
            return;
        }
        // Buy shows for unlocked but not got; Equip and Upgrade for unlocked and got; a locked
        // item shows none of the three.
        buttonBuy.gameObject.SetActive(!equipment.isGot && equipment.isUnlock);
        buttonEquip.gameObject.SetActive(equipment.isGot && equipment.isUnlock);
        buttonUpgrade.gameObject.SetActive(equipment.isGot && equipment.isUnlock);
        selectedSale = SaleManager.GetSale(equipment);
        buttonSale.gameObject.SetActive(selectedSale != null);

        // The unlock group shows only for a locked item with an unlock price above zero; a locked
        // item priced 0 shows no purchase controls, only its unlock condition text.
        if (!equipment.isUnlock && EquipmentManager.GetUnlockPrice(equipment) > 0)
        {
            parentUnlock.gameObject.SetActive(true);
        }
        else
        {
            parentUnlock.gameObject.SetActive(false);
        }

        labelName.gameObject.SetActive(true);
        labelName.text = EquipmentManager.GetShowName(equipment);
        labelUnlockCondition.text = EquipmentManager.GetUnlockCondition(equipment);
        textureModel.enabled = true;
        ShowText(equipment);
        ShowModel(equipment);
    }

    private void UpdateInfo()
    {
        ShowInfo(selectedEquipment);
    }

    private void ShowText(Equipment equipment)
    {
        // Gem items use the gem unit sprite and gem color, all others the coin ones.
        SetSpriteName(spriteUnit, EquipmentManager.isGemItem(equipment) ? "Unit_Gem_Small" : "Unit_Coin_Small");
        // The rating sprite name is built from the rating, so a rating of 3 selects "Rating_3".
        SetSpriteName(spriteRating, "Rating_" + EquipmentManager.GetRating(equipment));
        // The price is prefixed with a color constant, such as GameConst.COLOR_GEM followed by
        // "200" for a gem item priced 200.
        labelPrice.text = (EquipmentManager.isGemItem(equipment) ? GameConst.COLOR_GEM : GameConst.COLOR_COIN) + EquipmentManager.GetPrice(equipment).ToString();
        labelUnlockPrice.text = EquipmentManager.GetUnlockPrice(equipment).ToString();
        // The score label is hidden by default and only the weapon branch turns it back on.
        labelScore.gameObject.SetActive(false);

        // Each branch shows its own info group and hides the rest, including the sale group; a
        // type not listed here leaves the groups as they were.
        switch ((EquipmentType)equipment.type)
        {
            case EquipmentType.LightWeapon:
            case EquipmentType.HeavyWeapon:
            case EquipmentType.Sniper:
                labelDamage.text = EquipmentManager.GetWeaponDamage(equipment).ToString();
                // Current values come from the equipment itself, the max values from its index at
                // GameConst.EQUIPMENT_LEVEL_MAX.
                labelDamageMax.text = EquipmentManager.GetWeaponDamage(equipment.index, GameConst.EQUIPMENT_LEVEL_MAX).ToString();
                // FloatLimit2 formats the float before a unit suffix is appended: "%" for critical
                // hit and "s" for reload time.
                labelCriticalHit.text = GameTools.FloatLimit2(EquipmentManager.GetWeaponCriticleHit(equipment)) + "%";
                labelCriticalHitMax.text = GameTools.FloatLimit2(EquipmentManager.GetWeaponCriticleHit(equipment.index, GameConst.EQUIPMENT_LEVEL_MAX)) + "%";
                labelReloadTime.text = GameTools.FloatLimit2(EquipmentManager.GetWeaponReloadTime(equipment)) + "s";
                labelReloadTimeMax.text = GameTools.FloatLimit2(EquipmentManager.GetWeaponReloadTime(equipment.index, GameConst.EQUIPMENT_LEVEL_MAX)) + "s";
                labelBulletCount.text = EquipmentManager.GetBulletCount(equipment).ToString();
                labelBulletCountMax.text = EquipmentManager.GetBulletCount(equipment).ToString();
                // The score shown is the one at max level.
                labelScore.text = EquipmentManager.GetWeaponScore(equipment.index, GameConst.EQUIPMENT_LEVEL_MAX).ToString();
                labelScore.gameObject.SetActive(true);

                infoWeapon.SetActive(true);
                infoArmor.SetActive(false);
                infoProp.SetActive(false);
                infoSale.SetActive(false);
                break;
            case EquipmentType.Armor:
                labelHP.text = EquipmentManager.GetArmorHP(equipment).ToString();
                labelHPMax.text = EquipmentManager.GetArmorHP(equipment.index, GameConst.EQUIPMENT_LEVEL_MAX).ToString();

                infoArmor.SetActive(true);
                infoWeapon.SetActive(false);
                infoProp.SetActive(false);
                infoSale.SetActive(false);
                break;
            case EquipmentType.Prop:
                labelText.text = EquipmentManager.GetInfo(equipment);
                infoProp.SetActive(true);
                infoArmor.SetActive(false);
                infoWeapon.SetActive(false);
                infoSale.SetActive(false);
                break;
        }
    }

    private void ShowModel(Equipment equipment)
    {
        // The model camera changes only while the panel's own object is active, so an update while
        // the shop is hidden refreshes the texts but not the model; DoShow shows the model again
        // for the kept selection.
        if (this.gameObject.activeSelf)
        {
            ShowModelManager.ChangeTurnCamera(equipment);
        }
    }

    /// <summary>
    /// Picks the first shop item in the grid of the first checked tab, in tab order, and shows its
    /// equipment; with no tab checked or an empty grid the array stays empty and ShowInfo gets
    /// null, which hides the pane.
    /// </summary>
    private void GetFirstEquipment()
    {
        ItemShop[] items = new ItemShop[] { };
        if (toggleLightWeapon.value) { items = rootLightWeapon.GetComponentsInChildren<ItemShop>(); }
        else if (toggleHeavyWeapon.value) { items = rootHeavyWeapon.GetComponentsInChildren<ItemShop>(); }
        else if (toggleSniper.value) { items = rootSniper.GetComponentsInChildren<ItemShop>(); }
        else if (toggleArmor.value) { items = rootArmor.GetComponentsInChildren<ItemShop>(); }
        else if (toggleProp.value) { items = rootProp.GetComponentsInChildren<ItemShop>(); }

        ShowInfo(items.Length > 0 ? items[0].GetEquipment() : null);
    }

    private GameObject GetRoot(Equipment equipment)
    {
        switch ((EquipmentType)equipment.type)
        {
            case EquipmentType.LightWeapon: return rootLightWeapon.gameObject;
            case EquipmentType.HeavyWeapon: return rootHeavyWeapon.gameObject;
            case EquipmentType.Sniper: return rootSniper.gameObject;
            case EquipmentType.Armor: return rootArmor.gameObject;
            case EquipmentType.Prop: return rootProp.gameObject;
            default: return null;
        }
    }

    private void OnToggleChange()
    {
        // The handler also runs when a tab turns off; returning there acts once, on the tab that
        // turned on.
        if (!UIToggle.current.value) { return; }
        rootLightWeapon.gameObject.SetActive(toggleLightWeapon.value);
        rootHeavyWeapon.gameObject.SetActive(toggleHeavyWeapon.value);
        rootSniper.gameObject.SetActive(toggleSniper.value);
        rootArmor.gameObject.SetActive(toggleArmor.value);
        rootProp.gameObject.SetActive(toggleProp.value);

        // Unchecked tabs show their Background and the checked tab its Checkmark.
        toggleLightWeapon.transform.FindChild("Background").gameObject.SetActive(!toggleLightWeapon.value);
        toggleHeavyWeapon.transform.FindChild("Background").gameObject.SetActive(!toggleHeavyWeapon.value);
        toggleSniper.transform.FindChild("Background").gameObject.SetActive(!toggleSniper.value);
        toggleArmor.transform.FindChild("Background").gameObject.SetActive(!toggleArmor.value);
        toggleProp.transform.FindChild("Background").gameObject.SetActive(!toggleProp.value);

        toggleLightWeapon.transform.FindChild("Checkmark").gameObject.SetActive(toggleLightWeapon.value);
        toggleHeavyWeapon.transform.FindChild("Checkmark").gameObject.SetActive(toggleHeavyWeapon.value);
        toggleSniper.transform.FindChild("Checkmark").gameObject.SetActive(toggleSniper.value);
        toggleArmor.transform.FindChild("Checkmark").gameObject.SetActive(toggleArmor.value);
        toggleProp.transform.FindChild("Checkmark").gameObject.SetActive(toggleProp.value);

        // A tab that holds the selection already, as the equipment the shop was opened on, keeps it.
        if (selectedEquipment == null || !GetRoot(selectedEquipment).activeSelf)
        {
            GetFirstEquipment();
        }
    }

    private void OnSelect(Equipment equipment)
    {
        ShowInfo(equipment);
    }

    /// <summary>
    /// Buy, Unlock and the other handlers act on selectedEquipment; when onUpdateEquipments fires,
    /// the pane is redrawn through UpdateInfo.
    /// </summary>
    private void OnButtonBuy()
    {
        EquipmentManager.Buy(selectedEquipment);
    }

    private void OnButtonEquip()
    {
        // Armor is equipped directly under the Armor selection type; weapons first ask through a
        // popup whether to fill the main or the deputy slot.
        if ((EquipmentType)selectedEquipment.type == EquipmentType.Armor)
        {
            GameConst.selectionType = SelectionType.Armor;
            EquipmentManager.Selected(selectedEquipment);
        }
        else
        {
            // The popup reports through a static callback that is set again each time, so its
            // answer comes back to this panel's OnEquip.
            PopupEquip.onSelect = OnEquip;
            UIManager.GetInstance().ShowPopup("Popup_Equip");
        }
    }

    private void OnButtonUpgrade()
    {
        // All is set before Selected; in that mode the equipment selection panel opens the upgrade
        // panel after each choice.
        GameConst.selectionType = SelectionType.All;
        EquipmentManager.Selected(selectedEquipment);
        UIManager.GetInstance().ShowUpgradePanel();
    }

    private void OnButtonUnlock()
    {
        EquipmentManager.Unlock(selectedEquipment);
    }

    private void OnButtonSale()
    {
        // Reached only through the Sale button, which ShowInfo shows only when selectedSale is not
        // null.
        SaleManager.Show(selectedSale.type);
    }

    private void OnEquip(bool isMain)
    {
        // true maps to MainWeapon and false to DeputyWeapon; as in the armor and upgrade paths,
        // the selection type is set before the selection is recorded.
        GameConst.selectionType = isMain ? SelectionType.MainWeapon : SelectionType.DeputyWeapon;
        EquipmentManager.Selected(selectedEquipment);
    }
}
