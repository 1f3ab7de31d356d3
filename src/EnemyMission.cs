/*
 * Moves a mission enemy along a route of waypoints and switches it between idle, move and death
 * states. Init reads the route from the numbered children of the chosen spawn destination, places
 * the enemy, and enters Idle. Every state change goes through ChangeStatus, which schedules
 * Change_Invoke, which applies nextStatus in SetStatus. Idle takes the next waypoint and queues
 * Move, and Update puts the enemy back to Idle once it is within 0.1 units of that waypoint, so
 * the two states alternate along the route. Enemies of type Move walk the route once and end the
 * game at its end; other types patrol in a loop.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyMission : Enemy
{
    public GameObject EffectExplosion;
    public Camera showCamera;

    /// <summary>
    /// Waypoint currently walked toward. SetStatus sets it in Idle and reads it in Move, and Update
    /// reads it for the arrival check.
    /// </summary>
    private Destination target;
    private List<Destination> destinationsPatrol;
    private ItemPoint itemPointEnemy;

    public override void Init(Vector3 position, List<Destination> destinations, int destinationIndex, OnDied od)
    {
        onDied = od;

        destination = destinations[destinationIndex];
        this.destinationIndex = destinationIndex;

        this.destinations = new List<Destination>();
        // The route is made of the spawn destination's children Destination0, Destination1 and so
        // on. The search stops at the first missing number, so a gap in the numbering cuts the
        // route short there.
        for (int i = 0; i < 9999; i++)
        {
            Transform child = destination.transform.FindChild("Destination" + i);
            if (child == null)
            {
                break;
            }
            this.destinations.Add(child.GetComponent<Destination>());
        }

        // Non-Move enemies start placed on the route root, so the walk begins at index 1 and skips
        // waypoint 0; a Move enemy walks its route from waypoint 0.
        if (enemyMissionType != EnemyMissionType.Move)
        {
            this.destinationIndex = 1;
        }
        else
        {
            this.destinationIndex = 0;
            // A Move-type enemy also gets the plain walk animation in SetStatus instead of the
            // weapon walk.
            if (gun != null)
            {
                gun.gameObject.SetActive(false);
            }
        }

        isMissionType = true;
        destination.currentEnemy = this;
        // HP already includes the multiplier that Spawner applies before calling Init, so the
        // Status component starts with the scaled value.
        GetComponent<Status>().hp = HP;
        //try to set hp bar info
        if (itemHpBar != null)
        {
            itemHpBar.Init(name, HP, enemyType, GameConst.HP_BAR_ENEMY, enemyMissionType == EnemyMissionType.Move);
        }
        
        if (!isMissionType)
        {
            //init point
            itemPointEnemy = (ItemPoint)UIManager.GetInstance().LoadItem("Item_Point", GameUIManager.GetPanelGame().gameObject);
        }
        //init position see destination that confirm mission type
        if (enemyMissionType != EnemyMissionType.Move)
        {
            // A non-Move enemy takes the spawn destination's position and facing. A Move enemy
            // starts at the position passed in, which Spawner gives as its own position.
            transform.position = destination.point;
            transform.rotation = destination.direction;
        }
        else
        {
            transform.position = position;
        }
        ChangeStatus(EnemyStatus.Idle, 0);
        //guide
        if (GuideManager.IsInStep(GuideManager.START_ASSASSINATE) && enemyMissionType == EnemyMissionType.Move)
        {
            // During the assassination guide step, the Move enemy's CameraSoloTarget becomes the
            // guide camera's focus, and the step completes 3 seconds later.
            GuideManager.SetSoloTarget(transform.FindChild("Model/CameraSoloTarget").gameObject);
            GuideManager.StepDone(3);
        }
    }

    public override void Died(bool isHeadShot)
    {
        this.isHeadShot = isHeadShot;
        ChangeStatus(EnemyStatus.Died, 0);
    }

    public override void ChangeStatus(EnemyStatus statusIndex, float delayTime)
    {
        // Only one pending status is stored. If ChangeStatus is called again before the delay
        // ends, both scheduled Change_Invoke calls apply the newer status.
        nextStatus = statusIndex;
        Invoke("Change_Invoke", delayTime);
    }

    private void Change_Invoke()
    {
        SetStatus(nextStatus);
    }

    private void Update()
    {
        // Only x and z are compared, so a height difference between the pivot and the waypoint
        // does not block arrival.
        if (currentStatus == EnemyStatus.Move && Vector2.Distance(new Vector2(transform.position.x, transform.position.z),
            new Vector2(target.point.x, target.point.z)) <= 0.1f)
        {
            ChangeStatus(EnemyStatus.Idle, 0);
        }
        if (itemPointEnemy != null)
        {
            // The point label and the hp bar follow the enemy every frame, at 2 and 2.1 units
            // above it.
            itemPointEnemy.SetPosition(transform.position + Vector3.up * 2f);
        }
        if (itemHpBar != null)
        {
            itemHpBar.SetPosition(transform.position + Vector3.up * 2.1f);
        }
    }
    //enemy status
    private void SetStatus(EnemyStatus statusIndex)
    {
        currentStatus = statusIndex;
        switch (statusIndex)
        {
            case EnemyStatus.Move:
                agent.enabled = true;
                agent.destination = target.point;
                if (enemyMissionType == EnemyMissionType.Move)
                {
                    myAnimator.SetStatus(AnimationStatus.Walk_General);
                }
                else
                {
                    myAnimator.SetStatus(AnimationStatus.Walk_Weapon);
                }
                break;
            case EnemyStatus.Idle:
                // Taking a waypoint advances destinationIndex. A null result means the route is
                // used up.
                target = GetNextDestination();
                if (enemyMissionType == EnemyMissionType.Move)
                {
                    if (target == null)
                    {
                        agent.enabled = false;
                        myAnimator.SetStatus(AnimationStatus.Show);
                        // A Move enemy that reaches the end of its route ends the game with isWin
                        // false.
                        MissionEnd(false);
                    }
                    else
                    {
                        ChangeStatus(EnemyStatus.Move, 0);
                    }
                }
                else
                {
                    agent.enabled = false;
                    if (destinations.Count > 0)
                    {
                        myAnimator.SetStatus(AnimationStatus.Show);
                        // When the route is used up, the patrol loops back to waypoint 0, even
                        // though the first pass began at index 1. The next move starts after a
                        // random 1.0 to 2.0 seconds.
                        if (target == null)
                        {
                            destinationIndex = 0;
                            target = GetNextDestination();
                        }
                        ChangeStatus(EnemyStatus.Move, RandomTime(1.5f));
                    }
                    else
                    {
                        // With an empty route the enemy stays in the Show animation and never
                        // moves.
                        myAnimator.SetStatus(AnimationStatus.Show);
                    }
                }
                break;
            case EnemyStatus.Died:
                agent.enabled = false;

                CreateParticle();
                myAnimator.SetStatus(myAnimator.GetDiedAnimation(isHeadShot, false));
                // onDied is cleared after use. A second death call still plays the effect and the
                // animation, but it does not release the destination or notify the spawner again.
                if (onDied != null)
                {//每次死后触发回调
                    destination.currentEnemy = null;
                    if (itemPointEnemy != null)
                    {
                        Destroy(itemPointEnemy.gameObject);
                    }
                    if (itemHpBar != null)
                    {
                        Destroy(itemHpBar.gameObject);
                    }
                    onDied(this);
                    onDied = null;
                }
                break;
        }
    }


    private float RandomTime(float off)
    {
        // For example, off 1.5 gives a float between 1.0 and 2.0.
        return Random.Range(off - 0.5f, off + 0.5f);
    }
    //get next destination
    private Destination GetNextDestination()
    {
        // Returns the waypoint at destinationIndex and then increments the index. Past the end it
        // returns null and leaves the index unchanged.
        if (destinationIndex < destinations.Count)
        {
            return destinations[destinationIndex++];
        }
        return null;
    }
    //mission end
    private void MissionEnd(bool isWin)
    {
        GameUIManager.GetInstance().GameFinish(isWin);
    }


    private void CreateParticle()
    {
        // On sniper maps the kill camera opens at 0.5 seconds and the explosion follows at 0.6
        // seconds. On other maps the explosion appears at once.
        if (GameConst.mapType == MapType.Sniper)
        {//狙击模式特殊处理
            Invoke("CreateParticle_Invoke", 0.6f);
            Invoke("ShowCamera", 0.5f);
        }
        else
        {
            CreateParticle_Invoke();
        }
    }

    private void CreateParticle_Invoke()
    {
        if (EffectExplosion != null)
        {
            // An empty object placed 2 units behind the enemy serves as the anchor passed to
            // GameTools.Create for the explosion.
            GameObject go = new GameObject();
            go.transform.position = transform.position + -transform.forward * 2;
            GameTools.Create(EffectExplosion, 8, go);
        }
    }

    private void ShowCamera()
    {
        if (showCamera != null)
        {
            showCamera.gameObject.SetActive(true);
            // The camera stays on for 1 second. HideCamera is only scheduled here, after the null
            // check.
            Invoke("HideCamera", 1f);
        }
    }

    private void HideCamera()
    {
        showCamera.gameObject.SetActive(false);
    }
}
