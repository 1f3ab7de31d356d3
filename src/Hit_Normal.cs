using UnityEngine;
public class Hit_Normal : AS_BulletHiter
{
    #region Impact effect.
    public override void OnHit(Ray ray, RaycastHit hit, float damage, bool isEnemy, bool isBomb)
    {
        // Plays the sound before the base effect and applies no damage.
        AddAudio(hit.point);
        base.OnHit(ray, hit, damage, isEnemy, isBomb);
    }
    #endregion
}
