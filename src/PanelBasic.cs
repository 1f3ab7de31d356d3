using UnityEngine;

/// <summary>
/// Base of the menu panels that UIManager opens by name. DoInit runs once, when the panel is
/// first built; DoShow runs each time it is shown; Back answers the back button.
/// </summary>
public class PanelBasic : MonoBehaviour {

	public virtual void DoInit() {
	}

	public virtual void DoShow() {
	}

	public virtual void Back() {
		UIManager.GetInstance().BackPanel();
	}

	public void SetSpriteName(UISprite sprite, string spriteName) {
		sprite.spriteName = spriteName;
	}

	public void SetActive(UILabel label, bool isActive) {
		label.gameObject.SetActive(isActive);
	}
}
