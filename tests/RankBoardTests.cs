/*
 * Seeds the test server with two other players' endless waves, boots a save with 20 waves and
 * checks the rank board built from the server's reply.
 */
using System.Net.Http;
using UnityEngine;
using Xunit;

public class RankBoardTests {

	[Fact]
	public void EndlessBoardShowsTheServersRanksWithThePlayerLast () {
		string url = Server.Start();
		// Two other players send their waves.
		HttpClient http = new HttpClient();
		http.GetStringAsync(url + "GetRanks?name=Best&wave=50").Wait();
		http.GetStringAsync(url + "GetRanks?name=Worst&wave=5").Wait();

		Game.Boot();
		PlayerData data = SystemManager.GetPlayerData();
		data.isEndlessModeUnlock = true;
		data.waveCountInEndless = 20;
		UIManager.GoModeEndless();
		Transform rows = Host.Find("UI Root/Panel_Rank/Items/Items").transform;
		// Rows arrive from the server later, so it is polled until three exist; with waves 50, 20
		// and 5 the player sits second, the only row with Sprite_Self shown.
		Server.Wait(() => rows.childCount >= 3);

		Assert.Equal(3, rows.childCount);
		string[] names = { "Best", data.name, "Worst" };
		for (int i = 0; i < 3; i++) {
			Assert.Equal(names[i], rows.GetChild(i).FindChild("Label_Name").GetComponent<UILabel>().text);
			Assert.Equal(i == 1, rows.GetChild(i).FindChild("Sprite_Self").gameObject.activeSelf);
		}
		Assert.Equal("20", rows.GetChild(1).FindChild("Label_Wave").GetComponent<UILabel>().text);
		// The server's last entry is the player's own rank, shown apart.
		Assert.Equal(data.name, Game.Label("UI Root/Panel_Rank/Info/Item_Rank/Item_Rank/Label_Name").text);
	}
}
