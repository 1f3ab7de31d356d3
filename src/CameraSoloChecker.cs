using UnityEngine;

/// <summary>
/// Turns the player's camera to a tutorial target: one second to turn, two seconds on the target,
/// one second back to its place relative to its parent (the gun hand may have turned meanwhile).
/// Aiming input is held off meanwhile.
/// </summary>
public class CameraSoloChecker : MonoBehaviour {

	private const float TURN_TIME = 1f;
	private const float HOLD_TIME = 2f;

	private static bool isMoving;

	private Transform cameraTransform;
	private Quaternion startRotation;
	private Quaternion targetRotation;
	private float markTime;

	private void Awake() {
		cameraTransform = transform.parent;
		isMoving = false;
	}

	public static bool IsMoving() {
		return isMoving;
	}

	public void LookTarget(GameObject target) {
		startRotation = cameraTransform.localRotation;
		transform.LookAt(target.transform);
		targetRotation = transform.rotation;
		markTime = Time.time;
		isMoving = true;
	}

	private void Update() {
		if (!isMoving) {
			return;
		}
		float time = Time.time - markTime;
		Quaternion back = cameraTransform.parent.rotation * startRotation;
		if (time < TURN_TIME) {
			cameraTransform.rotation = Quaternion.Lerp(back, targetRotation, time / TURN_TIME);
		} else if (time < TURN_TIME + HOLD_TIME) {
			cameraTransform.rotation = targetRotation;
		} else if (time < TURN_TIME * 2 + HOLD_TIME) {
			cameraTransform.rotation = Quaternion.Lerp(targetRotation, back, (time - TURN_TIME - HOLD_TIME) / TURN_TIME);
		} else {
			cameraTransform.localRotation = startRotation;
			isMoving = false;
		}
	}
}
