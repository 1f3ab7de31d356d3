using UnityEngine;

/// <summary>
/// The player's hit box and health. Every change is reported to PlayerManager for the HUD.
/// </summary>
public class PlayerBody : MonoBehaviour {

	public delegate void OnDiedCallback();

	private float maxHP;
	private float hp;
	private bool isDied;
	private OnDiedCallback onDied;

	public void Init(float hp, OnDiedCallback od) {
		maxHP = hp;
		this.hp = hp;
		onDied = od;
		isDied = false;
		GameConst.playerHP = hp;
		PlayerManager.GetInstance().UpdatePlayerHP(hp, maxHP, true);
	}

	/// <summary>
	/// Ignored once dead and while the player is invincible after a revival.
	/// </summary>
	public void ApplyDamage(float damage) {
		if (isDied || GameConst.isInvincible) {
			return;
		}
		hp = Mathf.Max(hp - damage, 0);
		PlayerManager.GetInstance().UpdatePlayerHP(hp, maxHP, true);
		if (hp <= 0) {
			isDied = true;
			onDied();
		}
	}

	public void AddHP(float value) {
		hp = Mathf.Min(hp + value, maxHP);
		PlayerManager.GetInstance().UpdatePlayerHP(hp, maxHP, false);
	}

	/// <summary>
	/// Back to full health after a revival.
	/// </summary>
	public void Revive() {
		isDied = false;
		AddHP(maxHP);
	}

	public float GetHP() {
		return hp;
	}

	public bool IsHPFull() {
		return hp >= maxHP;
	}
}
