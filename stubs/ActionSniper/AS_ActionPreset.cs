// Stand-in for the bullet-time camera kit that AS_*/AP_* belong to: AS_ActionPreset, the base of the camera presets.
using UnityEngine;

public class AS_ActionPreset : MonoBehaviour
{
	public delegate void BulletEvent(AS_Bullet bullet, AS_BulletHiter target, Vector3 point);

	public AS_ActionCamera ActionCam;

	public event BulletEvent OnFirstDetected;
	public event BulletEvent OnTargetDetected;
	public event BulletEvent OnTargetHited;

	// A new shot: nothing detected or hit yet.
	public virtual void Shoot(GameObject bullet)
	{
		ActionCam.Detected = false;
		ActionCam.HitTarget = false;
	}

	public virtual void FirstDetected(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
	{
		ActionCam.InAction = true;
		if (OnFirstDetected != null) OnFirstDetected(bullet, target, point);
	}

	public virtual void TargetDetected(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
	{
		ActionCam.Detected = true;
		if (OnTargetDetected != null) OnTargetDetected(bullet, target, point);
	}

	public virtual void TargetHited(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
	{
		ActionCam.HitTarget = true;
		if (OnTargetHited != null) OnTargetHited(bullet, target, point);
	}
}
