/*
 * Each test starts the game through Game.Boot and then reads the loaded state and the top panel
 * labels. Booting again on the same data folder acts as a later start of the game. That is how
 * saving, loading and the daily and stamina rules are checked.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

public class StartTests {

	private const string COIN = "UI Root/Panel_Top/Coin/Label_Number";
	private const string GEM = "UI Root/Panel_Top/Gem/Label_Number";

	[Fact]
	public void NewSaveReachesTheMainMenu () {
		Game.Boot();
		PlayerData data = SystemManager.GetInstance().InitData();
		Assert.Equal(data.coinSingle.ToString(), Game.Label(COIN).text);
		Assert.Equal(data.gemSingle.ToString(), Game.Label(GEM).text);
		Assert.True(Host.Find("UI Root/Panel_Main").activeSelf);
	}

	[Fact]
	public void SecondStartLoadsTheSavedCoins () {
		string folder = Game.NewDataFolder();
		Game.Boot(folder);
		// The expected total is taken before AddCoin, so the test does not depend on how many
		// coins a new save starts with.
		int coins = SystemManager.GetCoinCount() + 500;
		SystemManager.AddCoin(500);
		// The coins must be written out here, or the second boot on this folder would load the old
		// count.
		SystemManager.UpdatePlayerData();

		Game.Boot(folder);
		Assert.Equal(coins, SystemManager.GetCoinCount());
		Assert.Equal(coins.ToString(), Game.Label(COIN).text);
	}

	[Fact]
	public void NewDayResetsTheDailyCounters () {
		string folder = Game.NewDataFolder();
		Game.Boot(folder);
		TimeLine timeLine = DataManager.GetTimeLine();
		// The test relies on this call stamping the time line with the present time, so the next
		// boot counts as the same day.
		DataManager.GetInstance().UpdateTime();
		timeLine.isGotGift = true;
		timeLine.day = 2;
		PlayerData data = SystemManager.GetPlayerData();
		data.pkWinCountInToday = 3;
		data.isBoughtSupply = true;
		DataManager.SaveData();

		// Same day: nothing is reset.
		Game.Boot(folder);
		Assert.Equal(3, SystemManager.GetPlayerData().pkWinCountInToday);
		Assert.Equal(2, DataManager.GetTimeLine().day);

		// Moving the stored year back a year makes the next boot a new day. The day goes from 2 to
		// 3 and the daily counters and gift flag are cleared.
		DataManager.GetTimeLine().TimeYear = DateTime.Now.Year - 1;
		DataManager.SaveData();
		Game.Boot(folder);
		data = SystemManager.GetPlayerData();
		Assert.Equal(0, data.pkWinCountInToday);
		Assert.False(data.isBoughtSupply);
		Assert.Equal(3, DataManager.GetTimeLine().day);
		Assert.False(DataManager.GetTimeLine().isGotGift);

		// A second start that day, the gift not taken: today's missions keep their progress.
		Mission mission = SystemManager.GetPlayerData().todayMissions[0];
		// This adds 1 to the first of today's missions, which must still read 1 after a same-day
		// reboot.
		MissionManager.Check((MissionType)mission.type, 1);
		SystemManager.UpdatePlayerData();
		Game.Boot(folder);
		Assert.Equal(1, SystemManager.GetPlayerData().todayMissions[0].count);
	}

	/// <summary>
	/// Stamina comes back a point each 6 minutes away, though the time was kept under another
	/// region's calendar and date format.
	/// </summary>
	[Fact]
	public void StaminaComesBackForTheMinutesAwayAfterARegionChange () {
		string folder = Game.NewDataFolder();
		Game.Boot(folder);
		SystemManager.UpdatePower(false, 6);
		CultureInfo culture = CultureInfo.CurrentCulture;
		// Thai culture uses the Buddhist calendar, with years 543 ahead, so the saved time must
		// still be read correctly after the culture is restored.
		CultureInfo.CurrentCulture = new CultureInfo("th-TH");
		GameDataManager.SetTime(DataType.PowerTime, DateTime.Now.AddMinutes(-30));
		CultureInfo.CurrentCulture = culture;

		Game.Boot(folder);
		// Thirty minutes at one point per 6 minutes gives 5 points, so 9 means power stood at 4
		// after the UpdatePower call.
		Assert.Equal(9, SystemManager.GetPlayerData().power);
		Assert.Equal("9/10", Game.Label("UI Root/Panel_Top/Power/Label_Number").text);
	}
}
