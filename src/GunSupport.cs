/*
 * Fires a support bomb: plays the fire clip if one is set, then spawns the bomb prefab at
 * BulletPoint and gives its Bomb the fixed support damage.
 */
using UnityEngine;

public class GunSupport : MonoBehaviour
{
    /// <summary>
    /// 炸弹创建点
    /// </summary>
    public Transform BulletPoint;

    /// <summary>
    /// 炸弹预制件
    /// </summary>
    public GameObject BulletPrefab;

    public AudioClip SoundFire;

    /// <summary>
    /// 开火
    /// </summary>
    public void Shoot()
    {
        PlaySound(SoundFire);

        // CreateBullet returns null when BulletPrefab is unset, and this line requires a prefab
        // that carries a Bomb component.
        Bomb bomb = CreateBullet().GetComponent<Bomb>();
        bomb.Init(GameConst.DAMAGE_SUPPORT);
    }

    GameObject CreateBullet()
    {
        if (BulletPrefab != null)
        {
            GameObject go = GameTools.Create(BulletPrefab, BulletPoint.position, BulletPoint.rotation, null);
            return go;
        }
        return null;
    }

    void PlaySound(AudioClip clip)
    {
        if (clip != null)
        {
            audio.PlayOneShot(clip);
        }
    }
}
