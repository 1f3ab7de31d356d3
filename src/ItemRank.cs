using UnityEngine;

/// <summary>
/// A row of the endless board: the player and the most waves held; the player's own row is marked.
/// </summary>
public class ItemRank : MonoBehaviour {

	public void Init(Rank rank, bool isPlayerInfo) {
		GameTools.GetComponent<UILabel>(gameObject, "Label_Name").text = rank.nickname;
		GameTools.GetComponent<UILabel>(gameObject, "Label_Wave").text = rank.wave.ToString();
		GameTools.GetComponent<UISprite>(gameObject, "Sprite_Self").gameObject.SetActive(isPlayerInfo);
	}
}
