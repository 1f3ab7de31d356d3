using System;
using UnityEngine;

public class ItemRank : MonoBehaviour {

	public void Init(Rank rank, bool isPlayerInfo) {
		throw new NotImplementedException();
	}
}
