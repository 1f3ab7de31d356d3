using UnityEngine;

/// <summary>
/// The aim preview of a grenade: an arc from the player's hand to the point the gun aims at,
/// redrawn each frame until Stop.
/// </summary>
public class ParabolaLine : MonoBehaviour {

	private const int POINT_COUNT = 20;

	private LineRenderer line;
	private bool isStop;

	private void Awake() {
		line = GetComponent<LineRenderer>();
		line.SetVertexCount(POINT_COUNT);
	}

	public void Stop() {
		isStop = true;
	}

	private void Update() {
		if (isStop) {
			return;
		}
		Vector3 begin = PlayerController.GetInstance().handModelParent.transform.position;
		Vector3 goal = GunHandler.GetInstance().GetCurrentGun().GetRayEmitter().GetHitInfo().point;
		// The same arc the thrown grenade flies.
		for (int i = 0; i < POINT_COUNT; i++) {
			float t = (float)i / (POINT_COUNT - 1);
			Vector3 point = Vector3.Lerp(begin, goal, t);
			point.y += Vector3.Distance(begin, goal) * t * (1 - t);
			line.SetPosition(i, point);
		}
	}
}
