/*
 * The main menu panel wires its mode, menu, gift, redeem and service buttons during DoInit and
 * refreshes its badges, lock overlays and gift labels on each DoShow and on manager events. Each
 * gift button's handler tests the same player flags or RaldabexPayObserver check as
 * UpdateSaleView, so a button opens the offer its label shows. DoInit must run before DoShow,
 * because every update method reads fields that DoInit assigns. The rolling sales banner lives
 * under rollParent, and salesShow holds the current instance so it can be swapped.
 */
using UnityEngine;

public class PanelMain : PanelBasic
{
    private const string SPRITE_MODE_GENERAL = "Item_Mode_General";
    private const string BUTTON_MODE_GENERAL = "Buttons_Mode/Button_Mode_General";
    private const string BUTTON_MODE_ENDLESS = "Buttons_Mode/Button_Mode_Endless";
    private const string BUTTON_MODE_PK = "Buttons_Mode/Button_Mode_PK";

    private const string BUTTON_EQUIPMENT = "Buttons_Menu/Button_Equipment";
    private const string BUTTON_SHOP = "Buttons_Menu/Button_Shop";
    private const string BUTTON_UPGRADE = "Buttons_Menu/Button_Upgrade";
    private const string BUTTON_MISSION = "Buttons_Menu/Button_Mission";
    private const string BUTTON_SALE = "Buttons_Menu/Button_Sale";

    private const string BUTTON_REDEEM = "Button_Redeem";
    private const string BUTTON_SERVICE = "Button_Service";

    private const string BUTTON_SALE0 = "Buttons_Gift/Button0";
    private const string BUTTON_SALE1 = "Buttons_Gift/Button1";
    private const string BUTTON_SALE2 = "Buttons_Gift/Button2";
    private const string BUTTON_SALE_VIP = "Buttons_Gift/Button_VIP";

    /// <summary>
    /// Text sprites on the three gift buttons; UpdateSaleView renames them from player purchase
    /// state.
    /// </summary>
    private UISprite spriteSale0;
    private UISprite spriteSale1;
    private UISprite spriteSale2;
    private UISprite spriteBG;

    private UISprite spriteModeGeneral;
    /// <summary>
    /// Refers to the UISprite on the upgrade button object itself, since it uses the same path as
    /// BUTTON_UPGRADE.
    /// </summary>
    private UISprite spriteUpgradeLevel;
    private UIButton buttonMission;
    private UIButton buttonUpgrade;
    private UIButton buttonEquipment;
    private UIButton buttonShop;
    private UIButton buttonSale;

    /// <summary>
    /// Badge sprites shown or hidden by UpdateWarn.
    /// </summary>
    private UISprite warnMission;
    private UISprite warnUpgrade;

    /// <summary>
    /// Lock overlays placed over the endless and PK mode buttons; each is active while its mode is
    /// still locked.
    /// </summary>
    private GameObject buttonLockEndless;
    private GameObject buttonLockPK;

    /// <summary>
    /// Parent that the banner message is loaded under.
    /// </summary>
    private GameObject rollParent;
    /// <summary>
    /// Current banner instance, or null before one is created; UpdateSalesShow destroys it before
    /// creating a replacement.
    /// </summary>
    private GameObject salesShow;

    public override void DoInit()
    {
        // Lookups are by hierarchy path, so renaming or moving a child object in the prefab breaks
        // the matching lookup here.
        buttonLockEndless = transform.FindChild("Buttons_Mode/Button_Mode_Endless/Button_Lock").gameObject;
        buttonLockPK = transform.FindChild("Buttons_Mode/Button_Mode_PK/Button_Lock").gameObject;
        buttonMission = GameTools.GetComponent<UIButton>(gameObject, BUTTON_MISSION);
        buttonUpgrade = GameTools.GetComponent<UIButton>(gameObject, BUTTON_UPGRADE);
        buttonEquipment = GameTools.GetComponent<UIButton>(gameObject, BUTTON_EQUIPMENT);
        buttonShop = GameTools.GetComponent<UIButton>(gameObject, BUTTON_SHOP);
        buttonSale = GameTools.GetComponent<UIButton>(gameObject, BUTTON_SALE);
        spriteModeGeneral = GameTools.GetComponent<UISprite>(gameObject, SPRITE_MODE_GENERAL);
        spriteUpgradeLevel = GameTools.GetComponent<UISprite>(gameObject, BUTTON_UPGRADE);
        spriteSale0 = GameTools.GetComponent<UISprite>(gameObject, "Buttons_Gift/Button0/Sprite_Text");
        spriteSale1 = GameTools.GetComponent<UISprite>(gameObject, "Buttons_Gift/Button1/Sprite_Text");
        spriteSale2 = GameTools.GetComponent<UISprite>(gameObject, "Buttons_Gift/Button2/Sprite_Text");
        GameTools.SetButton(gameObject, BUTTON_MODE_GENERAL, OnButtonModeGeneral);
        GameTools.SetButton(gameObject, BUTTON_MODE_ENDLESS, OnButtonModeEndless);
        GameTools.SetButton(gameObject, BUTTON_MODE_PK, OnButtonModePK);
        GameTools.SetButton(gameObject, BUTTON_EQUIPMENT, OnButtonEquipment);
        GameTools.SetButton(gameObject, BUTTON_SHOP, OnButtonShop);
        GameTools.SetButton(gameObject, BUTTON_UPGRADE, OnButtonUpgrade);
        GameTools.SetButton(gameObject, BUTTON_MISSION, OnButtonMission);
        GameTools.SetButton(gameObject, BUTTON_SALE, OnButtonSale);
        GameTools.SetButton(gameObject, BUTTON_SALE0, OnButtonSale0);
        GameTools.SetButton(gameObject, BUTTON_SALE1, OnButtonSale1);
        GameTools.SetButton(gameObject, BUTTON_SALE2, OnButtonSale2);
        GameTools.SetButton(gameObject, BUTTON_SALE_VIP, OnButtonSaleVIP);
        GameTools.SetButton(gameObject, BUTTON_REDEEM, OnButtonRedeem);
        GameTools.SetButton(gameObject, BUTTON_SERVICE, OnButtonService);
        rollParent = transform.FindChild("Texture/RollParent").gameObject;

        warnMission = GameTools.GetComponent<UISprite>(gameObject, "Buttons_Menu/Button_Mission/Warn_Mission");
        warnUpgrade = GameTools.GetComponent<UISprite>(gameObject, "Buttons_Menu/Button_Upgrade/Warn_Upgrade");

        // Runs after the five menu buttons are assigned above, because it resizes and moves them.
        UpdateMenuButtonPosition();

        // These subscriptions let badges, gift labels and the banner refresh while the panel
        // exists, not only when DoShow runs.
        MissionManager.onUpdateMission += UpdateWarn;
        SystemManager.GetInstance().onUpdatePlayerData += UpdateSaleView;
        SystemManager.GetInstance().onUpdateSale += UpdateSalesShow;
    }

    public override void DoShow()
    {
        UpdateWarn();
        UpdateSaleView();
        // Mode unlocks are only rechecked here, so a lock overlay changes only when the panel is
        // shown again.
        UpdateLockView();
        UpdateSaleView();
        UpdateSalesShow();

        // If the guide is waiting at START_UPGRADE, reaching the main panel lets it continue.
        if (GuideManager.IsInStep(GuideManager.START_UPGRADE))
        {
            GuideManager.StepContinue(0f);
        }
    }

    private void UpdateMenuButtonPosition()
    {
        // Integer division truncates, so one is added to make five widths cover the screen: a
        // width of 1282 gives 1282 / 5 = 256, plus 1 is 257, and 5 × 257 = 1285 ≥ 1282.
        int width = GameTools.Float2Int(UIManager.GetScreenWidth()) / 5 + 1;
        buttonMission.GetComponent<UISprite>().SetDimensions(width, 62);
        buttonUpgrade.GetComponent<UISprite>().SetDimensions(width, 62);
        buttonEquipment.GetComponent<UISprite>().SetDimensions(width, 62);
        buttonShop.GetComponent<UISprite>().SetDimensions(width, 62);
        buttonSale.GetComponent<UISprite>().SetDimensions(width, 62);
        // The pressed-state child sprite is given the same size, so the pressed highlight matches
        // the resized button.
        GameTools.GetComponent<UISprite>(buttonMission.gameObject, "Sprite_Pressed").SetDimensions(width, 62);
        GameTools.GetComponent<UISprite>(buttonUpgrade.gameObject, "Sprite_Pressed").SetDimensions(width, 62);
        GameTools.GetComponent<UISprite>(buttonEquipment.gameObject, "Sprite_Pressed").SetDimensions(width, 62);
        GameTools.GetComponent<UISprite>(buttonShop.gameObject, "Sprite_Pressed").SetDimensions(width, 62);
        GameTools.GetComponent<UISprite>(buttonSale.gameObject, "Sprite_Pressed").SetDimensions(width, 62);
        // Buttons sit at -2w, -w, 0, w and 2w; with w = 257 they are centered at -514, -257, 0,
        // 257 and 514, one width apart, at height -290.
        buttonMission.transform.localPosition = new Vector3(-width * 2, -290, 0);
        buttonUpgrade.transform.localPosition = new Vector3(-width, -290, 0);
        buttonEquipment.transform.localPosition = new Vector3(0, -290, 0);
        buttonShop.transform.localPosition = new Vector3(width, -290, 0);
        buttonSale.transform.localPosition = new Vector3(width * 2, -290, 0);
    }

    private void UpdateLockView()
    {
        buttonLockEndless.SetActive(!SystemManager.IsEndlessModeUnlock());
        buttonLockPK.SetActive(!SystemManager.IsPKModeUnlock());
    }

    private void UpdateWarn()
    {
        // The mission badge shows when any mission is finished, and the upgrade badge shows when
        // exp cards are held.
        warnMission.gameObject.SetActive(MissionManager.IsHaveMissionFinished());
        warnUpgrade.gameObject.SetActive(PropManager.IsHaveExpcards());
    }

    private void UpdateSaleView()
    {
        PlayerData data = SystemManager.GetPlayerData();
        // The first gift slot shows the first-purchase offer until it is bought, then the supply
        // offer; OnButtonSale0 uses the same flag.
        if (!data.isBoughtFirst)
        {
            spriteSale0.spriteName = "Text_Sale_Main_First";
        }
        else
        {
            spriteSale0.spriteName = "Text_Sale_Main_Supply";
        }
        if (!data.isBoughtXinBingTeZhan)
        {
            spriteSale1.spriteName = "Text_Sale_Main_XinBingTeZhan";
        }
        else
        {
            spriteSale1.spriteName = "Text_Sale_Main_Exp";
        }
        // The same check is used in OnButtonSale2, so the third slot's label and its action always
        // agree.
        if (RaldabexPayObserver.IsLiBaoJieMian())
        {
            spriteSale2.spriteName = "Text_Sale_Main_HanBingShaShou";
        }
        else
        {
            spriteSale2.spriteName = "Text_Sale_Main_Prop";
        }
    }

    private void UpdateSalesShow()
    {
        // When this check is false nothing changes, and any existing banner is left in place.
        if (RaldabexPayObserver.IsLiBaoTanChuang())
        {
            if (salesShow != null)
            {
                // Removing the old banner first keeps repeated onUpdateSale events from stacking
                // copies under rollParent.
                Destroy(salesShow);
            }
            // With an empty sales list the old banner is removed and none is created.
            if (SystemManager.GetPlayerData().mainPanelSales.Count > 0)
            {
                MessageSaleShow showMessage = (MessageSaleShow)UIManager.LoadMessage("Message_MainPanelSale", rollParent);
                showMessage.Init(SystemManager.GetPlayerData().mainPanelSales);
                salesShow = showMessage.gameObject;
            }
        }
    }

    private void OnButtonModeGeneral()
    {
        UmengManager.ButtonEvent(ButtonEventType.Main_General);
        // Navigation happens before the guide checks below, so the guide step is completed after
        // the mode screen is requested.
        UIManager.GoModeGeneral();
        if (GuideManager.IsInStep(GuideManager.MODE_GENERAL0))
        {
            // The analytics guide event is sent only at MODE_GENERAL0, but StepDone below runs at
            // either MODE_GENERAL0 or MODE_GENERAL1.
            UmengManager.GuideEvent(GuideEventType.First_Mode_General);
        }
        if (GuideManager.IsInStep(GuideManager.MODE_GENERAL0) || GuideManager.IsInStep(GuideManager.MODE_GENERAL1))
        {
            GuideManager.StepDone(0f);
        }
    }

    private void OnButtonModeEndless()
    {
        UmengManager.ButtonEvent(ButtonEventType.Main_Endless);
        UIManager.GoModeEndless();
    }

    private void OnButtonModePK()
    {
        UmengManager.ButtonEvent(ButtonEventType.Main_PVP);
        UIManager.GoModePK();
    }

    private void OnButtonEquipment()
    {
        UIManager.ShowEffect(EffectType.ButtonTouchSmall, buttonEquipment.gameObject, false);
        UmengManager.ButtonEvent(ButtonEventType.Main_Equipment);
        UIManager.GetInstance().ShowPanel("Panel_Equipment");
    }

    private void OnButtonShop()
    {
        UIManager.ShowEffect(EffectType.ButtonTouchSmall, buttonShop.gameObject, false);
        UmengManager.ButtonEvent(ButtonEventType.Main_Shop);
        UIManager.GetInstance().ShowPanel("Panel_Shop");
    }

    private void OnButtonSale()
    {
        UIManager.ShowEffect(EffectType.ButtonTouchSmall, buttonSale.gameObject, false);
        UIManager.ShowPanelSale(PanelSaleTab.Sale);
    }

    private void OnButtonUpgrade()
    {
        UIManager.ShowEffect(EffectType.ButtonTouchSmall, buttonUpgrade.gameObject, false);
        UmengManager.ButtonEvent(ButtonEventType.Main_Upgrade);
        UIManager.GetInstance().ShowUpgradePanel();
        // This compares the exact current step instead of calling IsInStep, which the other guide
        // checks use.
        if (GuideManager.GetStep() == GuideManager.MENU_UPGRADE_LEVEL)
        {
            GuideManager.StepDone(0f);
        }
    }

    private void OnButtonMission()
    {
        UIManager.ShowEffect(EffectType.ButtonTouchSmall, buttonMission.gameObject, false);
        UmengManager.ButtonEvent(ButtonEventType.Main_Mission);
        UIManager.GetInstance().ShowPanel("Panel_Mission");
    }

    private void OnButtonSale0()
    {
        // There are three outcomes: the first purchase not yet bought shows the First offer;
        // otherwise, if supply is already bought, a fly message is shown instead of an offer;
        // otherwise the Supply offer is shown.
        if (!SystemManager.GetPlayerData().isBoughtFirst)
        {
            SaleManager.Show(SaleType.First);
        }
        else if (SystemManager.GetPlayerData().isBoughtSupply)
        {
            UIManager.ShowMessageFly("每日只可购买一次");
        }
        else
        {
            SaleManager.Show(SaleType.Supply);
        }
    }

    private void OnButtonSale1()
    {
        // The choice follows the same flag as spriteSale1's label: XinBingTeZhan until it is
        // bought, then Exp.
        if (!SystemManager.GetPlayerData().isBoughtXinBingTeZhan)
        {
            SaleManager.Show(SaleType.XinBingTeZhan);
        }
        else
        {
            SaleManager.Show(SaleType.Exp);
        }
    }

    private void OnButtonSale2()
    {
        if (RaldabexPayObserver.IsLiBaoJieMian())
        {
            SaleManager.Show(SaleType.HanBingShaShou);
        }
        else
        {
            SaleManager.Show(SaleType.Prop);
        }
    }

    private void OnButtonSaleVIP()
    {
        UIManager.ShowPopupVIP();
    }

    private void OnButtonRedeem()
    {
        UIManager.GetInstance().ShowPopup("Popup_Redeem");
    }

    private void OnButtonService()
    {
        UIManager.ShowMessageService();
    }

    /// <summary>
    /// Gives outside code the sprite found at SPRITE_MODE_GENERAL.
    /// </summary>
    public UISprite GetModeGeneral()
    {
        return spriteModeGeneral;
    }

    /// <summary>
    /// Returns the sprite stored in spriteUpgradeLevel, which is the sprite on the upgrade button.
    /// </summary>
    public UISprite GetSpriteUpgradeLevel()
    {
        return spriteUpgradeLevel;
    }
}
