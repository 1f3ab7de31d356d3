using UnityEngine;

/// <summary>
/// Turns the player's camera to a tutorial target: one second to turn, two seconds on the target,
/// one second back. Aiming input is held off meanwhile.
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
		startRotation = cameraTransform.rotation;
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
		if (time < TURN_TIME) {
			cameraTransform.rotation = Quaternion.Lerp(startRotation, targetRotation, time / TURN_TIME);
		} else if (time < TURN_TIME + HOLD_TIME) {
			cameraTransform.rotation = targetRotation;
		} else if (time < TURN_TIME * 2 + HOLD_TIME) {
			cameraTransform.rotation = Quaternion.Lerp(targetRotation, startRotation, (time - TURN_TIME - HOLD_TIME) / TURN_TIME);
		} else {
			cameraTransform.rotation = startRotation;
			isMoving = false;
		}
	}
}
