/*
 * Runs a boss enemy as a timed state machine. ChangeStatus stores the next status and schedules
 * Change through Invoke, and Change applies it with SetStatus. Move sends the NavMesh agent to the
 * next destination in the group cycle, and arriving switches to Find. Find leads to Attack only at
 * destinations[1] and otherwise back to Move. Attack fires every frame, returns to Move after
 * AttackTime and spawns soldiers. Death cancels pending invokes, places an explosion, shows the
 * wreck, kills any living soldiers and reports through onDied.
 */
using System.Collections.Generic;
using UnityEngine;

public class Boss1Controller : Enemy {
	
	private const int SOLDIER_MAX_COUNT = 4;
	private const int SOLDIER_CREATE_COUNT = 2;
	
	private float markTime;
	private Quaternion markRotation;
	private Vector3 playerPosition;
	
	/// <summary>
	/// Cycles from 0 to 3 to give each new soldier its start index within destination 1's
	/// soldierPoints.
	/// </summary>
	private int soldierIndex;
	/// <summary>
	/// Counts living soldiers: it rises in CreateSoldier and falls in OnSoldierDied.
	/// </summary>
	private int soldierCount;
	/// <summary>
	/// Destination indices visited in turn, so destination 1, the attack point, comes every other
	/// move.
	/// </summary>
	private int[] group = new int[]{0, 1, 2, 1};
	private List<Enemy> soldiers = new List<Enemy>();
	
	public AudioClip SoundBullet;
	public AudioClip SoundHint;

	public GameObject EffectExplosion;
	public GameObject turrt;
	public GameObject tempTurrt;
	public GameObject modelWreck;
	
	public Animator animatorBody;
	public Animator animatorWreck;
	public Animator animatorWeapon;
	public Animator animatorPedrial;

	public override void Init (Vector3 position, List<Destination> destinations, int destinationIndex, Enemy.OnDied od) {
		onDied = od;
		this.destinations = destinations;
		destination = destinations[destinationIndex];
		transform.position = position;
		
		// Marks destination 0 as held by this boss, and Died clears it.
		destinations[0].currentEnemy = this;
		GetComponent<Status>().hp = HP;
		if(itemHpBar != null)
		{
			itemHpBar.Init(name, HP, enemyType, GameConst.HP_BAR_BOSS1, false);
		}
		// Even with a zero delay, the first Move goes through Invoke rather than running here.
		ChangeStatus(EnemyStatus.Move, 0);
		
		PlaySound(SoundHint);
		UIManager.ShowMessageBossWarning();
		// The boss lesson is for a level started at its restart point, where the guide's weapon was made.
		if(GuideManager.IsInStep(GuideManager.START_BOSS) && GunHandler.GetInstance().useWeapons.Count > 2)
		{
			GuideManager.SetSoloTarget(transform.FindChild("Model/CameraSoloTarget").gameObject);
			GuideManager.StepContinue(5f);
		}
	}

	private void Update () {
		switch (currentStatus) {
		case EnemyStatus.Move:
			// Arrival compares only x and z, so a height difference between the boss and the point
			// cannot block it.
			if(Vector2.Distance(new Vector2(transform.position.x, transform.position.z),
			new Vector2(destination.point.x, destination.point.z)) <= 0.1f)
			{
				ChangeStatus(EnemyStatus.Find , 0);
			}
			break;
		case EnemyStatus.Attack:
			gun.Shoot();
			animatorWeapon.SetTrigger("Shoot");
			break;
		}
		if(currentStatus != EnemyStatus.Died)
		{
			FollowTarget();
		}
		if(itemHpBar != null)
		{
			itemHpBar.SetPosition(transform.position + Vector3.up * 4);
		}
	}
	
	private void FollowTarget()
	{
		// Every FindDelay seconds the aim is resampled: the turret's current rotation and a
		// look-at toward the player are stored, and the turret then blends between them over the
		// next FindDelay.
		if(Time.time - markTime >= FindDelay)
		{
			markTime = Time.time;
			markRotation = turrt.transform.rotation;
			playerPosition = PlayerManager.GetInstance().GetBodyPosition();
			tempTurrt.transform.LookAt(playerPosition);
		}
		gun.transform.LookAt(PlayerManager.GetInstance().GetBody());
		turrt.transform.rotation = Quaternion.Lerp(markRotation, tempTurrt.transform.rotation, (Time.time - markTime) / FindDelay);
	}
	
	private Destination GetDestination()
	{
		if(destinationIndex >= group.Length) {
			destinationIndex = 0;
		}
		// Uses the stored destinationIndex and advances it; for example, index 3 picks group[3] =
		// 1, and the next call wraps to 0.
		destination = destinations[group[destinationIndex++]];
		return destination;
	}
	
	private void SetStatus (EnemyStatus statusIndex)
	{
		currentStatus = statusIndex;
		// Any status other than Attack stops the gun, so shooting ends as soon as Move starts.
		if(statusIndex != EnemyStatus.Attack)
		{
			gun.StopShoot();
		}
		switch (statusIndex) {
		case EnemyStatus.Move:
			agent.enabled = true;
			agent.destination = GetDestination().point;
			PlayAnimator (animatorBody, 1);
			PlayAnimator (animatorPedrial, 1);
			break;
		case EnemyStatus.Find:
			agent.enabled = false;
			// This is a reference comparison, so only arriving at destinations[1] leads to Attack.
			if (destination == destinations[1]) {
				ChangeStatus (EnemyStatus.Attack, FindTime);
			} else {
				ChangeStatus (EnemyStatus.Move, HideTime);
			}
			PlayAnimator (animatorBody, 2);
			PlayAnimator (animatorPedrial, 2);
			break;
		case EnemyStatus.Attack:
			ChangeStatus(EnemyStatus.Move, AttackTime);
			// The soldier spawn happens at the same moment as the scheduled return to Move.
			Invoke("CreateSoldier_Invoke", AttackTime);
			PlayAnimator (animatorWeapon, 4);
			break;
		case EnemyStatus.Died:
			Died();
			PlayAnimator (animatorWreck, 3);
			PlayAnimator (animatorWeapon, 3);
			break;
		}
	}
	
	/// <summary>
	/// Only one nextStatus is kept, so if two Change calls are pending, both apply whichever status
	/// was set last.
	/// </summary>
	public override void ChangeStatus (EnemyStatus statusIndex, float delayTime) {
		nextStatus = statusIndex;
		Invoke("Change", delayTime);
		
	}
	
	private void Change()
	{
		SetStatus(nextStatus);
	}
	
	private void CreateSoldier_Invoke()
	{
		for(var i=0;i<SOLDIER_CREATE_COUNT;i++) {
			// This caps living soldiers at SOLDIER_MAX_COUNT; for example, with 3 alive only one
			// of the two is created.
			if(soldierCount >= SOLDIER_MAX_COUNT) {
				break;
			}
			CreateSoldier ();
		}
	}
	
	public override void Died (bool isHeadShot) {
		this.isHeadShot = isHeadShot;
		// Calls SetStatus directly rather than through Invoke, so death applies at once.
		SetStatus(EnemyStatus.Died);
	}
	
	private void Died()
	{
		// Cancels pending Change and CreateSoldier_Invoke calls, so a dead boss neither moves nor
		// spawns.
		CancelInvoke();
		agent.enabled = false;
		destinations[0].currentEnemy = null;
		if(EffectExplosion != null) {
			Vector3 start = PlayerManager.GetInstance().GetBodyPosition();
			Vector3 end = transform.position;
			GameObject go = new GameObject();
			// Places the explosion 3 units from the boss toward the player; for example, with the
			// player 10 units away, the offset is 3/10 of the gap.
			go.transform.position = end + (start - end) * 3 / Vector3.Distance(start, end);
			GameTools.Create(EffectExplosion, 8f, go);
		}
		ShowModeWreck();
		// The list keeps soldiers that already died, and the null check skips entries that compare
		// as null.
		for(var i=0;i<soldiers.Count;i++) {
			if(soldiers[i] != null) {
				soldiers[i].Died(false);
			}
		}
		if(itemHpBar != null)
		{
			Destroy(itemHpBar.gameObject);
		}
		if(onDied != null)
		{
			onDied(this);
		}
	}
	
	private void ShowModeWreck()
	{
		if(modelWreck != null) {
			modelWreck.SetActive(true);
			model.SetActive(false);
		}
	}
	
	private void CreateSoldier()
	{
		GameObject go = EnemyManager.GetInstance().LoadEnemy (GameConst.ENEMY_TYPE_PRIVATE, null);
		Enemy enemy = go.GetComponent<Enemy> ();
		enemy.HP *= EnemyManager.GetInstance().HPMultiple;
		enemy.Damage *= EnemyManager.GetInstance().DamageMultiple;
		// Each soldier starts at destination 1's point and uses that point's soldierPoints as its
		// route.
		enemy.Init (destinations [1].point, destinations[1].soldierPoints, GetDestinationIndex(), OnSoldierDied);
		soldiers.Add (enemy);
		soldierCount ++;
	}
	
	private void OnSoldierDied(Enemy enemy)
	{
		soldierCount --;
	}
	
	private int GetDestinationIndex()
	{
		// Wraps to 0 after index 3, so soldier start indices repeat every four spawns.
		if(soldierIndex >= SOLDIER_MAX_COUNT) {
			soldierIndex = 0;
		}
		return soldierIndex ++;
	}
	
	private void PlaySound(AudioClip clip)
	{
		audio.PlayOneShot(clip);
	}
}
