/*
 * Tests of the shop, equipment, upgrade and settings screens, run only through UI clicks and a few
 * direct calls to the game's managers. Each test boots the game afresh, so it starts with 100
 * gems, 2000 coins, the M4 in the main slot and level 0. Some tests then boot a second time on the
 * same data folder to check what the save kept. Click advances frames after each press, so every
 * later assertion sees the screen the press led to.
 */
using UnityEngine;
using Xunit;

public class EquipmentTests {

	private const string GEM = "UI Root/Panel_Top/Gem/Label_Number";
	private const string SHOP = "UI Root/Panel_Shop";
	private const string AK47 = SHOP + "/Items/Items_LightWeapon/Gun1_AK47";
	private const string UPGRADE = "UI Root/Panel_UpgradeLevel";
	private const string QUALITY = "UI Root/Panel_UpgradeQuality";
	private const string SET = "UI Root/Panel_Set/Main";

	/// <summary>
	/// Two frames after the click let whatever the press starts in the next frames finish before
	/// the caller goes on.
	/// </summary>
	private static void Click (string path) {
		Host.Click(path);
		Host.Run(2);
	}

	/// <summary>
	/// With the 100 gems from boot this purchase is refused; after adding 900 it goes through and
	/// leaves 200, so the AK47 costs 800.
	/// </summary>
	private static void BuyAK47 () {
		Click("UI Root/Panel_Main/Buttons_Menu/Button_Shop");
		Click(AK47);
		Click(SHOP + "/Infos/Button_Buy");
	}

	/// <summary>
	/// The shop's Upgrade button picks the M4 to upgrade (EquipmentManager keeps its last pick
	/// from an earlier boot).
	/// </summary>
	private static void OpenUpgradeOfM4 () {
		Click("UI Root/Panel_Main/Buttons_Menu/Button_Shop");
		Click(SHOP + "/Items/Items_LightWeapon/Gun0_M4");
		Click(SHOP + "/Infos/Button_Upgrade");
	}

	[Fact]
	public void ShopTabShowsItsRowsAndItsFirstItem () {
		Game.Boot();
		Click("UI Root/Panel_Main/Buttons_Menu/Button_Shop");
		// The sniper toggle hides the light-weapon rows, clears the light-weapon toggle and fills
		// the info pane with the first sniper item.
		Click(SHOP + "/Buttons/Toggle_Sniper");
		Assert.False(Host.Find(SHOP + "/Items/Items_LightWeapon").activeSelf);
		Assert.True(Host.Find(SHOP + "/Items/Items_Sniper").activeSelf);
		Assert.False(Host.Find(SHOP + "/Buttons/Toggle_LightWeapon").GetComponent<UIToggle>().value);
		Assert.Equal("鹰眼", Game.Label(SHOP + "/Infos/Label_Name").text);
	}

	[Fact]
	public void WeaponIsBoughtWithEnoughGems () {
		Game.Boot();
		// 100 + 900 = 1000 gems, and 1000 − 800 = 200, which both the manager and the top bar's
		// label must show.
		SystemManager.AddGem(900);
		BuyAK47();
		Assert.True(EquipmentManager.GetWeapon(1).isGot);
		Assert.Equal(200, SystemManager.GetGemCount());
		Assert.Equal("200", Game.Label(GEM).text);
		Assert.Equal("获得装备: AK47", Game.Label("UI Root/Message_Hint/Label_Text").text);
		Assert.True(Host.Find(SHOP + "/Infos/Button_Equip").activeSelf);
	}

	[Fact]
	public void TooFewGemsChangeNothing () {
		Game.Boot();
		// Without added gems the buy fails: nothing changes, the ask message points to top-ups and
		// Buy stays visible.
		BuyAK47();
		Assert.False(EquipmentManager.GetWeapon(1).isGot);
		Assert.Equal(100, SystemManager.GetGemCount());
		Assert.Equal("钻石不足,前往充值商店,以获得更多.", Game.Label("UI Root/Message_Ask/Label_Text").text);
		Assert.True(Host.Find(SHOP + "/Infos/Button_Buy").activeSelf);
	}

	[Fact]
	public void BoughtWeaponIsEquippedAsDeputy () {
		// The same folder is booted twice, so the second boot reads the slots the first one saved
		// and shows them on the equipment screen.
		string folder = Game.NewDataFolder();
		Game.Boot(folder);
		SystemManager.AddGem(900);
		BuyAK47();
		Click(SHOP + "/Infos/Button_Equip");
		Click("UI Root/Popup_Equip/Button_Deputy");
		// Index 1 is the AK47 bought above and index 0 is the starting M4, which stays the main
		// weapon.
		Assert.Equal(1, SystemManager.GetPlayerData().deputyWeaponIndex);
		Assert.Equal(0, SystemManager.GetPlayerData().mainWeaponIndex);

		Game.Boot(folder);
		Click("UI Root/Panel_Main/Buttons_Menu/Button_Equipment");
		Assert.Equal("AK47", Game.Label("UI Root/Panel_Equipment/Items/Item_DeputyWeapon/Label_Name").text);
		Assert.Equal("M4", Game.Label("UI Root/Panel_Equipment/Items/Item_MainWeapon/Label_Name").text);
	}

	[Fact]
	public void EquipmentScreenChangesTheMainWeapon () {
		Game.Boot();
		SystemManager.AddGem(900);
		BuyAK47();
		// Back goes from the shop to the main menu, where the equipment button is.
		Click("UI Root/Panel_Top/Button_Back");
		Click("UI Root/Panel_Main/Buttons_Menu/Button_Equipment");
		Click("UI Root/Panel_Equipment/Items/Item_MainWeapon");
		Click("UI Root/Panel_SelectEquipment/Items/Items_LightWeapon/Gun1_AK47");
		Assert.Equal(1, SystemManager.GetPlayerData().mainWeaponIndex);
		Click("UI Root/Panel_Top/Button_Back");
		Assert.Equal("AK47", Game.Label("UI Root/Panel_Equipment/Items/Item_MainWeapon/Label_Name").text);
	}

	[Fact]
	public void ExpCardsLevelTheWeaponUpToItsQualityCap () {
		Game.Boot();
		// 6000 added to the 2000 from boot gives 8000 coins. Two of the three middle cards are
		// picked and cost 400, leaving 7600, and one card is still held.
		SystemManager.AddCoin(6000);
		EquipmentManager.AddExpCard(ExpCardType.Middle, 3);
		OpenUpgradeOfM4();
		Click(UPGRADE + "/Items/Item_UpgradeLevel0");
		Click("UI Root/Panel_ExpCards/Items/Items/000");
		Click("UI Root/Panel_ExpCards/Items/Items/001");
		Click("UI Root/Panel_ExpCards/Button_OK");
		Assert.Equal("400", Game.Label(UPGRADE + "/Buttons/Icon_Coin/Label_Coin").text);
		Click(UPGRADE + "/Buttons/Button_Upgrade");
		Host.Run(100);
		// 4000 exp: 140 + 280 + … + 980 = 3920 for levels 1 to 7, 80 left.
		Equipment m4 = EquipmentManager.GetMainWeapon();
		Assert.Equal(7, m4.level);
		Assert.Equal(80, m4.exp);
		Assert.Equal(7600, SystemManager.GetCoinCount());
		Assert.Single(SystemManager.GetPlayerData().expCards);
		// The label shows the level counted from 1, so level 7 reads "8".
		Assert.Equal("8", Game.Label(UPGRADE + "/Info/Label_Level").text);

		// White quality stops at level 20 (19 counted from 0); the exp beyond is lost.
		EquipmentManager.AddExpCard(ExpCardType.Large, 14);
		for (int i = 0; i < 3; i++) {
			Click(UPGRADE + "/Buttons/Button_Qiack_Add");
			Click(UPGRADE + "/Buttons/Button_Upgrade");
			Host.Run(100);
		}
		m4 = EquipmentManager.GetMainWeapon();
		Assert.Equal(19, m4.level);
		Assert.Equal(0, m4.exp);
		Assert.Equal(7600 - 200 - 14 * 500, SystemManager.GetCoinCount());
		Assert.Empty(SystemManager.GetPlayerData().expCards);
		Assert.True(Host.Find(QUALITY).activeSelf);
	}

	[Fact]
	public void PartsAdvanceTheQualityAtTheCap () {
		Game.Boot();
		SystemManager.AddCoin(10000);
		// Setting the level to 19 puts the white M4 at its cap, so the upgrade opens on the
		// quality panel.
		EquipmentManager.GetMainWeapon().level = 19;
		OpenUpgradeOfM4();
		Assert.True(Host.Find(QUALITY).activeSelf);

		// Without parts nothing changes.
		Click(QUALITY + "/Button_Upgrade");
		Assert.Equal(0, EquipmentManager.GetMainWeapon().quality);
		// 2000 from boot + 10000 = 12000: the refused advance took nothing.
		Assert.Equal(12000, SystemManager.GetCoinCount());

		// One part for each part location, which together are what the advance needs.
		for (int location = 0; location < GameConst.PART_COUNT; location++)
			EquipmentManager.AddPart(EquipmentManager.NewPart((int)PartType.Weapon, 0, location, 1));
		Click(QUALITY + "/Button_Upgrade");
		Assert.Equal(1, EquipmentManager.GetMainWeapon().quality);
		// The advance costs 10000 coins, uses up every part and returns to the level upgrade
		// panel.
		Assert.Equal(2000, SystemManager.GetCoinCount());
		Assert.All(SystemManager.GetPlayerData().weaponParts, part => Assert.Equal(0, part.count));
		Assert.True(Host.Find(UPGRADE).activeSelf);
	}

	[Fact]
	public void EquipmentThatCameFreeIsAnnouncedOnTheNextScreen () {
		Game.Boot();
		// A 35-wave endless record unlocks the weapon; the unlock is checked when the shop opens,
		// and its message names it.
		SystemManager.GetPlayerData().waveCountInEndless = 35;
		Click("UI Root/Panel_Main/Buttons_Menu/Button_Shop");
		Assert.Equal("猎鹰", Game.Label("UI Root/Message_Unlock/Label_Name").text);
		// Its price is 0, so it is given.
		Equipment lieYing = EquipmentManager.GetWeapon((int)WeaponType.Weapon14_LieYing);
		Assert.True(lieYing.isUnlock && lieYing.isGot && lieYing.isShowUnlock);
	}

	[Fact]
	public void SettingsAreSavedAndShownAfterARestart () {
		string folder = Game.NewDataFolder();
		Game.Boot(folder);
		Click("UI Root/Panel_Top/Button_Set");
		Click(SET + "/Toggle_Sound");
		// The player drags the slider; it is saved when the panel closes.
		Host.Find(SET + "/Slider_Sensitivity").GetComponent<UISlider>().value = 0.8f;
		Click("UI Root/Panel_Top/Button_Back");

		Game.Boot(folder);
		// A volume of 0 straight after the reboot shows the saved sound setting is applied at
		// startup, not only stored.
		Assert.Equal(0f, AudioListener.volume);
		Click("UI Root/Panel_Top/Button_Set");
		Assert.False(Host.Find(SET + "/Toggle_Sound").GetComponent<UIToggle>().value);
		Assert.Equal(0.8f, Host.Find(SET + "/Slider_Sensitivity").GetComponent<UISlider>().value);
	}
}
