/*
 * Runs the tutorial as a numbered sequence of steps, with the current step held by one static
 * instance. StepContinue waits a delay, then polls every 0.1 seconds until the UI can take input;
 * after that Continue_Invoke shows that step's prompt and sets isGuiding. StepDone, called when
 * the player performs the step, reaches Done_Invoke. Done_Invoke queues the wait for the following
 * step, unpauses the game, hides the guide UI and increments the step. Because the increment comes
 * after the wait is queued, the delay chosen in Done_Invoke is the gap before the next step's
 * prompt.
 */
using UnityEngine;

public class GuideManager : MonoBehaviour
{
    public const int WAVE_INDEX0 = 0;
    public const int WAVE_INDEX1 = 1;
    public const int WAVE_INDEX2 = 2;
    public const int WAVE_INDEX3 = 3;

    /// <summary>
    /// AddStep advances the step by one, so the numeric order of these constants is the tutorial
    /// order. Inserting or renumbering a value changes which prompt follows which.
    /// </summary>
    public const int START_GAME = 0;
    public const int TALK_JOIN = 1;
    public const int MODE_GENERAL0 = 2;
    public const int BUTTON_MAP_PLAY = 3;
    public const int TALK_STUDY = 4;
    public const int AIM = 5;
    public const int SHOOT = 6;
    public const int RELOAD = 7;
    public const int HELICOPTER_SHOW = 8;
    public const int BLOOD = 9;
    public const int ARROW = 10;
    public const int TALK_TRY_WEAPON = 11;
    public const int SHOW_TRY_WEAPON = 12;
    public const int USE_TRY_WEAPON = 13;
    public const int TALK_TRY_WEAPON1 = 14;
    public const int BUY_TRY_WEAPON = 15;
    public const int GET_SNIPER = 16;
    public const int TALK_GET_SNIPER = 17;
    public const int START_SNIPER = 18;
    public const int SNIPER_LEVEL_WAIT = 19;
    public const int TALK_USE_SNIPER = 20;
    public const int SNIPER_ENEMY_WAIT = 21;
    public const int TALK_ABOUT_SNIPER = 22;
    public const int CHANGE_WEAPON = 23;
    public const int FIND_ENEMY = 24;
    public const int HIT_ENEMY = 25;
    public const int TALK_SNIPER_SHOOT = 26;
    public const int SNIPER_SHOOT = 27;
    public const int TALK_SNIPER_END = 28;
    public const int BUTTON_SNIPER_BACK = 29;
    public const int START_UPGRADE = 30;
    public const int MENU_UPGRADE_LEVEL = 31;
    public const int BUTTON_UPGRADE_ITEM = 32;
    public const int SELECT_EXPCARD = 33;
    public const int BUTTON_ACCEPT = 34;
    public const int BUTTON_UPGRADE_LEVEL = 35;
    public const int WAIT = 36;
    public const int TALK_UPGRADE_END = 37;
    public const int BUTTON_UPGRADE_BACK = 38;
    public const int MODE_GENERAL1 = 39;
    public const int START_PROP = 40;
    public const int GRENADE = 41;
    public const int TALK_HMG = 42;
    public const int START_ASSASSINATE = 43;
    public const int ASSASSINATE_WAIT = 44;
    public const int TALK_ASSASSINATE_TARGET = 45;
    public const int TALK_ASSASSINATE_WEAPON = 46;
    public const int ASSASSINATE_WEAPON = 47;
    public const int START_SUPPORT = 48;
    public const int TALK_SUPPORT_USE = 49;
    public const int SUPPORT_SHOOT = 50;
    public const int START_BOSS = 51;
    public const int TALK_BOSS_WEAPON = 52;
    public const int SHOW_BOSS_WEAPON = 53;
    public const int USE_BOSS_WEAPON = 54;
    public const int BOSS_BUY_WEAPON = 55;
    public const int FINISH = 56;


    /// <summary>
    /// Current step. Start loads it from the player data's guideStep, and after that it is advanced
    /// in memory.
    /// </summary>
    private int step;
    /// <summary>
    /// True while a step's prompt is up. Done_Invoke ignores StepDone calls unless it is set.
    /// </summary>
    private bool isGuiding = false;

    /// <summary>
    /// Set in Awake by the last GuideManager to wake. Every static method dereferences it, so none
    /// of them may run before that.
    /// </summary>
    private static GuideManager instance;
    /// <summary>
    /// Keeps a second StepContinue from scheduling another wait while CheckContinue is still
    /// pending.
    /// </summary>
    private bool isInInvoke = false;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        step = SystemManager.GetPlayerData().guideStep;
    }

    public static bool IsGuiding()
    {
        return instance.isGuiding;
    }

    public static int GetStep()
    {
        return instance.step;
    }

    public static bool IsInStep(int currentStep)
    {
        return instance.step == currentStep;
    }

    private void AddStep()
    {
        step++;
    }

    /// <summary>
    /// A positive time defers completion through Invoke. Zero or a negative time completes the step
    /// now.
    /// </summary>
    public static void StepDone(float time = 0)
    {
        if (time <= 0)
        {
            instance.Done_Invoke();
        }
        else 
        {
            instance.Invoke("Done_Invoke", time);
        }
    }

    private void Done_Invoke()
    {
        // A StepDone that arrives when no step is active does nothing. This includes a second
        // StepDone for a step that has already finished.
        if (!instance.isGuiding)
        {
            return;
        }

        // The switch is on the step just finished and chooses the wait before the next one. For a
        // finished step not listed here, nothing is queued, so the next prompt waits for a
        // separate StepContinue call. Example: finishing TALK_STUDY (4) queues a 3 second wait,
        // and by the time CheckContinue runs the step is already AIM (5).
        switch (GetStep())
        {
            case START_GAME:
            case TALK_JOIN:
            case MODE_GENERAL0:
            case TALK_TRY_WEAPON:
            case SHOW_TRY_WEAPON:
            case USE_TRY_WEAPON:
            case BUY_TRY_WEAPON:
            case GET_SNIPER:
            case START_SNIPER:
            case TALK_USE_SNIPER:
            case SNIPER_ENEMY_WAIT:
            case TALK_ABOUT_SNIPER:
            case CHANGE_WEAPON:
            case BUTTON_SNIPER_BACK:
            case START_UPGRADE:
            case MENU_UPGRADE_LEVEL:
            case BUTTON_UPGRADE_ITEM:
            case SELECT_EXPCARD:
            case BUTTON_ACCEPT:
            case WAIT:
            case TALK_UPGRADE_END:
            case BUTTON_UPGRADE_BACK:
            case ASSASSINATE_WAIT:
            case TALK_ASSASSINATE_WEAPON:
            case START_SUPPORT:
            case TALK_BOSS_WEAPON:
            case SHOW_BOSS_WEAPON:
                StepContinue(0.1f);
                break;
            case START_ASSASSINATE:
                StepContinue(0.15f);
                break;
            case HIT_ENEMY:
            case BUTTON_UPGRADE_LEVEL:
                StepContinue(1f);
                break;
            case SNIPER_LEVEL_WAIT:
                StepContinue(2f);
                break;
            case TALK_STUDY:
                StepContinue(3f);
                break;
            case ARROW:
                // ARROW also hides the guide arrow it showed.
                GuideUIManager.ShowArrow(false);
                StepContinue(5f);
                break;
            case START_PROP:
            case TALK_SUPPORT_USE:
                StepContinue(6f);
                break;
            case START_BOSS:
                StepContinue(10f);
                break;
        }
        // Every delay queued above is positive, so the next prompt always appears after this reset
        // and is not undone by it.
        instance.isGuiding = false;
        GameTools.GamePause(false);
        GuideUIManager.Hide();
        instance.AddStep();
    }

    /// <summary>
    /// 界面是否可以进入下一阶段
    /// </summary>
    private bool IsContinue
    {
        get
        {
            // True while the UIManager object is active. Otherwise the result is whatever
            // GameUIManager reports about touch input.
            if (UIManager.GetInstance().gameObject.activeSelf)
            {
                return true;
            }
            return GameUIManager.GetInstance().IsCanTouch();
        }
    }

    //等时间，等UI，指引
    public static void StepContinue(float time = 0)
    {
        // While a wait is pending, further calls are dropped, including their delay value.
        if (instance.isInInvoke)
        {
            return;
        }
        instance.isInInvoke = true;
        if (time > 0)
        {
            // This compares exactly against the same literal, so only callers passing 0.1f show
            // the input lock during the wait. CheckContinue hides the lock again.
            if (time == 0.1f)
            {
                GuideUIManager.ShowLock(0);
            }
            instance.Invoke("CheckContinue", time);
        }
        else
        {
            // With zero time the check runs now. If the UI is not ready, it keeps retrying every
            // 0.1 seconds.
            instance.CheckContinue();
        }
    }

    /// <summary>
    /// Polls every 0.1 seconds until IsContinue is true. isInInvoke is cleared before
    /// Continue_Invoke, so a step that completes itself there can still queue the next wait.
    /// </summary>
    private void CheckContinue()
    {
        if (IsContinue)
        {
            instance.isInInvoke = false;
            GuideUIManager.HideLock();
            instance.Continue_Invoke();
        }
        else
        {
            Invoke("CheckContinue", 0.1f);
        }
    }

    private void Continue_Invoke()
    {
        // The local step shadows the field, which is why BUTTON_SNIPER_BACK writes this.step.
        int step = GetStep();
        isGuiding = true;
        switch (step)
        {
            case START_GAME:
                // START_GAME completes at once. Done_Invoke queues the next step 0.1 seconds out,
                // hides the guide UI and advances to TALK_JOIN. Only then is the box shown, so it
                // stays up until TALK_JOIN hides it.
                StepDone();
                GuideUIManager.ShowBox();
                break;
            case TALK_JOIN:
                GuideUIManager.HideBox();
                UIManager.DisableButtonBackBinding();
                GuideUIManager.ShowTalk();
                break;
            case MODE_GENERAL0:
                GuideUIManager.ShowPoint(false, FingerType.None);
                break;
            case BUTTON_MAP_PLAY:
                GuideUIManager.ShowPoint(false, FingerType.None);
                break;
            case TALK_STUDY:
                GuideUIManager.ShowTalk();
                // The game stays paused through the talk, and Done_Invoke unpauses it.
                GameTools.GamePause(true);
                break;
            case AIM://只有拖动摄像头
                GuideUIManager.ShowPoint(true, FingerType.Position);
                break;
            case SHOOT:
                GameUIManager.GetSpriteSquat().gameObject.SetActive(true);
                GuideUIManager.ShowPoint(true, FingerType.Scale);
                break;
            case RELOAD:
                GuideUIManager.ShowPoint(false, FingerType.Scale);
                break;
            case HELICOPTER_SHOW:
                CameraSolo(2f);
                GuideUIManager.ShowTalk();
                GuideUIManager.ShowLock(4);
                break;
            case BLOOD:
                PropManager.AddProp(PropType.Blood);
                GuideUIManager.ShowPoint(true, FingerType.Scale);
                break;
            case ARROW:
                // The first level starts with both arrows hidden; this step asks for the right one.
                GameUIManager.GetInstance().HideArrow(true);
                GuideUIManager.ShowArrow(true);
                GuideUIManager.ShowPoint(true, FingerType.Scale);
                break;
            case TALK_TRY_WEAPON:
                GuideUIManager.ShowTalk();
                break;
            case SHOW_TRY_WEAPON:
                GuideUIManager.ShowTryWeapon();
                break;
            case USE_TRY_WEAPON://开场体验枪
                // This step completes itself 2 seconds later, and TALK_TRY_WEAPON1 then follows
                // 0.1 seconds after that.
                GuideUIManager.ShowLock();
                UIManager.ShowEffect(EffectType.TryWeapon, GameUIManager.panelEffects);
                PlayerManager.SwitchGuideWeapon();
                StepDone(2);
                break;
            case TALK_TRY_WEAPON1:
                GuideUIManager.HideLock();
                GuideUIManager.ShowTalk();
                break;
            case BUY_TRY_WEAPON:
                // StepDone runs first, so the in-memory step has already moved on to GET_SNIPER
                // when START_SNIPER is given to SystemManager.
                StepDone();
                //go to sniper
                SystemManager.UpdateGuideStep(START_SNIPER);
                UmengManager.GuideStepEvent(GuideStepEventType.Level1);
                break;
            case GET_SNIPER:
                SystemManager.AddHint(EquipmentManager.GetWeapon((int)WeaponType.Weapon20_YingYan));
                UIManager.ShowMessageHint();
                break;
            case TALK_GET_SNIPER:
                GuideUIManager.ShowTalk();
                break;
            case START_SNIPER:
                StepDone();
                GuideUIManager.ShowBox();
                break;
            case SNIPER_LEVEL_WAIT:
                StepDone();
                GuideUIManager.ShowBox();
                break;
            case TALK_USE_SNIPER:
                GuideUIManager.ShowTalk();
                GameTools.GamePause(true);
                break;
            case SNIPER_ENEMY_WAIT:
                GuideUIManager.ShowBox();
                break;
            case TALK_ABOUT_SNIPER:
                CameraSolo(0);
                GuideUIManager.ShowTalk();
                break;
            case CHANGE_WEAPON:
                GuideUIManager.ShowPoint(false, FingerType.Scale);
                break;
            case FIND_ENEMY:
                GuideUIManager.ShowPoint(false, FingerType.Position);
                break;
            case HIT_ENEMY:
                GuideUIManager.ShowPoint(false, FingerType.Scale);
                break;
            case TALK_SNIPER_SHOOT:
                GuideUIManager.ShowTalk();
                break;
            case SNIPER_SHOOT:
                //go to upgrade
                SystemManager.UpdateGuideStep(START_UPGRADE);
                UmengManager.GuideStepEvent(GuideStepEventType.Sniper);
                StepDone();
                break;
            case TALK_SNIPER_END:
                GuideUIManager.ShowTalk();
                GameTools.GamePause(true);
                break;
            case BUTTON_SNIPER_BACK:
                // If the upgrade equipment is already at max level, the upgrade lesson is skipped.
                // The step jumps straight to START_PROP, isGuiding stays true and no pointer is
                // shown. A StepDone in that state then waits 6 seconds and moves on to GRENADE.
                if (EquipmentManager.GetUpgradeEquipment().level >= GameConst.EQUIPMENT_LEVEL_MAX)
                {//有集齐卷轴，跳过升级，直接道具教学
                    SystemManager.UpdateGuideStep(START_PROP);
                    UmengManager.GuideStepEvent(GuideStepEventType.Upgrade);
                    this.step = START_PROP;
                }
                else
                {
                    GuideUIManager.ShowPoint(false, FingerType.None);
                }
                break;
            case START_UPGRADE:
                GuideUIManager.ShowTalk();
                break;
            case MENU_UPGRADE_LEVEL:
                GuideUIManager.ShowPoint(false, FingerType.None);
                break;
            case BUTTON_UPGRADE_ITEM:
                EquipmentManager.AddExpCard(ExpCardType.Middle, 1);
                GuideUIManager.ShowPoint(false, FingerType.None);
                break;
            case SELECT_EXPCARD:
                GuideUIManager.ShowPoint(false, FingerType.None);
                break;
            case BUTTON_ACCEPT:
                GuideUIManager.ShowPoint(false, FingerType.None);
                break;
            case BUTTON_UPGRADE_LEVEL:
                GuideUIManager.ShowPoint(false, FingerType.None);
                break;
            case WAIT:
                // Completes itself after 1 second, and TALK_UPGRADE_END follows 0.1 seconds after
                // that.
                GuideUIManager.ShowBox();
                SystemManager.UpdateGuideStep(START_PROP);
                StepDone(1);
                UmengManager.GuideStepEvent(GuideStepEventType.Upgrade);
                break;
            case TALK_UPGRADE_END:
                GuideUIManager.ShowTalk();
                break;
            case BUTTON_UPGRADE_BACK:
                GuideUIManager.ShowPoint(false, FingerType.None);
                break;
            case MODE_GENERAL1:
                GuideUIManager.ShowPoint(false, FingerType.None);
                break;
            // Completes immediately, and Done_Invoke then waits 6 seconds before GRENADE.
            case START_PROP:
                StepDone();
                break;
            case GRENADE:
                PropManager.AddProp(PropType.Grenade);
                GuideUIManager.ShowPoint(false, FingerType.Scale);
                break;
            case TALK_HMG:
                CameraSolo(0);
                GuideUIManager.ShowTalk();
                //go to kill
                SystemManager.UpdateGuideStep(START_ASSASSINATE);
                UmengManager.GuideStepEvent(GuideStepEventType.HMG);
                UmengManager.GuideEvent(GuideEventType.HMG);
                break;
            // Completes immediately, and ASSASSINATE_WAIT follows 0.15 seconds later.
            case START_ASSASSINATE:
                StepDone();
                break;
            case ASSASSINATE_WAIT:
                GuideUIManager.ShowBox();
                break;
            case TALK_ASSASSINATE_TARGET:
                CameraSolo(0);
                GuideUIManager.ShowTalk();
                SystemManager.UpdateGuideStep(START_SUPPORT);//start support
                UmengManager.GuideStepEvent(GuideStepEventType.Assassinate);
                break;
            case TALK_ASSASSINATE_WEAPON:
                // Depending on RaldabexPayObserver.IsDuoCiTanChuang, this step either shows its
                // talk or completes at once. Either way ASSASSINATE_WEAPON follows 0.1 seconds
                // after completion.
                if (RaldabexPayObserver.IsDuoCiTanChuang())
                {
                    GuideUIManager.ShowTalk();
                }
                else
                {
                    StepDone();
                }
                break;
            case ASSASSINATE_WEAPON:
                if (RaldabexPayObserver.IsDuoCiTanChuang())
                {
                    SaleManager.Show(SaleType.HanBingShaShou);
                }
                // ASSASSINATE_WEAPON is not listed in Done_Invoke. After this, the step rests at
                // START_SUPPORT until StepContinue is called.
                StepDone();
                break;
            case START_SUPPORT:
                StepDone();
                break;
            case TALK_SUPPORT_USE:
                GuideUIManager.ShowTalk();
                break;
            case SUPPORT_SHOOT:
                PropManager.AddProp(PropType.Support);
                GuideUIManager.ShowPoint(false, FingerType.Scale);
                SystemManager.UpdateGuideStep(START_BOSS);//start boss
                UmengManager.GuideStepEvent(GuideStepEventType.Support);
                break;
            case START_BOSS:
                CameraSolo(0);
                GuideUIManager.ShowTalk();
                break;
            case TALK_BOSS_WEAPON:
                GuideUIManager.ShowTalk();
                break;
            case SHOW_BOSS_WEAPON:
                if (RaldabexPayObserver.IsDuoCiTanChuang())
                {
                    GuideUIManager.ShowSaleBuyWeapon();
                }
                else
                {
                    GuideUIManager.ShowTryWeapon();
                }
                break;
            case USE_BOSS_WEAPON:
                UIManager.ShowEffect(EffectType.TryWeapon, GameUIManager.panelEffects);
                PlayerManager.SwitchGuideWeapon();
                StepDone();
                break;
            case BOSS_BUY_WEAPON:
                // Completing this step moves the in-memory step to FINISH, the same value given to
                // SystemManager.
                StepDone();
                SystemManager.UpdateGuideStep(GuideManager.FINISH);
                UmengManager.GuideStepEvent(GuideStepEventType.Boss1);
                break;
        }
    }

    /// <summary>
    /// 玩家主武器
    /// </summary>
    /// <returns></returns>
    public static Equipment GetMainWeaponInGuide()
    {
        return EquipmentManager.GetWeapon(0);
    }

    /// <summary>
    /// 玩家副武器
    /// </summary>
    /// <returns></returns>
    public static Equipment GetDeputyWeaponInGuide()
    {
        return EquipmentManager.GetWeapon((int)WeaponType.Weapon20_YingYan);
    }

    /// <summary>
    /// 购买体验枪
    /// </summary>
    /// <returns></returns>
    public static Equipment GetTryWeapon()
    {
        return EquipmentManager.GetWeapon(4);
    }

    #region Camera solo
    /// <summary>
    /// Object the guide camera focuses on. It is set from outside through SetSoloTarget, as
    /// EnemyMission.Init does, and CameraSolo uses whatever was last set.
    /// </summary>
    GameObject soloTarget;

    public static void SetSoloTarget(GameObject target)
    {
        instance.soloTarget = target;
    }

    private void CameraSolo(float delayTime = 0)
    {
        // The box is shown immediately, even when the camera move is delayed.
        GuideUIManager.ShowBox();
        if (delayTime > 0)
        {
            Invoke("CameraSolo_Invoke", delayTime);
        }
        else
        {
            CameraSolo_Invoke();
        }
    }

    private void CameraSolo_Invoke()
    {
        // Marks a step as active again when the camera moves, so StepDone is honored from this
        // point.
        isGuiding = true;
        PlayerManager.CameraSolo(soloTarget);
    }

    private void CameraSoloFinish()
    {
        // Clearing isGuiding makes any StepDone before the next prompt do nothing.
        isGuiding = false;
    }
    #endregion
}
