// Stand-in for the game's leaderboard and PK server: endless and PK ranks, rewards, PK opponents.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

/// <summary>
/// Answers the game's Messager on RANK_SERVER_URL (default http://127.0.0.1:8099/). The players it
/// is sent are kept in players.json under the folder RANK_SERVER_DATA (default ./RankServerData);
/// rewards.json and pkrewards.json there map a player name to the rewards the operator gives,
/// handed out once by GetRewards and GetPKRewards.
/// </summary>
public static class RankServer {

	public class Player {
		public string name;
		public int wave;
		public int point;
		public float hp;
		public int weapon1;
		public int weapon1lv;
	}

	public class Reward {
		public int types;
		public int itemid;
		public int num;
	}

	static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
	static string folder;

	public static void Main () {
		string url = Environment.GetEnvironmentVariable("RANK_SERVER_URL");
		if (string.IsNullOrEmpty(url))
			url = "http://127.0.0.1:8099/";
		folder = Environment.GetEnvironmentVariable("RANK_SERVER_DATA");
		if (string.IsNullOrEmpty(folder))
			folder = "RankServerData";
		Directory.CreateDirectory(folder);

		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(url);
		listener.Start();
		Console.WriteLine("rank server on " + url + ", data in " + Path.GetFullPath(folder));
		while (true) {
			HttpListenerContext context = listener.GetContext();
			string method = context.Request.Url.Segments.Last();
			object data = Answer(method, context.Request.QueryString);
			context.Response.StatusCode = data == null ? 404 : 200;
			context.Response.ContentType = "application/json; charset=utf-8";
			byte[] body = Encoding.UTF8.GetBytes(data == null ? "{}" : JsonSerializer.Serialize(new { data }, options));
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}

	static object Answer (string method, System.Collections.Specialized.NameValueCollection query) {
		string name = query["name"] ?? "";
		Dictionary<string, Player> players = Load<Player>("players.json");
		if (!players.TryGetValue(name, out Player me)) {
			me = new Player { name = name };
			players[name] = me;
		}
		switch (method) {
		case "GetRanks":
			me.wave = int.Parse(query["wave"]);
			Save("players.json", players);
			return players.Values.OrderByDescending(p => p.wave).Append(me)
				.Select(p => new { nickname = p.name, p.wave }).ToList();
		case "GetPKRanks":
			Save("players.json", players);
			return players.Values.OrderByDescending(p => p.point).Append(me)
				.Select(p => new { pid = p.name, p.point }).ToList();
		case "GetRewards":
			return TakeRewards("rewards.json", name);
		case "GetPKRewards":
			return TakeRewards("pkrewards.json", name);
		case "GetOpponent":
			me.point = int.Parse(query["point"]);
			me.hp = float.Parse(query["hp"]);
			me.weapon1 = int.Parse(query["weapon1"]);
			me.weapon1lv = int.Parse(query["weapon1lv"]);
			Save("players.json", players);
			// Only players who have sent their PK data can be fought; the nearest score is chosen.
			// The game always takes the first opponent, so a player alone meets their own data.
			return players.Values.Where(p => p.hp > 0).OrderBy(p => p == me).ThenBy(p => Math.Abs(p.point - me.point)).Take(1)
				.Select(p => new { playername = p.name, p.hp, p.weapon1, p.weapon1lv }).ToList();
		case "UpdatePKPoint":
			me.point = int.Parse(query["point"]);
			Save("players.json", players);
			return new List<object>();
		}
		return null;
	}

	/// <summary>
	/// A player's rewards from the operator's file, removed from it once given.
	/// </summary>
	static List<Reward> TakeRewards (string file, string name) {
		Dictionary<string, List<Reward>> rewards = Load<List<Reward>>(file);
		if (!rewards.Remove(name, out List<Reward> given))
			return new List<Reward>();
		Save(file, rewards);
		return given;
	}

	static Dictionary<string, T> Load<T> (string file) {
		string path = Path.Combine(folder, file);
		if (!File.Exists(path))
			return new Dictionary<string, T>();
		return JsonSerializer.Deserialize<Dictionary<string, T>>(File.ReadAllText(path), options);
	}

	static void Save<T> (string file, Dictionary<string, T> map) {
		File.WriteAllText(Path.Combine(folder, file), JsonSerializer.Serialize(map, options));
	}
}
