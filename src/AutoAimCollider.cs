/*
 * Marks an auto-aim target, giving the Head and Body points that AutoAimChecker aims at.
 */
using UnityEngine;

public class AutoAimCollider : MonoBehaviour
{

	public Transform Head;
	public Transform Body;
}
