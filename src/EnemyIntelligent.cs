/*
 * Runs a PK-mode opponent whose choices react to the player's status. InitPKData builds the name,
 * HP, gun and reaction delay from the opponent's PK data, and Init places the enemy on a random
 * destination and registers OnPlayerStatusChange with PlayerManager. Each player status picks the
 * next state by random bands and requests it through ChangeStatus. Requests are dropped while a
 * delayed change is pending or while moving. SetStatus applies the state, plays its animation and
 * schedules UpdateStatus_Invoke, which feeds a squat status back in so the enemy keeps acting when
 * the player does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyIntelligent : Enemy {
    
	private const float UPDATE_STATUS_TIME = 3f;
	private const float STATUS_DURATION = 1f;
	/// <summary>
	/// Checked in SetStatus: a third Attack in a row becomes Idle instead.
	/// </summary>
	private const float ATTACK_COUNT_MAX = 2f;
	
	private const int ANIM_NULL = 0;
	private const int ANIM_SQUAT = 1;
	private const int ANIM_IDLE = 2;
	private const int ANIM_SHOOT = 3;
	private const int ANIM_MOVE = 4;
	private const int ANIM_GREANDE = 5;
    private const int ANIM_RELOAD = 6;

    /// <summary>
    /// parentHand receives the PK gun model, and parentRay becomes the gun's RayEmitterPoint.
    /// </summary>
    public GameObject parentHand;
    public GameObject parentRay;
    
    private ItemPoint itemPoint;
    private GameObject bulletPoint;

    //动态切换数据
    private bool isMoving;
    private int playerStatus;
    /// <summary>
    /// Delay applied to most reactions, taken from PKManager.
    /// </summary>
    private float reactTime;
    private int attackCount;
    /// <summary>
    /// True while a delayed Change_Invoke is pending. Further requests are dropped until it fires,
    /// so the first scheduled reaction wins.
    /// </summary>
    private bool isExecution;

    //死亡过滤
    private bool isDied;

    //跟随指针相关数据
    private float markTime;
    private Quaternion markRotation;
    private Vector3 playerPosition;
    private GameObject markObject;

    private Vector3 tempPoint;
    private Vector3 grenadeTargetPoint;

    //创建
    public override void Init(Vector3 position, List<Destination> destinations, int destinationIndex, OnDied od) {
        
        // Runs first because it sets HP, which the Status component and HP bar use below.
        InitPKData();

        onDied = od;
        this.destinations = destinations;

        //设置位置
        this.destinationIndex = Random.Range(0, destinations.Count);
        base.transform.position = destinations[this.destinationIndex].point;

        destination = destinations[this.destinationIndex];
        destination.currentEnemy = this;
        base.GetComponent<Status>().hp = HP;
        playerPosition = PlayerManager.GetInstance().GetBodyPosition();
        bulletPoint = base.transform.FindChild("RayEmitterPoint").gameObject;
        playerStatus = PlayerController.STATUS_IDLE;

		//怪物血条创建
		if (itemHpBar != null) {
			itemHpBar.Init(name, HP, enemyType, GameConst.HP_BAR_ENEMY, false);
		}

        if (GameConst.waveIndex > 0) {
            EnemyManager.CreateBloodEffect(base.gameObject);
        }

        // Assignment replaces any handler already registered there with this enemy's.
        PlayerManager.onUpdateStatus = OnPlayerStatusChange;

        ChangeStatus(EnemyStatus.Idle, 0);
    }

    //初始化PK数据
    private void InitPKData() {
        PKPlayerData data = PKManager.GetOpponentPKData();
        name = data.playername;
        // HP and gun damage are both multiplied by GetDataScale.
        HP = data.hp * PKManager.GetDataScale();
        reactTime = PKManager.GetReactTime();

        // The gun model is loaded from Weapons(PK) by the weapon's model name and created under
        // parentHand.
        GameObject gunObject = GameTools.Create((GameObject)Resources.Load("Weapons(PK)/" + EquipmentManager.GetModelName(EquipmentManager.GetWeapon(data.weapon1))), parentHand);
        gun = gunObject.GetComponent<GunNew>();
        gun.RayEmitterPoint = parentRay.transform;
        gun.Damage = EquipmentManager.GetWeaponDamage(data.weapon1, data.weapon1lv) * PKManager.GetDataScale();
    }

    public override void ChangeStatus(EnemyStatus status, float delayTime = 0) {
        if (isMoving || isExecution) {
            return;
        }
        nextStatus = status;
        if (delayTime > 0) {
            // Any earlier scheduled Change_Invoke is cancelled before the new one is set.
            CancelInvoke("Change_Invoke");
            Invoke("Change_Invoke", delayTime);
            isExecution = true;
        } else {
            Change_Invoke();
        }
    }

    private void Change_Invoke() {
        // Cleared before SetStatus so requests made while applying this state are accepted.
        isExecution = false;
        SetStatus(nextStatus);
    }

    public override void Died(bool isHeadShot) {
        this.isHeadShot = isHeadShot;
        PKManager.EnemyDied();
        // Death skips ChangeStatus, so it applies even while moving or with a change pending.
        // CancelInvoke first drops every queued change, status update and grenade throw.
        CancelInvoke();
        SetStatus(EnemyStatus.Died);
        ShowItmeHit(isHeadShot);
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
            if (destination != null) {
                destination.currentEnemy = null;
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
        }
    }


    void Update() {
        //移动中
        if (currentStatus == EnemyStatus.Move) {
            // Arrival is checked on the XZ plane within 0.1 units. isMoving must be cleared first,
            // or the Idle request below would be ignored.
            if (Vector2.Distance(new Vector2(transform.position.x, transform.position.z), new Vector2(destination.point.x, destination.point.z)) <= 0.1f) {
                isMoving = false;
                ChangeStatus(EnemyStatus.Idle, 0);
            }
        } else if (currentStatus == EnemyStatus.Attack) {
            //攻击中
            gun.Shoot();
        }

        //朝向玩家
        if (currentStatus == EnemyStatus.Attack || currentStatus == EnemyStatus.Find || currentStatus == EnemyStatus.Hide || currentStatus == EnemyStatus.Grenade) {
            // Grenade is included so the enemy keeps facing the player while throwing.
            FollowTarget();
        }

		//检测头部条坐标
        if (itemHpBar != null) {
			itemHpBar.SetPosition(transform.position + Vector3.up * 2.1f);
		}
    }

    private void SetStatus(EnemyStatus status) {

        //已死亡的怪死灰复燃了
        if (currentStatus == EnemyStatus.Died) {
            return;
        }

        currentStatus = status;
		
        // attackCount resets on every other state, so it counts only Attack states in a row.
        if (status != EnemyStatus.Attack) {
            gun.StopShoot();
            attackCount = 0;
        }
		
        switch (status) {
            case EnemyStatus.Move:
                // The current point is freed and a neighbour claimed, and isMoving then blocks
                // requests until arrival.
                destination.currentEnemy = null;
                destination = GetNextDestination();
                destination.currentEnemy = this;
                agent.enabled = true;
                agent.destination = destination.point;
                isMoving = true;
                break;
            case EnemyStatus.Attack:
                // Example: after two Attacks in a row, a third makes the count 3, which is above
                // 2. That resets the count and applies Idle instead, and the return skips Attack's
                // animation and scheduling because the Idle call did its own.
                attackCount++;
                if (attackCount > ATTACK_COUNT_MAX) {
                    attackCount = 0;
                    SetStatus(EnemyStatus.Idle);
                    return;
                }
                break;
            case EnemyStatus.Grenade:
                CreateGrenade();
                break;
            case EnemyStatus.Wait:
            case EnemyStatus.Idle:
                agent.enabled = false;
                break;
            case EnemyStatus.Died:
                EnemyDied();
                break;
        }

        // Every state but Died plays its animation. All but Wait and Died also schedule
        // UpdateStatus_Invoke, after 1.5 s for Attack and 3 s otherwise, so Wait is the only state
        // that ends self-updates.
        if (status != EnemyStatus.Died) {
            PlayAnimation(status);

            if (status != EnemyStatus.Wait) {
                Invoke("UpdateStatus_Invoke", status == EnemyStatus.Attack ? 1.5f : UPDATE_STATUS_TIME);
            }
        }
    }

    private void UpdateStatus_Invoke() {
        // Silence from the player is handled as if they had squatted.
        playerStatus = PlayerController.STATUS_SQUAT;
        OnPlayerStatusChange(playerStatus);
    }
	
    private void OnPlayerStatusChange(int playerStatus) {
        //语音信号被打断
        if (IsInvoking("UpdateStatus_Invoke")) {
            CancelInvoke("UpdateStatus_Invoke");
        }
        // The branches below split GetRandom's result into bands. For example, on squat, 20 with
        // enemyGrenadeCount 0 fails the grenade band and misses 40 to 50, so it ends in Attack.
        int random = GameTools.GetRandom();
        this.playerStatus = playerStatus;
		switch (playerStatus) {
            case PlayerController.STATUS_SQUAT:
                if (random >= 0 && random < 15) {
                    ChangeStatus(EnemyStatus.Move, reactTime);
                } else if (random >= 15 && random < 40 && PKManager.enemyGrenadeCount > 0) {
                    ChangeStatus(EnemyStatus.Grenade, reactTime);
                } else if (random >= 40 && random < 50) {
                    ChangeStatus(EnemyStatus.Idle, reactTime);
                } else {
                    ChangeStatus(EnemyStatus.Attack, reactTime);
                }
				break;
            case PlayerController.STATUS_IDLE:
                if (random >= 0 && random < 10) {
                    ChangeStatus(EnemyStatus.Idle, reactTime);
                } else {
                    ChangeStatus(EnemyStatus.Attack, reactTime);
                }
                break;
            case PlayerController.STATUS_MOVE:
                if (random >= 0 && random < 30) {
                    ChangeStatus(EnemyStatus.Move, reactTime);
                } else if (random >= 30 && random < 35) {
                    ChangeStatus(EnemyStatus.Idle, reactTime);
                } else {
                    ChangeStatus(EnemyStatus.Attack, reactTime);
                }
                break;
			case PlayerController.STATUS_HIT:
                // Getting hit while idle makes the enemy move at once, with no reaction delay, in
                // the 0 to 65 band.
                if (currentStatus == EnemyStatus.Idle) {
                    if (random >= 0 && random < 65) {
                        ChangeStatus(EnemyStatus.Move, 0);
                    } else {
                        ChangeStatus(EnemyStatus.Attack, reactTime);
                    }
                } else {
                    if (random >= 0 && random < 20) {
                        ChangeStatus(EnemyStatus.Move, reactTime);
                    } else if (random >= 20 && random < 65) {
                        ChangeStatus(EnemyStatus.Idle, reactTime);
                    } else {
                        ChangeStatus(EnemyStatus.Attack, reactTime);
                    }
                }
				break;
			case PlayerController.STATUS_MISS:
				if (random >= 0 && random < 65) {
				    ChangeStatus(EnemyStatus.Attack, reactTime);
				} else {
				    ChangeStatus(EnemyStatus.Idle, reactTime);
				}
				break;
			case PlayerController.STATUS_GRENADE:
				// A player grenade always sends the enemy moving.
				ChangeStatus(EnemyStatus.Move, reactTime);
				break;
            case PlayerController.STATUS_DIED:
                // Clearing isExecution lets the Wait through even with a delayed change pending. A
                // pending Change_Invoke that fires later reads nextStatus, which is then Wait, and
                // while moving the request is still ignored.
                isExecution = false;
                ChangeStatus(EnemyStatus.Wait, 0);
                break;
		}
	}

    //持续指向玩家身上
    private void FollowTarget() {

        // Same snapshot-and-lerp turning as in EnemyGeneral, created on first use and destroyed in
        // EnemyDied.
        if (markObject == null) {
            markObject = new GameObject();
            markObject.name = gameObject.name + "(MarkObject)";
        }
        if (Time.time - markTime >= FindDelay) {
            markTime = Time.time;
            markRotation = base.transform.rotation;
            playerPosition = PlayerManager.GetInstance().GetBodyPosition();
            markObject.transform.position = base.transform.position;
            markObject.transform.LookAt(playerPosition);
            // At each snapshot the emitter also aims at the body and then keeps only its local
            // pitch, so yaw comes from the turning body.
            bulletPoint.transform.LookAt(PlayerManager.GetInstance().GetBody());
            tempPoint = new Vector3(bulletPoint.transform.localRotation.eulerAngles.x, 0, 0);
            bulletPoint.transform.localRotation = Quaternion.Euler(tempPoint);
        }
        base.transform.rotation = Quaternion.Lerp(markRotation, markObject.transform.rotation, (Time.time - markTime) / FindDelay);
    }

    //创建Grenade
    private void CreateGrenade() {
        // The target is the player's position when the throw starts. The marker lasts 2 s and the
        // grenade leaves after 1 s.
        grenadeTargetPoint = PlayerManager.GetInstance().GetPosition();
        itemPoint = (ItemPoint)UIManager.GetInstance().LoadItem("Item_Point", GameUIManager.GetPanelGame().gameObject);
        itemPoint.SetCenterPosition(ItemPoint.PointType.Grenade, grenadeTargetPoint);

        if (itemPoint.IsShow()) {
            PlayerManager.GetInstance().GrenadeHintSound();
        }
        Destroy(itemPoint.gameObject, 2f);
        Invoke("Grenade_Invoke", 1f);  
    }

    private void Grenade_Invoke() {
        // The grenade count drops when the grenade is actually thrown, not when Grenade is chosen.
        PKManager.enemyGrenadeCount--;
        Vector3 point = bulletPoint.transform.position;
        Quaternion rotation = bulletPoint.transform.rotation;
        GameObject grenadeObject = (GameObject)Instantiate(Resources.Load("Bullets/Grenade"), point, rotation);
        Bomb grenadeBomb = grenadeObject.GetComponent<Bomb>();
        // Fixed damage of 1500, unlike the gun's scaled damage.
        grenadeBomb.Init(1500, false, grenadeTargetPoint, 0.5f);
    }

    //播放动作
	private void PlayAnimation(EnemyStatus status) {
        // Statuses not listed, such as Hide, use Squat_Idle.
        AnimationStatus animationStatus = AnimationStatus.Squat_Idle;
		switch (status) {
            case EnemyStatus.Wait:
            case EnemyStatus.Idle:
                animationStatus = AnimationStatus.Squat_Idle;
				break;
            case EnemyStatus.Find:
                animationStatus = AnimationStatus.Stand_Idle;
                break;
			case EnemyStatus.Move:
                animationStatus = AnimationStatus.Stand_Move;
				break;
			case EnemyStatus.Grenade:
                animationStatus = AnimationStatus.Squat_Grenade;
				break;
			case EnemyStatus.Attack:
                animationStatus = AnimationStatus.Stand_Shoot;
                break;
            case EnemyStatus.Reload:
                animationStatus = AnimationStatus.Squat_Reload;
                break; 
		}

        myAnimator.SetStatus(animationStatus, 0);
	}

    //获取前/后随机点
    private Destination GetNextDestination() {
        // Steps one index along the list: forward from the first point, back from the last,
        // otherwise one step either way at random. For example, with 4 points, index 3 gives 2 and
        // index 1 gives 0 or 2. The neighbour's currentEnemy is not checked.
        if (destinationIndex == 0) {
            destinationIndex += 1;
        } else if (destinationIndex == destinations.Count - 1) {
            destinationIndex -= 1;
        } else {
            if (GameTools.IsRandom(0.5f)) {
                destinationIndex -= 1;
            } else {
                destinationIndex += 1;
            }
        }
        return destinations[destinationIndex];
    }

    //显示头显
    private void ShowItmeHit(bool isHeadshot) {
        // The hit item is created on the effects panel, and isHeadshot is passed to its Init.
        ItemHit itemHit = (ItemHit)UIManager.GetInstance().LoadItem("Item_Hit", GameUIManager.panelEffects);
        itemHit.Init(isHeadshot);
    }
}
