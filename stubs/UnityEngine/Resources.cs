// Stand-in for the Unity 4 engine: Resources (no assets exist: placeholders, see DESIGN.md "Assets: none are written").
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Resources
	{
		internal static Dictionary<string, Object> cache = new Dictionary<string, Object>();

		// a placeholder prefab; the same asset each time
		public static Object Load(string path)
		{
			Object asset;
			if (!cache.TryGetValue(path, out asset))
			{
				asset = Placeholder(path, path.Substring(path.LastIndexOf('/') + 1));
				cache[path] = asset;
			}
			return asset;
		}

		static List<string[]> lines;

		// src/Prefabs.txt (resource of Assembly-CSharp): path<TAB>classes<TAB>settings, '#' comments
		static List<string[]> Lines()
		{
			if (lines != null) return lines;
			lines = new List<string[]>();
			Assembly game = Game();
			if (game != null && game.GetManifestResourceNames().Contains("Prefabs.txt"))
				using (StreamReader r = new StreamReader(game.GetManifestResourceStream("Prefabs.txt")))
					foreach (string line in r.ReadToEnd().Split('\n'))
					{
						if (line.Trim().Length == 0 || line.StartsWith("#")) continue;
						string[] cols = line.TrimEnd('\r').Split('\t');
						lines.Add(new[] { cols[0], cols.Length > 1 ? cols[1] : "", cols.Length > 2 ? cols[2] : "" });
					}
			return lines;
		}

		static Assembly Game() { return AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == "Assembly-CSharp"); }

		static Type FindType(string name)
		{
			return AppDomain.CurrentDomain.GetAssemblies().Concat(Game().GetReferencedAssemblies().Select(n => Assembly.Load(n))).Select(a => a.GetType(name) ?? a.GetType("UnityEngine." + name)).First(t => t != null);
		}

		// the prefab and the children that Prefabs.txt lists with their classes and settings;
		// a prefab without a line of its own carries the game's MonoBehaviour named as its last segment without '_'
		static GameObject Placeholder(string path, string last)
		{
			GameObject g = new GameObject(last, false);
			g.placeholder = true;
			List<string[]> mine = Lines().FindAll(l => l[0] == path || l[0].StartsWith(path + "/"));
			Type own = Game() == null ? null : Game().GetType(last.Replace("_", ""));
			if (!mine.Exists(l => l[0] == path) && own != null && typeof(MonoBehaviour).IsAssignableFrom(own)) g.AddComponent(own);
			foreach (string[] l in mine)
			{
				GameObject part = l[0] == path ? g : Child(g, l[0].Substring(path.Length + 1));
				foreach (string c in l[1].Split(','))
					if (c.Trim().Length > 0) part.AddComponent(FindType(c.Trim()));
			}
			foreach (string[] l in mine)
			{
				GameObject part = l[0] == path ? g : g.transform.Lookup(l[0].Substring(path.Length + 1), false).gameObject;
				foreach (string setting in l[2].Split(';'))
					if (setting.Contains("=")) Apply(g, part, setting.Substring(0, setting.IndexOf('=')).Trim(), setting.Substring(setting.IndexOf('=') + 1).Trim());
			}
			return g;
		}

		static GameObject Child(GameObject root, string relative)
		{
			Transform t = root.transform;
			foreach (string part in relative.Split('/'))
			{
				Transform next = t.children.Find(c => c.name == part);
				if (next == null)
				{
					GameObject g = new GameObject(part, false);
					g.placeholder = true;
					g.transform.parentT = t;
					t.children.Add(g.transform);
					next = g.transform;
				}
				t = next;
			}
			return t.gameObject;
		}

		// tag, layer, localPosition, or a public field or property of one of the object's components
		static void Apply(GameObject root, GameObject part, string name, string value)
		{
			if (name == "tag") part.tag = value;
			else if (name == "layer") part.layer = int.Parse(value);
			else if (name == "localPosition") part.transform.localPosition = (Vector3)Parse(value, typeof(Vector3), root);
			else
				foreach (Component c in part.components)
				{
					FieldInfo f = c.GetType().GetField(name);
					PropertyInfo p = c.GetType().GetProperty(name);
					if (f != null) f.SetValue(c, Parse(value, f.FieldType, root));
					else if (p != null && p.CanWrite) p.SetValue(c, Parse(value, p.PropertyType, root));
					else continue;
					return;
				}
		}

		// numbers, bools, strings, enums, "x,y,z" vectors, and objects as a path inside the prefab ("." is its root)
		static object Parse(string value, Type type, GameObject root)
		{
			if (type == typeof(Vector3))
			{
				float[] v = value.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
				return new Vector3(v[0], v[1], v[2]);
			}
			if (type.IsEnum) return Enum.Parse(type, value);
			if (!typeof(Object).IsAssignableFrom(type)) return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
			GameObject g = value == "." ? root : root.transform.Lookup(value, false).gameObject;
			if (type == typeof(GameObject)) return g;
			return g.GetComponent(type);
		}
	}
}
