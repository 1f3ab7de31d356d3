/*
 * Shows the three mission lists under fixed titles. The titles are set once in DoInit, and each
 * DoShow rebuilds every list's rows from the player's current data, so claimed or refreshed
 * missions show their present state.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Today's, map and endless missions, each list under its title.
/// </summary>
public class PanelMission : PanelBasic {

	public override void DoInit() {
		GameTools.GetComponent<UILabel>(gameObject, "Items/Label_Today").text = GameConst.TEXT_MISSION_PANEL_TITLE_TODAY;
		GameTools.GetComponent<UILabel>(gameObject, "Items/Label_Map").text = GameConst.TEXT_MISSION_PANEL_TITLE_MAP;
		GameTools.GetComponent<UILabel>(gameObject, "Items/Label_Endless").text = GameConst.TEXT_MISSION_PANEL_TITLE_ENDLESS;
	}

	public override void DoShow() {
		PlayerData data = SystemManager.GetPlayerData();
		CreateItems(data.todayMissions, "Items/Items_Today");
		CreateItems(data.mapMissions, "Items/Items_Map");
		CreateItems(data.endlessMissions, "Items/Items_Endless");
	}

	/// <summary>
	/// Back returns straight to the main panel.
	/// </summary>
	public override void Back() {
		UIManager.GetInstance().BackMainPanel();
	}

	private void CreateItems(List<Mission> missions, string path) {
		GameObject root = GameTools.GetGameObject(gameObject, path);
		// Today's missions change each day, so the rows are made again each time.
		foreach (Transform child in root.transform) {
			Destroy(child.gameObject);
		}
		// An empty list leaves its grid with no rows.
		for (int i = 0; i < missions.Count; i++) {
			ItemMission item = (ItemMission)UIManager.GetInstance().LoadItem(GameConst.ITEM_MISSION, root);
			item.name = GameTools.IndexToName(i);
			item.Init(missions[i]);
		}
		root.GetComponent<UIGrid>().Reposition();
	}
}
