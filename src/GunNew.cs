/*
 * Drives one gun for the player or an AI. Shoot is gated by the fire interval and the magazine,
 * and hands damage to a RayEmitter. The emitter casts the ray on its next Update and calls back
 * OnHit, which spawns bullets, shells and sounds. An empty magazine queues ReloadStart: enemies
 * refill on a timer, while a player reload sets the shared GameConst.isReloading flag, hides the
 * sight and shows a progress item that later calls ReloadFinish; ReloadOver cancels it. The
 * infrared effects need CreateInfrared before ShowInfrared or HideInfrared, and Drop turns the gun
 * loose.
 */
using UnityEngine;
using System;

//游戏中的枪支
public class GunNew : MonoBehaviour {

    /// <summary>
    /// 伤害
    /// </summary>
    public float Damage;
    /// <summary>
    /// 射击间隔
    /// </summary>
    public float FireRate;
    /// <summary>
    /// 换弹时间
    /// </summary>
    public float ReloadTime;
    /// <summary>
    /// 射击扩散值最大
    /// </summary>
    public float SpreadMax;
    /// <summary>
    /// 射击扩散值最小
    /// </summary>
    public float SpreadMin;
    /// <summary>
    /// 扩散时间
    /// </summary>
    public float SpreadDelayTime;
    /// <summary>
    /// 子弹数量
    /// </summary>
    public int BulltCount;
    /// <summary>
    /// 暴击几率
    /// </summary>
    public float CriticleHit;

    /// <summary>
    /// 是否是AI
    /// </summary>
    public bool isEnemy;
    /// <summary>
    /// 是否是狙击枪
    /// </summary>
    public bool IsSniper;
    /// <summary>
    /// 射线出口
    /// </summary>
    public Transform RayEmitterPoint;
    /// <summary>
    /// 子弹创建点
    /// </summary>
    public Transform BulletPoint;
    /// <summary>
    /// 子弹预制件
    /// </summary>
    public GameObject BulletPrefab;
    /// <summary>
    /// 弹壳位置点
    /// </summary>
    public Transform ShellPoint;
    /// <summary>
    /// 弹壳预制件
    /// </summary>
    public GameObject ShellPrefab;
    /// <summary>
    /// 炮口火焰效果
    /// </summary>
    public GameObject EffectMuzzle;
    /// <summary>
    /// 开火音效
    /// </summary>
    public AudioClip SoundFire;


    // 射击时间
    private float markTime;
    // 子子弹数量
    private int m_bulletCount;
    // 子弹位置
    private Vector3 bulltPosition;
    // 子弹方向
    private Quaternion bulltRotation;
    // 动画
    private Animator myAnimator;

    // 射线出口
    private RayEmitter rayEmitter;
    // 炮口火焰
    private GameObject muzzleFlashes;
    // 红外瞄准器
    private LineRenderer infrared;
    // 红外激光
    private GameObject flare;

    // 碰撞盒
    private BoxCollider boxCollider;

    // 装弹UI
    private ItemReloading itemReload;


    //---------------

    /// <summary>
    /// 是否正在射击
    /// </summary>
    private bool isShooting;

    /// <summary>
    /// Counts enemy OnHit callbacks, so that the bullet fly-by sound plays only on every twelfth
    /// one.
    /// </summary>
    private int enemyBulletsCount;





    void Awake()
    {
        InitAnimation();

        // On Target maps the magazine size is forced to 999 before m_bulletCount copies it, so the
        // HUD also shows 999 as the capacity.
        BulltCount = GameConst.mapType == MapType.Target ? 999 : BulltCount;

        m_bulletCount = BulltCount;

        boxCollider = GetComponent<BoxCollider>();
    }

    void Start()
    {
        CreateRayHit();
    }



    /// <summary>
    /// 装弹
    /// </summary>
    public void Reload(bool isDelay)
    {
        // 玩家射击
        if (!isEnemy)
        {
            // This goes to the player's gun handler.
            PlayerManager.GetInstance().GetPlayer().GetGunHandler().StopNoBulletsSound();

            // 准星【子弹跳】动画
            GameUIManager.FrontSightAnimation(0);
        }

        // The reload itself begins 0.3 seconds later in ReloadStart, so ReloadOver can still
        // cancel it in that window with CancelInvoke.
        Invoke("ReloadStart", 0.3f);
    }

    /// <summary>
    /// True only when the magazine holds exactly BulltCount rounds, as it does right after Awake or
    /// ReloadFinish.
    /// </summary>
    public bool IsBulletsFull()
    {
        return m_bulletCount == BulltCount;
    }

    /// <summary>
    /// 开始装弹
    /// </summary>
    void ReloadStart()
    {
        // An enemy's empty gun refills once after its reload time, apart from the player's reload
        // state and HUD; shots blocked meanwhile queue no other refill.
        if (isEnemy)
        {
            if (!IsBulltEnough() && !IsInvoking("ReloadFinish"))
            {
                Invoke("ReloadFinish", ReloadTime);
            }
            return;
        }

        // isReloading is the player's one flag, so a reload already running blocks any other and
        // repeated Reload calls do not stack.
        if (GameConst.isReloading)
        {
            return;
        }

        GameConst.isReloading = true;
        // On Sniper maps no reload sound is played, just as Shoot skips the player's fire sound
        // there.
        if (GameConst.mapType != MapType.Sniper)
        {
            PlayerManager.GetInstance().GetPlayer().GetGunHandler().PlayReloadSound();
        }

        PlayerManager.GetInstance().ReloadStart();

        // 隐藏准星
        GameUIManager.GetPanelGame().ShowNoBullets(false);
        GameUIManager.GetPanelGame().ShowFrontSight(false);
        GameUIManager.GetPanelGame().ShowFrontSightCircle(false);

        // 显示装弹时间进图条
        itemReload = (ItemReloading)UIManager.GetInstance().LoadItem("Item_Reloading", GameUIManager.panelGameParent);
        // The progress item runs for ReloadTime and then calls ReloadFinish; ReloadOver destroys
        // it through the itemReload reference kept here.
        itemReload.Init(ReloadTime, ReloadFinish);
    }

    /// <summary>
    /// 终止装弹
    /// </summary>
    public void ReloadOver()
    {
        // A reload still queued (as StopShoot queues one for an empty gun) is dropped too. A
        // running one loses its bar without refilling m_bulletCount, so the gun stays empty.
        CancelInvoke("ReloadStart");
        // Only a reload that ReloadStart actually began has a progress item to destroy, so without
        // this check itemReload may be unset or stale.
        if (GameConst.isReloading)
        {
            GameConst.isReloading = false;

            // 显示准星
            GameUIManager.GetPanelGame().ShowFrontSightCircle(true);

            // 隐藏装弹时间进图条
            Destroy(itemReload.gameObject);
        }
    }

    public void ReloadContinue()
    {
        if (!IsBulltEnough())
        {
            Reload(false);
        }
    }

    /// <summary>
    /// 装弹完成
    /// </summary>
    void ReloadFinish()
    {
        // 重新装满子弹
        m_bulletCount = BulltCount;
        // Enemies only need the count refilled; the flag, the sight and the HUD belong to the
        // player alone.
        if (!isEnemy)
        {
            // 装弹时间结束
            GameConst.isReloading = false;

            // 显示准星
            GameUIManager.GetPanelGame().ShowFrontSightCircle(true);
            ShowBulletCount();
        }
    }

    /// <summary>
    /// 射击
    /// </summary>
    public void Shoot()
    {
        // IsTimeDone also restarts the interval, so a call that returns early below (used mission
        // shot or empty magazine) still uses up the fire interval.
        if (IsTimeDone())
        {
            if (GameConst.mapType == MapType.Sniper)
            {
                // On Sniper maps only one shot per mission is allowed, and the mission result is
                // checked before the magazine, so it is settled even if the gun is empty.
                if (GameConst.isMissionShoot)
                {
                    return;
                }
                GameConst.isMissionShoot = true;
                EnemyManager.CheckMissionResult(rayEmitter);
            }

            // 判断子弹是否足够
            if (!IsBulltEnough())
            {
                // An empty magazine never fires; StopShoot resets the arm and the muzzle flash and
                // queues the reload.
                StopShoot();
                return;
            }

            ShowMuzzleFlashes(true);
            // This only records the shot; the ray is cast and the damage applied on the emitter's
            // next Update, which then calls OnHit.
            rayEmitter.Shoot(CriticleHit, Damage);


            m_bulletCount--;


            // 引导专用
            if (GuideManager.IsInStep(GuideManager.RELOAD) && m_bulletCount > 0 && m_bulletCount <= 5)
            {
                // The guided reload step advances on each shot that leaves 1 to 5 rounds, so it
                // can be called on several shots in a row.
                GuideManager.StepContinue(0);
            }


            if (m_bulletCount <= 0)
            {
                // The last round queues a reload at once; if StopShoot queues another, ReloadStart
                // absorbs the duplicate.
                Reload(IsSniper);
            }

            //----------------------------
            if (isEnemy)
            {
                audio.PlayOneShot(SoundFire);
            }
            else
            {
                if (GameConst.mapType != MapType.Sniper)
                {
                    PlayerManager.GetInstance().PlaySound(SoundFire);
                }

                // Tank maps skip the arm animation, the crosshair animation and the ammo readout.
                if (GameConst.mapType != MapType.Tank)
                {
                    PlayAnimation(GameConst.ANIMATION_ARM_SHOOT);

                    // 准星【变形】动画
                    GameUIManager.FrontSightAnimation(1);

                    ShowBulletCount();
                }
            }

            //-----------------------------


            
        }
    }

    /// <summary>
    /// 停止射击
    /// </summary>
    public void StopShoot()
    {
        // 子弹发射结束
        if (GameConst.mapType != MapType.Tank)
        {
            PlayAnimation(GameConst.ANIMATION_ARM_IDLE);

            // 玩家射击
            if (!isEnemy)
            {
                // 准星【恢复】动画
                GameUIManager.FrontSightAnimation(0);
            }
        }


        ShowMuzzleFlashes(false);

        // 如果没有子弹则开始装弹
        if (!IsBulltEnough())
        {
            Reload(true);
        }
    }

    





    /// <summary>
    /// 射击间隔时间是否到达
    /// </summary>
    bool IsTimeDone()
    {
        
        
        // The check is strictly later: with FireRate 0.1 and markTime 5.0, a call at 5.08 fails
        // and leaves markTime alone, while one at 5.11 passes and moves markTime to 5.11.
        bool b = (markTime + FireRate) < Time.time;
        

        if (b)
        {
            markTime = Time.time;
        }
        return b;
    }

    /// <summary>
    /// 子弹是否足够
    /// </summary>
    bool IsBulltEnough()
    {
        
        
        return m_bulletCount > 0;
    }

    public void ShowBulletCount()
    {
        GameUIManager.GetInstance().UpdateBulletCount(m_bulletCount + "/" + BulltCount);
    }





    // RAY
    public void CreateRayHit()
    {
        // The emitter is created once and reused, but Init runs on every call, so calling this
        // again applies changed spread or sniper settings.
        if (rayEmitter == null)
        {
            // Without a RayEmitterPoint, the player's camera object is used in its place.
            GameObject go = RayEmitterPoint != null ? RayEmitterPoint.gameObject : PlayerManager.GetInstance().GetMyCamera().gameObject;
            rayEmitter = GameTools.Create("Bullets/RayHit", go).GetComponent<RayEmitter>();
            // Moves the emitter one unit along its own forward axis, so rays start ahead of the
            // emitter point.
            rayEmitter.transform.position += rayEmitter.transform.forward;
        }

        rayEmitter.Init(isEnemy, IsSniper, SpreadMax, SpreadMin, SpreadDelayTime, OnHit);
    }

    public RayEmitter GetRayEmitter()
    {
        return rayEmitter;
    }

    // 射线击中目标
    void OnHit(RaycastHit hit)
    {
        // The emitter calls this on every shot frame, whether or not the ray hit. Sniper guns
        // spawn no bullet object.
        GameObject go = null;

        if (!IsSniper)
        {
            go = CreateBullet();
        }

        CreateShell();


        if (isEnemy)
        {
            // The pre-increment makes the 12th, 24th, 36th callback play the sound. Random.Range
            // with int arguments excludes 2, so the index is 0 or 1.
            if (++enemyBulletsCount % 12 == 0)
            {
                GameUIManager.PlayBulletFlySound(UnityEngine.Random.Range(0, 2));
            }
        }
        else
        {
            PlayerManager.GetInstance().Stun(IsSniper ? 5.0f : 1.0f);
        }
        

        Bullets bullets = null;
        Bomb bomb = null;
        if (go != null)
        {
            bullets = go.GetComponent<Bullets>();
            bomb = go.GetComponent<Bomb>();
        }

        // On a hit, the bullet or bomb is aimed at the hit point; on a miss, it is initialised
        // without a target.
        if (hit.collider != null)
        {
            if (bullets != null)
            {
                bullets.Init(hit.point, isEnemy);
            }
            if (bomb != null)
            {
                bomb.InitAndLook(1500, hit.point);
            }
        }
        else
        {
            if (bullets != null)
            {
                bullets.Init();
            }
            if (bomb != null)
            {
                bomb.Init(1500);
            }
        }
    }

    GameObject CreateBullet()
    {
        if (BulletPrefab != null && BulletPoint != null)
        {
            return GameTools.Create(BulletPrefab, BulletPoint.position, BulletPoint.rotation, null);
        }
        return null;
    }

    /// <summary>
    /// 创建弹壳
    /// </summary>
    void CreateShell()
    {
         if (ShellPrefab != null && ShellPoint != null)
         {
             GameTools.Create(ShellPrefab, ShellPoint.gameObject);
         }
    }

    /// <summary>
    /// 射击时的火焰效果
    /// </summary>
    private void ShowMuzzleFlashes(bool isShow)
    {
        if (!IsSniper)
        {
            // The flash object is made once on first use, from EffectMuzzle or the default effect,
            // and is only toggled after that; it requires BulletPoint.
            if (muzzleFlashes == null)
            {
                muzzleFlashes = EffectMuzzle != null ? GameTools.Create(EffectMuzzle, BulletPoint.gameObject) : GameTools.Create("Effects/MuzzleFlashes", BulletPoint.gameObject);
            }
            muzzleFlashes.SetActive(isShow);
        }
    }
    

    // 动画播放
    void InitAnimation()
    {
        // The Animator is optional and is looked up on a direct child named Arm; without one,
        // PlayAnimation does nothing.
        Transform t = transform.FindChild("Arm");
        if (t != null)
        {
            myAnimator = t.GetComponent<Animator>();
        }
    }

    void PlayAnimation(int status)
    {
        if (myAnimator != null)
        {
            myAnimator.SetInteger("Status", status);
        }
    }




    /// <summary>
    /// 创建红外激光器
    /// </summary>
    public void CreateInfrared()
    {
        // 两侧瞄准线
        infrared = GameTools.Create("Effects/Infrared", RayEmitterPoint.gameObject).GetComponent<LineRenderer>();

        // 终结点光片
        flare = GameTools.Create("Effects/Flare", RayEmitterPoint.gameObject);
        // The flare is tied to the player's object and both effects start hidden. This must run
        // before ShowInfrared or HideInfrared, which use both fields without checks.
        flare.GetComponentInChildren<SniperFlare>().Init(PlayerManager.GetInstance().GetPlayer().gameObject);

        // 隐藏
        HideInfrared();
    }

    /// <summary>
    /// 显示红外激光
    /// </summary>
    public void ShowInfrared()
    {
        flare.SetActive(true);

        // The aim line is hidden while the scope view is on, but the flare still shows.
        infrared.gameObject.SetActive(!GameConst.isShowScope);

        float dis = Vector3.Distance(RayEmitterPoint.transform.position, PlayerManager.GetInstance().GetBodyPosition());
        // The line's second point is placed along Vector3.forward at the emitter-to-player
        // distance, e.g. 12 units away gives (0, 0, 12).
        infrared.SetPosition(1, Vector3.forward * dis);
    }

    /// <summary>
    /// 影藏红外激光
    /// </summary>
    public void HideInfrared()
    {
        flare.SetActive(false); 

        infrared.gameObject.SetActive(false);
    }



    public void Drop()
    {
        if (boxCollider != null)
        {
            // Turns the gun into a loose physics object: the collider is switched on and the
            // rigidbody is no longer kinematic. The gun is unparented after 0.5 seconds and
            // destroyed 3 seconds after Drop.
            boxCollider.enabled = true;
        }
        if (rigidbody != null)
        {
            rigidbody.isKinematic = false;
        }

        // 去掉父体身上的脚本等【AI】
        Invoke("Drop_Invoke", 0.5f);


        Destroy(gameObject, 3.0f);
    }

    /// <summary>
    /// 去掉父体身上的脚本等【AI】
    /// </summary>
    private void Drop_Invoke()
    {
        transform.parent = null;
    }
}
