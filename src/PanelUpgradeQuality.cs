using System.Collections.Generic;

/// <summary>
/// Quality upgrade of the equipment being upgraded, once its level cap is reached: the parts of
/// its quality that the player holds, the coin price, and the button.
/// </summary>
public class PanelUpgradeQuality : PanelBasic {

	public override void DoInit() {
		GameTools.SetButton(gameObject, "Button_Upgrade", OnButtonUpgrade);
	}

	public override void DoShow() {
		Equipment equipment = EquipmentManager.GetUpgradeEquipment();
		GameTools.GetComponent<UILabel>(gameObject, "Label_Name").text = EquipmentManager.GetShowName(equipment);
		GameTools.GetComponent<UISprite>(gameObject, "Sprite_Quality").color = EquipmentManager.GetQualityColor((EquipmentQuality)equipment.quality);
		List<UpgradePart> parts = EquipmentManager.GetParts(equipment);
		for (int i = 0; i < GameConst.PART_COUNT; i++) {
			UILabel label = GameTools.GetComponent<UILabel>(gameObject, "Parts/Label_Part" + i);
			label.gameObject.SetActive(i < parts.Count);
			if (i < parts.Count) {
				label.text = EquipmentManager.GetUpgradePartName(parts[i]) + " x" + parts[i].count;
			}
		}
		GameTools.GetComponent<UILabel>(gameObject, "Button_Upgrade/Label_Coin").text = GameConst.COLOR_COIN + EquipmentManager.GetUpgradeQualityPrice(equipment);
	}

	/// <summary>
	/// On a shortage of coins or parts the panel shows again unchanged; once the quality is raised
	/// the level cap is no longer reached and the level upgrade follows.
	/// </summary>
	private void OnButtonUpgrade() {
		EquipmentManager.UpgradeQuality(null);
		UIManager.GetInstance().ShowUpgradePanel();
	}
}
