using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A cover or waypoint marker; point and direction are the marker's own place and facing.
/// </summary>
public class Destination : MonoBehaviour {

	public HideType hideType;
	/// <summary>
	/// Spawn points of the soldiers a boss calls in at this point.
	/// </summary>
	public List<Destination> soldierPoints = new List<Destination>();

	/// <summary>
	/// The enemy holding this point; null while it is free.
	/// </summary>
	[HideInInspector]
	public Enemy currentEnemy;

	public Vector3 point {
		get { return transform.position; }
	}

	public Quaternion direction {
		get { return transform.rotation; }
	}
}
