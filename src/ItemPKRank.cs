using UnityEngine;

/// <summary>
/// A row of the PK board: the player, the PK score and its group; the player's own row is marked.
/// </summary>
public class ItemPKRank : MonoBehaviour {

	public void Init(PKRank rank, bool isPlayerInfo) {
		GameTools.GetComponent<UILabel>(gameObject, "Label_Name").text = rank.pid;
		GameTools.GetComponent<UILabel>(gameObject, "Label_Point").text = rank.point.ToString();
		GameTools.GetComponent<UILabel>(gameObject, "Label_Group").text = GameConst.PKLevelNames[(int)PKManager.GetPKGroupType(rank.point)];
		GameTools.GetComponent<UISprite>(gameObject, "Sprite_Self").gameObject.SetActive(isPlayerInfo);
	}
}
