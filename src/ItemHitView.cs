using UnityEngine;

/// <summary>
/// The red flash over the screen when the player is hit (prefab "ItemHiView"); it stays half a
/// second, then reports back and goes away.
/// </summary>
public class ItemHitView : MonoBehaviour {

	public delegate void OnFinish();

	private const float SHOW_TIME = 0.5f;

	private OnFinish onFinish;

	public void Init(OnFinish of) {
		onFinish = of;
		Invoke("Finish", SHOW_TIME);
	}

	private void Finish() {
		onFinish();
		Destroy(gameObject);
	}
}
