using UnityEngine;

/// <summary>
/// Player manager.
/// For Controll Player
/// </summary>
public class PlayerManager : MonoBehaviour
{
	/// <summary>
	/// For subscription.
	/// The user interface will be subscribed to this event
	/// </summary>
	/// <param name="ratio">Ratio.</param>
	public delegate void OnUpdateHP (float ratio, bool isHit);
	/// <summary>
	/// Subscribers get current HP divided by its maximum, so 30 of 60 HP arrives as 0.5; isHit
	/// tells a damage update from a heal.
	/// </summary>
	public OnUpdateHP onUpdateHP;

	/// <summary>
	/// On update status.
	/// </summary>
	/// <param name="status">Status.</param>
	public delegate void OnUpdateStatus (int status);
	/// <summary>
	/// Static, so subscriptions survive scene reloads and outlive any single PlayerManager;
	/// UpdateStatus skips the call when nobody has subscribed.
	/// </summary>
	public static OnUpdateStatus onUpdateStatus;

	PlayerController playerController;
	TankController tankController;
	CameraController cameraController;
	CameraSoloChecker cameraSolo;

	/// <summary>
	/// Starts true, so the first Shoot only toggles the stance and does not fire; callers flip this
	/// through Squat so camera and model stay in step.
	/// </summary>
	bool isSquat = true;
	static bool isReloading = false;
	bool isDied = false;
	/// <summary>
	/// Set in Awake by the last PlayerManager to wake; every static helper below reads through it
	/// and needs one to exist in the scene.
	/// </summary>
	static PlayerManager instance;

	public static PlayerManager GetInstance ()
	{
		return instance;
	}

	void Awake ()
	{
		// Assigned before InitPlayer and InitCamera, so anything those lookups trigger can already
		// reach GetInstance.
		instance = this;
		InitPlayer ();
		InitCamera ();
	}
	/// <summary>
	/// Find two script by GameObject path
	/// </summary>
	void InitCamera ()
	{
		// Both lookups depend on this exact child hierarchy; renaming or moving a child object
		// makes these throw on load.
		cameraController = transform.FindChild ("Player/GunHandler/Camera").GetComponent<CameraController> ();
		cameraSolo = transform.FindChild ("Player/GunHandler/Camera/PlayerCamera/CameraSoloChecker").GetComponent<CameraSoloChecker> ();
	}

	public Camera GetMyCamera ()
	{
		return cameraController.GetPlayerCamera ();
	}

	/// <summary>
	/// Get this script and call methods there
	/// </summary>
	/// <returns>The camera controller.</returns>
	public CameraController GetCameraController ()
	{
		return cameraController;
	}

	/// <summary>
	/// Calculate center position in world space
	/// </summary>
	public Vector3 CameraCenter ()
	{
		// The middle of the screen, e.g. (640, 360) on 1280x720, at zero depth from the camera.
		return GetMyCamera ().ScreenToWorldPoint (new Vector3 (Screen.width / 2f, Screen.height / 2f, 0f));
	}

	public static void CameraSolo (GameObject target)
	{
		instance.cameraSolo.LookTarget (target);
	}

	/// <summary>
	/// Find two script by GameObject path
	/// </summary>
	void InitPlayer ()
	{
		playerController = GameTools.GetComponent<PlayerController> (gameObject, "Player");
		// Both controllers are looked up on the same "Player" child; only the one matching the map
		// type is used by the methods below.
		tankController = GameTools.GetComponent<TankController> (gameObject, "Player");
	}

	/// <summary>
	/// Get Player script and call methods there
	/// </summary>
	public PlayerController GetPlayer ()
	{
		return playerController;
	}

	/// <summary>
	/// Get this script and call methods there
	/// </summary>
	/// <returns>The tank controller.</returns>
	public TankController GetTank ()
	{
		return tankController;
	}

	/// <summary>
	/// Gets the body.
	/// The camera will move to this position
	/// </summary>
	/// <returns>The body.</returns>
	public Transform GetBody ()
	{
		if (GameConst.mapType == MapType.Tank) {
			return GetTank ().body.transform;
		} else {
			return GetPlayer ().playerBody.transform;
		}
	}

	/// <summary>
	/// Stun character for a while and play animation
	/// </summary>
	/// <param name="val">Time</param>
	public void Stun (float val)
	{
		// Sniper maps ignore stuns entirely; every other non-tank map stuns the soldier.
		if (GameConst.mapType == MapType.Tank) {
			GetTank ().Stun (val);
		} else if (GameConst.mapType != MapType.Sniper) {
			GetPlayer ().Stun (val);
		}
	}

	/// <summary>
	/// Gets the position of the body. May be lower than transform.position, because
	/// the player or tank may crouch
	/// </summary>
	/// <returns>The body position.</returns>
	public Vector3 GetBodyPosition ()
	{
		if (GameConst.mapType == MapType.Tank) {
			return tankController.transform.position;
		} else {
			return playerController.playerBody.transform.position;
		}
	}

	/// <summary>
	/// Gets Player's position
	/// </summary>
	/// <returns>The position.</returns>
	public Vector3 GetPosition ()
	{
		if (GameConst.mapType == MapType.Tank) {
			return GetTank ().transform.position;
		} else {
			return playerController.transform.position;
		}
	}

	/// <summary>
	/// Determines whether this instance is died.
	/// </summary>
	/// <returns><c>true</c> if this instance is died; otherwise, <c>false</c>.</returns>
	public static bool IsDied ()
	{
		return instance.isDied;
	}

	/// <summary>
	/// Invincible this instance for a while
	/// </summary>
	public static void Invincible ()
	{
		// Passes a negative time value; the meaning of the three arguments rests in
		// PlayerController.SetFadeoutMaterial.
		instance.playerController.SetFadeoutMaterial (-Time.time, 1, 3);
	}

	/// <summary>
	/// Updates the player status.
	/// </summary>
	/// <param name="status">Status.</param>
	public static void UpdateStatus (int status)
	{
		if (onUpdateStatus != null) {
			onUpdateStatus (status);
		}
	}

	/// <summary>
	/// Determines whether this instance is camera moving.
	/// </summary>
	/// <returns><c>true</c> if this instance is camera moving; otherwise, <c>false</c>.</returns>
	public static bool IsCameraMoving ()
	{
		return instance.cameraController.IsMoving ();
	}

	/// <summary>
	/// Determines whether this instance is player moving.
	/// </summary>
	/// <returns><c>true</c> if this instance is player moving; otherwise, <c>false</c>.</returns>
	public static bool IsPlayerMoving ()
	{
		return instance.playerController.IsMoving ();
	}

	/// <summary>
	/// Shoot !
	/// </summary>
	public void Shoot ()
	{
		if (GameConst.mapType == MapType.Tank) {
			GetTank ().Shoot ();
		} else {
			// While squatting, a shot press stands the player up instead of firing; fire happens
			// only when standing and once the camera has finished moving.
			if (isSquat) {
				Squat ();
			} else {
				if (cameraController.IsCameraArrived ()) {
					GetPlayer ().GetGunHandler ().Shoot ();
				}
			}
		}
	}

	public void StopShoot ()
	{
		if (GameConst.mapType == MapType.Tank) {
			GetTank ().StopShoot ();
		} else {
			GetPlayer ().GetGunHandler ().StopShoot ();
		}
	}

	/// <summary>
	/// Support !
	/// </summary>
	public void Support ()
	{
		GetPlayer ().GetGunHandler ().Support ();
	}

	/// <summary>
	/// Reload gun
	/// </summary>
	public void Reload ()
	{
		if (!GetPlayer ().GetGunHandler ().IsBulletsFull ()) {
			GetPlayer ().GetGunHandler ().Reload ();
		}
	}

	/// <summary>
	/// First call, squat and reload
	/// </summary>
	public void ReloadStart ()
	{
		// If standing, the reload request becomes a squat that carries the reload flag; only an
		// already squatting player plays the reload animation straight away.
		if (!isSquat) {
			Squat (true);
		} else {
			GetPlayer ().PlayReloadAnimation ();
		}
	}

	/// <summary>
	/// Switchs the weapon.
	/// </summary>
	public void SwitchWeapon ()
	{
		GetPlayer ().GetGunHandler ().SwitchGun ();
		if (!isSquat) {
			Squat ();
		}
	}

	/// <summary>
	/// If player equip the special gun, switch to default gun
	/// </summary>
	public static void SwitchGuideWeapon ()
	{
		instance.GetPlayer ().GetGunHandler ().SwitchGun ();
	}

	/// <summary>
	/// Squat
	/// </summary>
	public void Squat (bool isReload = false)
	{
		// The single place that toggles stance: the flag, camera and model are updated together,
		// and squatting also swaps the crosshair for the circle sight.
		isSquat = !isSquat;
		cameraController.Move (isSquat);
		GetPlayer ().Squat (isSquat, isReload);
		if (isSquat) {
			GameUIManager.GetPanelGame ().ShowFrontSight (false);
			GameUIManager.GetPanelGame ().ShowFrontSightCircle (true);
		}
	}

	/// <summary>
	/// Move the specified isLeft.
	/// </summary>
	/// <param name="isLeft">If set to <c>true</c> is left.</param>
	public void Move (bool isLeft)
	{
		GetPlayer ().ModelMove (isLeft);
		// Sets the flag and camera directly without calling Squat, so the player model and sight
		// are left unchanged here.
		if (!isSquat) {
			isSquat = !isSquat;
			cameraController.Move (isSquat);
		}
	}

	/// <summary>
	/// throw grenade
	/// </summary>
	public void Grenade ()
	{
		// Firing is stopped first, and a squatting player stays squatting; only a standing player
		// is made to squat before the throw.
		GetInstance ().StopShoot ();
		if (!isSquat) {
			Squat (false);
		}
		GetPlayer ().Grenade (isSquat);
	}

	/// <summary>
	/// Determines whether this instance is grenade invoking.
	/// </summary>
	/// <returns><c>true</c> if this instance is grenade invoking; otherwise, <c>false</c>.</returns>
	public static bool IsGrenadeInvoking ()
	{
		return instance.GetPlayer ().IsGrenadeInvoking ();
	}

	/// <summary>
	/// Grenade IsKinematic to false
	/// </summary>
	public static void GrenadeNow ()
	{
		instance.GetPlayer ().GrenadeNow ();
	}

	/// <summary>
	/// When guide phase end, set grenade IsKinematic to false
	/// </summary>
	public static void CancelGrenade ()
	{
		instance.GetPlayer ().CancelGrenade ();
	}

	/// <summary>
	/// When player died, call this
	/// </summary>
	public void Died ()
	{
		GameUIManager.GetInstance ().UseTouch (false);
		isDied = true;
		// Forced to false so the following Squat always toggles to true, whatever stance the
		// player died in.
		isSquat = false;
		Squat ();
	}

	/// <summary>
	/// When player revival, call this
	/// </summary>
	public void Revival ()
	{
		isDied = false;
		// Revival and AddHP only squat a standing player; a player already squatting stays put.
		if (!isSquat) {		
			Squat ();
		}
	}

	/// <summary>
	/// Adds the HP for the player
	/// </summary>
	/// <param name="value">Value.</param>
	public void AddHP (float value)
	{
		if (!isSquat) {		
			Squat ();
		}
		GetPlayer ().playerBody.AddHP (value);
	}

	public float GetHP ()
	{
		if (GameConst.mapType != MapType.Tank) {
			return GetPlayer ().playerBody.GetHP ();
		} else {
			return 0;
		}
	}

	/// <summary>
	/// Determines whether this instance is HP full.
	/// </summary>
	/// <returns><c>true</c> if this instance is HP full; otherwise, <c>false</c>.</returns>
	public static bool IsHPFull ()
	{
		return instance.GetPlayer ().playerBody.IsHPFull ();
	}

	/// <summary>
	/// For subscription.
	/// When player was attacked, UI will be subscribed to this event
	/// </summary>
	/// <param name="HP">number of HP</param>
	/// <param name="markHP">ratio of HP</param>
	/// <param name="isHit">if set to <c>true</c> is hit.</param>
	public void UpdatePlayerHP (float HP, float markHP, bool isHit)
	{
		if (onUpdateHP != null) {
			// markHP is the divisor; a zero value would yield infinity or NaN for the ratio.
			onUpdateHP (HP / markHP, isHit);
		}
	}

	/// <summary>
	/// Update Player's positions
	/// </summary>
	/// <param name="destination">Destination.</param>
	public void UpdateArrowView (Destination destination)
	{
		var points = EnemyManager.GetInstance ().playerPoints;
		// Arrow hides at the first and the last player point, with a differing flag; every point
		// between shows it. Assumes playerPoints holds at least one entry.
		if (destination == points [0]) {
			GameUIManager.GetInstance ().HideArrow (true);
		} else if (destination == points [points.Count - 1]) {
			GameUIManager.GetInstance ().HideArrow (false);
		} else {
			GameUIManager.GetInstance ().ShowArrow ();
		}
	}

	/// <summary>
	/// During the preparation phase engines player, arrow to disappear.
	/// Beginning in the middle at the start of the battle
	/// </summary>
	public void GuideHideArrow ()
	{
		GameUIManager.GetInstance ().GuideHideArrow ();
	}

	public void GrenadeHintSound ()
	{
		GetPlayer ().GetGunHandler ().GrenadeHintSound ();
	}

	public void BombHintSound ()
	{
		GetPlayer ().GetGunHandler ().BombHintSound ();
	}

	public void PlaySound (AudioClip clip)
	{
		if (GameConst.mapType == MapType.Tank) {
			GetTank ().PlaySound (clip);
		} else {
			GetPlayer ().PlaySound (clip);
		}
	}

	/// <summary>
	/// Creates the blood effect.
	/// </summary>
	public static void CreateBloodEffect ()
	{
		GameObject parent = instance.playerController.gameObject;
		// The effect is parented to the player object and destroyed after five seconds.
		GameObject effect = GameTools.Create ("Effects/JiaXue", parent);
		Destroy (effect, 5f);
	}

	/// <summary>
	/// Sets the scope noise.
	/// </summary>
	/// <param name="isNoise">If set to <c>true</c> is noise.</param>
	public static void SetScopeNoise (bool isNoise)
	{
		instance.GetPlayer ().SetNoise (isNoise);
	}
	
}
