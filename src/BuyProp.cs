/// <summary>
/// A prop pack of the ready panel, a row of GameConst.buyPropData.
/// </summary>
public class BuyProp {
	public int type;
	public int count;
	public int price;
	public int currencyType;
	public string modelName;
}
