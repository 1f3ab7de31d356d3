using UnityEngine;

/// <summary>
/// Target practice: the player stands at the child "PlayerPoint", the target groups (children
/// "TargetGroups/TargetGroupN") raise their boards round after round, and when the time is up the
/// level ends with a coin for each board knocked down.
/// </summary>
public class TargetManager : MonoBehaviour {

	/// <summary>
	/// Seconds a board stays up.
	/// </summary>
	public float TargetLifeTime = 3f;
	/// <summary>
	/// Seconds between two boards of a group.
	/// </summary>
	public float IntervalTime = 1f;
	/// <summary>
	/// Seconds of one round of every group; longer than a group takes to raise its boards
	/// (boards × IntervalTime), since a group must have raised them all before it starts again.
	/// </summary>
	public float RoundTime = 10f;
	/// <summary>
	/// Seconds of the whole practice.
	/// </summary>
	public float GameTime = 60f;

	private static TargetManager instance;

	public static TargetManager GetInstance() {
		return instance;
	}

	private void Awake() {
		instance = this;
	}

	private void Start() {
		StartRound();
		Invoke("Finish", GameTime);
	}

	private void StartRound() {
		for (int i = 0; i < 999; i++) {
			Transform child = transform.FindChild("TargetGroups/TargetGroup" + i);
			if (child == null) {
				break;
			}
			child.GetComponent<TargetGroup>().Init(IntervalTime, TargetLifeTime);
		}
		Invoke("StartRound", RoundTime);
	}

	private void Finish() {
		CancelInvoke("StartRound");
		GameUIManager.GetInstance().GameFinish(true);
	}

	public static GameObject GetTargetPrefab() {
		return (GameObject)Resources.Load("Targets/Target");
	}

	public static Destination GetPlayerPoint() {
		return GameTools.GetComponent<Destination>(instance.gameObject, "PlayerPoint");
	}
}
