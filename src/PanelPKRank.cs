/*
 * Shows the PK leaderboard. Each time the panel is shown, it hides its widgets, clears old rows
 * and asks Messager for the ranks. The reply callback fills the list and then asks for rewards,
 * and that callback may open a reward popup. The last entry of the reply is taken as the player's
 * own rank and kept in GameConst.pkRank, which PanelReady.ShowPK later reads to show the player's
 * PK card.
 */
using System.Collections.Generic;

public class PanelPKRank : PanelBasic {

	private UnityEngine.GameObject root;
	private ItemPKRank myItem;
	private UIButton buttonFight;
	private List<PKRank> ranks;

	public PanelPKRank() {
	}

	public override void DoInit () {
		this.root = this.transform.FindChild ("Items/Items").gameObject;

		this.myItem = GameTools.GetComponent<ItemPKRank> (this.gameObject, "Info/Item_Rank/Item_Rank");
		this.buttonFight = GameTools.GetComponent<UIButton> (this.gameObject, "Info/Button_Fight");
		this.buttonFight.gameObject.SetActive (false);

		GameTools.SetButton (this.gameObject, "Info/Button_Fight", this.OnButtonFight);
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

		// Cleared first so that an empty reply leaves no rank from an earlier visit for
		// PanelReady.ShowPK to display.
		GameConst.pkRank = null;
		this.buttonFight.gameObject.SetActive (false);
		this.myItem.gameObject.SetActive (false);
		this.root.SetActive (false);
	}

	private void Show() {

		// The reply arrives by callback, so the panel may already be hidden by then; a missing or
		// empty list leaves every widget hidden and the fight button off.
		if (this.ranks == null || this.ranks.Count <= 0 || !this.gameObject.activeSelf) {
			return;
		}

		GameConst.pkRank = this.ranks [this.ranks.Count - 1];

		this.InitMyItem ();

		// With a single entry, only the player's own record exists, so no list rows are built.
		if (this.ranks.Count > 1) {
			this.InitItems ();
			this.Reposition ();
		}

		this.buttonFight.gameObject.SetActive (true);
	}

	private void ClearItems() {

		foreach (UnityEngine.Transform child in this.root.transform) {
			UnityEngine.Object.Destroy (child.gameObject);
		}
	}
	
	private void InitItems() {

		// Rows come from every entry but the last, and each row whose pid equals the player's is
		// marked. Example: for [A, B, P] with P.pid equal to B.pid, the rows are A and B, with B
		// marked; if no pid matches, P is appended as a marked third row.
		bool isPlayerListed = false;
		PKRank playerRank = GameConst.pkRank;
		for (int i=0; i<this.ranks.Count-1; i++) {
			if (this.ranks[i].pid == playerRank.pid) {
				isPlayerListed = true;
			}
			this.CreateItem(this.ranks[i], (this.ranks[i].pid == playerRank.pid));
		}
		if (!isPlayerListed) {
			this.CreateItem(playerRank, true);
		}
	}

	private void InitMyItem() {

		PKRank rank = GameConst.pkRank;
		if (rank != null) {
			this.root.SetActive (true);
			this.myItem.gameObject.SetActive (true);
			this.myItem.Init (rank, true);
		}
	}

	private void CreateItem(PKRank rank, bool isPlayerInfo) {
		
		ItemPKRank item = (ItemPKRank)UIManager.GetInstance ().LoadItem ("Item_PK_Rank", this.root);
		item.Init (rank, isPlayerInfo);
	}

	private void Reposition() {
		
		this.root.GetComponent<UIGrid>().Reposition();
	}

	private void OnButtonFight() {

		UmengManager.ButtonEvent (ButtonEventType.PK_Play);

		UIManager.GetInstance ().ShowPanel ("Panel_Ready");
	}

	private void GetRanks() {

		Messager.GetInstance().GetPKRanks (this.OnCompleteGetRanks);
	}

	private void OnCompleteGetRanks(string str) {
		
		GetPKRanksResp resp = JsonParser.ToObject<GetPKRanksResp> (str);
		this.ranks = resp.data;
		this.Show ();
		// Rewards are requested only after the ranks are shown, so any reward popup opens over a
		// filled panel.
		this.GetRewards ();
	}

	private void GetRewards() {

		Messager.GetInstance().GetPKRewards (this.OnCompleteGetRewards);
	}

	private void OnCompleteGetRewards(string str) {

		GetPKRewardsResp resp = JsonParser.ToObject<GetPKRewardsResp> (str);
		// The popup opens only when the reply lists at least one reward.
		if (resp.data != null && resp.data.Count > 0) {
			PopupRankReward popup = (PopupRankReward)UIManager.GetInstance ().ShowPopup ("Popup_RankReward");
			popup.Init (resp.data);
		}
	}
}
