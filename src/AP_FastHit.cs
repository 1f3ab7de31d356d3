using UnityEngine;
/// <summary>
/// Preset that follows the bullet only after first detection and, near the target, watches a fixed
/// hit point rather than objects.
/// </summary>
public class AP_FastHit : AS_ActionPreset
{
    public override void Shoot(GameObject bullet)
    {
		if(!ActionCam) return;
        // Cleared for each shot so the next FirstDetected passes its InAction check.
        ActionCam.InAction = false;
        ActionCam.Follow = false;
        base.Shoot(bullet);
    }

    public override void FirstDetected(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
    {
		if(!ActionCam) return;
        if (!ActionCam.InAction)
        {
            ActionCam.Follow = true;
            ActionCam.SetPosition(bullet.transform.position + bullet.transform.right - bullet.transform.forward * 2, false);
            ActionCam.Slowmotion(0.5f, 10);
        }
        base.FirstDetected(bullet, target, point);//To call event.
    }

    public override void TargetDetected(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
    {
        if (!ActionCam)
            return;
        if (!ActionCam.HitTarget)
        {
            // Both objects are cleared before a fixed look-at point is given; the camera sits one
            // unit right and two back from the hit point along the bullet's axes.
            ActionCam.ObjectFollowing = null;
            ActionCam.ObjectLookAt = null;
            ActionCam.SetLookAtPosition(point);
            ActionCam.SetPosition(point + bullet.transform.right - bullet.transform.forward * 2, false);
        }
        base.TargetDetected(bullet, target, point);
    }

    public override void TargetHited(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
    {
		if(!ActionCam) return;
        // Skipped once HitTarget is set; the base call still runs.
        if (!ActionCam.HitTarget)
        {
            ActionCam.Follow = true;
            ActionCam.ObjectFollowing = null;
            ActionCam.ObjectLookAt = null;
            ActionCam.ActionBullet(3);
            ActionCam.SlowmotionNow(0.2f, 3);
        }

        base.TargetHited(bullet, target, point);
    }
}
