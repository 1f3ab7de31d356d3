/// <summary>
/// States of an enemy's state machine, passed to Enemy.ChangeStatus; Idle is 0.
/// </summary>
public enum EnemyStatus {
	Idle,
	Wait,
	Move,
	Find,
	Attack,
	MoveAttack,
	Hide,
	Show,
	Reload,
	Grenade,
	RPG,
	Died
}
