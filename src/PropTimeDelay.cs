using UnityEngine;

/// <summary>
/// Cooldown cover on a prop button: it shrinks from full to empty over the cooldown, and the
/// button takes no press until then.
/// </summary>
public class PropTimeDelay : MonoBehaviour {

	private UISprite sprite;
	private UIButton button;
	private float delayTime;
	private float markTime;
	private bool isDelay;

	private void Awake() {
		sprite = GetComponent<UISprite>();
		button = transform.parent.GetComponent<UIButton>();
	}

	public void StartTime(float time) {
		delayTime = time;
		markTime = Time.time;
		isDelay = true;
		button.isEnabled = false;
		sprite.fillAmount = 1;
	}

	private void Update() {
		if (!isDelay) {
			return;
		}
		sprite.fillAmount = 1 - (Time.time - markTime) / delayTime;
		if (Time.time - markTime >= delayTime) {
			isDelay = false;
			sprite.fillAmount = 0;
			button.isEnabled = true;
		}
	}
}
