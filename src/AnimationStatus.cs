/// <summary>
/// Enemy animation states; AnimatorController sends the value as the Animator's "Status" int.
/// </summary>
public enum AnimationStatus {
	Stand_Idle,
	Stand_Move,
	Stand_Shoot,
	Stand_Move_Shot,
	Stand_Reload,
	Stand_Grenade,
	Stand_To_Squat,
	Stand_Hide_Left,
	Stand_Hide_Right,
	Stand_Show_Left,
	Stand_Show_Right,
	Squat_Idle,
	Squat_Shoot,
	Squat_Reload,
	Squat_Grenade,
	Squat_To_Stand,
	Walk_General,
	Walk_Weapon,
	Show,
	Died_Head,
	Died_Body,
	Died_Head_Left,
	Died_Body_Left,
	Died_Head_Right,
	Died_Body_Right
}
