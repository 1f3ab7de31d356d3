using UnityEngine;
/// <summary>
/// Same start as AP_FastHit, but from detection on the camera tracks and looks at the bullet with
/// stronger slow motion.
/// </summary>
public class AP_HitSlowPreset : AS_ActionPreset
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
        // Only runs while InAction is false; Shoot clears it for each new shot.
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
		if(!ActionCam) return;
        if (!ActionCam.HitTarget)
        {
            // Reuses the FirstDetected offset of one unit right and two back, now also following
            // and looking at the bullet.
            ActionCam.ObjectFollowing = bullet.gameObject;
            ActionCam.ObjectLookAt = bullet.gameObject;
            ActionCam.SlowmotionNow(0.08f, 3);
            ActionCam.SetPosition(bullet.transform.position + bullet.transform.right - bullet.transform.forward * 2,false);//This CAM need relative position, so that the cam can following bullet.
            ActionCam.ActionBullet(10);
        }
        base.TargetDetected(bullet, target, point);
    }

    public override void TargetHited(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
    {
		if(!ActionCam) return;
        if (!ActionCam.HitTarget)
        {
            ActionCam.Follow = true;
            // Objects are released after the hit while Follow stays true.
            ActionCam.ObjectFollowing = null;
            ActionCam.ObjectLookAt = null;
            ActionCam.ActionBullet(3);
            ActionCam.SlowmotionNow(0.1f, 3);
        }

        base.TargetHited(bullet, target, point);
    }
}
