/*
 * Drives the player in a shooting scene: it places the character on a spawn point, builds its
 * weapons, moves it between cover points, throws grenades and turns the gun from touch drags.
 * Awake caches child objects and the static instance, and Start then uses them to spawn, arm and
 * set the health callback. Update runs every frame: it finishes moves and turns, reads touches
 * into yaw and pitch, adds optional noise, smooths and limits the angles, and hands control to
 * auto aim after a pause. Grenade, move and squat sequences chain through Invoke timers, and
 * several of them disable touch input and re-enable it later.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Animator "Status" values; PlayAnimation writes them directly, except grenade and reload,
    /// which use triggers.
    /// </summary>
    public const int STATUS_NULL = 0;
    public const int STATUS_IDLE = 1;
    public const int STATUS_SQUAT = 2;
    public const int STATUS_MOVE = 3;
    public const int STATUS_GRENADE = 4;
    public const int STATUS_HIDE_LEFT = 5;
    public const int STATUS_HIDE_RIGHT = 6;
    public const int STATUS_SHOW = 7;
    public const int STATUS_RELOAD = 8;
    public const int STATUS_DIED = 9;
    public const int STATUS_HIT = 10;
    public const int STATUS_MISS = 11;
    private const int TOUCH_MAX_COUNT = 2;
    private const int SENSITIVITY_MAX = 2;

    public SkinnedMeshRenderer skinRenderer;
    public Material[] materialsGeneral;
    public Material[] materialsInvincible;

    public PlayerBody playerBody;

    public GameObject weaponModelParent;
    public GameObject handModelParent;

    public AudioClip SoundFootstep;
    public AudioClip SoundGrenade;

    public bool isDied;

    private bool isNoise = false;
    private float rotationX = 0f;
    private float rotationY = 0f;
    private float rotationXtemp = 0f;
    private float rotationYtemp = 0f;
    private float noisedeltaX = 0f;
    private float noisedeltaY = 0f;
    private Quaternion originalRotation;
    private float sensitivityX = 2f;
    private float sensitivityY = 2f;
    private float stunY;
    private Vector2 controllerPositionTemp;
    private Vector2 controllerPositionNext;

    private Animator playerAnimator;

    private GameObject modelMesh;

    private GunHandler gunHandler;
    private GameObject gunsParent;

    private AutoAimChecker autoAim;

    private static PlayerController instance;

    /// <summary>
    /// The object hit by each of up to two touches in the current frame, indexed by touch number.
    /// </summary>
    private GameObject[] hoveredObjects = new GameObject[TOUCH_MAX_COUNT];

    private Bomb grenade;
    private ParabolaLine parabola;
    private ItemReloading itemCountdown;

    private NavMeshAgent agent;
    private bool isModelMove = false;
    private bool isModelTurn = false;

    private float markTime;
    private Quaternion markRotation;

    private int moveIndex;
    private Destination destinationPoint;

    private GameObject tempObject;

    private Ray ray;
    private RaycastHit hit;

    private int markIndex;

    private bool isSlow = false;

    private Touch touch;

    private float tempXTime = 0f;

    private float markTimeNoise = 0f;
    private float markTimeAutoAim = 0f;

    private Vector3 rotationTemp;

    /// <summary>
    /// The static instance set here is what GetInstance returns, so other code can reach the player
    /// only after Awake.
    /// </summary>
    void Awake()
    {
        instance = this;

        gunHandler = GameTools.GetComponent<GunHandler>(gameObject, "GunHandler");
        playerAnimator = transform.FindChild("Model").GetComponent<Animator>();
        modelMesh = transform.FindChild("Model/zhujiao").gameObject;
        gunsParent = transform.FindChild("GunHandler/Guns").gameObject;
        agent = GetComponent<NavMeshAgent>();
        autoAim = transform.FindChild("GunHandler/AutoAimChecker").GetComponent<AutoAimChecker>();
    }

    /// <summary>
    /// Spawns on the first point with HideType.General and remembers its index in moveIndex, so
    /// GetPoint steps left and right from there. With one point only, the arrow is hidden because
    /// there is nowhere to move.
    /// </summary>
    void Start()
    {
        switch (GameConst.mapType)
        {
            case MapType.General:
            case MapType.Try:
            case MapType.Sniper:
            case MapType.Boss:
            case MapType.PK:
            case MapType.Endless:
                for (int i = 0; i < EnemyManager.GetInstance().playerPoints.Count; i++)
                {
                    if (EnemyManager.GetInstance().playerPoints[i].hideType == HideType.General)
                    {
                        this.destinationPoint = EnemyManager.GetInstance().playerPoints[i];

                        if (SystemManager.GetPlayerData().guideStep == GuideManager.START_GAME)
                        {
                            PlayerManager.GetInstance().GuideHideArrow();
                        }
                        else
                        {
                            PlayerManager.GetInstance().UpdateArrowView(this.destinationPoint);
                        }
                        this.moveIndex = i;
                        break;
                    }
                }
                if (EnemyManager.GetInstance().playerPoints.Count == 1)
                {
                    PlayerManager.GetInstance().GuideHideArrow();
                }
                break;
            case MapType.Target:
                destinationPoint = TargetManager.GetPlayerPoint();
                break;
        }
        this.transform.position = destinationPoint.transform.position;
        this.transform.rotation = destinationPoint.transform.rotation;
        // Base rotation that Update composes the drag yaw and pitch onto.
        originalRotation = gunHandler.transform.localRotation;

        this.ShowModel();

        this.InitWeapons();
        GameUIManager.GetPanelGame().InitWeapon();
        // Guns stay hidden until SetGunsActive turns them on.
        gunsParent.SetActive(false);

        if (GameConst.mapType == MapType.PK)
        {
            playerBody.Init(GameConst.PK_HP, OnDiedInPK);
        }
        else
        {
            playerBody.Init(SystemManager.GetHP(), OnDiedInGeneral);
        }

        this.PlayAnimation(STATUS_SQUAT);
    }

    public static PlayerController GetInstance()
    {
        return PlayerController.instance;
    }

    /// <summary>
    /// Turning the agent off stops any path it is following, so the body stays where it falls.
    /// </summary>
    private void Died()
    {
        isDied = true;
        agent.enabled = false;

        PlayerManager.GetInstance().Died();

        PlayAnimation(STATUS_DIED);
    }

    private void OnDiedInPK()
    {
        Died();

        PKManager.PlayerDied();
    }

    private void OnDiedInGeneral()
    {
        Died();

        GameUIManager.GetInstance().GameFinish(false);
    }

    public GunHandler GetGunHandler()
    {
        return gunHandler;
    }

    public Destination GetDestination()
    {
        return destinationPoint;
    }

    public void SetGunsActive(bool isActive)
    {
        gunsParent.SetActive(isActive);
    }

    /// <summary>
    /// Grenade and reload fire triggers, and only when the animator is not in the move state. A
    /// short timer then resets Status to 0 through ChangeNullStatus, so the base state does not
    /// stay latched. In PK mode every status, including that reset to 0, is also reported to
    /// PlayerManager.
    /// </summary>
    private void PlayAnimation(int status)
    {
        if (status == STATUS_GRENADE)
        {
            if (playerAnimator.GetInteger("Status") != STATUS_MOVE)
            {
                playerAnimator.SetTrigger("Grenade");
            }
            Invoke("ChangeNullStatus", 0.1f);
        }
        else if (status == STATUS_RELOAD)
        {
            if (playerAnimator.GetInteger("Status") != STATUS_MOVE)
            {
                playerAnimator.SetTrigger("Reload");
                Invoke("ChangeNullStatus", 0.1f);
            }
        }
        else
        {
            playerAnimator.SetInteger("Status", status);
        }

        if (GameConst.mapType == MapType.PK)
        {
            PlayerManager.UpdateStatus(status);
        }
    }

    private void ChangeNullStatus()
    {
        PlayAnimation(STATUS_NULL);
    }

    /// <summary>
    /// Weapons are created in a fixed order: main, deputy, then the guide weapon during the study
    /// or boss guide steps.
    /// </summary>
    private void InitWeapons()
    {
        InItMainWeapon();

        InitDeputyWeapon();

        if (GuideManager.IsInStep(GuideManager.TALK_STUDY) || GuideManager.IsInStep(GuideManager.START_BOSS))
        {
            InitGuideWeapon();
        }
    }

    /// <summary>
    /// The guide sniper level overrides the main weapon first; otherwise a try weapon wins over the
    /// equipped one.
    /// </summary>
    private void InItMainWeapon()
    {
        Equipment weapon;
        if (GuideManager.IsInStep(GuideManager.START_SNIPER) && GameConst.mapType == MapType.General && GameConst.levelID == GameConst.SCENE_INDEX_GUIDE_SNIPER)
        {
            weapon = GuideManager.GetMainWeaponInGuide();
        }
        else if (TryWeaponManager.IsTry())
        {
            weapon = TryWeaponManager.GetWeapon();
        }
        else
        {
            weapon = EquipmentManager.GetMainWeapon();
        }
        CreateWeapon(weapon);
    }

    private void InitDeputyWeapon()
    {
        Equipment weapon;
        if (GuideManager.IsInStep(GuideManager.START_SNIPER) && GameConst.mapType == MapType.General && GameConst.levelID == GameConst.SCENE_INDEX_GUIDE_SNIPER)
        {
            weapon = GuideManager.GetDeputyWeaponInGuide();
        }
        else
        {
            weapon = EquipmentManager.GetDeputyWeapon();
        }
        CreateWeapon(weapon);
    }

    private void InitGuideWeapon()
    {
        CreateWeapon(GuideManager.GetTryWeapon());
    }

    /// <summary>
    /// Builds two objects per weapon: a working gun under the guns parent, configured from the
    /// equipment stats and appended to useWeapons, and a display model from the "Weapons(show)/"
    /// folder appended to showWeapons under the same name.
    /// </summary>
    private void CreateWeapon(Equipment weapon)
    {
        GameObject weaponObject = GameTools.Create(Resources.Load("Weapons/" + EquipmentManager.GetModelName(weapon)) as GameObject, gunHandler.gameObject);
        GameTools.SetParent(weaponObject, gunsParent);
        GunNew script = weaponObject.GetComponent<GunNew>();
        script.Damage = EquipmentManager.GetWeaponDamage(weapon);
        script.SpreadMax = EquipmentManager.GetWeaponSpread(EquipmentManager.GetWeaponAccurateMax(weapon));
        script.SpreadMin = EquipmentManager.GetWeaponSpread(EquipmentManager.GetWeaponAccurateMin(weapon));
        script.SpreadDelayTime = EquipmentManager.GetSpreadDelayTime();
        script.CriticleHit = EquipmentManager.GetWeaponCriticleHit(weapon);
        script.ReloadTime = EquipmentManager.GetWeaponReloadTime(weapon);
        script.CreateRayHit();
        gunHandler.useWeapons.Add(script);

        GameObject weaponShowObject = GameTools.Create(Resources.Load("Weapons(show)/" + EquipmentManager.GetModelName(weapon)) as GameObject, weaponModelParent);
        gunHandler.showWeapons.Add(weaponShowObject);
    }

    /// <summary>
    /// Aiming phase: the arc preview and the countdown appear and the sight circle is hidden, then
    /// the throw happens 2 seconds later unless CancelGrenade runs first.
    /// </summary>
    public void Grenade(bool isSquat)
    {
        ShowModel();
        CreateParabola();
        CreateCountdown();
        GameUIManager.GetPanelGame().ShowFrontSightCircle(false);
        Invoke("Grenade_Invoke", 2f);
    }

    /// <summary>
    /// Cancelling first clears the pending timer and the preview, then the throw runs at once.
    /// </summary>
    public void GrenadeNow()
    {
        CancelGrenade();
        Grenade_Invoke();
    }

    public bool IsGrenadeInvoking()
    {
        return IsInvoking("Grenade_Invoke");
    }

    /// <summary>
    /// Does nothing unless a throw is still pending, so the preview and the sight circle are only
    /// touched while aiming.
    /// </summary>
    public void CancelGrenade()
    {
        if (IsGrenadeInvoking())
        {
            DestroyParabola();
            DestroyCountdown();
            GameUIManager.GetPanelGame().ShowFrontSightCircle(true);
            CancelInvoke("Grenade_Invoke");
        }
    }

    /// <summary>
    /// Touch input is off from here until UseTouch_Invoke runs 1.5 seconds after the grenade
    /// spawns.
    /// </summary>
    void Grenade_Invoke()
    {
        PlayAnimation(STATUS_GRENADE);
        PlaySound(SoundGrenade);
        CreateGrenade();
        GameUIManager.GetInstance().UseTouch(false);
    }

    private void CreateGrenade()
    {
        // The grenade starts parented to the hand so it follows the throw animation until release
        // at 0.96 seconds.
        grenade = GameTools.Create("Bullets/Grenade", handModelParent).GetComponent<Bomb>();
        Invoke("MoveGrenade_Invoke", 0.96f);
        Invoke("UseTouch_Invoke", 1.5f);
    }

    private void CreateParabola()
    {
        if (parabola == null)
        {
            parabola = GameTools.Create("Effects/ParabolaLine", null).GetComponent<ParabolaLine>();
        }
    }

    private void DestroyParabola()
    {
        if (parabola != null)
        {
            Destroy(parabola.gameObject);
        }
    }

    private void CreateCountdown()
    {
        if (itemCountdown == null)
        {
            itemCountdown = (ItemReloading)UIManager.GetInstance().LoadItem("Item_Grenade", GameUIManager.panelGameParent);
            // Runs for 2.9 seconds, longer than the 2-second aim delay.
            itemCountdown.Init(2.9f, null);
        }
    }

    private void DestroyCountdown()
    {
        if (itemCountdown != null)
        {
            Destroy(itemCountdown.gameObject);
        }
    }

    /// <summary>
    /// Release point: the grenade detaches from the hand and flies from where it is toward whatever
    /// the current gun's ray hits. DestroyParabola is handed to the bomb as its callback.
    /// </summary>
    private void MoveGrenade_Invoke()
    {
        Vector3 goal = GetGunHandler().GetCurrentGun().GetRayEmitter().GetHitInfo().point;
        Vector3 begin = grenade.transform.position;
        grenade.transform.parent = null;
        grenade.Init(begin, goal, GameConst.DAMAGE_GRENADE, DestroyParabola);
        GameUIManager.GetPanelGame().ShowFrontSightCircle(true);
        parabola.Stop();
    }

    private void UseTouch_Invoke()
    {
        GameUIManager.GetInstance().UseTouch(true);
    }

    /// <summary>
    /// Touch is disabled before the target is checked; it comes back through Stop_Invoke when the
    /// model arrives.
    /// </summary>
    public void ModelMove(bool isLeft)
    {
        GameUIManager.GetInstance().UseTouch(false);
        Destination point = GetPoint(isLeft);
        PlayerManager.GetInstance().UpdateArrowView(point);
        if (point != null)
        {
            this.destinationPoint = point;
            this.ShowModel();
            this.StartMove();
            this.LookAtPoint();
            PlayerManager.GetInstance().StopShoot();
        }
    }

    private void StartMove()
    {
        isModelMove = true;
        SetDestination(this.destinationPoint);
        this.PlayAnimation(STATUS_MOVE);
        PlaySound(SoundFootstep);
    }

    /// <summary>
    /// A reusable helper object is placed at the player and pointed at the target. Its rotation
    /// becomes the end of the turn that IsArrivedDestination blends toward.
    /// </summary>
    private void LookAtPoint()
    {
        if (tempObject == null)
        {
            tempObject = new GameObject();
            tempObject.name = "PlayerLookAtPoint";
        }
        tempObject.transform.position = transform.position;
        tempObject.transform.LookAt(destinationPoint.transform);
        isModelTurn = true;
        markTime = Time.time;
        markRotation = playerAnimator.transform.rotation;
    }

    /// <summary>
    /// Moves moveIndex one step within the bounds of playerPoints and returns that point, or null
    /// at either end. For example, with 3 points and index 2, a right move returns null and the
    /// index stays 2.
    /// </summary>
    private Destination GetPoint(bool isLeft)
    {
        Destination point = null;
        if (isLeft && moveIndex > 0)
        {
            point = EnemyManager.GetInstance().playerPoints[--moveIndex];
        }
        if (!isLeft && moveIndex < EnemyManager.GetInstance().playerPoints.Count - 1)
        {
            point = EnemyManager.GetInstance().playerPoints[++moveIndex];
        }
        return point;
    }

    private void SetDestination(Destination destination)
    {
        agent.enabled = true;
        agent.destination = destination.transform.position;
    }

    /// <summary>
    /// Runs every frame from Update. Arrival means within 0.1 units of the point. The model then
    /// snaps to the point's rotation, picks the hide or squat pose from hideType, stops the looping
    /// footsteps and re-enables touch 0.5 seconds later.
    /// </summary>
    private void IsArrivedDestination()
    {
        if (isModelMove && Vector3.Distance(transform.position, destinationPoint.transform.position) <= 0.1f)
        {
            isModelMove = false;
            playerAnimator.transform.rotation = destinationPoint.transform.rotation;
            if (destinationPoint.hideType == HideType.Left)
            {
                this.PlayAnimation(STATUS_HIDE_LEFT);
            }
            else if (destinationPoint.hideType == HideType.Right)
            {
                this.PlayAnimation(STATUS_HIDE_RIGHT);
            }
            else
            {
                this.PlayAnimation(STATUS_SQUAT);
            }

            StopSound();

            Invoke("Stop_Invoke", 0.5f);
        }

        if (isModelTurn)
        {
            // The blend factor is elapsed time times 5, so the turn completes in 0.2 seconds; at
            // 0.1 seconds it is halfway.
            playerAnimator.transform.rotation = Quaternion.Lerp(markRotation, tempObject.transform.rotation, (Time.time - markTime) * 5);
            if ((Time.time - markTime) * 5 >= 1)
            {
                isModelTurn = false;
            }
        }
    }

    private void Stop_Invoke()
    {
        GameUIManager.GetInstance().UseTouch(true);
    }

    public bool IsMoving()
    {
        return isModelMove;
    }

    /// <summary>
    /// Standing up aligns the model with the cover point and hides it after 0.1 seconds; squatting
    /// shows it and plays either the reload or the squat pose.
    /// </summary>
    public void Squat(bool isSquat, bool isReload)
    {
        if (isSquat)
        {
            // A stand just before still has its HideModel pending.
            CancelInvoke("HideModel");
            this.ShowModel();
        }

        if (!isSquat)
        {
            if (destinationPoint != null)
            {
                playerAnimator.transform.rotation = destinationPoint.transform.rotation;
            }
            Invoke("HideModel", 0.1f);
        }

        int status = 0;
        if (isSquat)
        {
            if (isReload)
            {
                status = PlayerController.STATUS_RELOAD;
            }
            else
            {
                status = PlayerController.STATUS_SQUAT;
            }
        }
        else
        {
            status = PlayerController.STATUS_IDLE;
        }
        PlayAnimation(status);
    }

    public void PlayReloadAnimation()
    {
        PlayAnimation(STATUS_RELOAD);
    }

    /// <summary>
    /// Visibility is switched by layer on the body mesh, plus turning the display weapons on or
    /// off.
    /// </summary>
    private void ShowModel()
    {
        modelMesh.layer = GameConst.LAYER_DEFAULT;
        weaponModelParent.SetActive(true);
    }

    private void HideModel()
    {
        modelMesh.layer = GameConst.LAYER_PLAYER;
        weaponModelParent.SetActive(false);
    }

    /// <summary>
    /// Folds an angle by at most one turn, then clamps it; for example, 370 becomes 10 before the
    /// clamp.
    /// </summary>
    private float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp(angle, min, max);
    }

    /// <summary>
    /// Pitch kick added to the look rotation; Update decays it toward 0 each frame.
    /// </summary>
    public void Stun(float val)
    {
        this.stunY = val;
    }

    /// <summary>
    /// Footsteps are set as the looping clip on the source so StopSound can end them; every other
    /// clip plays as a one-shot.
    /// </summary>
    public void PlaySound(AudioClip clip)
    {
        if (clip == SoundFootstep)
        {
            audio.clip = clip;
            audio.loop = true;
            audio.Play();
        }
        else
        {
            audio.PlayOneShot(clip);
        }
    }

    private void StopSound()
    {
        audio.Stop();
    }

    void LateUpdate()
    {
        // Publishes the game time to all shaders each frame, for time-based material effects such
        // as the fadeout below.
        Shader.SetGlobalFloat("_GlobalTime", Time.time);
    }

    /// <summary>
    /// Sets the parameters on the shared materials themselves, so every renderer using them sees
    /// the same values. The general materials come back after duration seconds.
    /// </summary>
    public void SetFadeoutMaterial(float timeOfs, float invert, float duration)
    {
        skinRenderer.sharedMaterials = materialsInvincible;

        for (int i = 0; i < skinRenderer.sharedMaterials.Length; i++)
        {
            skinRenderer.sharedMaterials[i].SetFloat("_TimeOffs", timeOfs);
            skinRenderer.sharedMaterials[i].SetFloat("_Invert", invert);
            skinRenderer.sharedMaterials[i].SetFloat("_Duration", duration);
        }

        Invoke("ResetFadeoutMaterial_Invoke", duration);
    }

    void ResetFadeoutMaterial_Invoke()
    {
        skinRenderer.sharedMaterials = materialsGeneral;
    }

    /// <summary>
    /// Maps the stored setting to a multiplier: 0 gives 1, 0.5 gives 5 and 1 gives 9.
    /// </summary>
    private float GetSensitivity(float factor)
    {
        return factor * 8 + 1;
    }

    void Update()
    {
        IsArrivedDestination();
        sensitivityX = GetSensitivity(SystemManager.GetPlayerData().sensitivity);
        if (GameConst.isShowScope)
        {
            // With the scope shown the look speed drops to a fifth; for example, 5 becomes 1.
            sensitivityX *= 0.2f;
        }
        else
        {
            sensitivityX *= isSlow ? 0.5f : 1;
        }
        sensitivityY = sensitivityX;
        // Removes 5% of the remaining stun each frame: 10, then 9.5, then 9.025.
        stunY += (0 - stunY) / 20;
        int touchCount = Input.touchCount;
        // At most two touches are read; any extra fingers are ignored.
        if (touchCount > TOUCH_MAX_COUNT) touchCount = TOUCH_MAX_COUNT;
        if (touchCount > 0)
        {
            hoveredObjects[0] = null;
            hoveredObjects[1] = null;
        }
        for (int i = 0; i < touchCount; i++)
        {
            ray = UICamera.currentCamera.ScreenPointToRay(Input.GetTouch(i).position);
            if (Physics.Raycast(ray, out hit))
            {
                hoveredObjects[i] = hit.collider.gameObject;
            }
            // Only touches on an object tagged "UIBG" steer the view. When both touches land on
            // the same object, the first touch is used.
            if (hoveredObjects[i] != null && hoveredObjects[i].tag == "UIBG")
            {
                markIndex = i;
                if (touchCount >= TOUCH_MAX_COUNT && hoveredObjects[0] == hoveredObjects[1])
                {
                    markIndex = 0;
                }
                touch = Input.GetTouch(markIndex);
                if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Stationary)
                {
                    this.markTimeAutoAim = Time.time;

                    // The y value is flipped so that screen y grows downward before normalising. A
                    // new press resets the drag origin, so no jump carries over from an earlier
                    // drag.
                    controllerPositionNext = new Vector2(norX(touch.position.x), norY(Screen.height - touch.position.y));
                    controllerPositionTemp = controllerPositionNext;
                }
                else
                    if (touch.phase == TouchPhase.Moved)
                    {
                        // While paused, guiding or with the solo camera moving, the whole frame
                        // update ends here, including smoothing and auto aim.
                        if (Time.timeScale == 0 || GuideManager.IsGuiding() || CameraSoloChecker.IsMoving())
                            return;

                        this.markTimeAutoAim = Time.time;

                        controllerPositionNext = new Vector2(norX(touch.position.x), norY(Screen.height - touch.position.y));
                        Vector2 deltaPosition = controllerPositionNext - controllerPositionTemp;
                        float x = norX(deltaPosition.x);
                        float y = -norY(deltaPosition.y);
                        // Small drags under 0.05 normalised units leave the origin in place, so
                        // slow movement builds up until it crosses the threshold.
                        if (Mathf.Sqrt(x * x + y * y) > 0.05f)
                        {
                            rotationX = rotationXtemp + x * sensitivityX;
                            rotationY = rotationYtemp + y * sensitivityY;
                            controllerPositionTemp = controllerPositionNext;
                        }
                    }
            }
        }

        if (isNoise)
        {
            if ((Time.time - markTimeNoise) > 1)
            {
                markTimeNoise = Time.time;
                tempXTime = GameTools.IsRandom(0.5f) ? Mathf.Sin(Time.time) : Mathf.Cos(Time.time);
            }

            // Drifts the aim toward a target: x follows a sine or cosine value picked at most once
            // per second, y follows twice the sine of time, and both are scaled by screen scale.
            noisedeltaX = (tempXTime - noisedeltaX) / 500 * UIManager.GetScreenScale();
            noisedeltaY = (Mathf.Sin(Time.time) * 2 - noisedeltaY) / 500 * UIManager.GetScreenScale();
        }
        else
        {
            noisedeltaX = 0;
            noisedeltaY = 0;
        }

        rotationXtemp += noisedeltaX;
        rotationYtemp += noisedeltaY;

        // Eases halfway toward the target each frame at normal time scale. For example, with temp
        // at 10 and a drag adding 4, rotationX is 14, becomes 12 here, and temp is then set to 12,
        // so half of each drag is applied.
        rotationX += (rotationXtemp - rotationX) / 2 * Time.timeScale;
        rotationY += (rotationYtemp - rotationY) / 2 * Time.timeScale;

        // A full turn resets the angle to 0 rather than wrapping it.
        if (rotationX >= 360)
        {
            rotationX = 0;
            rotationXtemp = 0;
        }
        if (rotationX <= -360)
        {
            rotationX = 0;
            rotationXtemp = 0;
        }

        Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
        Quaternion yQuaternion = Quaternion.AngleAxis(rotationY + stunY, Vector3.left);
        // After 0.7 seconds without a touch press or move, and with noise off, auto aim takes
        // over. The current gun rotation becomes the new base and the drag angles restart from 0.
        if (Time.time - markTimeAutoAim >= 0.7f && !isNoise)
        {
            autoAim.Shot(true);
            originalRotation = gunHandler.transform.localRotation;
            rotationX = 0;
            rotationY = 0;
        }
        else
        {
            rotationTemp = (originalRotation * xQuaternion * yQuaternion).eulerAngles;

            bool isCan = true;
            // Euler angles come back in 0 to 360, so the checks limit yaw to plus or minus 80
            // degrees and pitch to plus or minus 40. For example, a yaw of 290 (-70) passes and
            // 270 (-90) does not.
            if (rotationTemp.y > 180 && rotationTemp.y <= 360)
            {
                if (rotationTemp.y < 280)
                {
                    isCan = false;
                }
            }
            else if (rotationTemp.y >= 0 && rotationTemp.y < 180)
            {
                if (rotationTemp.y > 80)
                {
                    isCan = false;
                }
            }
            if (rotationTemp.x > 180 && rotationTemp.x <= 360)
            {
                if (rotationTemp.x < 320)
                {
                    isCan = false;
                }
            }
            else if (rotationTemp.x >= 0 && rotationTemp.x < 180)
            {
                if (rotationTemp.x > 40)
                {
                    isCan = false;
                }
            }
            rotationTemp = new Vector3(rotationTemp.x, rotationTemp.y, 0);

            if (isCan)
            {
                gunHandler.transform.localRotation = Quaternion.Euler(rotationTemp);
            }
            else
            {
                // A blocked turn keeps the gun where it was and makes that rotation the new base.
                rotationX = 0;
                rotationY = 0;
                originalRotation = gunHandler.transform.localRotation;
            }
            autoAim.Shot(false);
        }

        rotationXtemp = rotationX;
        rotationYtemp = rotationY;
    }

    /// <summary>
    /// Scales a pixel value so the screen width spans 300 units; on a 1920-wide screen, 960 pixels
    /// becomes 150.
    /// </summary>
    private float norX(float x)
    {
        return x * 300 / Screen.width;
    }

    private float norY(float y)
    {
        // The factor 300 * Screen.height / Screen.width is computed in integers. On a 1920x1080
        // screen it is 168, so the full height spans 168 units.
        return y * (300 * Screen.height / Screen.width) / Screen.height;
    }

    public void SetSensitivity(bool isSlow)
    {
        this.isSlow = isSlow;
    }

    public void SetNoise(bool isNoise)
    {
        this.isNoise = isNoise;
    }
}
