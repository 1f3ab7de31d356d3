using UnityEngine;

public class Hit_Head : AS_BulletHiter
{
    #region Impact effect.
    public override void OnHit(Ray ray, RaycastHit hit, float damage, bool isEnemy, bool isBomb)
    {
        base.OnHit(ray, hit, damage, isEnemy, isBomb);

        if (status != null)
        {
            // Second flag is true for non-bomb hits and false for bomb hits, the same as !isBomb.
            status.ApplyDamage(damage, isBomb?false:true, OnDied);
        }


        AddAudio(hit.point);
    }

    void OnDied(float damage)
    {
        DiedRagBoll(damage);
    }
    #endregion
}
