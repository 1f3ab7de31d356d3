// Stand-in for the bullet-time camera kit that AS_*/AP_* belong to: AS_ActionPreset, the base of the camera presets.
using UnityEngine;

public class AS_ActionPreset : MonoBehaviour
{
	public AS_ActionCamera ActionCam;

	// A new shot: nothing detected or hit yet.
	public virtual void Shoot(GameObject bullet)
	{
		ActionCam.Detected = false;
		ActionCam.HitTarget = false;
	}

	public virtual void FirstDetected(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
	{
		ActionCam.InAction = true;
	}

	public virtual void TargetDetected(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
	{
		ActionCam.Detected = true;
	}

	public virtual void TargetHited(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
	{
		ActionCam.HitTarget = true;
	}
}
