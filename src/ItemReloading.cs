using UnityEngine;

/// <summary>
/// A countdown bar (prefabs "Item_Reloading" and "Item_Grenade"): it fills over the given time,
/// then calls back, when there is a callback, and goes away.
/// </summary>
public class ItemReloading : MonoBehaviour {

	public delegate void OnFinish();

	private UISlider slider;
	private UILabel label;
	private float time;
	private float markTime;
	private OnFinish onFinish;

	private void Awake() {
		slider = GameTools.GetComponent<UISlider>(gameObject, "Slider_Time");
		label = GameTools.GetComponent<UILabel>(gameObject, "Label_Time");
	}

	public void Init(float time, OnFinish of) {
		this.time = time;
		onFinish = of;
		markTime = Time.time;
		slider.value = 0;
	}

	private void Update() {
		float passed = Time.time - markTime;
		slider.value = passed / time;
		label.text = Mathf.Max(time - passed, 0).ToString("F1");
		if (passed >= time) {
			if (onFinish != null) {
				onFinish();
			}
			Destroy(gameObject);
		}
	}
}
