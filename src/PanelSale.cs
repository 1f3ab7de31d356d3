/// <summary>
/// Runs the shop panel with three tabs: sale packs, coins and gems, each a grid of items. All items
/// are built once in DoInit, and RaldabexPayObserver.IsZhiFuBaoKaiGuan decides which entries are
/// created. The static tab field picks which toggle is turned on when the panel shows, and
/// OnToggleChange then shows only the grid of each toggle that is on.
/// </summary>
public class PanelSale : PanelBasic {

	private const string ROOT_SALE = "Items/Items_Sale";
	private const string ROOT_COIN = "Items/Items_Coin";
	private const string ROOT_GEM = "Items/Items_Gem";
	private const string ROOT_RECOMMEND = "Items/Items_SaleRecommend";

	private const string TOGGLE_SALE = "Toggles/Toggle_Sale";
	private const string TOGGLE_COIN = "Toggles/Toggle_Coin";
	private const string TOGGLE_GEM = "Toggles/Toggle_Gem";

	/// <summary>
	/// Set by callers before the panel shows; DoShow turns on the matching toggle and changes no
	/// toggle for any other value.
	/// </summary>
	public static PanelSaleTab tab;

	private UIGrid rootSale;
	private UIGrid rootCoin;
	private UIGrid rootGem;
	private UnityEngine.GameObject rootSaleRecommend;

	private UIToggle toggleSale;
	private UIToggle toggleCoin;
	private UIToggle toggleGem;

	public PanelSale() {
	}

	public override void DoInit () {

		this.rootSale = GameTools.GetComponent<UIGrid> (this.gameObject, PanelSale.ROOT_SALE);
		this.rootCoin = GameTools.GetComponent<UIGrid> (this.gameObject, PanelSale.ROOT_COIN);
		this.rootGem = GameTools.GetComponent<UIGrid> (this.gameObject, PanelSale.ROOT_GEM);
		this.rootSaleRecommend = this.transform.FindChild (PanelSale.ROOT_RECOMMEND).gameObject;

		this.toggleSale = GameTools.GetToggle (this.gameObject, PanelSale.TOGGLE_SALE, this.OnToggleChange);
		this.toggleCoin = GameTools.GetToggle (this.gameObject, PanelSale.TOGGLE_COIN, this.OnToggleChange);
		this.toggleGem = GameTools.GetToggle (this.gameObject, PanelSale.TOGGLE_GEM, this.OnToggleChange);

		GameTools.SetButton (this.gameObject, "Button_Call", RaldabexPayObserver.Call);

		this.CreateSale ();
		this.CreateCurrency ();
	}

	public override void DoShow() {

		if (PanelSale.tab == PanelSaleTab.Sale) {
			this.toggleSale.value = true;
		} else if (PanelSale.tab == PanelSaleTab.Coin) {
			this.toggleCoin.value = true;
		} else if (PanelSale.tab == PanelSaleTab.Gem) {
			this.toggleGem.value = true;
		}

		// Read again on every show, unlike the item set, which is fixed at init.
		this.rootSale.GetComponent<UIScrollView>().enabled = RaldabexPayObserver.IsZhiFuBaoKaiGuan();
		this.rootCoin.GetComponent<UIScrollView>().enabled = RaldabexPayObserver.IsZhiFuBaoKaiGuan();
		this.rootGem.GetComponent<UIScrollView>().enabled = RaldabexPayObserver.IsZhiFuBaoKaiGuan();

		// Called directly so the grids match the toggles even when setting the value raised no
		// change.
		this.OnToggleChange ();
		SaleManager.ShowOnPanelChange ();
	}

	public override void Back() {
		UIManager.GetInstance ().BackPanel ();
	}
		
	private void CreateSale() {

		string item = RaldabexPayObserver.IsZiFeiXinXi() ? "Item_Sale_BlackBox" : "Item_Sale";
		Sale sale = new Sale();

		for (int i=0; i<GameConst.saleData.Length; i++) {

			// When the flag is false, only saleData entries 1 and 2 are built.
			if (!RaldabexPayObserver.IsZhiFuBaoKaiGuan() && i != 1 && i != 2) {
				continue;
			}
			// Each saleData string must match a SaleType name, or Enum.Parse throws.
			sale = SaleManager.GetSale((SaleType)System.Enum.Parse(typeof(SaleType), GameConst.saleData[i]));
			// The HanBingShaShou sale goes into the recommend area instead of the sale grid and is
			// passed true in Init.
			ItemSale itemSale = (ItemSale)UIManager.GetInstance().LoadItem(item, (sale.type == SaleType.HanBingShaShou) ? this.rootSaleRecommend : this.rootSale.gameObject);
			itemSale.Init(sale, i, (sale.type == SaleType.HanBingShaShou));
		}
	}

	private void CreateCurrency() {

		string[,] data = GameConst.currencyData;
		for (int i=0; i<data.GetLength(0); i++) {
			// Rows 3, 4, 8 and 9 are skipped when the flag is false.
			if (!RaldabexPayObserver.IsZhiFuBaoKaiGuan() && (i == 3 || i == 4 || i == 8 || i == 9)) {
				continue;
			}
			// Columns 0 and 1 are read as ints, and column 2 as the flag that puts the item in the
			// gem grid rather than the coin grid.
			Currency currency = new Currency (i, GameTools.String2Int(data[i, 0]), GameTools.String2Int(data[i, 1]), GameTools.String2Bool(data[i, 2]));
			ItemCurrency itemCurrency = (ItemCurrency)UIManager.GetInstance().LoadItem("Item_Currency", (currency.isGem) ? this.rootGem.gameObject : this.rootCoin.gameObject);
			itemCurrency.Init(currency);
			// Each item is renamed from its row index, so skipped rows leave gaps in the names.
			itemCurrency.name = GameTools.IndexToName(currency.index);
		}
	}

	private void OnToggleChange() {
		
		this.rootSale.gameObject.SetActive (this.toggleSale.value);
		this.rootCoin.gameObject.SetActive (this.toggleCoin.value);
		this.rootGem.gameObject.SetActive (this.toggleGem.value);

		// The recommend area is visible only while the sale grid is.
		this.rootSaleRecommend.SetActive (this.rootSale.gameObject.activeSelf);
	}
}
