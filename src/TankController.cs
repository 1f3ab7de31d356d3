using UnityEngine;

/// <summary>
/// The player's tank on tank maps: its gun fires from the turret, and a stun kicks the turret up
/// and lets it settle back.
/// </summary>
public class TankController : MonoBehaviour {

	public GameObject body;
	public GameObject turret;
	public GunNew gun;

	private float stunY;
	private Quaternion turretRotation;

	private void Start() {
		turretRotation = turret.transform.localRotation;
	}

	private void Update() {
		// The kick decays by a twentieth each frame, as the soldier's does.
		stunY += (0 - stunY) / 20;
		turret.transform.localRotation = turretRotation * Quaternion.AngleAxis(stunY, Vector3.left);
	}

	public void Shoot() {
		gun.Shoot();
	}

	public void StopShoot() {
		gun.StopShoot();
	}

	public void Stun(float val) {
		stunY = val;
	}

	public void PlaySound(AudioClip clip) {
		audio.PlayOneShot(clip);
	}
}
