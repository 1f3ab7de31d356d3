using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the player's guns: index 0 main, 1 deputy, 2 the guide's try weapon when there is one.
/// Only the current gun and its show model are active.
/// </summary>
public class GunHandler : MonoBehaviour {

	public List<GunNew> useWeapons = new List<GunNew>();
	public List<GameObject> showWeapons = new List<GameObject>();

	public GunSupport gunSupport;

	public AudioClip SoundReload;
	public AudioClip SoundGrenadeHint;
	public AudioClip SoundBombHint;

	private int currentIndex;
	private int shownIndex = -1;

	private static GunHandler instance;

	public static GunHandler GetInstance() {
		return instance;
	}

	private void Awake() {
		instance = this;
	}

	private void Update() {
		// The guns are created in PlayerController.Start; the first frame after that shows only the
		// current one and its rounds.
		if (shownIndex != currentIndex && useWeapons.Count > 0) {
			ShowCurrentGun();
		}
	}

	private void ShowCurrentGun() {
		shownIndex = currentIndex;
		for (int i = 0; i < useWeapons.Count; i++) {
			useWeapons[i].gameObject.SetActive(i == currentIndex);
		}
		for (int i = 0; i < showWeapons.Count; i++) {
			showWeapons[i].SetActive(i == currentIndex);
		}
		GetCurrentGun().ShowBulletCount();
	}

	public GunNew GetCurrentGun() {
		return useWeapons[currentIndex];
	}

	public void Shoot() {
		GetCurrentGun().Shoot();
	}

	public void StopShoot() {
		GetCurrentGun().StopShoot();
	}

	public void Reload() {
		GetCurrentGun().Reload(false);
	}

	public bool IsBulletsFull() {
		return GetCurrentGun().IsBulletsFull();
	}

	/// <summary>
	/// Main and deputy swap; with the guide's try weapon present, a switch takes it up, and from it
	/// goes back to the main gun.
	/// </summary>
	public void SwitchGun() {
		GetCurrentGun().StopShoot();
		GetCurrentGun().ReloadOver();
		if (useWeapons.Count > 2) {
			currentIndex = currentIndex == 2 ? 0 : 2;
		} else {
			currentIndex = 1 - currentIndex;
		}
		ShowCurrentGun();
		// A gun left empty by the switch starts its reload at once.
		GetCurrentGun().ReloadContinue();
	}

	public void Support() {
		gunSupport.Shoot();
	}

	public void PlayReloadSound() {
		PlaySound(SoundReload);
	}

	/// <summary>
	/// Silences the handler's source so that a reload starts quiet.
	/// </summary>
	public void StopNoBulletsSound() {
		audio.Stop();
	}

	public void GrenadeHintSound() {
		PlaySound(SoundGrenadeHint);
	}

	public void BombHintSound() {
		PlaySound(SoundBombHint);
	}

	private void PlaySound(AudioClip clip) {
		if (clip != null) {
			audio.PlayOneShot(clip);
		}
	}
}
