/*
 * Shows the endless-mode leaderboard with the same flow as the PK rank panel. Each show resets the
 * widgets, clears the rows and requests ranks, and the reply fills the list and then requests
 * rewards. The last entry is the player's own rank, stored in GameConst.myRank. Rows are matched
 * to the player by nickname rather than by pid.
 */
using System.Collections.Generic;

public class PanelRank : PanelBasic {

	private UnityEngine.GameObject root;
	private ItemRank myItem;
	private List<Rank> ranks;

	public PanelRank() {
	}
		
	public override void DoInit () {
		this.root = this.transform.FindChild ("Items/Items").gameObject;

		this.myItem = GameTools.GetComponent<ItemRank> (this.gameObject, "Info/Item_Rank/Item_Rank");

		GameTools.SetButton (this.gameObject, "Info/Button_Fight", this.OnButtonFight);

		// Sent from DoInit, so it fires when the panel is first set up, not on every show.
		UmengManager.FirstEvent (FirstEventType.EnterEndless.ToString());
	}

	public override void Back() {
		UIManager.GetInstance ().BackMainPanel ();
	}

	public override void DoShow() {
		this.Init ();
		this.ClearItems ();
		this.GetRanks ();
	}

	private void Init() {

		GameConst.myRank = null;
		this.myItem.gameObject.SetActive (false);
		this.root.SetActive (false);
	}

	private void Show() {
		
		// Unlike the PK panel, there is no Count > 1 check. With a single entry, the loop in
		// initItems builds no rows, nothing matches, and the player's row is appended, so the list
		// shows only the player.
		if (this.ranks.Count <= 0 || !this.gameObject.activeSelf) {
			return;
		}
		
		GameConst.myRank = this.ranks [this.ranks.Count - 1];
		this.InitMyItem ();

		this.initItems ();
		this.Reposition ();
	}

	private void ClearItems() {

		foreach (UnityEngine.Transform child in this.root.transform) {
			UnityEngine.Object.Destroy (child.gameObject);
		}
	}
	
	private void initItems() {
		
		bool isPlayerListed = false;
		Rank playerRank = GameConst.myRank;
		for (int i=0; i<this.ranks.Count-1; i++) {
			// Every entry whose nickname equals the player's is marked as the player's row.
			if (this.ranks[i].nickname == playerRank.nickname) {
				isPlayerListed = true;
			}
			this.CreateItem(this.ranks[i], (this.ranks[i].nickname == playerRank.nickname));
		}
		if (!isPlayerListed) {
			this.CreateItem(playerRank, true);
		}
	}

	private void InitMyItem() {

		Rank rank = GameConst.myRank;
		if (rank != null) {
			this.root.SetActive (true);
			this.myItem.gameObject.SetActive (true);
			this.myItem.Init (rank, true);
		}
	}

	private void CreateItem(Rank rank, bool isPlayerInfo) {
		
		ItemRank item = (ItemRank)UIManager.GetInstance ().LoadItem ("Item_Rank", this.root);
		item.Init (rank, isPlayerInfo);
	}

	private void Reposition() {
		
		this.root.GetComponent<UIGrid>().Reposition();
	}

	private void OnButtonFight() {

		UmengManager.ButtonEvent (ButtonEventType.Endless_Play);

		UIManager.GetInstance ().ShowPanel ("Panel_Ready");
	}

	private void GetRanks() {
		
		Messager.GetInstance().GetRanks (this.OnCompleteGetRanks);
	}
	
	private void OnCompleteGetRanks(string str) {
		
		GetRanksResp resp = JsonParser.ToObject<GetRanksResp> (str);
		this.ranks = resp.data;
		this.Show ();
		// Rewards are requested only after the ranks have been drawn.
		this.GetRewards ();
	}

	private void GetRewards() {

		Messager.GetInstance().GetRewards (this.OnCompleteGetRewards);
	}

	private void OnCompleteGetRewards(string str) {

		GetRewardsResp resp = JsonParser.ToObject<GetRewardsResp> (str);
		if (resp.data != null && resp.data.Count > 0) {
			PopupRankReward popup = (PopupRankReward)UIManager.GetInstance ().ShowPopup ("Popup_RankReward");
			popup.Init (resp.data);
		}
	}
}
