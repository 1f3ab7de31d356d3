using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

/// <summary>
/// The rank server stand-in on a free local port with a data folder of its own; the game's client is pointed at it.
/// </summary>
public static class Server {

	public static string Start () {
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
		free.Stop();
		Environment.SetEnvironmentVariable("RANK_SERVER_URL", url);
		Environment.SetEnvironmentVariable("RANK_SERVER_DATA", Game.NewDataFolder());
		new Thread(RankServer.Main) { IsBackground = true }.Start();

		// Asking for a nameless player's rewards stores nothing.
		HttpClient http = new HttpClient();
		for (int i = 0; ; i++) {
			try { http.GetStringAsync(url + "GetRewards?name=").Wait(); break; }
			catch (AggregateException) when (i < 50) { Thread.Sleep(100); }
		}
		return url;
	}

	/// <summary>
	/// Runs frames while the game waits for the server's answer.
	/// </summary>
	public static void Wait (Func<bool> isAnswered) {
		for (int i = 0; i < 250 && !isAnswered(); i++) {
			Thread.Sleep(20);
			Host.Run(1);
		}
	}
}
