/// <summary>
/// Bundle names; GameConst.saleData holds them as strings.
/// </summary>
public enum SaleType {
	First,
	Supply,
	Exp,
	Prop,
	XinBingTeZhan,
	JuDuFengWang,
	HanBingShaShou,
	KuangBaoShaShou,
	BingHuoZhanShen,
	WuQingShaLu,
	SiWangShiZhe,
	Marshal,
	OneKeyMax,
	AllLevelRewards
}
