/*
 * Draws the level map and sends a chosen level to the ready screen. DoInit wires the chapter,
 * difficulty and level buttons once; chapter and difficulty hold the current choice, and Show
 * redraws everything from them and the player's data. Openings stack: a chapter needs enough total
 * stars, a difficulty above normal needs the chapter's last level won one difficulty lower, and a
 * level needs lastMapID at that difficulty.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The level map: chapters opened by the player's stars, their levels with the stars won at the
/// chosen difficulty; choosing an open level leads to the ready screen.
/// </summary>
public class PanelMap : PanelBasic {

	/// <summary>
	/// The longest chapter of GameConst.chapterData.
	/// </summary>
	private const int LEVEL_SLOT_COUNT = 6;
	private static readonly string[] TEXT_DIF = new string[]{GameConst.TEXT_DIF_NORMAL, GameConst.TEXT_DIF_HARD, GameConst.TEXT_DIF_ELITE};

	/// <summary>
	/// Both start at 0, so the panel first shows chapter 1 on normal.
	/// </summary>
	private int chapter;
	private int difficulty;

	public override void DoInit() {
		for (int i = 0; i < GameConst.chapterData.Length; i++) {
			// Each pass takes its own copy, because the delegate would otherwise capture the
			// shared loop variable and see its final value.
			int c = i;
			GameTools.SetButton(gameObject, "Chapters/Button_Chapter" + i, delegate {
				OnButtonChapter(c);
			});
		}
		for (int i = 0; i < GameConst.DIFFCULTY_COUNT; i++) {
			int d = i;
			GameTools.SetButton(gameObject, "Difficulties/Button_Difficulty" + i, delegate {
				difficulty = d;
				Show();
			});
		}
		for (int i = 0; i < LEVEL_SLOT_COUNT; i++) {
			int slot = i;
			GameTools.SetButton(gameObject, "Levels/Button_Level" + i, delegate {
				// The slot becomes a mapData row at click time, through whichever chapter is
				// selected then.
				OnButtonLevel(GameConst.chapterData[chapter][slot]);
			});
		}
	}

	public override void DoShow() {
		Show();
	}

	public override void Back() {
		UIManager.GetInstance().BackMainPanel();
	}

	private static bool IsChapterUnlock(int c) {
		return SystemManager.GetMapsStarCount() >= GameConst.mapUnlockStarCount[c];
	}

	/// <summary>
	/// Above normal, a chapter's levels are closed until its last level is won at the difficulty below.
	/// </summary>
	private static bool IsDifficultyUnlock(int d, int c) {
		int[] levels = GameConst.chapterData[c];
		// For example, hard (d 1) in a chapter opens once that chapter's last level has a star in
		// maps[0]. When d is 0 the check returns before indexing, so maps[-1] is never read.
		return d == 0 || SystemManager.GetPlayerData().maps[d - 1][levels[levels.Length - 1]].star > 0;
	}

	/// <summary>
	/// At each difficulty the levels open one after another, up to lastMapID.
	/// </summary>
	private static bool IsLevelUnlock(int d, int c, int index) {
		// index is a mapData row, not a slot. With lastMapID[0] at 7, rows 0 to 7 are open on
		// normal, as long as the difficulty is open.
		return index <= SystemManager.GetPlayerData().lastMapID[d] && IsDifficultyUnlock(d, c);
	}

	/// <summary>
	/// TEXT_MAP_OPEN for each chapter and difficulty whose first level can be played.
	/// </summary>
	public static List<string> GetOpenMaps() {
		List<string> texts = new List<string>();
		for (int d = 0; d < GameConst.DIFFCULTY_COUNT; d++) {
			for (int c = 0; c < GameConst.chapterData.Length; c++) {
				// Only each chapter's first level is tested, which gives one text per open chapter
				// and difficulty.
				if (IsChapterUnlock(c) && IsLevelUnlock(d, c, GameConst.chapterData[c][0])) {
					texts.Add(string.Format(GameConst.TEXT_MAP_OPEN, c + 1, TEXT_DIF[d]));
				}
			}
		}
		return texts;
	}

	private void Show() {
		for (int c = 0; c < GameConst.chapterData.Length; c++) {
			GameObject button = GameTools.GetGameObject(gameObject, "Chapters/Button_Chapter" + c);
			GameTools.GetComponent<UILabel>(button, "Label").text = string.Format(GameConst.TEXT_MAP_INDEX, c + 1);
			GameObject spriteLock = GameTools.GetGameObject(button, "Sprite_Lock");
			spriteLock.SetActive(!IsChapterUnlock(c));
			// The stars that open the chapter.
			GameTools.GetComponent<UILabel>(spriteLock, "Label_Star").text = GameConst.mapUnlockStarCount[c].ToString();
			GameTools.GetGameObject(button, "Sprite_Selected").SetActive(c == chapter);
		}
		for (int d = 0; d < GameConst.DIFFCULTY_COUNT; d++) {
			GameObject button = GameTools.GetGameObject(gameObject, "Difficulties/Button_Difficulty" + d);
			GameTools.GetComponent<UILabel>(button, "Label").text = GameConst.TEXT_MAP_DIFFICULTY[d];
			GameTools.GetGameObject(button, "Sprite_Selected").SetActive(d == difficulty);
			UILabel labelUnlock = GameTools.GetComponent<UILabel>(button, "Label_Unlock");
			// The hint shows only on locked difficulties. Normal is never locked, so its text is
			// left unset.
			labelUnlock.gameObject.SetActive(!IsDifficultyUnlock(d, chapter));
			if (d > 0) {
				labelUnlock.text = string.Format(GameConst.TEXT_UNLOCK_INFO, chapter + 1, TEXT_DIF[d - 1]);
			}
		}
		Map[] maps = SystemManager.GetPlayerData().maps[difficulty];
		int[] levels = GameConst.chapterData[chapter];
		for (int i = 0; i < LEVEL_SLOT_COUNT; i++) {
			GameObject button = GameTools.GetGameObject(gameObject, "Levels/Button_Level" + i);
			// Slots past the chapter's length are hidden; a chapter of 4 levels shows slots 0 to
			// 3.
			button.SetActive(i < levels.Length);
			if (i < levels.Length) {
				GameTools.GetComponent<UILabel>(button, "Label_Name").text = (chapter + 1) + "-" + (i + 1) + " " + GameConst.mapData[levels[i], 0];
				GameTools.GetComponent<UILabel>(button, "Label_Star").text = maps[levels[i]].star.ToString();
				GameTools.GetGameObject(button, "Sprite_Lock").SetActive(!IsLevelUnlock(difficulty, chapter, levels[i]));
			}
		}
	}

	private void OnButtonChapter(int c) {
		if (!IsChapterUnlock(c)) {
			UIManager.ShowMessageFly(GameConst.TEXT_LEVEL_LOCKED);
			return;
		}
		chapter = c;
		Show();
	}

	private void OnButtonLevel(int index) {
		if (!IsLevelUnlock(difficulty, chapter, index)) {
			UIManager.ShowMessageFly(GameConst.TEXT_LEVEL_LOCKED);
			return;
		}
		GameConst.currentMap = SystemManager.GetPlayerData().maps[difficulty][index];
		GameConst.currentDifficulty = (MapDifficulty)difficulty;
		// Column 1 holds the map type as text, and levelID is one more than the row index.
		GameConst.mapType = (MapType)GameTools.String2Int(GameConst.mapData[index, 1]);
		GameConst.levelID = index + 1;
		UIManager.GetInstance().ShowPanel(GameConst.PANEL_READY);
	}
}
