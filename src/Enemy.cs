using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base of every enemy. HP, Damage and enemyType are set by the spawner before Init; the timing
/// values are seconds used by the subclasses' state machines.
/// </summary>
public class Enemy : MonoBehaviour {

	public delegate void OnDied(Enemy enemy);

	public float HP = 100f;
	public float Damage = 10f;
	public int enemyType;

	public float FindDelay = 1f;
	public float FindTime = 1f;
	public float HideTime = 2f;
	public float AttackTime = 2f;

	public GunNew gun;
	public GameObject model;
	/// <summary>
	/// One of these plays at random on death, so at least one entry is needed.
	/// </summary>
	public AudioClip[] deathAudios = new AudioClip[1];
	public EnemyMissionType enemyMissionType;

	[HideInInspector]
	public bool isHeadShot;

	protected OnDied onDied;
	protected List<Destination> destinations;
	protected Destination destination;
	protected int destinationIndex;
	protected EnemyStatus currentStatus;
	protected EnemyStatus nextStatus;
	protected NavMeshAgent agent;
	protected AnimatorController myAnimator;
	protected ItemHPBar itemHpBar;
	protected bool isMissionType;

	private void Awake() {
		agent = GetComponent<NavMeshAgent>();
		myAnimator = GetComponentInChildren<AnimatorController>();
		itemHpBar = (ItemHPBar)UIManager.GetInstance().LoadItem(GameConst.ITEM_HP_BAR, GameUIManager.GetPanelGame().gameObject);
	}

	public virtual void Init(Vector3 position, List<Destination> destinations, int destinationIndex, OnDied od) {
	}

	public virtual void ChangeStatus(EnemyStatus status, float delayTime) {
	}

	public virtual void Died(bool isHeadShot) {
	}

	/// <summary>
	/// Hands the body to physics: the animator stops and every rigidbody under the enemy falls free.
	/// </summary>
	public void Ragdoll() {
		myAnimator.DisableAnimator();
		Rigidbody[] bodies = GetComponentsInChildren<Rigidbody>();
		for (int i = 0; i < bodies.Length; i++) {
			bodies[i].isKinematic = false;
		}
	}

	/// <summary>
	/// Shows the HP bar with the current health for a moment (the crosshair is on this enemy or it
	/// was hit).
	/// </summary>
	public void ShowHP() {
		if (itemHpBar != null) {
			itemHpBar.Show(GetComponent<Status>().hp);
		}
	}

	protected void PlayAnimator(Animator animator, int status) {
		animator.SetInteger("Status", status);
	}
}
