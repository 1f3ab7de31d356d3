/*
 * Drives the map and PK menus on a fresh save and checks what Play costs and which scene, if any,
 * loads. Boot's wrapper records each requested scene in loaded while still building it. xUnit
 * makes a new instance for each test, so loaded starts null, and null at the end means no load
 * happened.
 */
using System;
using System.Net.Http;
using UnityEngine;
using Xunit;

public class ModeTests {

	private const string PLAY = "UI Root/Panel_Ready/Button_Play";

	private string loaded;

	/// <summary>
	/// Boots a new save and notes the scene that the game loads.
	/// </summary>
	private PlayerData Boot () {
		Game.Boot();
		// The previous builder is kept and called from the wrapper, so the scene is still built
		// and only its name is noted.
		Action<string> build = Host.sceneBuilder;
		Host.sceneBuilder = delegate(string name) {
			loaded = name;
			build(name);
		};
		return SystemManager.GetPlayerData();
	}

	private static bool Flies (string text) {
		// Several fly messages can sit under UI Root at once, so every direct child is checked;
		// the result is false when none carries the text.
		foreach (Transform child in Host.Find("UI Root").transform)
			if (child.name == GameConst.MESSAGE_FLY && child.FindChild("Label_Text").GetComponent<UILabel>().text == text)
				return true;
		return false;
	}

	[Fact]
	public void PlayOnAnUnlockedLevelSpendsOneStaminaAndLoadsIt () {
		PlayerData data = Boot();
		// Marks the first level as reached, which makes Button_Level1 playable; the test expects
		// that level's scene to be named 02.
		data.lastMapID[0] = 1;
		int power = data.power;
		UIManager.GoModeGeneral();
		Host.Click("UI Root/Panel_Map/Levels/Button_Level1");
		Host.Click(PLAY);
		Host.Run(40);

		Assert.Equal(power - 1, data.power);
		Assert.Equal("02", loaded);
	}

	[Fact]
	public void PlayWithNoStaminaOffersStaminaAndLoadsNothing () {
		PlayerData data = Boot();
		data.power = 0;
		data.lastMapID[0] = 1;
		UIManager.GoModeGeneral();
		Host.Click("UI Root/Panel_Map/Levels/Button_Level1");
		Host.Click(PLAY);
		Host.Run(40);

		Assert.True(Host.Find("UI Root/Panel_Top/Power/" + GameConst.MESSAGE_BUY_POWER).activeSelf);
		Assert.Equal(0, data.power);
		Assert.Null(loaded);
	}

	[Fact]
	public void LockedChapterCannotBeChosen () {
		Boot();
		UIManager.GoModeGeneral();
		Assert.True(Host.Find("UI Root/Panel_Map/Chapters/Button_Chapter1/Sprite_Lock").activeSelf);
		Host.Click("UI Root/Panel_Map/Chapters/Button_Chapter1");
		Host.Run(1);

		Assert.True(Flies(GameConst.TEXT_LEVEL_LOCKED));
		Assert.StartsWith("1-1 ", Game.Label("UI Root/Panel_Map/Levels/Button_Level0/Label_Name").text);
	}

	/// <summary>
	/// The PK board, once the server's ranks show its fight button, then the ready panel's Play.
	/// </summary>
	private static void PlayPK () {
		UIManager.GoModePK();
		GameObject fight = Host.Find("UI Root/Panel_PK_Rank/Info/Button_Fight");
		// The fight button shows only once the server's ranks arrive, so the server is polled
		// until the button is active.
		Server.Wait(() => fight.activeSelf);
		Assert.True(fight.activeSelf);
		Host.Click("UI Root/Panel_PK_Rank/Info/Button_Fight");
		Host.Click(PLAY);
		Host.Run(40);
	}

	[Fact]
	public void PKWithNoPKPointsIsRefused () {
		Server.Start();
		PlayerData data = Boot();
		data.isPKModeUnlock = true;
		data.PKPoint = 0;
		PlayPK();

		Assert.True(Flies(GameConst.TEXT_PK_POINT_NOT_ENOUGH));
		Assert.Equal(0, data.PKPoint);
		Assert.Null(loaded);
	}

	[Fact]
	public void PKMatchIsAgainstTheOpponentTheServerChose () {
		string url = Server.Start();
		// Registers with the server the opponent it will hand out, before the game boots and asks
		// for one.
		new HttpClient().GetStringAsync(url + "GetOpponent?name=Rival&point=30&hp=2500&weapon1=20&weapon1lv=3").Wait();
		PlayerData data = Boot();
		data.isPKModeUnlock = true;
		int points = data.PKPoint;
		PlayPK();
		Server.Wait(() => loaded != null);

		Assert.Equal("Rival", PKManager.GetOpponentPKData().playername);
		Assert.Equal(points - 1, data.PKPoint);
		Assert.Equal(GameConst.SCENE_NAME_OTHER, loaded);
	}
}
