/*
 * Casts one ray per frame from this object, and on the frame after Shoot turns that ray into a
 * shot. The shot damages whatever component the hit collider has, spawns an impact effect and runs
 * the owner's OnHit callback. For the player's gun, the aim widens with random spread while
 * firing. The front sight is also coloured, and enemy health is shown whenever the ray passes over
 * an enemy. Init must be called first to set the side, the spread and the callback.
 */
using UnityEngine;

public class RayEmitter : MonoBehaviour
{
    public delegate void OnHit(RaycastHit hit);

    /// <summary>
    /// 木材撞击光洞
    /// </summary>
    public GameObject ParticleBuilding;
    /// <summary>
    /// 金属撞击光洞
    /// </summary>
    public GameObject ParticleMetal;
    /// <summary>
    /// 血
    /// </summary>
    public GameObject ParticleEnemy;

    /// <summary>
    /// 暴击概率
    /// </summary>
    private float criticalHit;
    /// <summary>
    /// 伤害
    /// </summary>
    private float damage;

    /// <summary>
    /// 射击扩散值最大
    /// </summary>
    private float spreadMax;

    /// <summary>
    /// 射击扩散值最小
    /// </summary>
    private float spreadMin;

    /// <summary>
    /// 扩散时间
    /// </summary>
    private float spreadDelayTime;

    /// <summary>
    /// 当前扩散值
    /// </summary>
    private Vector3 currentSpread;

    
    /// <summary>
    /// 是否狙击枪
    /// </summary>
    private bool isSniper;

    /// <summary>
    /// 是否正在射击
    /// </summary>
    private bool isShoot;

    /// <summary>
    /// 是否是AI
    /// </summary>
    private bool isEnemy;

    

    /// <summary>
    /// Holds the latest raycast and is rewritten every frame; lastHit keeps only the most recent
    /// shot that actually hit.
    /// </summary>
    RaycastHit hit;

    /// <summary>
    /// 是否射击到了目标
    /// </summary>
    bool isHit;

    /// <summary>
    /// 射击时间
    /// </summary>
    private float timeCount;
    
    /// <summary>
    /// 引导用
    /// </summary>
    private bool isGuideHit;

    /// <summary>
    /// 撞击到怪物时设置血条
    /// </summary>
    private Transform hitTarget;

    // 射线上个点
    private RaycastHit lastHit;

    private OnHit onHit;

    void Update()
    {
        // 处理扩散---------------------
        if (!isEnemy)
        {
            if (isShoot)
            {
                // Spread grows with GameConst.shootTime. With spreadMax 10 and shootTime 2, each
                // axis gets a random offset in -20..20, which the 0.001 factor scales to
                // -0.02..0.02 before it is added to the unit forward direction.
                if (GameConst.shootTime >= spreadDelayTime)
                {
                    currentSpread = new Vector3(
                        UnityEngine.Random.Range(-spreadMax * GameConst.shootTime, spreadMax * GameConst.shootTime),
                       UnityEngine.Random.Range(-spreadMax * GameConst.shootTime, spreadMax * GameConst.shootTime),
                       UnityEngine.Random.Range(-spreadMax * GameConst.shootTime, spreadMax * GameConst.shootTime)) * 0.001f;
                }
                else
                {
                    // Before spreadDelayTime is reached, the smaller spreadMin is used with the
                    // same scaling.
                    currentSpread = new Vector3(
                        UnityEngine.Random.Range(-spreadMin * GameConst.shootTime, spreadMin * GameConst.shootTime),
                       UnityEngine.Random.Range(-spreadMin * GameConst.shootTime, spreadMin * GameConst.shootTime),
                       UnityEngine.Random.Range(-spreadMin * GameConst.shootTime, spreadMin * GameConst.shootTime)) * 0.001f;
                }
            }
            else
            {
                // A player who is not firing aims straight; enemies never get spread.
                currentSpread = Vector3.zero;
            }
        }
        else
        {
            currentSpread = Vector3.zero;
        }



        // 每帧发射射线
        Ray ray = new Ray(transform.position, transform.forward + currentSpread);

        int layer = 0;
        if (isEnemy)
        {
            // The mask adds bit 0, the Default layer, so scenery blocks the ray. Enemies target
            // the player-body layer and the player targets the enemy layer.
            layer = (1 << GameConst.LAYER_PLAYER_BODY) | 1;
        }
        else
        {
            layer = (1 << GameConst.LAYER_ENEMY) | 1;
        }
        isHit = Physics.Raycast(ray, out hit, 500, layer);
        
        // 如果是射击状态，则执行处理
        if (isShoot)
        {
            // The flag is cleared first, so several Shoot calls between two frames produce a
            // single shot.
            isShoot = false;
            if (isHit)
            {
                lastHit = hit;

                // 射击到了目标--------------------
                HitTarget(ray, hit);
                CreateParticle(hit, GetParticlePrefab(hit.collider.tag));
            }
            // The callback runs even when the ray missed, so handlers must check hit.collider, as
            // GunNew's handler does.
            if (onHit != null)
            {
                onHit(hit);
            }
        }

        // For the player, each frame the ray rests on something, the sight colour and the
        // sensitivity follow whether the hit object's root is tagged Enemy.
        if (isHit && !isEnemy)
        {
            hitTarget = hit.collider.transform;
            GameUIManager.FrontSightColor(hitTarget.root.tag == "Enemy");
            if (hitTarget.root.tag == "Enemy")
            {
                hitTarget.root.GetComponent<Enemy>().ShowHP();
                if (GuideManager.IsInStep(GuideManager.HIT_ENEMY) || GuideManager.IsInStep(GuideManager.SHOOT))
                {
                    if (!isGuideHit)
                    {
                        isGuideHit = true;
                        GuideManager.StepContinue(0);
                    }
                }
            }

            PlayerController.GetInstance().SetSensitivity(hitTarget.root.tag == "Enemy");
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(bool isEnemy, bool isSniper, float spreadMax, float spreadMin, float spreadDelayTime, OnHit onHit)
    {
        this.isEnemy = isEnemy;
        this.isSniper = isSniper;
        this.spreadMax = spreadMax;
        this.spreadMin = spreadMin;
        this.spreadDelayTime = spreadDelayTime;

        this.onHit = onHit;
    }

    /// <summary>
    /// 射击
    /// </summary>
    public void Shoot(float criticalHit, float damage)
    {
        // Damage and crit chance are stored for the next Update, which consumes the flag.
        this.criticalHit = criticalHit;
        this.damage = damage;
        isShoot = true;
    }

    /// <summary>
    /// 击中目标
    /// </summary>
    void HitTarget(Ray ray, RaycastHit hit)
    {
        bool isHitEnemy = false;

        // Components are tested in order and only the first match is used: bullet hitter, oil
        // barrel, player body, target.
        if (hit.collider.gameObject.GetComponent<AS_BulletHiter>())
        {
            AS_BulletHiter bulletHiter = hit.collider.gameObject.GetComponent<AS_BulletHiter>();

            // 暴击
            bool isCritical = EquipmentManager.IsCriticalHit(criticalHit);
            // For example, damage 40 with a crit deals 40 * CRITICAL_HIT_MULT. Only this branch
            // can crit or set isHitEnemy.
            float hitDamage = isCritical ? damage * GameConst.CRITICAL_HIT_MULT : damage;
            bulletHiter.OnHit(ray, hit, hitDamage, isEnemy, false);
            UIManager.ShowDamage(hitDamage, isCritical);

            isHitEnemy = true;
        }
        else if (hit.collider.gameObject.GetComponent<OilBarrel>())
        {
            OilBarrel oilBarrel = hit.collider.gameObject.GetComponent<OilBarrel>();
            // Shooting a barrel only calls its Init; the damage number is shown but not applied
            // here.
            oilBarrel.Init();
            UIManager.ShowDamage(damage, false);
        }
        else if (hit.collider.gameObject.GetComponent<PlayerBody>())
        {
            PlayerBody playerBody = hit.collider.gameObject.GetComponent<PlayerBody>();
            if (isSniper)
            {
                playerBody.ApplyDamage(this.damage);
            }
            else
            {
                // Sniper shots at the player always land; other guns land only when
                // EnemyManager.IsHit allows.
                if (EnemyManager.IsHit())
                {
                    playerBody.ApplyDamage(this.damage);
                }
            }
        }
        else if (hit.collider.gameObject.GetComponent<TargetBody>())
        {
            TargetBody targetBody = hit.collider.gameObject.GetComponent<TargetBody>();
            targetBody.Hit(damage);
            UIManager.ShowDamage(damage, false);
        }

        // In PK maps each player shot reports a hit or a miss, and only a bullet hitter counts as
        // a hit.
        if (!isEnemy && GameConst.mapType == MapType.PK)
        {
            PlayerManager.UpdateStatus(isHitEnemy ? PlayerController.STATUS_HIT : PlayerController.STATUS_MISS);
        }
    }


    GameObject hitParticle;

    void CreateParticle(RaycastHit hit, GameObject particle)
    {
        if (particle != null)
        {
            GameObject go = GameTools.Create(particle, hit.point, hit.transform.rotation, null);
            go.SetActive(false);
            // 设置射击后旋转
            go.transform.forward = hit.normal;
            // The effect is destroyed after two seconds either way, so a deferred sniper effect
            // shown later than that never appears.
            Destroy(go, 2.0f);

            if (GameConst.mapType == MapType.Sniper)
            {
                // On Sniper maps the effect stays hidden until ShowParticleInSniperMapType is
                // called, and only the latest one is kept.
                hitParticle = go;
            }
            else
            {
                go.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 记住：狙击枪射击的在地图中需要显示击中目标效果，所以狙击枪的效果需要等箭头静止后在显示
    /// </summary>
    public void ShowParticleInSniperMapType()
    {
        if (hitParticle != null)
        {
            hitParticle.SetActive(true);
        }
    }

    /// <summary>
    /// 根据TAG获取击中特效预制件
    /// </summary>
    GameObject GetParticlePrefab(string name)
    {
        switch (name)
        {
            case "Building":
                return ParticleBuilding;
            case "Metal":
                return ParticleMetal;
            default:
                // Any other tag, untagged objects included, gets no impact effect.
                return null;
        }
    }


    /// <summary>
    /// GetHit returns the last shot that hit; GetHitInfo returns this frame's raycast, whether it
    /// hit or not.
    /// </summary>
    public RaycastHit GetHit()
    {
        return lastHit;
    }

    public RaycastHit GetHitInfo()
    {
        return hit;
    }
}
