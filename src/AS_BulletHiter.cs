/*
 * Handles a bullet striking part of a body. OnHit stores the ray and hit and, when isEnemy is
 * false, plays the crosshair hit animation. DiedRagBoll reads that stored hit, so OnHit must run
 * first. It switches the root Enemy to ragdoll and opens a short push window, which Update applies
 * each frame.
 */
using UnityEngine;

public class AS_BulletHiter : MonoBehaviour {
	
	[HideInInspector]
	public Ray ray;
	[HideInInspector]
	public RaycastHit hit;
	[HideInInspector]
	public Status status;
	
	public GameObject ParticleHit;
	public GameObject RootObject;
	public AudioClip[] Sounds;
	private Rigidbody hitBody;
	private bool isImpact;
	private float impactEndTime;
	private float currentTime;
	
	void Awake () 
	{
		// Status is taken from RootObject only when none was assigned.
		if (status == null && RootObject != null) 
		{
			status = RootObject.GetComponent<Status> ();
		
		}
		
	}
	
	
	public virtual void OnHit(Ray ray, RaycastHit hit, float damage, bool isEnemy, bool isBomb)
	{
		this.ray = ray;
		this.hit = hit;
		if (isEnemy == false) 
		{
			GameUIManager.GetPanelGame().FrontSightHitAnimation ();
		}
	
	}
	
	public void AddAudio(Vector3 point)
	{
		GameObject go = GameTools.Create ("Player/SoundHit");
		
		GameTools.SetPosition (go, point);
	
		go.GetComponent<AS_SoundOnHit>().Sounds = Sounds;
		
		// The spawned sound object removes itself after 3 seconds.
		Destroy (go, 3);
	}
	
	public void DiedRagBoll(float damage)
	{
		hitBody = hit.collider.GetComponent<Rigidbody> ();
			
		if(hitBody != null)
		{
			RootObject.GetComponent<Enemy>().Ragdoll();

			isImpact = true;
			// Damage of at least 1500 pushes for 0.5 s, otherwise 0.25 s. For example, damage 2000
			// at Time.time 10 ends at 10.5.
			impactEndTime = damage >= 1500? 0.5f : 0.25f;
			// Sniper maps use unscaled real time, so slow motion does not stretch the push. Update
			// reads the same clock.
			impactEndTime += GameConst.mapType == MapType.Sniper? Time.realtimeSinceStartup : Time.time;
		}
		
	}
	
	void Update () 
	{
		if(isImpact)
		{
			currentTime = GameConst.mapType == MapType.Sniper? Time.realtimeSinceStartup : Time.time;
			if(currentTime > impactEndTime)
			{
				isImpact = false;
				hitBody = null;
			}
			else
			{
				// VelocityChange ignores mass and adds 1.5 units/s along the shot each frame.
				hitBody.AddForce (ray.direction * 1.5f,ForceMode.VelocityChange);
			}	
		}
	}
}
