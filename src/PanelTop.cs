/*
 * Drives the top bar of the menus: the coin, gem and power readouts, the back button and the
 * main-menu buttons. Awake finds each child widget by its path and binds its click handler, so
 * Start can subscribe Show to player-data updates and ShowPower to timer ticks, draw both once,
 * and then open Panel_Main. Other code steers the bar through ShowBackButton, ChangeBG and
 * ShowBox. ShowBackButton stores the flag that OnButtonBack later reads to choose between quitting
 * and going back.
 */
using UnityEngine;

public class PanelTop : MonoBehaviour
{
	private const string COIN = "Coin/Label_Number";
	private const string GEM = "Gem/Label_Number";
	private const string POWER = "Power/Label_Number";
	private const string BUTTON_BACK = "Button_Back";
	private const string BUTTON_SET = "Button_Set";
	private const string BUTTON_SIGN = "Button_Sign";
	private const string BUTTON_SIGN_NOTIFY = "Button_Sign/NotifyIcon";
	private const string BUTTON_ABOUT = "Button_About";
	private const string BUTTON_HELP = "Button_Help";
	private const string BUTTON_MOREGAMES = "Button_MoreGames";
	private const string BG = "Panel_BG/Sprite_BG";
	private const string BOX = "Sprite_Box";
	private const string TOP = "Sprite_Top";
	private const string SPRITE_POWER = "Power/Count_FG/Power";
	private const string MESSAGE_BUY_POWER = "Power/Message_BuyPower";
	private UILabel labelCoin;
	private UILabel labelGem;
	private UILabel labelPower;
	private UISprite spriteBack;
	private UISprite spriteBackText;
	private UISprite spriteBox;
	/// <summary>
	/// Holds one pip sprite per power point. Awake fills it from the children Power0 to Power9
	/// under Power/Count_FG, and ShowPower loops over the same length.
	/// </summary>
	private UISprite[] spritesPower;
	private UIButton buttonCurrency;
	private MessageBuyPower messageBuyPower;
	private GameObject buttonSet;
	private GameObject buttonSign;
	private GameObject buttonSignNotify;
	private GameObject buttonAbout;
	private GameObject buttonHelp;
	private GameObject buttonMoreGames;
	private GameObject effectSystem;
	/// <summary>
	/// Set only through ShowBackButton. When false, the back button quits through
	/// RaldabexPayObserver.instance.Exit; when true, it navigates back.
	/// </summary>
	private bool isBack;
	/// <summary>
	/// Decides whether the more-games button appears when Panel_Main is shown; Awake sets it to
	/// false.
	/// </summary>
	private bool hasMoreGames;

	private void Awake()
	{
		labelCoin = GameTools.GetComponent<UILabel>(base.gameObject, "Coin/Label_Number");
		labelGem = GameTools.GetComponent<UILabel>(base.gameObject, "Gem/Label_Number");
		labelPower = GameTools.GetComponent<UILabel>(base.gameObject, "Power/Label_Number");
		spriteBack = GameTools.GetComponent<UISprite>(base.gameObject, "Button_Back");
		spriteBackText = GameTools.GetComponent<UISprite>(base.gameObject, "Button_Back/Sprite_Text");
		spriteBox = GameTools.GetComponent<UISprite>(base.gameObject, "Sprite_Box");
		spritesPower = new UISprite[10];
		for (int i = 0; i < spritesPower.Length; i++)
		{
			spritesPower[i] = GameTools.GetComponent<UISprite>(base.gameObject, "Power/Count_FG/Power" + i);
		}
		// This particle effect is turned on only while Panel_Map is the active panel, as ChangeBG
		// decides.
		effectSystem = GameTools.GetGameObject(base.gameObject, "Particle System");
		buttonSet = GameTools.GetGameObject(base.gameObject, "Button_Set");
		buttonSign = GameTools.GetGameObject(base.gameObject, "Button_Sign");
		buttonSignNotify = GameTools.GetGameObject(base.gameObject, "Button_Sign/NotifyIcon");
		buttonAbout = GameTools.GetGameObject(base.gameObject, "Button_About");
		buttonHelp = GameTools.GetGameObject(base.gameObject, "Button_Help");
		buttonMoreGames = GameTools.GetGameObject(base.gameObject, "Button_MoreGames");
		messageBuyPower = GameTools.GetComponent<MessageBuyPower>(base.gameObject, "Power/Message_BuyPower");
		// Each handler is bound to the child at the given path; the plus buttons under Coin, Gem
		// and Power open the purchase screens.
		GameTools.SetButton(base.gameObject, "Button_Back", OnButtonBack);
		GameTools.SetButton(base.gameObject, "Button_Set", OnButtonSet);
		GameTools.SetButton(base.gameObject, "Button_Sign", OnButtonSign);
		GameTools.SetButton(base.gameObject, "Button_About", OnButtonAbout);
		GameTools.SetButton(base.gameObject, "Button_Help", OnButtonHelp);
		GameTools.SetButton(base.gameObject, "Button_MoreGames", OnButtonMoreGames);
		GameTools.SetButton(base.gameObject, "Coin/Button_Plus", OnButtonCurrencyCoin);
		GameTools.SetButton(base.gameObject, "Gem/Button_Plus", OnButtonCurrencyGem);
		GameTools.SetButton(base.gameObject, "Power/Button_Plus", OnButtonBuyPower);
		hasMoreGames = false;
	}

	private void Start()
	{
		// Show runs again whenever player data changes, and ShowPower runs on every timer update,
		// so currency and regenerating power stay current without polling.
		SystemManager.GetInstance().onUpdatePlayerData += Show;
		TimerManager.GetInstance().onUpdateTimer += ShowPower;
		// These direct calls draw the values once, before either event has been raised.
		Show();
		ShowPower();
		UIManager.GetInstance().ShowPanel("Panel_Main");
	}

	private void Show()
	{
		labelCoin.text = SystemManager.GetCoinCount().ToString();
		labelGem.text = SystemManager.GetGemCount().ToString();
		// The gift notify icon appears only on a new day while GameConst.hasGotGift is still
		// false.
		buttonSignNotify.SetActive(DataManager.GetInstance().gameData.timeLine.isNewDay && !GameConst.hasGotGift);
	}

	private void ShowPower()
	{
		// Shows current over maximum power; for example, power 7 with a maximum of 10 gives
		// "7/10".
		labelPower.text = SystemManager.GetPlayerData().power + "/" + TimerManager.GetPowerMax();
		for (int i = 0; i < spritesPower.Length; i++)
		{
			// Pip i is lit when power is greater than i, so power 3 lights pips 0, 1 and 2, and
			// power above 10 still lights only the ten pips.
			spritesPower[i].gameObject.SetActive(SystemManager.GetPlayerData().power > i);
		}
		messageBuyPower.Init();
	}

	public void ShowBackButton(bool isBack)
	{
		this.isBack = isBack;
		// True picks the back graphic and false the quit graphic, matching what OnButtonBack will
		// do.
		spriteBackText.spriteName = ((!isBack) ? "Button_Back_Quit" : "Button_Back_Back");
	}

	public void ChangeBG(string panelName)
	{
		if (panelName == "Panel_Map")
		{
			effectSystem.SetActive(true);
		}
		else
		{
			effectSystem.SetActive(false);
		}
		// The set, sign, about and help buttons show only on Panel_Main; every other panel hides
		// them, along with the more-games button.
		if (panelName == "Panel_Main")
		{
			buttonSet.SetActive(true);
			buttonSign.SetActive(true);
			buttonAbout.SetActive(true);
			buttonHelp.SetActive(true);
			buttonMoreGames.SetActive(hasMoreGames);
		}
		else
		{
			buttonSet.SetActive(false);
			buttonSign.SetActive(false);
			buttonAbout.SetActive(false);
			buttonHelp.SetActive(false);
			buttonMoreGames.SetActive(false);
		}
	}

	public void ShowBox(bool isShow)
	{
		spriteBox.gameObject.SetActive(isShow);
	}

	private void OnButtonBack()
	{
		if (!isBack)
		{
			RaldabexPayObserver.instance.Exit();
		}
		else
		{
			UIManager.GetInstance().OnButtonBack();
			// After the back navigation, a tutorial waiting on either of these back-button steps
			// is advanced with no delay.
			if (GuideManager.IsInStep(GuideManager.BUTTON_UPGRADE_BACK) || GuideManager.IsInStep(GuideManager.BUTTON_SNIPER_BACK))
			{
				GuideManager.StepDone(0f);
			}
		}
	}

	private void OnButtonSet()
	{
		UmengManager.ButtonEvent(ButtonEventType.Main_Set);
		UIManager.GetInstance().ShowPanel("Panel_Set");
	}

	private void OnButtonSign()
	{
		UmengManager.ButtonEvent(ButtonEventType.Main_Gift);
		UIManager.GetInstance().ShowPopup("Popup_Gift");
	}

	private void OnButtonAbout()
	{
		UIManager.ShowMessageAbout();
	}

	private void OnButtonHelp()
	{
		UIManager.ShowMessageHelp();
	}

	private void OnButtonMoreGames()
	{
		RaldabexPayObserver.instance.ViewMoreGames();
	}

	private void OnButtonCurrencyCoin()
	{
		UmengManager.ButtonEvent(ButtonEventType.Main_Gem);
		UIManager.ShowPanelSale(PanelSaleTab.Coin);
	}

	private void OnButtonCurrencyGem()
	{
		UmengManager.ButtonEvent(ButtonEventType.Main_Gem);
		UIManager.ShowPanelSale(PanelSaleTab.Gem);
	}

	private void OnButtonBuyPower()
	{
		UIManager.ShowMessageBuyPower();
	}

	/// <summary>
	/// Returns the Button_Back sprite itself, not its text sprite.
	/// </summary>
	public UISprite GetButtonBack()
	{
		return spriteBack;
	}
}
