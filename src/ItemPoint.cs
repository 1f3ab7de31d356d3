using UnityEngine;

/// <summary>
/// A marker on the HUD over a world point (prefab "Item_Point"): an enemy's marker follows the
/// enemy, a warning marker shows where a grenade or rocket will land.
/// </summary>
public class ItemPoint : MonoBehaviour {

	public enum PointType {
		Grenade,
		RPG
	}

	private UISprite sprite;
	private bool isShow;

	private void Awake() {
		sprite = GameTools.GetComponent<UISprite>(gameObject, "Sprite_Point");
	}

	public void SetPosition(Vector3 worldPosition) {
		Place(worldPosition);
	}

	public void SetCenterPosition(PointType type, Vector3 worldPosition) {
		sprite.spriteName = type == PointType.Grenade ? "Point_Grenade" : "Point_RPG";
		Place(worldPosition);
	}

	/// <summary>
	/// True while the point is in front of the camera and on the screen.
	/// </summary>
	public bool IsShow() {
		return isShow;
	}

	private void Place(Vector3 worldPosition) {
		Vector3 point = PlayerManager.GetInstance().GetMyCamera().WorldToScreenPoint(worldPosition);
		isShow = point.z > 0 && point.x >= 0 && point.x <= Screen.width && point.y >= 0 && point.y <= Screen.height;
		transform.localPosition = new Vector3(point.x - Screen.width / 2, point.y - Screen.height / 2, 0);
		sprite.gameObject.SetActive(isShow);
	}
}
