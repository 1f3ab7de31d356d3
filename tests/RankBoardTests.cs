using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

public class RankBoardTests {

	[Fact]
	public void EndlessBoardShowsTheServersRanksWithThePlayerLast () {
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
		free.Stop();
		Environment.SetEnvironmentVariable("RANK_SERVER_URL", url);
		Environment.SetEnvironmentVariable("RANK_SERVER_DATA", Game.NewDataFolder());
		new Thread(RankServer.Main) { IsBackground = true }.Start();

		// Two other players send their waves once the server listens.
		HttpClient http = new HttpClient();
		for (int i = 0; ; i++) {
			try { http.GetStringAsync(url + "GetRanks?name=Best&wave=50").Wait(); break; }
			catch (AggregateException) when (i < 50) { Thread.Sleep(100); }
		}
		http.GetStringAsync(url + "GetRanks?name=Worst&wave=5").Wait();

		Game.Boot();
		PlayerData data = SystemManager.GetPlayerData();
		data.isEndlessModeUnlock = true;
		data.waveCountInEndless = 20;
		UIManager.GoModeEndless();
		Transform rows = Host.Find("UI Root/Panel_Rank/Items/Items").transform;
		for (int i = 0; i < 150 && rows.childCount < 3; i++) {
			Thread.Sleep(20);
			Host.Run(1);
		}

		Assert.Equal(3, rows.childCount);
		string[] names = { "Best", data.name, "Worst" };
		for (int i = 0; i < 3; i++) {
			Assert.Equal(names[i], rows.GetChild(i).FindChild("Label_Name").GetComponent<UILabel>().text);
			Assert.Equal(i == 1, rows.GetChild(i).FindChild("Sprite_Self").gameObject.activeSelf);
		}
		// The server's last entry is the player's own rank, shown apart.
		Assert.Equal(data.name, Game.Label("UI Root/Panel_Rank/Info/Item_Rank/Item_Rank/Label_Name").text);
	}
}
