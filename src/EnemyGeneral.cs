/*
 * Drives a standard enemy through a timed state machine. Init turns enemyType into one category
 * flag, places the enemy and starts Move or Wait. Every later transition goes through
 * ChangeStatus, which stores nextStatus and applies it via SetStatus either now or later through
 * Invoke. Most SetStatus cases play an animation and schedule the next state, and attackCount
 * decides when to throw, fire a rocket or relocate. Update does the per-frame work: arrival
 * checks, shooting, turning to the player and keeping the UI above the head. Death cancels all
 * pending Invokes and tears everything down once.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyGeneral : Enemy {

    /// <summary>
    /// Number of Find entries per cycle for general and grenade enemies. Grenade enemies may throw
    /// on the Find that reaches it, and the Idle that follows resets the count.
    /// </summary>
    private const int ATTACK_MAX_COUNT = 2;
    /// <summary>
    /// Short pause used between chained states, such as Idle to Hide or Show to Find.
    /// </summary>
    private const float TEMP_TIME = 0.2f;

    private GameObject bulletPoint;
    private Vector3 grenadeTargetPoint;

    private bool isUseGrenade;
    /// <summary>
    /// Category flags set only in Init and at most one is true. If enemyType matches none, Hide
    /// takes its final else branch and Idle schedules nothing.
    /// </summary>
    private bool isGeneralEnemy;
    private bool isGrenadeEnemy;
    private bool isRPGEnemy;
    private bool isSniperEnemy;
    private bool isHMGEnemy;
    /// <summary>
    /// Whether this enemy uses squat poses at its current hide point. It is rolled in Init and
    /// again on every Hide.
    /// </summary>
    private bool isSquatShoot;
    /// <summary>
    /// Counts Find entries for non-HMG enemies. For HMG it only goes from 0 to 1 when MoveAttack is
    /// chosen, and only the general/grenade Idle branch resets it, so an HMG enemy makes at most
    /// one MoveAttack.
    /// </summary>
    private int attackCount;

    /// <summary>
    /// Marker that follows this enemy for its whole life. itemPoint below is the short-lived throw
    /// warning made by CreateRPG and CreateGrenade.
    /// </summary>
    private ItemPoint itemPointEnemy;
    private ItemPoint itemPoint;
    /// <summary>
    /// Makes the sniper's emitter aim at the player only on its first Find.
    /// </summary>
    private bool isShowInfrared;

    /// <summary>
    /// Set on the first Attack and never cleared. PlayHideAnimation only picks reload poses once it
    /// is set.
    /// </summary>
    private bool isShot;
    /// <summary>
    /// Guards EnemyDied so teardown and onDied run once.
    /// </summary>
    private bool isDied;

    //跟随指针相关数据
    private float markTime;
    /// <summary>
    /// FollowTarget state: markTime and markRotation hold the time and rotation of the last
    /// snapshot, and markObject is a helper used only to compute a rotation facing playerPosition.
    /// </summary>
    private Quaternion markRotation;
    private Vector3 playerPosition;
    private GameObject markObject;

    public override void Init(Vector3 position, List<Destination> destinations, int destinationIndex, OnDied od) {
        onDied = od;
        this.destinations = destinations;
        // destinationIndex must be a valid index into destinations. The chosen point is claimed
        // below by setting its currentEnemy.
        destination = destinations[destinationIndex];
        bulletPoint = base.transform.FindChild("RayEmitterPoint").gameObject;
        // Each normal and elite type pair maps to the same category flag.
        if (enemyType == GameConst.ENEMY_TYPE_PRIVATE || enemyType == GameConst.ENEMY_TYPE_PRIVATE_ELITE) {
            isGeneralEnemy = true;
        } else if (enemyType == GameConst.ENEMY_TYPE_GRENADE || enemyType == GameConst.ENEMY_TYPE_GRENADE_ELITE) {
            isGrenadeEnemy = true;
        } else if (enemyType == GameConst.ENEMY_TYPE_RPG || enemyType == GameConst.ENEMY_TYPE_RPG_ELITE) {
            isRPGEnemy = true;
        } else if (enemyType == GameConst.ENEMY_TYPE_SNIPER || enemyType == GameConst.ENEMY_TYPE_SNIPER_ELITE) {
            isSniperEnemy = true;
        } else if (enemyType == GameConst.ENEMY_TYPE_HMG || enemyType == GameConst.ENEMY_TYPE_HMG_ELITE) {
            isHMGEnemy = true;
        }
        
        destination.currentEnemy = this;
        base.GetComponent<Status>().hp = HP;
        gun.Damage = Damage;
        // Seeds playerPosition so it holds a value before FollowTarget's first snapshot.
        playerPosition = PlayerManager.GetInstance().GetBodyPosition();

        isSquatShoot = IsSquatShoot();

        //怪物血条创建
        if (itemHpBar != null) {
            itemHpBar.Init(name, HP, enemyType, GameConst.HP_BAR_ENEMY, false);
        }

        //指示怪创建
        itemPointEnemy = (ItemPoint)UIManager.GetInstance().LoadItem("Item_Point", GameUIManager.GetPanelGame().gameObject);

        if (isSniperEnemy) {
            // Snipers get an infrared line, shown every frame during Find and hidden on Idle and
            // on death.
            gun.CreateInfrared();
        }

        //设置位置
        if (GameConst.mapType == MapType.Sniper) {
            // On Sniper maps the enemy appears at its point, facing the stored direction, and
            // waits. Wait schedules no follow-up, so it stays until another ChangeStatus call
            // arrives.
            base.transform.position = destination.point;
            base.transform.rotation = destination.direction;

            ChangeStatus(EnemyStatus.Wait, 0);
        } else {
            // Elsewhere it spawns at position and starts walking after a random 0 to 5 seconds, so
            // a group does not move in step.
            base.transform.position = position;
            ChangeStatus(EnemyStatus.Move, Random.Range(0f, 5f));
        }

        if ((GuideManager.IsInStep(GuideManager.START_SNIPER) && isSniperEnemy) || (GuideManager.IsInStep(GuideManager.TALK_HMG) && isHMGEnemy)) {
            // During the matching tutorial steps, this enemy's CameraSoloTarget child is handed to
            // GuideManager as the solo target.
            GuideManager.SetSoloTarget(base.transform.FindChild("Model/CameraSoloTarget").gameObject);
        }
        if (GuideManager.IsInStep(GuideManager.TALK_HMG) && isHMGEnemy) {
            GuideManager.StepContinue(3f);
        }
    }

    public override void ChangeStatus(EnemyStatus statusIndex, float delayTime = 0) {
        // Only nextStatus is stored. A delayed Change_Invoke reads it when it fires, so a later
        // ChangeStatus before then changes what that pending call applies, and earlier Invokes are
        // not cancelled here.
        nextStatus = statusIndex;
        if (delayTime > 0) {
            Invoke("Change_Invoke", delayTime);
        } else {
            Change_Invoke();
        }
    }

    public override void Died(bool isHeadShot) {
        this.isHeadShot = isHeadShot;
        // Zero delay makes SetStatus handle death at once.
        ChangeStatus(EnemyStatus.Died, 0f);
    }

    /// <summary>
    /// 更新
    /// </summary>
    void Update() {
        //移动中
        if (currentStatus == EnemyStatus.Move) {
            // Arrival is judged on the XZ plane only, within 0.1 units, so a height gap between
            // agent and point does not block it.
            if (Vector2.Distance(new Vector2(transform.position.x, transform.position.z), new Vector2(destination.point.x, destination.point.z)) <= 0.1f) {
                ChangeStatus(EnemyStatus.Idle, 0f);
            }
        } else if (currentStatus == EnemyStatus.Attack || currentStatus == EnemyStatus.MoveAttack) {
            //攻击中
            gun.Shoot();
        }

        //朝向玩家
        if (currentStatus == EnemyStatus.Attack || currentStatus == EnemyStatus.Find || currentStatus == EnemyStatus.MoveAttack || currentStatus == EnemyStatus.Hide) {
            // Turning runs in every state where the enemy faces or hunts the player, including
            // Hide.
            FollowTarget();
        }

        //显示红外线
        if (currentStatus == EnemyStatus.Find && isSniperEnemy) {
            // isShowInfrared is set before aiming, so later Find states keep the emitter's current
            // aim.
            if (!isShowInfrared) {
                isShowInfrared = true;
                bulletPoint.transform.LookAt(PlayerManager.GetInstance().GetBody());
            }
            // Called each frame in Find so the line keeps being drawn.
            gun.ShowInfrared();
        }

        //检测画布位置坐标
        if (itemPointEnemy != null) {
            itemPointEnemy.SetPosition(base.transform.position + Vector3.up * 2);
        }
        //检测头部条坐标
        if (itemHpBar != null) {
            // The HP bar sits at 2.1 units, just above the marker at 2.
            itemHpBar.SetPosition(base.transform.position + Vector3.up * 2.1f);
        }
    }

    //设置状态
    private void SetStatus(EnemyStatus statusIndex) {
        //已死亡的怪死灰复燃了
        if (currentStatus == EnemyStatus.Died) {
            // Once Died has been applied, every later transition is ignored, including delayed
            // ones that still fire.
            return;
        }

        //预处理
        currentStatus = statusIndex;

        //停止开枪
        if (statusIndex != EnemyStatus.Attack) {
            // Every state but Attack stops firing, MoveAttack included. Update then calls
            // gun.Shoot each frame while in MoveAttack.
            gun.StopShoot();
        }

        switch (statusIndex) {
            case EnemyStatus.Wait:
                // Wait only plays idle and schedules nothing.
                PlayIdleAnimation(destination.hideType);
                break;
            case EnemyStatus.Move:
                agent.enabled = true;
                agent.destination = destination.point;
                myAnimator.SetStatus(AnimationStatus.Stand_Move, 0);
                break;
            case EnemyStatus.Hide:
                // General and grenade enemies either go straight to Find or crouch and reappear
                // through Show after RandomTime(HideTime).
                if (isGeneralEnemy || isGrenadeEnemy) {
                    if (GameTools.IsRandom(0.5f)) {
                        ChangeStatus(EnemyStatus.Find);
                    } else {
                        PlayHideAnimation(destination.hideType);
                        ChangeStatus(EnemyStatus.Show, RandomTime(HideTime));
                    }
                } else if (isRPGEnemy || isSniperEnemy) {
                    // RPG and sniper enemies only skip hiding while attackCount is 0.
                    if (GameTools.IsRandom(0.5f) && attackCount == 0) {
                        ChangeStatus(EnemyStatus.Find);
                    } else {
                        PlayHideAnimation(destination.hideType);
                        ChangeStatus(EnemyStatus.Show, RandomTime(HideTime));
                    }
                } else if (isHMGEnemy) {
                    // HMG enemies never hide.
                    ChangeStatus(EnemyStatus.Find);
                } else {
                    PlayHideAnimation(destination.hideType);
                    ChangeStatus(EnemyStatus.Show, RandomTime(HideTime));
                }
                // Re-rolling here lets the squat choice change with each hide cycle.
                isSquatShoot = IsSquatShoot();
                break;
            case EnemyStatus.Show:
                PlayShowAnimation(destination.hideType);
                ChangeStatus(EnemyStatus.Find, TEMP_TIME);
                break;
            case EnemyStatus.Find:
                // HMG is excluded so its counter stays 0 until MoveAttack.
                if (!isHMGEnemy) {
                    attackCount++;
                }
                PlayIdleAnimation(destination.hideType);
                // Grenade enemies throw only when attackCount equals ATTACK_MAX_COUNT and the
                // random check passes. The target is the player's position now, not at throw time.
                if (isGrenadeEnemy && attackCount == ATTACK_MAX_COUNT && GameTools.IsRandom(0.6f)) {
                    grenadeTargetPoint = PlayerManager.GetInstance().GetPosition();
                    ChangeStatus(EnemyStatus.Grenade, RandomTime(FindTime));
                } else if (isRPGEnemy) {
                    grenadeTargetPoint = PlayerManager.GetInstance().GetPosition();
                    ChangeStatus(EnemyStatus.RPG, RandomTime(FindTime));
                } else if (isHMGEnemy && attackCount == 0 && GameTools.IsRandom(0.5f)) {
                    // MoveAttack starts at once, and raising attackCount afterwards keeps this
                    // branch from being taken again.
                    ChangeStatus(EnemyStatus.MoveAttack, 0);
                    attackCount++;
                } else {
                    ChangeStatus(EnemyStatus.Attack, RandomTime(FindTime));
                }
                break;
            case EnemyStatus.Attack:

                isShot = true;

                // Snipers keep their current pose while firing.
                if (!isSniperEnemy) {
                    PlayAttackAnimation(destination.hideType);
                }

                // Attack lasts RandomTime(AttackTime) before Idle; for example, AttackTime 2 gives
                // 1.5 to 2.5 s.
                ChangeStatus(EnemyStatus.Idle, RandomTime(AttackTime));

                // The emitter first looks straight at the body, then keeps only its local pitch
                // with yaw and roll zeroed, so horizontal aim comes from the body rotation that
                // FollowTarget turns.
                bulletPoint.transform.LookAt(PlayerManager.GetInstance().GetBody());

                bulletPoint.transform.localRotation = Quaternion.Euler(new Vector3(bulletPoint.transform.localRotation.eulerAngles.x, 0, 0));
                break;
            case EnemyStatus.Grenade:
                CreateGrenade();
                myAnimator.SetStatus(AnimationStatus.Stand_Grenade, 0);
                // Idle follows after 1 s, and the grenade itself leaves 0.7 s after CreateGrenade.
                ChangeStatus(EnemyStatus.Idle, 1f);
                break;
            case EnemyStatus.RPG:
                CreateRPG();
                // Idle follows after 2 s, after the rocket has launched at 1.5 s.
                ChangeStatus(EnemyStatus.Idle, 2f);
                break;
            case EnemyStatus.MoveAttack:
                agent.enabled = true;
                // The enemy walks toward the player's body at speed 0.7 with the move-shoot
                // animation, then goes Idle after RandomTime(AttackTime).
                agent.speed = 0.7f;
                agent.destination = PlayerManager.GetInstance().GetBodyPosition();
                myAnimator.SetStatus(AnimationStatus.Stand_Move_Shot, 0);
                ChangeStatus(EnemyStatus.Idle, RandomTime(AttackTime));
                break;
            case EnemyStatus.Idle:
                // Idle hides the sniper's infrared and finishes the sniper-wait tutorial step.
                if (isSniperEnemy) {
                    gun.HideInfrared();
                    if (GuideManager.IsInStep(GuideManager.SNIPER_ENEMY_WAIT)) {
                        GuideManager.StepDone(0f);
                    }
                }
                // The agent is switched off so the enemy holds its ground while idle.
                agent.enabled = false;
                PlayIdleAnimation(destination.hideType);
                // Trace for general/grenade enemies: count 0 goes to Hide, whose Find makes it 1.
                // After Attack, Idle sees 1 and returns to Find, making 2. After that Attack or
                // Grenade, Idle sees 2, resets to 0, and relocates or hides.
                if (isGeneralEnemy || isGrenadeEnemy) {
                    if (attackCount <= 0) {
                        ChangeStatus(EnemyStatus.Hide, TEMP_TIME);
                    } else if (attackCount > 0 && attackCount < ATTACK_MAX_COUNT) {
                        ChangeStatus(EnemyStatus.Find, TEMP_TIME);
                    } else {
                        attackCount = 0;
                        if (GameTools.IsRandom(0.4f)) {
                            // The current point is freed before picking. Since it came from
                            // destinations, it is itself a candidate and may be chosen again, and
                            // the new point is claimed before moving.
                            destination.currentEnemy = null;
                            destination = GetMoveDestination();
                            destination.currentEnemy = this;
                            ChangeStatus(EnemyStatus.Move, TEMP_TIME);
                        } else {
                            ChangeStatus(EnemyStatus.Hide, TEMP_TIME);
                        }
                    }
                } else if (isSniperEnemy || isRPGEnemy) {
                    // Snipers and RPG enemies always hide after acting, while HMG enemies always
                    // look again.
                    ChangeStatus(EnemyStatus.Hide, TEMP_TIME);
                } else if (isHMGEnemy) {
                    ChangeStatus(EnemyStatus.Find, TEMP_TIME);
                }
                break;
            case EnemyStatus.Died:
                if (isSniperEnemy) {
                    gun.HideInfrared();
                }
                // CancelInvoke with no argument drops every pending Invoke on this component,
                // including queued status changes and any rocket or grenade not yet launched.
                CancelInvoke();
                EnemyDied();
                break;
        }
    }

    private void Change_Invoke() {
        SetStatus(nextStatus);
    }

    //怪死啦
    private void EnemyDied() {
        if (!isDied) {
            isDied = true;
            agent.enabled = false;
            if (gun != null) {
                gun.Drop();
            }

            if (GameTools.IsRandom(0.5f)) {
                audio.PlayOneShot(deathAudios[Random.Range(0, deathAudios.Length)]);
            }

            // Freeing the point lets other enemies' GetMoveDestination choose it.
            if (destination != null) {
                destination.currentEnemy = null;
            }
            if (itemPointEnemy != null) {
                // The marker, HP bar and helper object are owned by this enemy, so they are
                // destroyed with it.
                Destroy(itemPointEnemy.gameObject);
            }
            if (itemHpBar != null) {
                Destroy(itemHpBar.gameObject);
            }
            if (markObject != null) {
                Destroy(markObject);
            }
            if (onDied != null) {
                onDied(this);
            }

            //铲除神秘组织指引时关闭相机跟随
            if (GuideManager.IsInStep(GuideManager.TALK_SNIPER_END)) {
                GuideManager.StepContinue(1f);
            }
        }
    }

    //持续指向玩家身上
    private void FollowTarget() {

        // markObject is created on first use and destroyed in EnemyDied.
        if (markObject == null) {
            markObject = new GameObject();
            markObject.name = gameObject.name + "(MarkObject)";
        }
        // Every FindDelay seconds a new snapshot is taken: the current rotation, plus the rotation
        // that faces the player's body from here.
        if (Time.time - markTime >= FindDelay) {
            markTime = Time.time;
            markRotation = base.transform.rotation;
            playerPosition = PlayerManager.GetInstance().GetBodyPosition();
            markObject.transform.position = base.transform.position;
            markObject.transform.LookAt(playerPosition);
        }
        // Between snapshots the body turns from the snapshot toward that facing. With FindDelay
        // 0.5 it is halfway there 0.25 s after a snapshot, and Quaternion.Lerp clamps t, so it
        // holds the facing once t reaches 1.
        base.transform.rotation = Quaternion.Lerp(markRotation, markObject.transform.rotation, (Time.time - markTime) / FindDelay);
    }

    //创建RPG
    private void CreateRPG() {
        itemPoint = (ItemPoint)UIManager.GetInstance().LoadItem("Item_Point", GameUIManager.GetPanelGame().gameObject);
        // The warning marker sits at the target and is destroyed after 2 s. The hint sound plays
        // only while the marker reports it is shown.
        itemPoint.SetCenterPosition(ItemPoint.PointType.RPG, grenadeTargetPoint);

        if (itemPoint.IsShow()) {
            PlayerManager.GetInstance().BombHintSound();
        }
        Destroy(itemPoint.gameObject, 2f);
        // The rocket launches 1.5 s later, while the marker is still up.
        Invoke("RPG_Invoke", 1.5f);
    }

    private void RPG_Invoke() {
        GameObject buleltPointObject = bulletPoint;
        Vector3 point = buleltPointObject.transform.position;
        Quaternion rotation = buleltPointObject.transform.rotation;
        GameObject grenadeObject = (GameObject)Instantiate(Resources.Load("Bullets/Bomb_Boss"), point, rotation);
        Bomb grenadeBomb = grenadeObject.GetComponent<Bomb>();
        // The projectile starts at the emitter's position and rotation, with six times Damage and
        // the target captured in Find.
        grenadeBomb.Init(Damage * 6, true, grenadeTargetPoint, 2f);
    }

    //创建Grenade
    private void CreateGrenade() {
        itemPoint = (ItemPoint)UIManager.GetInstance().LoadItem("Item_Point", GameUIManager.GetPanelGame().gameObject);
        itemPoint.SetCenterPosition(ItemPoint.PointType.Grenade, grenadeTargetPoint);

        if (itemPoint.IsShow()) {
            PlayerManager.GetInstance().GrenadeHintSound();
        }
        Destroy(itemPoint.gameObject, 2f);
        // The grenade leaves 0.7 s later, while the marker is still up.
        Invoke("Grenade_Invoke", 0.7f);
    }

    private void Grenade_Invoke() {
        GameObject buleltPointObject = bulletPoint;
        Vector3 point = buleltPointObject.transform.position;
        Quaternion rotation = buleltPointObject.transform.rotation;
        GameObject grenadeObject = (GameObject)Instantiate(Resources.Load("Bullets/Grenade"), point, rotation);
        Bomb grenadeBomb = grenadeObject.GetComponent<Bomb>();
        // Also six times Damage, aimed at the point captured in Find.
        grenadeBomb.Init(Damage * 6, false, grenadeTargetPoint, 0.5f);
    }

    //随机是否站立射击
    private bool IsSquatShoot() {
        // Only Down and Up points allow squat shooting, and only for general and grenade enemies
        // that pass the random check. Every other case returns false.
        switch (destination.hideType) {
            case HideType.Down:
            case HideType.Up:
                //射击只有手和枪口
                if (isGeneralEnemy || isGrenadeEnemy) {
                    if (GameTools.IsRandom(0.5f)) {
                        return true;
                    }
                }
                break;
        }
        return false;
    }

    //播放Idle动作
    private void PlayIdleAnimation(HideType hideType) {
        // The status is always Stand_Idle. blendValue becomes 1 only on Down or Up points while
        // isSquatShoot is set.
        AnimationStatus animationStatus = AnimationStatus.Stand_Idle;
        float blendValue = 0;
        switch (hideType) {
            case HideType.Down:
            case HideType.Up:
                if (isSquatShoot) {
                    blendValue = 1f;
                }
                break;
        }

        myAnimator.SetStatus(animationStatus, blendValue);
    }

    //播放攻击动作
    private void PlayAttackAnimation(HideType hideType) {
        // Squat_Shoot is used only on Down or Up points while isSquatShoot is set.
        AnimationStatus animationStatus = AnimationStatus.Stand_Shoot;
        switch (hideType) {
            case HideType.Down:
            case HideType.Up:
                if (isSquatShoot) {
                    animationStatus = AnimationStatus.Squat_Shoot;
                }
                break;
        }

        myAnimator.SetStatus(animationStatus, 0);
    }

    //播放躲藏切换动作
    private void PlayHideAnimation(HideType hideType) {
        // Stand_To_Squat is kept on Down and Up for other categories and whenever no reload is
        // picked.
        AnimationStatus animationStatus = AnimationStatus.Stand_To_Squat;
        float blendValue = 0;
        switch (hideType) {
            case HideType.Down:
                if (isGeneralEnemy || isGrenadeEnemy) {
                    // On Down points a reload needs both a passing random check and an earlier
                    // shot; otherwise squatters get blend 1.
                    if (GameTools.IsRandom(0.5f) && isShot) {
                        if (isSquatShoot) {
                            animationStatus = AnimationStatus.Squat_Reload;
                        } else {
                            animationStatus = AnimationStatus.Stand_Reload;
                        }
                    } else {
                        if (isSquatShoot) {
                            blendValue = 1f;
                        }
                    }
                }
                break;
            case HideType.Up:
                if (isGeneralEnemy || isGrenadeEnemy) {
                    // On Up points, any general or grenade enemy that has shot reloads.
                    if (isShot) {
                        if (isSquatShoot) {
                            animationStatus = AnimationStatus.Squat_Reload;
                        } else {
                            animationStatus = AnimationStatus.Stand_Reload;
                        }
                    }
                }
                break;
            case HideType.Left:
                // Side points reload only for general or grenade enemies that pass a 0.35 check
                // and have shot; otherwise they use the matching side hide pose.
                if ((isGeneralEnemy || isGrenadeEnemy) && GameTools.IsRandom(0.35f) && isShot) {
                    animationStatus = AnimationStatus.Stand_Reload;
                } else {
                    animationStatus = AnimationStatus.Stand_Hide_Left;
                }
                break;
            case HideType.Right:
                if ((isGeneralEnemy || isGrenadeEnemy) && GameTools.IsRandom(0.35f) && isShot) {
                    animationStatus = AnimationStatus.Stand_Reload;
                } else {
                    animationStatus = AnimationStatus.Stand_Hide_Right;
                }
                break;
        }

        myAnimator.SetStatus(animationStatus, blendValue);
    }

    //播放显示切换动作
    private void PlayShowAnimation(HideType hideType) {
        // Hide types not listed keep Stand_Idle.
        AnimationStatus animationStatus = AnimationStatus.Stand_Idle;
        switch (hideType) {
            case HideType.Down:
            case HideType.Up:
                animationStatus = AnimationStatus.Squat_To_Stand;
                break;
            case HideType.Left:
                animationStatus = AnimationStatus.Stand_Show_Left;
                break;
            case HideType.Right:
                animationStatus = AnimationStatus.Stand_Show_Right;
                break;

        }

        myAnimator.SetStatus(animationStatus, 0);
    }

    //生成随机数
    private float RandomTime(float off) {
        // Returns a value within 0.5 of off; for example, 3 gives 2.5 to 3.5.
        return Random.Range(off - 0.5f, off + 0.5f);
    }

    //获取移动的目标点
    private Destination GetMoveDestination() {
        // Collects every point without a currentEnemy and picks one at random, returning null when
        // every point is taken.
        List<Destination> tempDestinations = new List<Destination>();
        for (int i = 0; i < destinations.Count; i++) {

            if (destinations[i].currentEnemy == null) {
                tempDestinations.Add(destinations[i]);
            }
        }
        if (tempDestinations.Count > 0) {
            return tempDestinations[Random.Range(0, tempDestinations.Count)];
        }
        return null;
    }

}
