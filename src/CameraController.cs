/*
 * Moves the player camera between the standing and squatting views. Move starts a timed
 * transition, and Update advances it each frame, blending local position between START_POINT and
 * END_POINT and field of view between the zoomed and wide values. If the player has died, the
 * camera holds DIED_POINT instead. Touch input is off during the move. When squatting, guns and
 * sights are hidden at the start; when standing, they return at the end, with the scope for sniper
 * guns.
 */
using ThinksquirrelSoftware.Utilities;
using UnityEngine;

public class CameraController : MonoBehaviour {
	
	private Vector3 START_POINT = Vector3.zero;
	private Vector3 END_POINT = new Vector3 (0f, 0f, -1.8f);
	private Vector3 DIED_POINT = new Vector3 (0f, 0.2f, -5f);
	private float START_FIELD = 35f;
	private float END_FIELD = 60f;
	private float SNIPER_FIELD = 5f;
	
	private Camera myCamera;
	private bool isMove;
	private bool isBackwards;
	private float markTime;
	private float timeMult;

	private void Awake () {
		InitCameras();
	}

	private void Update () {
		if(isMove)
		{
			MoveCamera ();
		}
	}

	public bool IsCameraArrived () {
		return !isMove;
	}

	private void InitCameras () {
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.identity;
		myCamera = transform.FindChild("PlayerCamera").camera;
	}

	public Camera GetPlayerCamera()
	{
		return myCamera;
	}

	public bool IsMoving()
	{
		return isMove;
	}

	public void Move(bool isSquat)
	{
		// A call during a running move is ignored, so the transition cannot restart halfway.
		if(!isMove)
		{
			isMove = true;
			GameUIManager.GetInstance().UseTouch(false);////// touch
			isBackwards = isSquat;
			if(isBackwards)
			{
				PlayerController.GetInstance().SetGunsActive(false);
				GameUIManager.GetPanelGame().ShowScope(false);
				GameUIManager.GetPanelGame().ShowFrontSight(false);
				GameUIManager.GetPanelGame().ShowFrontSightCircle(true);
				PlayerManager.SetScopeNoise(false);
			}
			MarkData();
		}
	}
	
	private void MarkData()
	{
		markTime = Time.time;
		// Squatting takes 0.5 s (multiplier 2) and standing up takes 0.2 s (multiplier 5).
		timeMult = isBackwards ? 2 : 5;
	}
	
	private bool IsTimesUp()
	{
		// For example, with a multiplier of 5 this becomes true 0.2 s after MarkData.
		return (Time.time - markTime) * timeMult >= 1f;
	}
	
	private void MoveCamera()
	{
		if(PlayerManager.IsDied())
		{
			// Both ends are DIED_POINT, so the camera simply stays there.
			MoveCameraPosition(DIED_POINT, DIED_POINT);
		}
		else
		{
			MoveCameraPosition(isBackwards ? START_POINT : END_POINT, isBackwards ? END_POINT : START_POINT);
		}
		float start;
		float end;
		var isSniper = GunHandler.GetInstance().GetCurrentGun().IsSniper;
		if(isBackwards)
		{
			// Squatting widens the view from 5 (sniper) or 35 up to 60, and standing narrows it
			// back.
			start = isSniper ? SNIPER_FIELD : START_FIELD;
			end = END_FIELD;
		}
		else
		{
			start = END_FIELD;
			end = isSniper ? SNIPER_FIELD : START_FIELD;
		}
		SetField(start, end);
		// Lerp clamps its factor at 1, so the last frame lands on the end values even if time has
		// passed the limit.
		if(IsTimesUp())
		{
			isMove = false;
			if(!PlayerManager.IsDied())
			{
				GameUIManager.GetInstance().UseTouch(true);////// touch
			}
			if(!isBackwards)
			{
				PlayerController.GetInstance().SetGunsActive(true);
				GameUIManager.GetPanelGame().ShowFrontSightCircle(false);
				if(isSniper)
				{
					GameUIManager.GetPanelGame().ShowScope(true);
					PlayerManager.SetScopeNoise(true);
				}
				else
				{
					GameUIManager.GetPanelGame().ShowFrontSight(true);
				}
			}
		}
	}
	
	private void MoveCameraPosition(Vector3 start, Vector3 end)
	{
		myCamera.transform.localPosition = Vector3.Lerp(start, end, (Time.time - markTime) * timeMult);
	}
	
	private void SetField(float start, float end)
	{
		myCamera.fieldOfView = Mathf.Lerp(start, end, (Time.time - markTime) * timeMult);
	}
	
	public Vector3 World2ScreenPoint(Vector3 point) {
		point = myCamera.WorldToScreenPoint(point);
		// Moves the origin to the screen centre; for example, on an 800x600 screen the centre
		// point maps to (0, 0, 0).
		point = new Vector3(point.x - Screen.width / 2, point.y - Screen.height / 2, 0);
		return point;
	}

	public static void Shake () {
		CameraShake.Shake();
	}
	
	public void Gray(bool isGray)
	{
		if(isGray)
		{
			myCamera.gameObject.GetComponent<GrayscaleEffect>().enabled = true;
		}
	}
}
