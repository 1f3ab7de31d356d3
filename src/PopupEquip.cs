using UnityEngine;

/// <summary>
/// Asks whether a weapon from the shop goes into the main or the deputy slot.
/// </summary>
public class PopupEquip : MonoBehaviour {

	public delegate void OnSelect(bool isMain);

	public static OnSelect onSelect;

	private void Start() {
		GameTools.SetButton(gameObject, "Button_Main", OnButtonMain);
		GameTools.SetButton(gameObject, "Button_Deputy", OnButtonDeputy);
		GameTools.SetButton(gameObject, "Button_Close", Close);
	}

	private void OnButtonMain() {
		onSelect(true);
		Close();
	}

	private void OnButtonDeputy() {
		onSelect(false);
		Close();
	}

	private void Close() {
		Destroy(gameObject);
	}
}
