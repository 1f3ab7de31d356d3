/*
 * While Shot(true) holds, each frame casts a 100-unit forward ray on the auto-aim layer. On a hit
 * it turns TurnObj toward the target's Head or Body, whichever was nearer the hit point when that
 * collider was first struck. A miss, or Shot(false), forgets the current target.
 */
using UnityEngine;

public class AutoAimChecker : MonoBehaviour {

	public Transform TurnObj;
	public Transform FollowObj;
	
	private AutoAimCollider autoAimCollider;
	private Ray ray;
	private RaycastHit hit;
	private bool isHit;
	private bool isShot;
	private float markTime, currentTime;
	private float distanceHead;
	private float distanceBody;
	private AutoAimCollider tempCollider;

	private void Update () {
		if(isShot) {
			RayCast();
		} else {
			Clear();
		}
	}

	public void Shot(bool isShot) {
		this.isShot = isShot;
	}

	private void RayCast ()
	{
		ray.origin = transform.position;
		ray.direction = transform.forward;
		isHit = Physics.Raycast (ray, out hit, 100f, 1 << GameConst.LAYER_AUTO_AIM_COLLIDER);
		if(isHit)
		{
			tempCollider = hit.collider.GetComponent<AutoAimCollider>();
			// Only a new target resets the start time and the nearest-part distances, so the turn
			// keeps easing while the same collider stays under the ray.
			if(tempCollider != autoAimCollider)
			{
				autoAimCollider = tempCollider;
				markTime = Time.time;
				distanceHead = Vector3.Distance(hit.point, tempCollider.Head.transform.position);
				distanceBody = Vector3.Distance(hit.point, tempCollider.Body.transform.position);
			}
			FollowObj.LookAt(distanceBody < distanceHead ? tempCollider.Body.position : tempCollider.Head.position);
			// The lerp factor is seconds since the target was first hit, so it reaches 1 after one
			// second, from which point TurnObj matches FollowObj.
			TurnObj.rotation = Quaternion.Lerp(TurnObj.rotation, FollowObj.rotation, Time.time - markTime);
		} else {
			Clear();
		}
	}

	private void Clear () {
		if(autoAimCollider != null) {
			autoAimCollider = null;
		}
	}
}
