/*
 * After ResetCamera, slides the child camera from x = -2 back to 0 with a sine ease over 0.4 s.
 * From 0.2 s on it also spins the camera around y, starting at 200 degrees per second and slowing
 * by 100 per second each second until it is near 30.
 */
using UnityEngine;

public class TurnCamera : MonoBehaviour {
	
	private const float SLICE_TIME = 0.4f;
	private const float MAX_OFFSET = -2f;
	private const float MAX_ROTATE_SPEED = 200f;
	private const float MIN_ROTATE_SPEED = 30f;
	
	private float rotateSpeed = MIN_ROTATE_SPEED;
	private float time;
	private float offset;
	private float rotate;

	private Transform cameraTrans;
	private GameObject cameraObject;
	
	private void Awake () {
		cameraObject = transform.FindChild ("Camera").gameObject;
		cameraTrans = cameraObject.transform;
	}

	public void ResetCamera()
	{
		time = 0;
		offset = MAX_OFFSET;
		rotateSpeed = MAX_ROTATE_SPEED;
		rotate = 0f;
	}

	private void Update () {
		if(time < SLICE_TIME)
		{
			// For example, at time 0.2 the sine of π/4 is about 0.707, which gives an offset of
			// about -0.59.
			offset = (1 - Mathf.Sin(time * Mathf.PI / 2 / SLICE_TIME)) * MAX_OFFSET;
			cameraTrans.localPosition = new Vector3(offset, 0, 0);
		}
		if(time > SLICE_TIME / 2)// start to rotate
		{
			// Slowing stops once the speed reaches 30, so the camera keeps turning at about that
			// rate.
			if(rotateSpeed > MIN_ROTATE_SPEED) {
				rotateSpeed -= 100f * Time.deltaTime;
			}
			rotate += rotateSpeed * Time.deltaTime;
			cameraTrans.localRotation = Quaternion.Euler(0f, rotate, 0f);
		}
		else
		{
			cameraTrans.localRotation = Quaternion.Euler(0f, 0f, 0f);
		}
		time += Time.deltaTime;
		// Snaps to exactly 0 because the last eased frame can stop just short of it.
		if(time >= SLICE_TIME) {
			offset = 0;
			cameraTrans.localPosition = new Vector3(offset, 0, 0);
		}
	}
}
