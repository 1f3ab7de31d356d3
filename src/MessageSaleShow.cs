using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Rolling notice of the main menu: the offers in turn; clicking it opens the one shown.
/// </summary>
public class MessageSaleShow : MonoBehaviour {

	private const float ROLL_TIME = 3f;

	private List<SaleType> sales;
	private int index;

	public void Init(List<SaleType> sales) {
		// A copy, since a bought offer leaves the player's list.
		this.sales = new List<SaleType>(sales);
		index = 0;
		Show();
	}

	private void Show() {
		GameTools.GetComponent<UISprite>(gameObject, "Sprite_Text").spriteName = "Text_Sale_Main_" + sales[index];
		Invoke("Roll", ROLL_TIME);
	}

	private void Roll() {
		index = (index + 1) % sales.Count;
		Show();
	}

	private void OnClick() {
		SaleManager.Show(sales[index]);
	}
}
