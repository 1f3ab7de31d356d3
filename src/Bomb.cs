using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Grenade, rocket or support bomb. It flies from where it is to its goal, on an arc for thrown
/// grenades, and blows up there: an enemy's bomb hurts the player's body, any other hits every
/// enemy in reach once.
/// </summary>
public class Bomb : MonoBehaviour {

	public delegate void OnBombCallback();

	/// <summary>
	/// Units per second of a fired rocket or bomb.
	/// </summary>
	public float Speed = 40f;
	public GameObject EffectExplosion;

	private float damage;
	private bool isEnemy;
	private bool isArc;
	private Vector3 begin;
	private Vector3 goal;
	private float flyTime;
	private float markTime;
	private bool isFlying;
	private OnBombCallback onBomb;

	/// <summary>
	/// Fired straight ahead: it goes off at the first thing in its way, or 500 units on.
	/// </summary>
	public void Init(float damage) {
		RaycastHit hit;
		if (Physics.Raycast(new Ray(transform.position, transform.forward), out hit, 500, (1 << GameConst.LAYER_ENEMY) | 1)) {
			InitAndLook(damage, hit.point);
		} else {
			InitAndLook(damage, transform.position + transform.forward * 500);
		}
	}

	public void InitAndLook(float damage, Vector3 target) {
		transform.LookAt(target);
		this.damage = damage;
		Fly(transform.position, target, Vector3.Distance(transform.position, target) / Speed, false);
	}

	/// <summary>
	/// An enemy's rocket (isRocket, straight) or grenade (arc) reaching target after time seconds.
	/// </summary>
	public void Init(float damage, bool isRocket, Vector3 target, float time) {
		this.damage = damage;
		isEnemy = true;
		Fly(transform.position, target, time, !isRocket);
	}

	/// <summary>
	/// The player's thrown grenade; cb runs when it goes off.
	/// </summary>
	public void Init(Vector3 begin, Vector3 goal, float damage, OnBombCallback cb) {
		this.damage = damage;
		onBomb = cb;
		Fly(begin, goal, 1f, true);
	}

	private void Fly(Vector3 begin, Vector3 goal, float time, bool isArc) {
		this.begin = begin;
		this.goal = goal;
		this.isArc = isArc;
		flyTime = time;
		markTime = Time.time;
		isFlying = true;
	}

	private void Update() {
		if (!isFlying) {
			return;
		}
		float t = flyTime > 0 ? (Time.time - markTime) / flyTime : 1;
		if (t >= 1) {
			isFlying = false;
			transform.position = goal;
			Explode();
			return;
		}
		Vector3 position = Vector3.Lerp(begin, goal, t);
		if (isArc) {
			// The arc peaks at a quarter of the throw's length, half way.
			position.y += Vector3.Distance(begin, goal) * t * (1 - t);
		}
		transform.position = position;
	}

	private void Explode() {
		if (EffectExplosion != null) {
			Destroy(Instantiate(EffectExplosion, transform.position, Quaternion.identity), 5f);
		}
		CameraController.Shake();
		GameTools.GetComponent<BombChecker>(gameObject, "BombChecker").Init(isEnemy, OnBombResult);
		if (onBomb != null) {
			onBomb();
		}
		Destroy(gameObject);
	}

	private void OnBombResult(List<GameObject> items) {
		List<Status> hitStatus = new List<Status>();
		for (int i = 0; i < items.Count; i++) {
			if (isEnemy) {
				items[i].GetComponent<PlayerBody>().ApplyDamage(damage);
				continue;
			}
			AS_BulletHiter bulletHiter = items[i].GetComponent<AS_BulletHiter>();
			// Each enemy takes the blast once, whatever number of its hit zones are in reach.
			if (hitStatus.Contains(bulletHiter.status)) {
				continue;
			}
			hitStatus.Add(bulletHiter.status);
			Ray ray = new Ray(transform.position, bulletHiter.transform.position - transform.position);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit, 100, 1 << GameConst.LAYER_ENEMY)) {
				bulletHiter.OnHit(ray, hit, damage, false, true);
			}
		}
	}
}
