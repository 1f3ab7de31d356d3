using UnityEngine;
/// <summary>
/// Camera preset that keeps the camera on the bullet from the shot until impact, then switches it
/// to the target.
/// </summary>
public class AP_BulletFollowPreset : AS_ActionPreset
{
    public override void Shoot(GameObject bullet)
    {
		// ActionCam is a Unity object, so this also returns when the camera was destroyed, and the
		// base Shoot is then skipped as well.
		if(!ActionCam) return;
        // Cleared for each shot so FirstDetected's InAction check can pass for this bullet.
        ActionCam.InAction = false;
        ActionCam.ObjectLookAt = bullet;
        ActionCam.ObjectFollowing = bullet;
        // Starts one unit behind the bullet along its flight direction.
        ActionCam.SetPosition(bullet.transform.position - bullet.transform.forward,false);

        base.Shoot(bullet);
    }
    
    public override void FirstDetected(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
    {
		if(!ActionCam) return;
        if (!ActionCam.InAction)
        {
            ActionCam.ObjectLookAt = bullet.gameObject;
            ActionCam.ObjectFollowing = bullet.gameObject;
            ActionCam.Follow = true;
            // One unit to the bullet's right and two units behind it.
            ActionCam.SetPosition(bullet.transform.position + bullet.transform.right - bullet.transform.forward * 2, false);
            ActionCam.ActionBullet(10);
            ActionCam.SlowmotionNow(0.1f, 10);
        }
        base.FirstDetected(bullet, target, point);//To call event.
    }

    public override void TargetDetected(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
    {
		if(!ActionCam) return;
        // Runs only while HitTarget is unset; the base call runs either way.
        if (!ActionCam.HitTarget)
        {
            ActionCam.ObjectLookAt = bullet.gameObject;
            ActionCam.ObjectFollowing = bullet.gameObject;
            ActionCam.ActionBullet(10);
            ActionCam.SlowmotionNow(0.01f, 10);
            ActionCam.Follow = true;
            // Makes Length plus LengthOffset equal 1; for a Length of 5 the offset is -4.
            ActionCam.LengthOffset = -(ActionCam.Length-1);
            ActionCam.SetPosition(bullet.transform.position + bullet.transform.right - bullet.transform.forward, ActionCam.Detected);
        }
        base.TargetDetected(bullet, target, point);
    }
    
    public override void TargetHited(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
    {
        if(!ActionCam) return;
        
        // Runs whether or not HitTarget is set, unlike the other presets.
        ActionCam.Follow = false;
        ActionCam.ObjectFollowing = target.gameObject;
        ActionCam.ObjectLookAt = target.gameObject;
        ActionCam.ActionBullet(3);
        ActionCam.Slowmotion(0.05f, 3.2f);
        // Two units to the bullet's right of the impact point.
        ActionCam.SetPosition(point + (bullet.transform.right * 2), ActionCam.Detected);
        base.TargetHited(bullet, target, point);
    }
}
