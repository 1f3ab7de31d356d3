// Stand-in for the bullet-time camera kit that AS_*/AP_* belong to: AS_ActionCamera, the camera that follows a bullet in slow motion.
using UnityEngine;

public class AS_ActionCamera : MonoBehaviour
{
	public bool InAction;
	public bool Follow;
	public bool HitTarget;
	public bool Detected;
	public GameObject ObjectFollowing;
	public GameObject ObjectLookAt;
	// Distance kept from the followed object; LengthOffset is added to it.
	public float Length = 5f;
	public float LengthOffset;

	Vector3 position;
	Vector3 offset;
	bool smooth;
	Vector3 lookAtPosition;
	Vector3 homePosition;
	Quaternion homeRotation;
	float actionEnd;
	float slowScale = 1f;
	float slowEnd;

	// Where the camera goes during the action; with a followed object the spot is kept relative
	// to it. Smooth moves there over a few frames instead of at once.
	public void SetPosition(Vector3 position, bool smooth)
	{
		this.position = position;
		this.smooth = smooth;
		if (ObjectFollowing != null) offset = position - ObjectFollowing.transform.position;
	}

	public void SetLookAtPosition(Vector3 position)
	{
		lookAtPosition = position;
	}

	// Eases the game's time scale down to scale, and back to 1 after duration seconds of real time.
	public void Slowmotion(float scale, float duration)
	{
		slowScale = scale;
		slowEnd = Time.realtimeSinceStartup + duration;
	}

	// As Slowmotion, at once.
	public void SlowmotionNow(float scale, float duration)
	{
		Slowmotion(scale, duration);
		Time.timeScale = scale;
	}

	// Takes over the view for duration seconds of real time, then puts the camera back.
	public void ActionBullet(float duration)
	{
		if (actionEnd == 0f)
		{
			homePosition = transform.position;
			homeRotation = transform.rotation;
		}
		InAction = true;
		actionEnd = Time.realtimeSinceStartup + duration;
	}

	void Update()
	{
		if (slowEnd > 0f)
		{
			if (Time.realtimeSinceStartup >= slowEnd)
			{
				slowEnd = 0f;
				slowScale = 1f;
				Time.timeScale = 1f;
			}
			else
			{
				Time.timeScale = Mathf.Lerp(Time.timeScale, slowScale, 0.5f);
			}
		}
		if (actionEnd > 0f && Time.realtimeSinceStartup >= actionEnd)
		{
			actionEnd = 0f;
			InAction = false;
			Follow = false;
			LengthOffset = 0f;
			transform.position = homePosition;
			transform.rotation = homeRotation;
		}
	}

	void LateUpdate()
	{
		if (actionEnd == 0f) return;
		Vector3 target = position;
		if (Follow && ObjectFollowing != null)
		{
			target = ObjectFollowing.transform.position + offset.normalized * (Length + LengthOffset);
		}
		transform.position = smooth ? Vector3.Lerp(transform.position, target, 0.5f) : target;
		if (ObjectLookAt != null) lookAtPosition = ObjectLookAt.transform.position;
		transform.LookAt(lookAtPosition);
	}
}
