/// <summary>
/// Drives the pre-battle screen. It shows the equipped main and deputy weapons and three props, a
/// scrolling list of buyable props and, in PK mode, the player's rank card. Pressing play checks
/// the sniper requirement on sniper maps and shows a box for one second. It then either starts the
/// level after a power check or, in PK mode, fetches an opponent before loading the level. Slot
/// taps route to the equipment or shop panels through GameConst fields those panels read, and Show
/// is subscribed to player-data updates so the slots redraw when that data changes.
/// </summary>
public class PanelReady : PanelBasic {

	private const string BUTTON_PLAY = "Button_Play";
	private const string BUY_PROP_ITEMS = "Info/BuyPropItems/Items";

	private const string WEAPON_MAIN = "Items/Item_General/Item_MainWeapon";
	private const string WEAPON_DEPUTY = "Items/Item_General/Item_DeputyWeapon";
	private const string PROP_BLOOD = "Items/Item_General/Item_Blood";
	private const string PROP_GRENADE = "Items/Item_General/Item_Grenade";
	private const string PROP_SUPPORT = "Items/Item_General/Item_Support";

	private const string ITEM_PK_RANK = "Info/Info_PK/Item_Rank";
	private const string INFO_PK = "Info/Info_PK";

	private const string LNFO_SNIPER_REQUIRE_VALUE = "Info/Info_Sniper/Labels/Label_Req_Value";

	private ItemEquipment weaponMain;
	private ItemEquipment weaponDeputy;
	private ItemProp propBlood;
	private ItemProp propGrenade;
	private ItemProp propSupport;
	private ItemPKRank itemPKRank;

	private UISprite spritePlay;

	private UnityEngine.GameObject buyPropItemsRoot;
	private UnityEngine.GameObject infoPK;

	private UIScrollView buyPropScrollView;

	private bool isWeaponTry;
	
	public PanelReady() {
	}
	
	public override void DoInit () {
		
		GameTools.SetButton(this.gameObject, PanelReady.BUTTON_PLAY, this.OnButtonPlay);

		this.weaponMain = GameTools.GetComponent<ItemEquipment>(this.gameObject, PanelReady.WEAPON_MAIN);
		this.weaponDeputy = GameTools.GetComponent<ItemEquipment>(this.gameObject, PanelReady.WEAPON_DEPUTY);
		this.propBlood = GameTools.GetComponent<ItemProp>(this.gameObject, PanelReady.PROP_BLOOD);
		this.propGrenade = GameTools.GetComponent<ItemProp>(this.gameObject, PanelReady.PROP_GRENADE);
		this.propSupport = GameTools.GetComponent<ItemProp>(this.gameObject, PanelReady.PROP_SUPPORT);
		this.itemPKRank = GameTools.GetComponent<ItemPKRank> (this.gameObject, PanelReady.ITEM_PK_RANK);

		buyPropItemsRoot = GameTools.GetGameObject(gameObject, BUY_PROP_ITEMS);
		buyPropScrollView = buyPropItemsRoot.GetComponent<UIScrollView>();

		this.infoPK = this.transform.FindChild (PanelReady.INFO_PK).gameObject;

		// The buy-prop rows are created once here, one per entry of buyProps at init time; later
		// shows only toggle their root.
		for(int i=0; i<SystemManager.GetPlayerData().buyProps.Count; i++) {
			UnityEngine.GameObject item = GameTools.Create("UI/Item_BuyProp", this.buyPropItemsRoot);
			ItemBuyProp itemBuyProp = item.GetComponent<ItemBuyProp>();
			itemBuyProp.Init(SystemManager.GetPlayerData().buyProps[i]);
		}
		
		// Subscribed once, here in DoInit; any player-data update calls Show and redraws the
		// slots.
		SystemManager.GetInstance().onUpdatePlayerData += this.Show;
	}
	
	public override void DoShow() {
		this.infoPK.SetActive (false);
		this.buyPropItemsRoot.gameObject.SetActive(false);

		// Reset before Show so the trial weapon is not reapplied until the trial talk finishes
		// again on this visit.
		this.isWeaponTry = false;
		this.Show ();
		this.ShowWeaponTry ();
		if (GameConst.mapType == MapType.PK) {
			this.ShowPK ();
		}

		// Scrolls the buy-prop list back to its start on every show.
		this.buyPropScrollView.SetDragAmount (0, 0, false);
		this.buyPropScrollView.UpdatePosition ();
	}

	public override void Back() {

		// Goes back to the panel that leads here for the current map type: the endless rank, the
		// PK rank or the map.
		if (GameConst.mapType == MapType.Endless) {
			UIManager.GetInstance ().ShowPanel("Panel_Rank");
		} else if (GameConst.mapType == MapType.PK) {
			UIManager.GetInstance ().ShowPanel("Panel_PK_Rank");
		} else {
			UIManager.GetInstance ().ShowPanel("Panel_Map");
		}
	}

	// show data
	
	private void Show() {
		this.buyPropItemsRoot.gameObject.SetActive(true);

		this.weaponMain.Init (EquipmentManager.GetMainWeapon (), this.OnSelectWeaponMain);
		this.weaponDeputy.Init (EquipmentManager.GetDeputyWeapon (), this.OnSelectWeaponDeputy);
		this.propBlood.Init (EquipmentManager.GetProp (PropType.Blood), this.OnSelectProp);
		this.propGrenade.Init (EquipmentManager.GetProp (PropType.Grenade), this.OnSelectProp);
		this.propSupport.Init (EquipmentManager.GetProp (PropType.Support), this.OnSelectProp);

		// Once the trial talk is done, a redraw keeps the lent weapon in the main slot.
		if (this.isWeaponTry) {
			this.OnShowWeaponTryFinish ();
		}
	}

	private void ShowWeaponTry() {

		if (TryWeaponManager.IsTry ()) {
			UIManager.ShowTalk(TryWeaponManager.GetTalkText(false), this.OnShowWeaponTryFinish);
		} 
	}

	private void OnShowWeaponTryFinish() {
		this.isWeaponTry = true;
		// Replaces the main slot's display with the trial weapon; this Init call passes no select
		// callback.
		this.weaponMain.Init (TryWeaponManager.GetWeapon ());
	}

	private void ShowPK() {

		PKRank rank = GameConst.pkRank;
		if (rank != null) {
			this.infoPK.gameObject.SetActive (true);
			this.itemPKRank.Init (rank, true);
		}
	}

	private void OnButtonPlay() {

		UIManager.ShowEffect(EffectType.ButtonTouchLarge, GetPlayButton().gameObject, true);

		UmengManager.ButtonEvent (ButtonEventType.Ready_Play);

		bool hasSniper = false;
		int score = 0;
		int requireValue = 0;
		if (GameConst.mapType == MapType.Sniper) {
			// The required score is read from mapData, at the row of the current map, in column 4
			// plus the difficulty value.
			requireValue = int.Parse(GameConst.mapData[GameConst.currentMap.index, (4 +(int)GameConst.currentDifficulty)]);
			// The main weapon is checked first, and the deputy only if the main is not a sniper or
			// scores too low. Example: with a requirement of 300, a main sniper scoring 250 and a
			// deputy sniper scoring 320 set sniperLevelGunIndex to 1, and play goes on. If the
			// deputy scores 200 instead, score stays 200 and the requirement prompt shows.
			if (EquipmentManager.GetMainWeapon().type == (int)EquipmentType.Sniper) {
				hasSniper = true; 
				score = EquipmentManager.GetWeaponScore(EquipmentManager.GetMainWeapon().index, EquipmentManager.GetMainWeapon().level);
				if (score >= requireValue) {
					GameConst.sniperLevelGunIndex = 0;
				}
			} 
			if (!hasSniper || score < requireValue) {
				if (EquipmentManager.GetDeputyWeapon().type == (int)EquipmentType.Sniper) {
					hasSniper = true; 
					score = EquipmentManager.GetWeaponScore(EquipmentManager.GetDeputyWeapon().index, EquipmentManager.GetDeputyWeapon().level);
					if (score >= requireValue) {
						GameConst.sniperLevelGunIndex = 1;
					}
				} 
			}
		}
		if (GameConst.mapType == MapType.Sniper && (!hasSniper || score < requireValue)) {

			UIManager.ShowSniperRequire(hasSniper, requireValue);

		} else {

			UIManager.ShowBox(true);
			// Play is called by name after one second while the box is shown, so renaming Play
			// breaks this call without any compile error.
			this.Invoke("Play", 1);
		}
	}

	private void Play() {

		UIManager.ShowBox(false);

		// Completes the tutorial step for this button when the guide is currently on it.
		if (GuideManager.IsInStep(GuideManager.BUTTON_MAP_PLAY)) {
			GuideManager.StepDone();
			UmengManager.GuideEvent(GuideEventType.First_Play);
		}

		if (GameConst.mapType == MapType.PK) {
			// PK needs at least one PK point; the point is updated only after the opponent reply
			// arrives.
			if (SystemManager.GetPlayerData().PKPoint > 0) {
				this.GetOpponent();
			} else {
				UIManager.ShowMessageFly("PK点不足");
			}
		} else if (this.IsPowerEnough()) {
			SystemManager.UpdatePower(false, 1);
			SystemManager.LoadScene(GameConst.levelID);
		} else {
			UIManager.ShowMessageBuyPower();
		}
	}

	private bool IsPowerEnough() {
		bool isEnough = false;
		int power = SystemManager.GetPlayerData().power;
		// Endless needs 2 power and every other map type needs 1. For example, 1 power starts a
		// general map but not an endless run.
		if (GameConst.mapType == MapType.Endless) {
			isEnough = (power >= 2);
		} else {
			isEnough = (power >= 1);
		}
		return isEnough;
	}

	private void OnSelectWeaponMain(Equipment e) {

		GameConst.selectionType = SelectionType.MainWeapon;
		GameConst.equipmentType = (EquipmentType)e.type;

		UIManager.GetInstance ().ShowPanel ("Panel_SelectEquipment");
	}

	private void OnSelectWeaponDeputy(Equipment e) {

		GameConst.selectionType = SelectionType.DeputyWeapon;
		GameConst.equipmentType = (EquipmentType)e.type;
		
		UIManager.GetInstance ().ShowPanel ("Panel_SelectEquipment");
	}

	private void OnSelectArmor(Equipment e) {

		GameConst.selectionType = SelectionType.Armor;
		GameConst.equipmentType = EquipmentType.Armor;
		
		UIManager.GetInstance ().ShowPanel ("Panel_SelectEquipment");
	}

	private void OnSelectProp(Equipment e) {

		GameConst.equipmentType = EquipmentType.Prop;
		GameConst.shopEquipment = e;
		
		UIManager.GetInstance ().ShowPanel ("Panel_Shop");
	}

	public UISprite GetPlayButton() {
		// Looked up on first use and then cached.
		if(this.spritePlay == null) {
			this.spritePlay = GameTools.GetComponent<UISprite>(this.gameObject, PanelReady.BUTTON_PLAY);
		}
		return this.spritePlay;
	}

	private void GetOpponent() {

		Messager.GetInstance().GetOpponent(this.OnCompleteGetOpponent);
	}

	private void OnCompleteGetOpponent(string str) {
		
		UpdatePKDataResp resp = JsonParser.ToObject<UpdatePKDataResp> (str);
		// The first entry of the reply becomes the opponent; the PK point update and the level
		// load wait for this reply.
		PKManager.SetOpponentPKData (resp.data [0]);
		SystemManager.UpdatePKPoint(false, 1);
		SystemManager.LoadScene(GameConst.levelID);

		UmengManager.FirstEvent (FirstEventType.GetOpponent.ToString());
	}
}
