using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sale.
/// 用于Marker多个库存物品
/// </summary>
public class Sale
{
	/// <summary>
	/// The type.
	/// </summary>
	public SaleType type;

	/// <summary>
	/// The price.
	/// 现价,每个item原价
	/// 单位为元
	/// </summary>
	public float price;

	/// <summary>
	/// The coin.
	/// </summary>
	public int
		coin,
		gem,
		expLarge,
		expMiddle,
		expSmall,
		grenade,
		support,
		blood;

	/// <summary>
	/// Equipments not equipment.
	/// 由package发送整表,当每个package包含的equipment不同是需要两个链表
	/// </summary>
	public List<Equipment> equipments = new List<Equipment> ();
}
