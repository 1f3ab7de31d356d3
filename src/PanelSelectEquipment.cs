/*
 * Lists the player's equipment that is both unlocked and got, one info item per piece, each placed
 * in one of four grids by equipment type, with four tabs that show one grid at a time. DoInit
 * resolves the grids and toggles, subscribes to the equipment-update event and builds the items;
 * DoShow then binds each item to its Equipment and sets the tabs from GameConst.equipmentType.
 * Items and their Equipment are kept in index-aligned pairs of lists so Show can pair item i with
 * equipment i. Choosing an item records it through EquipmentManager and rebinds every item, and
 * opens the upgrade panel when the selection type is All.
 */
using System.Collections.Generic;
using UnityEngine;

public class PanelSelectEquipment : PanelBasic
{
    private const string ROOT_LIGHT_WEAPON = "Items/Items_LightWeapon";
    private const string ROOT_HEAVY_WEAPON = "Items/Items_HeavyWeapon";
    private const string ROOT_SNIPER = "Items/Items_Sniper";
    private const string ROOT_ARMOR = "Items/Items_Armor";

    private const string TOGGLE_LIGHT_WEAPON = "Buttons/Toggle_LightWeapon";
    private const string TOGGLE_HEAVY_WEAPON = "Buttons/Toggle_HeavyWeapon";
    private const string TOGGLE_SNIPER = "Buttons/Toggle_Sniper";
    private const string TOGGLE_ARMOR = "Buttons/Toggle_Armor";

    private UIGrid rootLightWeapon;
    private UIGrid rootHeavyWeapon;
    private UIGrid rootSniper;
    private UIGrid rootArmor;

    private UIToggle toggleLightWeapon;
    private UIToggle toggleHeavyWeapon;
    private UIToggle toggleSniper;
    private UIToggle toggleArmor;

    /// <summary>
    /// weaponItems and weapons are filled together in CreateItems, so entry i of one always belongs
    /// to entry i of the other; the armor pair works the same way, and Show depends on this
    /// pairing.
    /// </summary>
    private List<ItemEquipmentInfo> weaponItems = new List<ItemEquipmentInfo>();
    private List<ItemEquipmentInfo> armorItems = new List<ItemEquipmentInfo>();
    private List<Equipment> weapons = new List<Equipment>();
    private List<Equipment> armors = new List<Equipment>();

    public override void DoInit()
    {
        rootLightWeapon = GameTools.GetComponent<UIGrid>(this.gameObject, ROOT_LIGHT_WEAPON);
        rootHeavyWeapon = GameTools.GetComponent<UIGrid>(this.gameObject, ROOT_HEAVY_WEAPON);
        rootSniper = GameTools.GetComponent<UIGrid>(this.gameObject, ROOT_SNIPER);
        rootArmor = GameTools.GetComponent<UIGrid>(this.gameObject, ROOT_ARMOR);

        toggleLightWeapon = GameTools.GetToggle(this.gameObject, TOGGLE_LIGHT_WEAPON, OnToggleChange);
        toggleHeavyWeapon = GameTools.GetToggle(this.gameObject, TOGGLE_HEAVY_WEAPON, OnToggleChange);
        toggleSniper = GameTools.GetToggle(this.gameObject, TOGGLE_SNIPER, OnToggleChange);
        toggleArmor = GameTools.GetToggle(this.gameObject, TOGGLE_ARMOR, OnToggleChange);

        // The item list is rebuilt on each equipment update, and built once here so items exist
        // before the first DoShow binds them.
        SystemManager.GetInstance().onUpdateEquipments += UpdateItems;
        CreateItems();
    }

    public override void DoShow()
    {
        Show();
        // Items are bound first, then the tabs are set from GameConst.equipmentType.
        ChangePage();
    }

    private void ChangePage()
    {
        // Only the toggle matching GameConst.equipmentType is switched on; for a type with no tab
        // here, such as Prop, all four stay off.
        toggleLightWeapon.value = GameConst.equipmentType == EquipmentType.LightWeapon;
        toggleHeavyWeapon.value = GameConst.equipmentType == EquipmentType.HeavyWeapon;
        toggleSniper.value = GameConst.equipmentType == EquipmentType.Sniper;
        toggleArmor.value = GameConst.equipmentType == EquipmentType.Armor;
    }

    public override void Back()
    {
        UIManager.GetInstance().BackPanel();
    }

    private void CreateItems()
    {
        // Old items are destroyed before rebuilding so repeated updates don't pile up duplicates,
        // and the matching Equipment list is cleared with them to keep the index pairing aligned.
        if (weaponItems.Count > 0)
        {
            for (int i = 0; i < weaponItems.Count; i++)
            {
                GameObject.Destroy(weaponItems[i].gameObject);
            }
            weaponItems.Clear();
            weapons.Clear();
        }

        if (armorItems.Count > 0)
        {
            for (int i = 0; i < armorItems.Count; i++)
            {
                GameObject.Destroy(armorItems[i].gameObject);
            }
            armorItems.Clear();
            armors.Clear();
        }

        List<Equipment> equipments = SystemManager.GetPlayerData().weapons;
        for (int i = 0; i < equipments.Count; i++)
        {
            // Only equipment with both flags set gets an item; a weapon that is got but still
            // locked is skipped.
            if (equipments[i].isUnlock && equipments[i].isGot)
            {
                ItemEquipmentInfo info = (ItemEquipmentInfo)UIManager.GetInstance().LoadItem("Item_EquipmentInfo", GetRoot(equipments[i]));
                weaponItems.Add(info);
                weapons.Add(equipments[i]);
            }
        }

        equipments = SystemManager.GetPlayerData().armors;
        for (int i = 0; i < equipments.Count; i++)
        {
            if (equipments[i].isUnlock && equipments[i].isGot)
            {
                ItemEquipmentInfo info = (ItemEquipmentInfo)UIManager.GetInstance().LoadItem("Item_EquipmentInfo", GetRoot(equipments[i]));
                armorItems.Add(info);
                armors.Add(equipments[i]);
            }
        }
    }

    /// <summary>
    /// Handler for onUpdateEquipments, which rebuilds the item set from current player data.
    /// </summary>
    private void UpdateItems()
    {
        CreateItems();
    }

    /// <summary>
    /// Only the grid of the checked tab is laid out, since it is the only one shown.
    /// </summary>
    private void Reposition()
    {
        if (toggleLightWeapon.value) { rootLightWeapon.Reposition(); }
        if (toggleHeavyWeapon.value) { rootHeavyWeapon.Reposition(); }
        if (toggleSniper.value) { rootSniper.Reposition(); }
        if (toggleArmor.value) { rootArmor.Reposition(); }
    }

    private void Show()
    {
        for (int i = 0; i < weaponItems.Count; i++)
        {
            // The second argument is true whenever GameConst.selectionType is anything other than
            // All.
            weaponItems[i].Init(weapons[i], (GameConst.selectionType != SelectionType.All), OnSelect);
        }
        for (int i = 0; i < armorItems.Count; i++)
        {
            armorItems[i].Init(armors[i], (GameConst.selectionType != SelectionType.All), OnSelect);
        }
        Reposition();
    }

    private GameObject GetRoot(Equipment equipment)
    {
        // Maps an equipment type to its grid; any other value gives null.
        switch ((EquipmentType)equipment.type)
        {
            case EquipmentType.LightWeapon: return rootLightWeapon.gameObject;
            case EquipmentType.HeavyWeapon: return rootHeavyWeapon.gameObject;
            case EquipmentType.Sniper: return rootSniper.gameObject;
            case EquipmentType.Armor: return rootArmor.gameObject;
            default: return null;
        }
    }

    private void OnToggleChange()
    {
        // The handler runs for every toggle change, including a tab turning off; returning unless
        // the firing toggle turned on keeps the layout work to the one event where the new tab is
        // already set.
        if (!UIToggle.current.value) { return; }
        rootLightWeapon.gameObject.SetActive(toggleLightWeapon.value);
        rootHeavyWeapon.gameObject.SetActive(toggleHeavyWeapon.value);
        rootSniper.gameObject.SetActive(toggleSniper.value);
        rootArmor.gameObject.SetActive(toggleArmor.value);

        // Unchecked tabs show their Background and the checked tab shows its Checkmark, so each
        // tab shows exactly one of the two.
        toggleLightWeapon.transform.FindChild("Background").gameObject.SetActive(!toggleLightWeapon.value);
        toggleHeavyWeapon.transform.FindChild("Background").gameObject.SetActive(!toggleHeavyWeapon.value);
        toggleSniper.transform.FindChild("Background").gameObject.SetActive(!toggleSniper.value);
        toggleArmor.transform.FindChild("Background").gameObject.SetActive(!toggleArmor.value);

        toggleLightWeapon.transform.FindChild("Checkmark").gameObject.SetActive(toggleLightWeapon.value);
        toggleHeavyWeapon.transform.FindChild("Checkmark").gameObject.SetActive(toggleHeavyWeapon.value);
        toggleSniper.transform.FindChild("Checkmark").gameObject.SetActive(toggleSniper.value);
        toggleArmor.transform.FindChild("Checkmark").gameObject.SetActive(toggleArmor.value);
        Reposition();
    }

    /// <summary>
    /// After the choice is recorded, Show rebinds every item so all of them reflect it; in All mode
    /// the flow continues to the upgrade panel.
    /// </summary>
    private void OnSelect(Equipment e)
    {
        EquipmentManager.Selected(e);
        Show();
        if (GameConst.selectionType == SelectionType.All)
        {
            UIManager.GetInstance().ShowUpgradePanel();
        }
    }
}
