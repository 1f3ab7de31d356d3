/// <summary>
/// The mission enemies' kinds, as GameConst names their prefabs: a Move one ends the level when
/// its route ends.
/// </summary>
public enum EnemyMissionType {
	Move,
	Patrol,
	Stranger
}
