using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Finds what a blast reaches: the player's body for an enemy blast, the enemies' hit zones for
/// any other.
/// </summary>
public class BombChecker : MonoBehaviour {

	public delegate void OnBombResult(List<GameObject> items);

	public float Radius = 5f;

	public void Init(bool isEnemy, OnBombResult cb) {
		List<GameObject> items = new List<GameObject>();
		Collider[] colliders = Physics.OverlapSphere(transform.position, Radius);
		for (int i = 0; i < colliders.Length; i++) {
			if (isEnemy ? colliders[i].GetComponent<PlayerBody>() != null : colliders[i].GetComponent<AS_BulletHiter>() != null) {
				items.Add(colliders[i].gameObject);
			}
		}
		cb(items);
	}
}
