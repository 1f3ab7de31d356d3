using UnityEngine;

/// <summary>
/// Health of an enemy; the hit zones pass their damage here.
/// </summary>
public class Status : MonoBehaviour {

	public delegate void OnDiedCallback(float damage);

	public float hp;

	private bool isDied;

	/// <summary>
	/// Head shots count GameConst.HEAD_HIT_MULT times. The killing hit reports the death to the
	/// enemy and then calls od, which ragdolls the hit zone.
	/// </summary>
	public void ApplyDamage(float damage, bool isHeadShot, OnDiedCallback od) {
		if (isDied) {
			return;
		}
		hp -= isHeadShot ? damage * GameConst.HEAD_HIT_MULT : damage;
		Enemy enemy = GetComponent<Enemy>();
		if (hp <= 0) {
			isDied = true;
			hp = 0;
			StatisticsManager.AddKill(isHeadShot);
			enemy.Died(isHeadShot);
			od(damage);
		} else {
			enemy.ShowHP();
		}
	}
}
