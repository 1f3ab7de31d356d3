using UnityEngine;

/// <summary>
/// A visible bullet: it flies at GameConst.BULLET_VELOCITY to the point the ray hit, or straight on
/// for a second when the ray missed, and then goes away.
/// </summary>
public class Bullets : MonoBehaviour {

	private Vector3 target;

	public void Init(Vector3 target, bool isEnemy) {
		this.target = target;
		transform.LookAt(target);
		gameObject.tag = isEnemy ? GameConst.TAG_BULLET_ENEMY : GameConst.TAG_BULLET_PLAYER;
		Destroy(gameObject, Vector3.Distance(transform.position, target) / GameConst.BULLET_VELOCITY);
	}

	public void Init() {
		target = transform.position + transform.forward * GameConst.BULLET_VELOCITY;
		Destroy(gameObject, 1f);
	}

	private void Update() {
		transform.position = Vector3.MoveTowards(transform.position, target, GameConst.BULLET_VELOCITY * Time.deltaTime);
	}
}
