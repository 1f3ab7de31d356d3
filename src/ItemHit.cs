using UnityEngine;

/// <summary>
/// The kill banner (prefab "Item_Hit"): head shot or plain kill, shown for one second.
/// </summary>
public class ItemHit : MonoBehaviour {

	public void Init(bool isHeadShot) {
		transform.FindChild("Sprite_HeadShot").gameObject.SetActive(isHeadShot);
		transform.FindChild("Sprite_Hit").gameObject.SetActive(!isHeadShot);
		Destroy(gameObject, 1f);
	}
}
