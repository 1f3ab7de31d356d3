/// <summary>
/// A row of GameConst.currencyData.
/// </summary>
public enum CurrencyType {
}
