/// <summary>
/// The player's loadout: main weapon, deputy weapon and armour, each opening the select screen
/// for its slot.
/// </summary>
public class PanelEquipment : PanelBasic {

	/// <summary>
	/// The three loadout rows are looked up once in DoInit, and DoShow needs them set first.
	/// </summary>
	private ItemEquipment weaponMain;
	private ItemEquipment weaponDeputy;
	private ItemEquipment armor;

	public override void DoInit() {
		weaponMain = GameTools.GetComponent<ItemEquipment>(gameObject, "Items/Item_MainWeapon");
		weaponDeputy = GameTools.GetComponent<ItemEquipment>(gameObject, "Items/Item_DeputyWeapon");
		armor = GameTools.GetComponent<ItemEquipment>(gameObject, "Items/Item_Armor");
	}

	/// <summary>
	/// Each time the panel is shown, every row is filled again, so a piece chosen on the select
	/// screen appears on return.
	/// </summary>
	public override void DoShow() {
		weaponMain.Init(EquipmentManager.GetMainWeapon(), OnSelectWeaponMain);
		weaponDeputy.Init(EquipmentManager.GetDeputyWeapon(), OnSelectWeaponDeputy);
		armor.Init(EquipmentManager.GetMainArmor(), OnSelectArmor);
	}

	/// <summary>
	/// Back goes straight to the main panel, not to the previous one.
	/// </summary>
	public override void Back() {
		UIManager.GetInstance().BackMainPanel();
	}

	/// <summary>
	/// Both globals are set before ShowPanel, so the select panel opens with the slot and the
	/// current piece's type already in place.
	/// </summary>
	private void OnSelectWeaponMain(Equipment e) {
		GameConst.selectionType = SelectionType.MainWeapon;
		GameConst.equipmentType = (EquipmentType)e.type;
		UIManager.GetInstance().ShowPanel(GameConst.PANEL_SELECT_EQUIPMENT);
	}

	private void OnSelectWeaponDeputy(Equipment e) {
		GameConst.selectionType = SelectionType.DeputyWeapon;
		GameConst.equipmentType = (EquipmentType)e.type;
		UIManager.GetInstance().ShowPanel(GameConst.PANEL_SELECT_EQUIPMENT);
	}

	/// <summary>
	/// Armour always uses EquipmentType.Armor, not the type of the piece shown.
	/// </summary>
	private void OnSelectArmor(Equipment e) {
		GameConst.selectionType = SelectionType.Armor;
		GameConst.equipmentType = EquipmentType.Armor;
		UIManager.GetInstance().ShowPanel(GameConst.PANEL_SELECT_EQUIPMENT);
	}
}
