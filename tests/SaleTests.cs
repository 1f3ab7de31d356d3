/*
 * Works the shop, stamina, daily gift, mission and redeem screens by clicks, then checks the coin,
 * gem, stamina and prop counts and their labels. Click runs two frames after each click so the UI
 * reacts before the next step.
 */
using UnityEngine;
using Xunit;

public class SaleTests {

	private const string COIN = "UI Root/Panel_Top/Coin/Label_Number";
	private const string GEM = "UI Root/Panel_Top/Gem/Label_Number";
	private const string POWER = "UI Root/Panel_Top/Power/Label_Number";

	private static void Click (string path) {
		Host.Click(path);
		Host.Run(2);
	}

	[Fact]
	public void CoinPackAddsItsCoinsOnlyWhenPaid () {
		Game.Boot();
		int coins = SystemManager.GetCoinCount();
		Click("UI Root/Panel_Main/Buttons_Menu/Button_Sale");
		Click("UI Root/Panel_Sale/Toggles/Toggle_Coin");
		Click("UI Root/Panel_Sale/Items/Items_Coin/000/Button_Buy");
		// The Buy button forwards to the platform's pay call with the pack's id; payment is unpaid
		// by default, so no coins are added yet.
		Assert.Contains("com.raldabex.tw.Pay.pay(com.raldabex.tw.MainActivity.currentActivity, 40021101)", Host.javaCalls);
		Assert.Equal(coins, SystemManager.GetCoinCount());

		Host.payPaid = true;
		Click("UI Root/Panel_Sale/Items/Items_Coin/000/Button_Buy");
		// With payment answered as paid, the same Buy adds the pack's 10000 coins and the top bar
		// label follows.
		Assert.Equal(coins + 10000, SystemManager.GetCoinCount());
		Assert.Equal((coins + 10000).ToString(), Game.Label(COIN).text);
	}

	[Fact]
	public void StaminaIsBoughtWithGemsOrTheCurrencyShopIsOffered () {
		Game.Boot();
		SystemManager.UpdatePower(false, 6);
		// Each stamina update sets up the offer again; one Buy still costs 50 once.
		TimerManager.UpdateTimer();
		Click("UI Root/Panel_Top/Power/Button_Plus");
		Click("UI Root/Panel_Top/Power/Message_BuyPower/Button_Buy");
		Assert.Equal(50, SystemManager.GetGemCount());
		Assert.Equal("10/10", Game.Label(POWER).text);

		// Stamina drops to 4 of 10 again; of the 50 gems left, 10 are taken, leaving 40, short of
		// the 50 a Buy costs, so neither count changes and the shop is offered.
		SystemManager.UpdatePower(false, 6);
		SystemManager.MinusGem(10);
		Click("UI Root/Panel_Top/Power/Button_Plus");
		Click("UI Root/Panel_Top/Power/Message_BuyPower/Button_Buy");
		Assert.Equal(40, SystemManager.GetGemCount());
		Assert.Equal("4/10", Game.Label(POWER).text);
		Assert.Equal("钻石不足,前往充值商店,以获得更多.", Game.Label("UI Root/Message_Ask/Label_Text").text);
		// OK on that message opens the gem items of the shop.
		Click("UI Root/Message_Ask/Button_OK");
		Assert.True(Host.Find("UI Root/Panel_Sale/Items/Items_Gem").activeInHierarchy);
	}

	[Fact]
	public void TodaysGiftIsClaimedOnce () {
		string folder = Game.NewDataFolder();
		Game.Boot(folder);
		// A new save starts on day 0, one grenade.
		Assert.Equal(0, DataManager.GetTimeLine().day);
		Click("UI Root/Panel_Top/Button_Sign");
		Click("UI Root/Popup_Gift/Button_Get");
		// A second Get in the same popup must not add another grenade.
		Click("UI Root/Popup_Gift/Button_Get");
		Assert.Equal(1, PropManager.GetProp(PropType.Grenade).count);
		Assert.True(DataManager.GetTimeLine().isGotGift);

		// The same day again: nothing left to claim.
		Game.Boot(folder);
		Click("UI Root/Panel_Top/Button_Sign");
		Assert.False(Host.Find("UI Root/Popup_Gift/Button_Get").activeSelf);
		Assert.Equal(1, PropManager.GetProp(PropType.Grenade).count);
	}

	[Fact]
	public void FinishedMissionGivesItsRewardOnce () {
		Game.Boot();
		Mission mission = SystemManager.GetPlayerData().todayMissions[0];
		int coins = SystemManager.GetCoinCount();
		int gems = SystemManager.GetGemCount();
		string[] reward = GameConst.missionReward[mission.type];
		// Rewards are kind-and-amount pairs: an entry such as Coin followed by 500 adds 500 to the
		// expected coins, and any other kind is counted as gems.
		for (int i = 0; i < reward.Length; i += 2) {
			if (reward[i] == "Coin")
				coins += int.Parse(reward[i + 1]);
			else
				gems += int.Parse(reward[i + 1]);
		}
		// Progress stays one short of the target, so the Get button remains hidden.
		MissionManager.Check((MissionType)mission.type, mission.target - 1);
		Click("UI Root/Panel_Main/Buttons_Menu/Button_Mission");
		Assert.Equal(mission.target - 1 + "/" + mission.target, Game.Label("UI Root/Panel_Mission/Items/Items_Today/000/Label_Progress").text);
		Assert.False(Host.Find("UI Root/Panel_Mission/Items/Items_Today/000/Button_Get").activeSelf);

		MissionManager.Check((MissionType)mission.type);
		UIManager.GetInstance().ShowPanel(GameConst.PANEL_MISSION);
		Host.Run(1);
		Click("UI Root/Panel_Mission/Items/Items_Today/000/Button_Get");
		Click("UI Root/Panel_Mission/Items/Items_Today/000/Button_Get");
		// Two clicks and a direct Claim must still pay the reward only once.
		MissionManager.Claim(mission);
		Assert.True(mission.isGot);
		Assert.Equal(coins, SystemManager.GetCoinCount());
		Assert.Equal(gems, SystemManager.GetGemCount());
	}

	[Fact]
	public void RefusedRedeemCodeIsToldAndGivesNothing () {
		Game.Boot();
		int gems = SystemManager.GetGemCount();
		Click("UI Root/Panel_Main/Button_Redeem");
		Host.Find("UI Root/Popup_Redeem/Input_Code").GetComponent<UIInput>().value = "ABCD1234";
		Click("UI Root/Popup_Redeem/Button_OK");
		Assert.Equal("无效兑换码", Game.Label("UI Root/Message_Fly/Label_Text").text);
		Assert.Equal(gems, SystemManager.GetGemCount());
	}
}
