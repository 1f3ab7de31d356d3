using UnityEngine;

/// <summary>
/// Preset that, on target detection, follows the target from ahead of the impact point while
/// looking back at the bullet.
/// </summary>
public class AP_SlowHitPreset : AS_ActionPreset
{
    public override void Shoot(GameObject bullet)
    {
		if(!ActionCam) return;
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
            ActionCam.Slowmotion(0.1f, 10);
        }
        base.FirstDetected(bullet, target, point);//To call event.
    }

    public override void TargetDetected(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
    {
		if(!ActionCam) return;
        if (!ActionCam.HitTarget)
        {
            // Follows the target but keeps looking at the bullet.
            ActionCam.ObjectFollowing = target.gameObject;
            ActionCam.ObjectLookAt = bullet.gameObject;
            ActionCam.SlowmotionNow(0.08f, 3);
            // Two units right and two ahead of the impact point along the bullet's axes, so the
            // incoming bullet is in view.
            ActionCam.SetPosition(point + (bullet.transform.right*2) + bullet.transform.forward*2, false);
            ActionCam.ActionBullet(10);
        }
        base.TargetDetected(bullet, target, point);
    }

    public override void TargetHited(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
    {
		if(!ActionCam) return;
        if (!ActionCam.HitTarget)
        {
            ActionCam.ObjectFollowing = null;
            ActionCam.ObjectLookAt = null;
            ActionCam.ActionBullet(3);
            ActionCam.SlowmotionNow(0.1f, 3);
        }

        base.TargetHited(bullet, target, point);
    }
}
