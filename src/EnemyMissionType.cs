public enum EnemyMissionType {
	Move
}
