/// <summary>
/// A coin or gem pack, the row index of GameConst.currencyData.
/// </summary>
public class Currency {
	public int index;
	public int value;
	public int price;
	public bool isGem;

	public Currency (int index, int value, int price, bool isGem) {
		this.index = index;
		this.value = value;
		this.price = price;
		this.isGem = isGem;
	}

	public Currency (CurrencyType type, int value, int price, bool isGem) : this ((int)type, value, price, isGem) {
	}
}
