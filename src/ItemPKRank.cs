using System;
using UnityEngine;

public class ItemPKRank : MonoBehaviour {

	public void Init(PKRank rank, bool isPlayerInfo) {
		throw new NotImplementedException();
	}
}
