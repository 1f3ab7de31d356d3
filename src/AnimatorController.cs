/*
 * Drives a Unity Animator from an AnimationStatus. SetStatus records the status and fires a
 * trigger for grenade and reload states or sets the idle blend value, then writes the status as
 * the integer "Status" parameter. GetDiedAnimation later reads the recorded status to choose a
 * death pose.
 */
using UnityEngine;

public class AnimatorController : MonoBehaviour {

	private Animator animator;

	/// <summary>
	/// The status last set on this animator, which GetDiedAnimation reads.
	/// </summary>
	private AnimationStatus currentStatus;

	private void Awake () {
		animator = GetComponent<Animator>();
	}
	
	public void SetStatus(AnimationStatus status, float idleValue = 0)
	{
		currentStatus = status;
		switch(status) {
		case AnimationStatus.Stand_Grenade:
		case AnimationStatus.Squat_Grenade: 
			animator.SetTrigger("Grenade");
			break;
		case AnimationStatus.Squat_Reload: 
			animator.SetTrigger("Reload");
			break;
		case AnimationStatus.Stand_Idle:
			animator.SetFloat("IdleValue",idleValue);
			break;
		}
		// This runs after the switch for every status, so the trigger or idle value is set before
		// the state parameter changes.
		animator.SetInteger("Status", (int)status);
	}

	public AnimationStatus GetDiedAnimation (bool isHeadShot, bool isGeneralEnemy) {
		if(isGeneralEnemy) {
			switch(currentStatus) {
			// Only general enemies in a side-hide stance get a sided death; for example,
			// Stand_Hide_Left with a headshot gives Died_Head_Left.
			case AnimationStatus.Stand_Hide_Left: return isHeadShot ? AnimationStatus.Died_Head_Left : AnimationStatus.Died_Body_Left;
			case AnimationStatus.Stand_Hide_Right: return isHeadShot ? AnimationStatus.Died_Head_Right : AnimationStatus.Died_Body_Right;
			default: return isHeadShot ? AnimationStatus.Died_Head : AnimationStatus.Died_Body;
			}
		} else {
			return isHeadShot ? AnimationStatus.Died_Head : AnimationStatus.Died_Body;
		}
	}
	
	public void DisableAnimator () {
		animator.enabled = false;
	}
}
