using UnityEngine;

/// <summary>
/// An enemy's name and health bar over its head (prefab "Item_HPBar"). It shows for a moment when
/// the enemy is aimed at or hit, or always when Init asks.
/// </summary>
public class ItemHPBar : MonoBehaviour {

	private const float SHOW_TIME = 2f;

	private UISlider slider;
	private UILabel label;
	private float maxHP;
	private bool isAlwaysShow;
	private float markTime = -SHOW_TIME;
	private GameObject content;

	private void Awake() {
		content = transform.FindChild("Content").gameObject;
		slider = GameTools.GetComponent<UISlider>(content, "Slider_HP");
		label = GameTools.GetComponent<UILabel>(content, "Label_Name");
	}

	/// <summary>
	/// size is the bar's width and height in UI pixels.
	/// </summary>
	public void Init(string name, float hp, int enemyType, Vector2 size, bool isAlwaysShow) {
		maxHP = hp;
		this.isAlwaysShow = isAlwaysShow;
		label.text = name;
		slider.value = 1;
		slider.foregroundWidget.width = (int)size.x;
		slider.foregroundWidget.height = (int)size.y;
		content.SetActive(isAlwaysShow);
	}

	public void Show(float hp) {
		slider.value = hp / maxHP;
		markTime = Time.time;
		content.SetActive(true);
	}

	/// <summary>
	/// Places the bar on screen over a world point; behind the camera it is hidden.
	/// </summary>
	public void SetPosition(Vector3 worldPosition) {
		Camera camera = PlayerManager.GetInstance().GetMyCamera();
		Vector3 point = camera.WorldToScreenPoint(worldPosition);
		transform.localPosition = new Vector3(point.x - Screen.width / 2, point.y - Screen.height / 2, 0);
		content.SetActive(point.z > 0 && (isAlwaysShow || Time.time - markTime < SHOW_TIME));
	}
}
