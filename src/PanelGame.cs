/*
 * Drives the in-game HUD. Awake looks up every child widget by path, wires button clicks and the
 * shoot trigger's long-press and release to handlers, and subscribes to player-data updates; Start
 * then chooses which wave label and buttons show for the current map type. Each handler checks
 * GameUIManager.IsCanTouch and the player's state, then forwards to PlayerManager or PropManager
 * and advances guide steps. Blood and grenade counts are kept locally: InitPropCount seeds them,
 * the PropUsed callback decrements them, and UpdatePropCount redraws them. Update eases the HP bar
 * after heals, feeds the held-fire time into the crosshair animator, and maps keyboard keys onto
 * the same handlers.
 */
using UnityEngine;

public class PanelGame : MonoBehaviour {

	[HideInInspector]
	public GameObject itemKillCountParent;
	/// <summary>
	/// Used twice: as the length in seconds of the single hit flash when HP is above 0.2, and as
	/// the offset added to shootTime before it reaches the animator's "Value" float, which
	/// therefore runs from 0.3 to 1.3.
	/// </summary>
	private const float BLEND_IVALUE = 0.3f;

	//按键
	private UIButton buttonPause;
	private UIButton buttonReload;
	private UIButton buttonWeapon;
	private UIButton buttonSquat;
	private UIButton buttonBlood;
	private UIButton buttonSupport;
	private UIButton buttonGrenade;
	private UIButton buttonLeft;
	private UIButton buttonRight;
	private UIButton buttonWin;
	private UISprite spriteBloodGem;
	private UISprite spriteSupportGem;
	private UISprite spriteGrenadeGem;
	//按住按键
	private UIEventTrigger eventShoot;
	private UIEventTrigger eventBG;
	//狙击枪瞄准镜
	private UISprite spriteScope;
	//开火前星
	private UISprite spriteFrontSight;
	private UISprite spriteFrontSightCircle;
	//其他准星
	private string[] allFrontSight = new string[]{"SpriteUp","SpriteDown","SpriteLeft","SpriteRight"};
	/// <summary>
	/// Filled in Awake by looking up each name from allFrontSight under Sprite_FrontSight, so index
	/// i here matches name i there.
	/// </summary>
	private UISprite[] spriteAllFrontSight = new UISprite[4];
	//瞄准时准星
	private UISprite spriteAim;
	//闪红色遮罩
	private TweenAlpha tweenHitView;
	//血条
	private UISlider sliderHP;
	//武器
	private UISprite spriteMainWeapon;
	private UISprite spriteDeputyWeapon;
	//子弹
	private UILabel labelBulletCount;
	//道具
	private UILabel labelBloodCount;
	private UILabel labelSupportCount;
	private UILabel labelGrenadeCount;
	//时间
	private UILabel labelTime;
	//缺子弹
	private UILabel labelNoBullets;
	//当前波数
	private UILabel labelWaveGeneral;
	private UILabel labelWaveEndless;
	private UILabel labelWavePK;

	//道具cd
	private PropTimeDelay delayBlood;
	private PropTimeDelay delaySupport;
	private PropTimeDelay delayGrenade;
	//准星animator
	private Animator frontSightAnimator;
	private Animator frontSightHitAnimator;

	//是否拖拽背景
	private bool isDragBG;
	/// <summary>
	/// Set by FrontSightAnimatin; isMarked makes timeMark record only the first shooting call, so
	/// repeated status 1 calls while the button is held do not restart the spread timer.
	/// </summary>
	private bool isShoot;
	private bool isMarked;
	private float timeMark;
	/// <summary>
	/// These counters are used on every map type, not only PK: InitPropCount seeds them from the PK
	/// constants on PK maps and from the PropManager inventory otherwise.
	/// </summary>
	private int grenadeCountInPK;
	private int bloodCountInPK;
	/// <summary>
	/// Raised by CreateHitView and lowered by the OnItemHitViewFinish callback, so it counts hit
	/// views still on screen.
	/// </summary>
	private int itemHitViewCount;

	/// <summary>
	/// Heal easing state: while isUpdateHP is true, Update moves sliderHP from markValue toward
	/// targetValue, timed from markTime.
	/// </summary>
	private bool isUpdateHP;
	private float targetValue;
	private float markValue;
	private float markTime;
	/// <summary>
	/// Toggled by UpdateWeapon and reset by InitWeapon; when true, ShowWeapon swaps which
	/// equipment's sprite appears in the main slot.
	/// </summary>
	private bool isChangeWeapon;//换枪 主枪是副枪
	private int minute;
	private int second;

	private void Awake () {
		// Every named child must exist under this panel, because each lookup is chained straight
		// into .gameObject or GetComponent with no null check.
		itemKillCountParent = transform.FindChild("ItemKillCountParent").gameObject;
		buttonPause = transform.FindChild("Button_Pause").GetComponent<UIButton>();
		buttonReload = transform.FindChild("Button_Reload").GetComponent<UIButton>();
		buttonWeapon = transform.FindChild("Button_Weapon").GetComponent<UIButton>();
		buttonSquat = transform.FindChild("Button_Squat").GetComponent<UIButton>();
		buttonBlood = transform.FindChild("Button_Blood").GetComponent<UIButton>();
		buttonSupport = transform.FindChild("Button_Support").GetComponent<UIButton>();
		buttonGrenade = transform.FindChild("Button_Grenade").GetComponent<UIButton>();
		buttonLeft = transform.FindChild("Button_Left").GetComponent<UIButton>();
		buttonRight = transform.FindChild("Button_Right").GetComponent<UIButton>();
		buttonWin = transform.FindChild("Button_Win").GetComponent<UIButton>();
		eventShoot = transform.FindChild("Button_Shoot").GetComponent<UIEventTrigger>();
		sliderHP = transform.FindChild("Slider_HP").GetComponent<UISlider>();
		spriteScope = transform.FindChild("Sprite_Scope").GetComponent<UISprite>();
		spriteFrontSight = transform.FindChild("Sprite_FrontSight").GetComponent<UISprite>();
		spriteFrontSightCircle = transform.FindChild("Sprite_FrontSight(Circle)").GetComponent<UISprite>();
		tweenHitView = transform.FindChild("Sprite_HitView").GetComponent<TweenAlpha>();
		frontSightAnimator = spriteFrontSight.GetComponent<Animator>();
		frontSightHitAnimator = transform.FindChild("Sprite_FrontSight(Hit)").GetComponent<Animator>();

		// The four crosshair arms are children of Sprite_FrontSight, so spriteFrontSight must
		// already be assigned when this loop runs.
		for(int i = 0;i < allFrontSight.Length; i++) {
			spriteAllFrontSight[i] = spriteFrontSight.transform.FindChild(allFrontSight[i]).GetComponent<UISprite>();
		}

		spriteAim = transform.FindChild("AimPressChecker").GetComponent<UISprite>();
		spriteMainWeapon = transform.FindChild("Button_Weapon/Sprite_Main").GetComponent<UISprite>();
		spriteDeputyWeapon = transform.FindChild("Button_Weapon/Sprite_Deputy").GetComponent<UISprite>();
		labelBulletCount = transform.FindChild("Label_BulletCount").GetComponent<UILabel>();
		labelBloodCount = buttonBlood.transform.FindChild("Label_Count").GetComponent<UILabel>();
		labelSupportCount = buttonSupport.transform.FindChild("Label_Count").GetComponent<UILabel>();
		labelGrenadeCount = buttonGrenade.transform.FindChild("Label_Count").GetComponent<UILabel>();
		spriteBloodGem = buttonBlood.transform.FindChild("Sprite_Gem").GetComponent<UISprite>();
		spriteSupportGem = buttonSupport.transform.FindChild("Sprite_Gem").GetComponent<UISprite>();
		spriteGrenadeGem = buttonGrenade.transform.FindChild("Sprite_Gem").GetComponent<UISprite>();
		labelTime = transform.FindChild("Label_Time").GetComponent<UILabel>();
		labelNoBullets = transform.FindChild("Label_NoBullets").GetComponent<UILabel>();
		labelWaveGeneral = transform.FindChild("Label_Wave_General").GetComponent<UILabel>();
		labelWaveEndless = transform.FindChild("Label_Wave_Endless").GetComponent<UILabel>();
		labelWavePK = transform.FindChild("Label_Wave_PK").GetComponent<UILabel>();
		delayBlood = GameTools.GetComponent<PropTimeDelay>(buttonBlood.gameObject, "Sprite_CD");
		delaySupport = GameTools.GetComponent<PropTimeDelay>(buttonSupport.gameObject, "Sprite_CD");
		delayGrenade = GameTools.GetComponent<PropTimeDelay>(buttonGrenade.gameObject, "Sprite_CD");

		EventDelegate.Add(buttonPause.onClick, OnButtonPause);
		EventDelegate.Add(buttonReload.onClick, OnButtonReload);
		EventDelegate.Add(buttonWeapon.onClick, OnButtonWeapon);
		EventDelegate.Add(buttonSquat.onClick, OnButtonSquat);
		EventDelegate.Add(buttonBlood.onClick, OnButtonBlood);
		EventDelegate.Add(buttonSupport.onClick, OnButtonSupport);
		EventDelegate.Add(buttonGrenade.onClick, OnButtonGrenade);
		EventDelegate.Add(buttonLeft.onClick, OnButtonLeft);
		EventDelegate.Add(buttonRight.onClick, OnButtonRight);
		// Shooting listens to long-press and release rather than onClick, so holding the button
		// fires through OnButtonShoot and lifting it calls OnStopShoot.
		EventDelegate.Add(eventShoot.onLongPress, OnButtonShoot);
		EventDelegate.Add(eventShoot.onRelease, OnStopShoot);
		// Init hands UpdateHP to PlayerManager (except on tank maps) and shows the circle
		// crosshair.
		Init();
		// Added with +=, so UpdatePropCount runs on every player-data update; its first check
		// returns early once the blood label is gone.
		SystemManager.GetInstance ().onUpdatePlayerData += UpdatePropCount;
		//狙击关卡 关闭多余按钮
		if (GameConst.mapType == MapType.Sniper) {
			buttonBlood.gameObject.SetActive (false);
			buttonSupport.gameObject.SetActive (false);
			buttonGrenade.gameObject.SetActive (false);
			buttonReload.gameObject.SetActive (false);
			buttonWeapon.gameObject.SetActive (false);
			labelBulletCount.gameObject.SetActive (false);
		}
		// Button_Win is wired here, but whether it is visible is decided in Start from
		// DebugManager.IsPassLevel.
		GameTools.SetButton (gameObject,"Button_Win",OnButtonWin);
		// Seeds the local counts; they are first drawn when Start calls UpdatePropCount.
		InitPropCount ();
	}
	private void Start(){
		UpdatePropCount ();
		// All three wave labels are hidden first and at most one is shown again by map type;
		// sniper maps leave all three hidden.
		labelWaveGeneral.gameObject.SetActive (false);
		labelWaveEndless.gameObject.SetActive (false);
		labelWavePK.gameObject.SetActive (false);
		buttonWin.gameObject.SetActive (DebugManager.IsPassLevel ());
		if (GameConst.mapType == MapType.Sniper) {
			// On a sniper level with gun index 1, the weapon is switched once at start.
			if (GameConst.sniperLevelGunIndex == 1) {
				PlayerManager.GetInstance ().SwitchWeapon ();
			}
		} else {
            if (GameConst.mapType == MapType.Endless)
            {
                labelWaveEndless.gameObject.SetActive(true);
            }
            else if (GameConst.mapType == MapType.PK)
            {
                labelWavePK.gameObject.SetActive(true);
                // PK maps also hide the pause button.
                GetSpritePause().gameObject.SetActive(false);
            }
            else
            {
                labelWaveGeneral.gameObject.SetActive(true);
            }
		}
	}
	/// <summary>
	/// Public, so it can run again; it assigns onUpdateHP with =, replacing any handler already set
	/// there.
	/// </summary>
	public void Init() {
		if (GameConst.mapType != MapType.Tank) {
			PlayerManager.GetInstance ().onUpdateHP = UpdateHP;
		}
		ShowFrontSightCircle (true);
	}
	/// <summary>
	/// 初始化道具数量
	/// </summary>
	private void InitPropCount() {
		// PK maps get a fixed allotment from GameConst; other maps copy the counts currently in
		// the inventory.
		if (GameConst.mapType == MapType.PK) {
			grenadeCountInPK = GameConst.PK_GRENADE_COUNT;
			bloodCountInPK = GameConst.PK_BLOOD_COUNT;
		} else {
			grenadeCountInPK = PropManager.GetProp(PropType.Grenade).count;
			bloodCountInPK = PropManager.GetProp(PropType.Blood).count;
		}
	}

	/// <summary>
	/// 挨打时出现血溅特效
	/// </summary>
	private void CreateHitView() {
		// The loaded item is parented under the effects panel and given OnItemHitViewFinish, which
		// balances the counter raised below.
		ItemHitView item = UIManager.GetInstance().LoadItem("ItemHiView", GameUIManager.panelEffects) as ItemHitView;
		item.Init(OnItemHitViewFinish);
		itemHitViewCount++;
	}

	private void OnItemHitViewFinish() {
		itemHitViewCount--;
	}

	//显示HP
	private void UpdateHP(float ratio,bool isHit){
		// A hit sets the bar at once. A heal starts a half-second ease only if none is running;
		// heal calls that arrive during an ease are ignored, so the first target stands.
		if (isHit) {
			// A hit ends a heal's ease, so the bar keeps the value after the hit.
			isUpdateHP = false;
			sliderHP.value = ratio;
		} else {
            if (!isUpdateHP)
            {
                isUpdateHP = true;
                markTime = Time.time;
                markValue = sliderHP.value;
                targetValue = ratio;
                // The heal sound plays from the blood button's AudioSource, once per ease start.
                buttonBlood.audio.Play();
            }
		}

		// Colour bands: above 0 up to 0.2 is red, above 0.2 up to 0.6 is yellow, above 0.6 is
		// green; a ratio of 0 or less leaves the colour unchanged.
		if (ratio > 0 && ratio <= 0.2f) {
			sliderHP.foregroundWidget.color = Color.red;
		} else if(ratio > 0.2f && ratio <= 0.6f) {
			sliderHP.foregroundWidget.color = Color.yellow;
		}else if(ratio > 0.6f) {
			sliderHP.foregroundWidget.color = Color.green;
		}

		// In the red band, the low-HP sound starts and the red overlay loops every 0.6 s; checking
		// isPlaying keeps later calls from restarting the loop. Above 0.2, for heals as well as
		// hits, the sound stops and the overlay flashes once for BLEND_IVALUE seconds.
		if (ratio > 0 && ratio <= 0.2f) {
			if (!sliderHP.audio.isPlaying) {
				PlayHPAudio(true);
				if (!tweenHitView.enabled) {
					tweenHitView.enabled = true;
				}
				tweenHitView.duration = 0.6f;
				tweenHitView.style = UITweener.Style.Loop;
				tweenHitView.ResetToBeginning();
			}
		} else if(ratio > 0.2f) {
			if (sliderHP.audio.isPlaying) {
				PlayHPAudio(false);
			}
			if (!tweenHitView.enabled) {
				tweenHitView.enabled = true;
			}
			tweenHitView.duration = BLEND_IVALUE;
			tweenHitView.style = UITweener.Style.Once;
			tweenHitView.ResetToBeginning();
		}
	}
    /// <summary>
    /// 播放或停止低血量音效
    /// </summary>
    public void PlayHPAudio(bool isPlay) {
        if (isPlay) {
            sliderHP.audio.Play();
        } else {
            sliderHP.audio.Stop();
        }
    }
	//更新子弹数
	public void UpdateBulletCount(string count){
		labelBulletCount.text = count;
	}
	//更新道具数
	private void UpdatePropCount(){
		// Unity's overloaded equality makes a destroyed label compare equal to null, so this stops
		// redraws after the panel is torn down.
		if (labelBloodCount == null || labelBloodCount.gameObject == null) {
			return;
		}
		// Support is read straight from PropManager rather than from a local counter; at zero the
		// gem sprite replaces the count label.
		Equipment equip = PropManager.GetProp (PropType.Support);
		if (equip.count > 0) {
			labelSupportCount.gameObject.SetActive (true);
			spriteSupportGem.gameObject.SetActive (false);
			labelSupportCount.text = equip.count.ToString ();
		} else {
			labelSupportCount.gameObject.SetActive (false);
			spriteSupportGem.gameObject.SetActive (true);
		}

		// PK maps hide the support button on every redraw.
		if (GameConst.mapType == MapType.PK) {
			buttonSupport.gameObject.SetActive(false);
		}

		// A positive count shows the number. At zero, PK keeps the label showing "0" and disables
		// the button's collider so it cannot be pressed, while other maps swap the label for the
		// gem sprite.
		if (bloodCountInPK > 0) {
			labelBloodCount.gameObject.SetActive (true);
			spriteBloodGem.gameObject.SetActive (false);
			labelBloodCount.text = bloodCountInPK.ToString ();
		} else {
            if (GameConst.mapType == MapType.PK)
            {
				labelBloodCount.text = bloodCountInPK.ToString();
                buttonBlood.collider.enabled = false;
            }
            else
            {
                labelBloodCount.gameObject.SetActive(false);
                spriteBloodGem.gameObject.SetActive(true);
            }
		}

		// Same rules as blood, applied to the grenade button.
		if (grenadeCountInPK > 0) {
			labelGrenadeCount.gameObject.SetActive (true);
			spriteGrenadeGem.gameObject.SetActive (false);
			labelGrenadeCount.text = grenadeCountInPK.ToString ();
		} else {
            if (GameConst.mapType == MapType.PK)
            {
                labelGrenadeCount.text = grenadeCountInPK.ToString();
                buttonGrenade.collider.enabled = false;
            }
            else
            {
                labelGrenadeCount.gameObject.SetActive(false);
                spriteGrenadeGem.gameObject.SetActive(true);
            }
		}
	}
	//更新武器
	private void UpdateWeapon () {
		// Flips the slot order and then redraws both weapon sprites.
		isChangeWeapon = !isChangeWeapon;
		ShowWeapon(isChangeWeapon);
	}
	public void InitWeapon(){
		isChangeWeapon = false;
		ShowWeapon(isChangeWeapon);
	}
	//更新时间
	public void UpdateTime (int time) {
		// Splits seconds into minutes and seconds: for example, 125 gives 2 and 5, shown as "02 :
		// 05". Minutes are not capped, so 3600 shows as "60 : 00".
		minute = time / 60;
		second  = time % 60;
		time = GameTools.String2Int(time.ToString("F0"));
		labelTime.text = (minute < 10 ? "0" + minute : minute.ToString()) + " : " + (second < 10 ? "0" + second : second.ToString());
		if (GameConst.mapType == MapType.Endless) {
			labelWaveEndless.text = EnemyManager.GetEndlessWaveCount ().ToString ();
		} else if(GameConst.mapType == MapType.PK) {
			// Two counts in NGUI colour tags, each being WaveCount minus one of the PKManager
			// counts.
			labelWavePK.text = "[4bd2ff]" + (GameConst.WaveCount - PKManager.enemyCount) + "            [ff4b4b]" + (GameConst.WaveCount - PKManager.playerCount);
		} else {
			// Shows the current wave over the total, such as "3/10".
			labelWaveGeneral.text = GameConst.waveIndex + "/" + GameConst.WaveCount;
		}
	}
	//显示武器
	private void ShowWeapon(bool isChange){
		Equipment equipMain;
		// Every branch below sets equipDeputy again, so this first value is always replaced.
		Equipment equipDeputy = EquipmentManager.GetDeputyWeapon();
		//新手引导中
		if (GuideManager.IsInStep (GuideManager.START_SNIPER) && GameConst.mapType == MapType.General && GameConst.levelID == GameConst.SCENE_INDEX_GUIDE_SNIPER) {
			equipMain = GuideManager.GetMainWeaponInGuide();
			equipDeputy = GuideManager.GetDeputyWeaponInGuide();
		} else if (TryWeaponManager.IsTry ()) {//试用武器
			equipMain = TryWeaponManager.GetWeapon();
            equipDeputy = EquipmentManager.GetDeputyWeapon();
		} else {
			equipMain = EquipmentManager.GetMainWeapon();
			equipDeputy = EquipmentManager.GetDeputyWeapon();
		}
		// When isChange is true the two slots trade sprites, so after one switch the main slot
		// shows the deputy weapon.
		spriteMainWeapon.spriteName = EquipmentManager.GetSpriteName(isChange ? equipDeputy : equipMain);
		spriteDeputyWeapon.spriteName = EquipmentManager.GetSpriteName(isChange ? equipMain : equipDeputy);
	}
	/// <summary>
	/// 显示或隐藏瞄准镜
	/// </summary>
	public void ShowScope(bool isShow) {
		// Also sets GameConst.isShowScope, which FrontSightHitAnimation reads to skip the hit
		// animation while the scope is up.
		GameConst.isShowScope = isShow;
		spriteScope.gameObject.SetActive(isShow);
	}
	/// <summary>
	/// 显示菱形准星
	/// </summary>
	/// <param name="isShow">If set to <c>true</c> is show.</param>
	public void ShowFrontSight(bool isShow) {
		spriteFrontSight.gameObject.SetActive(isShow);
	}

	public void ShowFrontSightCircle(bool isShow) {
		spriteFrontSightCircle.gameObject.SetActive (isShow);
	}

	/// <summary>
	/// 指向怪物变成红色
	/// </summary>
	public void FrontSightColor(bool isSightEnemy) {
		// Tints all six crosshair sprites together: the diamond, the circle and the four arms.
		spriteFrontSight.color = isSightEnemy ? Color.red : Color.white;
		spriteFrontSightCircle.color = isSightEnemy ? Color.red : Color.white;
		for (int i = 0; i < spriteAllFrontSight.Length; i++) {
			spriteAllFrontSight[i].color = isSightEnemy ? Color.red : Color.white;
		}
	}
	/// <summary>
	/// 准星收缩
	/// </summary>
	public void FrontSightAnimatin(int status) {
		// Status 1 starts or keeps the spread timer; any other value clears the mark and resets
		// shootTime to 0. The status is always passed on to the animator's "Status" integer.
		isShoot = status == 1;
		if (isShoot) {
			if (!isMarked) {
				isMarked = true;
				timeMark = Time.time;
			}
		} else {
			isMarked = false;
			GameConst.shootTime = 0f;
		}
		if (frontSightAnimator != null) {
			frontSightAnimator.SetInteger("Status", status);
		}
	}
	/// <summary>
	/// 准星被击中
	/// </summary>
	public void FrontSightHitAnimation() {
		// Skipped while the scope is shown.
		if (frontSightHitAnimator != null && !GameConst.isShowScope) {
			frontSightHitAnimator.SetTrigger("Hit");
		}
	}
	//隐藏一侧箭头
	public void HideArrow(bool isLeft){
		// Passing true hides the left arrow and shows the right one; passing false does the
		// opposite.
		buttonLeft.gameObject.SetActive (!isLeft);
		buttonRight.gameObject.SetActive (isLeft);
	}
	//显示箭头
	public void ShowAllArrow(){
		buttonLeft.gameObject.SetActive(true);
		buttonRight.gameObject.SetActive(true);
	}
	//隐藏两个箭头
	public void HideAllArrow(){
		buttonLeft.gameObject.SetActive(false);
		buttonRight.gameObject.SetActive(false);
	}
	//显示无子弹提示
	public void ShowNoBullets(bool isShow){
		labelNoBullets.gameObject.SetActive(isShow);
	}
	//获得射击按钮
	public UISprite GetSpriteShoot(){
		// Returns the sprite on the shoot trigger's object, which has no UIButton field of its
		// own.
		return eventShoot.GetComponent<UISprite>();
	}
	//获得瞄准按钮
	public UISprite GetSpriteAim(){
		// Unlike most of these getters, this one and GetSpriteReload also activate their object.
		spriteAim.gameObject.SetActive (true);
		return spriteAim;
	}
	//获得蹲起按钮
	public UISprite GetSpriteSquat(){
		return buttonSquat.GetComponent<UISprite>();
	}
	//获得手雷按钮
	public UISprite GetSpriteGrenade(){
		return buttonGrenade.GetComponent<UISprite>();
	}
	//获得鲜血套装按钮
	public UISprite GetSpriteBlood(){
		return buttonBlood.GetComponent<UISprite>();
	}
	//获得左移按钮
	public UISprite GetSpriteLeft(){
		return buttonLeft.GetComponent<UISprite>();
	}
	//获得右移按钮
	public UISprite GetSpriteRight(){
		return buttonRight.GetComponent<UISprite>();
	}
	//获得支援按钮
	public UISprite GetSpriteSupport(){
		return buttonSupport.GetComponent<UISprite>();
	}
	//更换武器
	public UISprite GetChangeWeapon(){
		return buttonWeapon.GetComponent<UISprite>();
	}
	//获得换弹按钮
	public UISprite GetSpriteReload(){
		buttonReload.gameObject.SetActive(true);
		return buttonReload.GetComponent<UISprite>();
	}
	//获得子弹数
	public UILabel GetLabelBulletCount(){
		return labelBulletCount.GetComponent<UILabel>();
	}
	//获得暂停按钮
	public UISprite GetSpritePause(){
		return buttonPause.GetComponent<UISprite>();
	}
	//暂停
	private void OnButtonPause() {
		// Opens the pause panel only when touch input is allowed.
		if(GameUIManager.GetInstance().IsCanTouch())
			GameUIManager.GetInstance().ShowPausePanel(true);
	}
	//换弹
	private void OnButtonReload() {
		// Ignored during a reload; otherwise a pending grenade is cancelled before reloading, and
		// the RELOAD guide step is completed and reported.
		if(!GameConst.isReloading) {
			PlayerManager.CancelGrenade();
			PlayerManager.GetInstance().Reload();
			if (GuideManager.IsInStep (GuideManager.RELOAD)) {
				GuideManager.StepDone();
				UmengManager.GuideEvent(GuideEventType.Reload);
			}
		}	
	}
	//射击
	private void OnButtonShoot() {
        // Firing needs touch allowed, no reload, and both camera and player at rest. While a
        // grenade is pending, the press throws it instead of shooting.
        if (GameUIManager.GetInstance().IsCanTouch() && !GameConst.isReloading  && !PlayerManager.IsCameraMoving() && !PlayerManager.IsPlayerMoving()) {
			if (PlayerManager.IsGrenadeInvoking()) {
				PlayerManager.GrenadeNow();
			} else {
				PlayerManager.GetInstance().Shoot();
				if (GuideManager.IsInStep(GuideManager.SHOOT) 
					||　GuideManager.IsInStep(GuideManager.HIT_ENEMY)) {
					GuideManager.StepDone();
				}
				// The sniper shooting step calls StepContinue rather than StepDone.
				if (GuideManager.IsInStep (GuideManager.SNIPER_SHOOT)) {
					GuideManager.StepContinue ();
					UmengManager.GuideEvent(GuideEventType.Use_Sniper);
                }
			}
		}
	}
	//停止射击
	private void OnStopShoot() {
		// While the RELOAD guide step is active, releasing fire moves the guide on.
		if(GameUIManager.GetInstance().IsCanTouch() && !GameConst.isReloading ) {
			PlayerManager.GetInstance().StopShoot();
            if (GuideManager.IsInStep(GuideManager.RELOAD))
            {
                GuideManager.StepContinue();
            }
		}
	}
	//背景监听
	private void OnBGPress() {
		isDragBG = true;
	}
	private void OnBGDragEnd() {
		isDragBG = false;
	}
	//是否拖拽背景
	public bool IsDragBG() {
		return isDragBG;
	}
	//切换武器
	private void OnButtonWeapon() {
		// The player switches first, then UpdateWeapon flips the HUD slots so they stay in step
		// with the player's weapon.
		if (GameUIManager.GetInstance().IsCanTouch()) {
			PlayerManager.CancelGrenade();
			PlayerManager.GetInstance().SwitchWeapon();
			UpdateWeapon();
			if (GuideManager.GetStep() == GuideManager.CHANGE_WEAPON) {
				GuideManager.StepDone();
				UmengManager.GuideEvent(GuideEventType.Change_Sniper);
			}
		}
	}
	//蹲起
	private void OnButtonSquat() {
        // Squatting is also blocked during the SHOOT guide step.
        if (GameUIManager.GetInstance().IsCanTouch() && !GameConst.isReloading && !PlayerManager.IsCameraMoving() && !PlayerManager.IsPlayerMoving() && !GuideManager.IsInStep(GuideManager.SHOOT)) {
			PlayerManager.CancelGrenade();
			PlayerManager.GetInstance().Squat(false);
		}	
	}
	//向左
	private void OnButtonLeft() {
		// Both arrows are blocked while the player moves; only the right arrow completes the ARROW
		// guide step.
		if (GameUIManager.GetInstance().IsCanTouch() && !PlayerManager.IsPlayerMoving() ) {
			PlayerManager.CancelGrenade();
			PlayerManager.GetInstance().Move(true);
		}
	}
	//向右
	private void OnButtonRight() {
		if (GameUIManager.GetInstance().IsCanTouch() && !PlayerManager.IsPlayerMoving()) {
			PlayerManager.CancelGrenade();
			PlayerManager.GetInstance().Move(false);
			if (GuideManager.GetStep() == GuideManager.ARROW) {
				GuideManager.StepDone();
			}
		}
	}
	//治疗药水
	private void OnButtonBlood() {
		// Healing is refused at full HP. The blood effect is created right after the use request,
		// without waiting for the PropUsed callback.
		if (GameUIManager.GetInstance().IsCanTouch() && !PlayerManager.IsPlayerMoving() && !PlayerManager.IsHPFull()) {
			PlayerManager.CancelGrenade();
			PropManager.UsePropIngame(PropType.Blood, PropUsed);
			PlayerManager.CreateBloodEffect();
			if(GuideManager.GetStep() == GuideManager.BLOOD) {
				GuideManager.StepDone();
			}
		}
	}
	//手雷
	private void OnButtonGrenade() {
		if (GameUIManager.GetInstance().IsCanTouch()){
            // Unlike the other buttons, this does not cancel a pending grenade; it is refused
            // while one is pending or while the player moves.
            if (!PlayerManager.IsPlayerMoving() && !PlayerManager.IsGrenadeInvoking())
            {
                PropManager.UsePropIngame(PropType.Grenade, PropUsed);
                if (GuideManager.GetStep() == GuideManager.GRENADE)
                {
                    GuideManager.StepDone();
                }
            }
		}
	}
	//支援坦克
	private void OnButtonSupport() {
		// On success, PropUsed starts the support cooldown; the SUPPORT_SHOOT guide step is
		// completed and reported.
		if(GameUIManager.GetInstance().IsCanTouch() && !PlayerManager.IsPlayerMoving()) {
			PlayerManager.CancelGrenade();
			PropManager.UsePropIngame(PropType.Support, PropUsed);
			if(GuideManager.GetStep() == GuideManager.SUPPORT_SHOOT) {
				GuideManager.StepDone();
				UmengManager.GuideEvent(GuideEventType.Support);
			}
		}
	}
	//直接通关
	private void OnButtonWin() {
		// Ends the level as a win at once; the button is shown only when DebugManager.IsPassLevel
		// allows it.
		GameUIManager.GetInstance().GameFinish (true);
	}
	/// <summary>
	/// 道具使用后回调
	/// </summary>
	/// <param name="prop">Prop.</param>
	private void PropUsed(Equipment prop) {
		// prop.index 0 is blood, 1 is support and 2 is grenade; other values change nothing. Blood
		// and grenade lower their local counts, and all three start their cooldown with the same
		// CD time.
		switch (prop.index) {
		case 0:
			bloodCountInPK--;
			delayBlood.StartTime(EquipmentManager.GetPropCDTime ());
			break;
		case 1:
			delaySupport.StartTime(EquipmentManager.GetPropCDTime ());
			break;
		case 2:
			grenadeCountInPK--;
			delayGrenade.StartTime(EquipmentManager.GetPropCDTime ());
			break;
		}
	}
	void Update () {
		if (isUpdateHP) {
			// t = elapsed × 2 reaches 1 after 0.5 s. For example, easing from 0.4 to 0.9, 0.25 s
			// in gives 0.65; Mathf.Lerp clamps t, so the last frame lands on the target.
			sliderHP.value = Mathf.Lerp(markValue, targetValue, (Time.time - markTime) * 2);
			if ((Time.time - markTime) * 2 >= 1) {
				isUpdateHP = false;
			}
		}
		if (isShoot) {
			// Capped at 1 second, so the animator's Value stays between 0.3 and 1.3.
			GameConst.shootTime = Time.time - timeMark;
			if (GameConst.shootTime > 1) {
				GameConst.shootTime = 1f;
			}
			frontSightAnimator.SetFloat("Value", GameConst.shootTime + BLEND_IVALUE);
		}
        // Keyboard mirrors the buttons: Space held fires every frame through GetKey and its
        // release stops firing, while the other keys act once on key-down; S maps to support and C
        // to squat.
        if (Input.GetKey(KeyCode.Space))
        {
            OnButtonShoot();
        }
        if (Input.GetKeyUp(KeyCode.Space))
        {
            OnStopShoot();
        }
        if (Input.GetKeyDown(KeyCode.A))
        {
            OnButtonLeft();
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            OnButtonRight();
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            OnButtonSupport();

        }
        if (Input.GetKeyDown(KeyCode.G))
        {
            OnButtonGrenade();

        }
        if (Input.GetKeyDown(KeyCode.C))
        {
            OnButtonSquat();

        }
        if (Input.GetKeyDown(KeyCode.R))
        {
            OnButtonReload();

        }
        if (Input.GetKeyDown(KeyCode.Q))
        {
            OnButtonWeapon();

        }
        if (Input.GetKeyDown(KeyCode.B))
        {
            OnButtonBlood();

        }
	}
}
