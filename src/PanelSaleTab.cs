/// <summary>
/// Three values, Sale, Coin and Gem, numbered 0 to 2.
/// </summary>
public enum PanelSaleTab {
	Sale,
	Coin,
	Gem
}
