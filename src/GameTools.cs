using UnityEngine;
using System.Globalization;

/// <summary>
/// Helpers shared by every script: creating prefabs, finding children, wiring NGUI widgets,
/// converting the string tables of GameConst and rolling dice.
/// </summary>
public class GameTools {

	public static GameObject Create(string path) {
		return Create(path, null);
	}

	public static GameObject Create(string path, GameObject parent) {
		return Create((GameObject)Resources.Load(path), parent);
	}

	public static GameObject Create(GameObject prefab, GameObject parent) {
		GameObject go = (GameObject)Object.Instantiate(prefab);
		if (parent != null) {
			SetParent(go, parent);
		}
		return go;
	}

	/// <summary>
	/// The copy destroys itself after lifeTime seconds.
	/// </summary>
	public static GameObject Create(GameObject prefab, float lifeTime, GameObject parent) {
		GameObject go = Create(prefab, parent);
		Object.Destroy(go, lifeTime);
		return go;
	}

	public static GameObject Create(GameObject prefab, Vector3 position, Quaternion rotation, GameObject parent) {
		GameObject go = (GameObject)Object.Instantiate(prefab, position, rotation);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		return go;
	}

	/// <summary>
	/// The child sits at its parent's origin, as NGUI adds a child.
	/// </summary>
	public static void SetParent(GameObject child, GameObject parent) {
		child.transform.parent = parent.transform;
		child.transform.localPosition = Vector3.zero;
		child.transform.localRotation = Quaternion.identity;
	}

	public static void SetPosition(GameObject go, Vector3 position) {
		go.transform.position = position;
	}

	public static T GetComponent<T>(GameObject root, string path) where T : Component {
		return root.transform.FindChild(path).GetComponent<T>();
	}

	public static GameObject GetGameObject(GameObject root, string path) {
		return root.transform.FindChild(path).gameObject;
	}

	public static void SetButton(GameObject root, string path, EventDelegate.Callback onClick) {
		EventDelegate.Add(GetComponent<UIButton>(root, path).onClick, onClick);
	}

	public static UIToggle GetToggle(GameObject root, string path, EventDelegate.Callback onChange) {
		UIToggle toggle = GetComponent<UIToggle>(root, path);
		EventDelegate.Add(toggle.onChange, onChange);
		return toggle;
	}

	public static void GamePause(bool isPause) {
		Time.timeScale = isPause ? 0f : 1f;
	}

	public static int String2Int(string s) {
		return int.Parse(s);
	}

	public static float String2Float(string s) {
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The tables write flags as "0" and "1".
	/// </summary>
	public static bool String2Bool(string s) {
		return String2Int(s) != 0;
	}

	public static int Float2Int(float f) {
		return (int)f;
	}

	public static float Int2Float(int i) {
		return i;
	}

	/// <summary>
	/// At most two decimals, e.g. 12.345 gives "12.35" and 5.5 gives "5.5".
	/// </summary>
	public static string FloatLimit2(float f) {
		return f.ToString("0.##", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Zero-padded so that sorting by name keeps the index order: 2 gives "002", before "010".
	/// </summary>
	public static string IndexToName(int index) {
		return index.ToString("000");
	}

	/// <summary>
	/// True with the given probability, from 0 (never) to 1 (always).
	/// </summary>
	public static bool IsRandom(float probability) {
		return Random.Range(0f, 1f) < probability;
	}

	/// <summary>
	/// A roll from 0 to 99.
	/// </summary>
	public static int GetRandom() {
		return Random.Range(0, 100);
	}
}
