/*
 * Gathers the game's tuning numbers, scene, tag, layer and resource names, display texts and
 * row-based data tables into one class, and ends with a block of mutable static fields. Most
 * tables are string arrays whose numeric cells are built with int.ToString and whose enum cells
 * come from an enum's ToString, so readers must parse them back into numbers or enum values. Rows
 * are addressed by position, and several int constants and parallel tables point at the same row
 * numbers, so inserting or reordering a row shifts every match. The static constructor completes
 * levelGiftData after all field initializers have run.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A plain class holding only const and static members, so nothing needs an instance. Const members
/// are copied into each caller at compile time, so changing one needs the callers rebuilt, while
/// static fields are read at run time.
/// </summary>
public class GameConst {
	public const int LEVEL_GIFT_500GEM = 500;
	public const int INVINCIBLE_TIME = 3;
	public const int WEAPON_UNLOCK_CONDITION_PK_WIN_COUNT = 3; //进入pk模式后，胜利次数必须达到这个值，才能在进阶中解锁黄金组步枪的升级。
	public const int MISSION_ENDLESS_COUNT = 10; //任务中无尽，消灭敌人数量设定为10.
	public const int GUIDE_TRY_WEAPON_INDEX = 2; //新手引导体验武器的index
	
	public const int BOX_WEAPON_DAY = 2;
	public const int BOX_SUPPORT_DAY = 4;
	public const int BOX_ARMOR_DAY = 6;
	public const int PK_POINT_MAX = 7;
	public const int POWER_MAX = 10;
	public const int POWER_NORMAL_COUNT = 1;
	public const int POWER_HARD_COUNT = 2;
	public const int POWER_ELITE_COUNT = 3;
	public const int POWER_ENDLESS_COUNT = 2;
	public const int POWER_PRICE = 50;
	/// <summary>
	/// Four ascending thresholds, one for each entry of PKLevelNames and in the same order; the
	/// steps between them are 2500, 2000 and 1500.
	/// </summary>
	public const int PK_SCORE_COPPER = 0;
	public const int PK_SCORE_SILVER = 2500;
	public const int PK_SCORE_GOLD = 4500;
	public const int PK_SCORE_PLATINUM = 6000;
	/// <summary>
	/// The per-tier add values rise by 10 from copper to platinum: 20, 30, 40 and 50.
	/// </summary>
	public const int PK_ADD_SCORE_COPPER = 20;
	public const int PK_ADD_SCORE_SILVER = 30;
	public const int PK_ADD_SCORE_GOLD = 40;
	public const int PK_ADD_SCORE_PLATINUM = 50;

	/// <summary>
	/// Stored already negative, so adding it to a score lowers the score by 55, while subtracting
	/// it would raise the score.
	/// </summary>
	public const int PK_MINUS_SCORE_PLATINUM = -55;
	public const int PK_WEAPON_SCORE_INITIAL = 2000;
	public const int PK_WEAPON_SCORE_INTERVAL = 300;
	/// <summary>
	/// From the initial 0.45, twenty steps of 0.02 give 0.45 + 20 × 0.02 = 0.85, exactly
	/// PK_HIT_RATE_MAX. Float rounding can leave such a summed value slightly off 0.85.
	/// </summary>
	public const float PK_HIT_RATE_INITIAL = 0.45f;
	public const float PK_HIT_RATE_INTERVAL = 0.02f;
	public const float PK_HIT_RATE_MAX = 0.85f;
	public const float PK_REACT_TIME_INITIAL = 0.7f;
	public const float PK_REACT_TIME_INTERVAL = 0.03f;
	public const int PK_GRENADE_COUNT = 3;
	public const int PK_BLOOD_COUNT = 1;
	public const float PK_REVIVE_TIME = 3;
	/// <summary>
	/// TEXT_REVIVAL_PRICE repeats this 20 inside its literal text, so changing the price here
	/// leaves that string showing the old figure.
	/// </summary>
	public const int REVIVAL_PRICE = 20;
	public const float RAGBOLL_POWER = 1.5f;

	public const float WEAPON_SPREAD_DELAY_TIME = 0.3f;
	
	/// <summary>
	/// Three, the same count as TEXT_MAP_DIFFICULTY, SCORE_ENEMY, SCORE_HEAD_SHOT and the columns
	/// of the per-level reward tables.
	/// </summary>
	public const int DIFFCULTY_COUNT = 3;
	/// <summary>
	/// Equals the row count of mapData and the total length of chapterData's six arrays: 6 + 6 + 6
	/// + 6 + 6 + 5 = 35.
	/// </summary>
	public const int MAP_LEVEL_COUNT = 35;
	
	/// <summary>
	/// Equals the number of chapterData arrays and the number of mapUnlockStarCount entries.
	/// </summary>
	public const int MAP_AREA_COUNT = 6;
	/// <summary>
	/// Sound ids run from 0 to 4 with no gaps.
	/// </summary>
	public const int SOUND_UI_LOCK_CLOSE = 0;
	public const int SOUND_UI_LOCK_OPEN = 1;
	public const int SOUND_UI_ENTER = 2;
	public const int SOUND_UI_MISSION_COMPLETE = 3;
	public const int SOUND_UI_GET_ITEM = 4;
	
	/// <summary>
	/// The 0 and 1 suffixes here are shared with the talk strings, with TRY_WEAPON_STEP0 and
	/// TRY_WEAPON_STEP1, and with SCENE_INDEX_TRY_WEAPON0 (7) and SCENE_INDEX_TRY_WEAPON1 (11).
	/// </summary>
	public const int TRY_WEAPON_INDEX0 = 24;
	public const int TRY_WEAPON_INDEX1 = 16;
	/// <summary>
	/// The weapon named in this text is the name text of weaponData row 24, the row
	/// TRY_WEAPON_INDEX0 points at, so renaming that weapon means editing this text too.
	/// </summary>
	public const string TRY_WEAPON_START_TALK0 = "我们侦察到敌人布置了强力的狙击手，这把煌龙应该可以帮你解决问题。";
	public const string TRY_WEAPON_END_TALK0 = "感觉怎么样？现在你可以更便宜的获得这把强力武器哦。";
	public const string TRY_WEAPON_START_TALK1 = "嗨，我们刚得到了一个大家伙，你来测试一下它的威力吧。";
	public const string TRY_WEAPON_END_TALK1 = "想得到他吗？现在在打折哦。";
	/// <summary>
	/// The step values 0 and 1 are the same numbers as the suffixes of the try-weapon constants
	/// above.
	/// </summary>
	public const int TRY_WEAPON_STEP0 = 0;
	public const int TRY_WEAPON_STEP1 = 1;
	
	public const float MISSION_TIME = 20f;
	
	/// <summary>
	/// Scene indexes are not unique: 5 is both SCENE_INDEX_GUIDE_SUPPORT and SCENE_INDEX_BOSS1, and
	/// 11 is both SCENE_INDEX_BOSS2 and SCENE_INDEX_TRY_WEAPON1. A switch cannot use two constants
	/// with the same value as separate case labels, and a test against one name is also true for
	/// the other.
	/// </summary>
	public const int SCENE_INDEX_GUIDE_SNIPER = 2;
	public const int SCENE_INDEX_GUIDE_PROP = 3;
	public const int SCENE_INDEX_GUIDE_ASASSINATE = 4;
	public const int SCENE_INDEX_GUIDE_SUPPORT = 5;
	public const int SCENE_INDEX_BOSS1 = 5;
	public const int SCENE_INDEX_BOSS2 = 11;
	public const int SCENE_INDEX_TRY_WEAPON0 = 7;
	public const int SCENE_INDEX_TRY_WEAPON1 = 11;

	public const string SCENE_NAME_INIT = "Init";
	public const string SCENE_NAME_MODELS = "Models";
	public const string SCENE_NAME_MAIN = "Main";
	public const string SCENE_NAME_ENDLESS = "Endless";
	/// <summary>
	/// SCENE_NAME_OTHER holds "PK", and SCENE_NAME_GUIDE below holds the digits "10" as a string,
	/// not a number.
	/// </summary>
	public const string SCENE_NAME_OTHER = "PK";
	public const string SCENE_NAME_TANK = "Tank0";
	public const string SCENE_NAME_GUIDE = "10";

	/// <summary>
	/// Integer multipliers: a hit of 120 becomes 240 with CRITICAL_HIT_MULT and 360 with
	/// HEAD_HIT_MULT. Multiplying a float by these ints yields a float, so no rounding to whole
	/// numbers happens.
	/// </summary>
	public const int CRITICAL_HIT_MULT = 2;
	public const int HEAD_HIT_MULT = 3;
	
	public const int EXP_CARD_COUNT = 5;
	/// <summary>
	/// Equals the innermost length of upgradeParts, whose middle dimension also has three entries,
	/// matching the PART_QUALITY_ values 0 to 2.
	/// </summary>
	public const int PART_COUNT = 3;
	
	/// <summary>
	/// Ascending thresholds 19, 29 and 44, all below EQUIPMENT_LEVEL_MAX of 59; the gaps between
	/// the four values are 10, 15 and 15.
	/// </summary>
	public const int UPGRADE_LEVEL_WHITE = 19;
	public const int UPGRADE_LEVEL_GREEN = 29;
	public const int UPGRADE_LEVEL_BLUE = 44;
	
	public const int EQUIPMENT_LEVEL_MAX = 59;
	
	/// <summary>
	/// Equals the row count of giftData.
	/// </summary>
	public const int GIFT_DAY_COUNT = 30;
	
	/// <summary>
	/// Equals the column count of levelGiftData.
	/// </summary>
	public const int LEVEL_GIFT_COUNT = 6;

	public const int BULLET_VELOCITY = 100;
	public const float DAMAGE_GRENADE = 1500;
	public const float DAMAGE_SUPPORT = 5000;
	public const float DAMAGE_OILBARREL = 15000;
	
	public const int PART_QUALITY_0 = 0;
	public const int PART_QUALITY_1 = 1;
	public const int PART_QUALITY_2 = 2;
	
	public const int ANIMATION_ARM_IDLE = 0;
	public const int ANIMATION_ARM_SHOOT = 1;
	
	/// <summary>
	/// ITEM_TITLE_PART ends in an underscore, while ITEM_TITLE_EXPCARD does not.
	/// </summary>
	public const string ITEM_TITLE_EXPCARD = "Exp";
	public const string ITEM_TITLE_PART = "Part_";
	
	public const string PANEL_MAIN = "Panel_Main";
	public const string PANEL_SET = "Panel_Set";
	public const string PANEL_EQUIPMENT = "Panel_Equipment";
	public const string PANEL_SELECT_EQUIPMENT = "Panel_SelectEquipment";
	public const string PANEL_SHOP = "Panel_Shop";
	public const string PANEL_UPGRADE_LEVEL = "Panel_UpgradeLevel";
	public const string PANEL_UPGRADE_QUALITY = "Panel_UpgradeQuality";
	public const string PANEL_EXPCARDS = "Panel_ExpCards";
	public const string PANEL_MAP = "Panel_Map";
	public const string PANEL_READY = "Panel_Ready";
	public const string PANEL_RANK = "Panel_Rank";
	public const string PANEL_MISSION = "Panel_Mission";
	public const string PANEL_PK_MODE = "Panel_PK_Mode";
	public const string PANEL_PK_RANK = "Panel_PK_Rank";
	public const string PANEL_SALE = "Panel_Sale";
	
	public const string POPUP_GIFT = "Popup_Gift";
	public const string POPUP_GIFT_BAG = "Popup_GiftBag";
	public const string POPUP_CURRENCY_SHOP = "Popup_CurrencyShop";
	public const string POPUP_EQUIP = "Popup_Equip";
	public const string POPUP_REGISTER = "Popup_Register";
	public const string POPUP_RANK_REWARD = "Popup_RankReward";
	public const string POPUP_VIP = "Popup_VIP";
	public const string POPUP_VIP_BLACKBOX = "Popup_VIP_BlackBox";
	public const string POPUP_REDEEM = "Popup_Redeem";

	public const string ITEM_BOX = "Item_Box";
	public const string ITEM_REVIVE_COUNTDOWN = "Item_Revive_Countdown";
	public const string ITEM_HIT = "Item_Hit";
	public const string ITEM_EQUIPMENT_INFO = "Item_EquipmentInfo";
	public const string ITEM_EXPCARD = "Item_ExpCard";
	public const string ITEM_SHOP = "Item_Shop";
	public const string ITEM_GIFT = "Item_Gift";
	public const string ITEM_LEVEL_GIFT = "Item_LevelGift";
	/// <summary>
	/// ITEM_MAP, ITEM_BUY_PROP, ITEM_MAP_AREA and ITEM_MAP_POINT include a UI/ folder segment,
	/// while the other ITEM_ names in this block are bare names.
	/// </summary>
	public const string ITEM_MAP = "UI/Item_Map";
	public const string ITEM_BUY_PROP = "UI/Item_BuyProp";
	public const string ITEM_POINT = "Item_Point";
	public const string ITEM_KILL_COUNT = "Item_KillCount";
	public const string ITEM_HP_BAR = "Item_HPBar";
	public const string ITEM_MAP_AREA = "UI/Item_Map_Area";
	public const string ITEM_MAP_POINT = "UI/Item_Map_Point";
	public const string ITEM_CURRENCY = "Item_Currency";
	public const string ITEM_RELOADING= "Item_Reloading";
	public const string ITEM_GRENADE= "Item_Grenade";
	public const string ITEM_RANK= "Item_Rank";
	public const string ITEM_PK_RANK= "Item_PK_Rank";
	public const string ITEM_RANK_REWARD= "Item_RankReward";
	public const string ITEM_MISSION = "Item_Mission";
	public const string ITEM_MISSION_ICON = "Item_MissionIcon";
	public const string ITEM_HITVIEW = "ItemHiView";
	public const string ITEM_FINGER_POSITION = "Item_Finger(Position)";
	public const string ITEM_FINGER_SCALE = "Item_Finger(Scale)";
	public const string ITEM_HINT = "Item_Hint";
	public const string ITEM_TALK = "Item_Talk";
	public const string ITEM_BOSS_WARNING = "Item_Boss_Warning";
	public const string ITEM_SALE = "Item_Sale";
	public const string ITEM_SALE_BLACKBOX = "Item_Sale_BlackBox";
	public const string ITEM_MAIN_PANL_SALE = "Item_MainPanelSale";

	public const string MESSAGE_BUY_POWER = "Message_BuyPower";
	public const string MESSAGE_FLY = "Message_Fly";
	public const string MESSAGE_TEXT = "Message_Text";
	public const string MESSAGE_WAVE_POINT = "Message_WavePoint";
	public const string MESSAGE_ASK = "Message_Ask";
	public const string MESSAGE_REVIVAL = "Message_Revival";
	public const string MESSAGE_LEVEL_GIFT = "Message_LevelGift";
	public const string MESSAGE_LEVEL_GIFT_BLACKBOX = "Message_LevelGift_BlackBox";
	public const string MESSAGE_MISSION = "Message_Mission";
	public const string MESSAGE_HINT = "Message_Hint";
	public const string MESSAGE_SNIPER_REQUIRE = "Message_Sniper_Require";
	public const string MESSAGE_WEAPON_REQUIRE = "Message_WeaponRequire";
	public const string MESSAGE_ABOUT = "Message_About";
	public const string MESSAGE_SERVICE = "Message_Service";
	public const string MESSAGE_HELP = "Message_Help";
	public const string MESSAGE_UNLOCK = "Message_Unlock";
	public const string MESSAGE_MAP_OPEN = "Message_MapOpen";
	public const string MESSAGE_BOSS_WARNING = "Message_Boss_Warning";
	public const string MESSAGE_MAIN_PANEL_SALE = "Message_MainPanelSale";
	
	public const string SALE_INFO = "Sale_Info";
	public const string SALE_INFO_BLACKBOX = "Sale_Info_BlackBox";
	public const string SALE_GUIDE_TRY_WEAPON = "Sale_Guide_Try_Weapon";
	
	/// <summary>
	/// Each elite type is its base type plus 10, so private 0 becomes 10 and HMG 2 becomes 12.
	/// Bosses take 20 to 22, and the mission and special types take 30 to 37.
	/// </summary>
	public const int ENEMY_TYPE_PRIVATE = 0;
	public const int ENEMY_TYPE_SNIPER = 1;
	public const int ENEMY_TYPE_HMG = 2;
	public const int ENEMY_TYPE_RPG = 3;
	public const int ENEMY_TYPE_GRENADE = 4;
	public const int ENEMY_TYPE_PRIVATE_ELITE = 10;
	public const int ENEMY_TYPE_SNIPER_ELITE = 11;
	public const int ENEMY_TYPE_HMG_ELITE = 12;
	public const int ENEMY_TYPE_RPG_ELITE = 13;
	public const int ENEMY_TYPE_GRENADE_ELITE = 14;
	public const int ENEMY_TYPE_BOSS1 = 20;
	public const int ENEMY_TYPE_BOSS2 = 21;
	public const int ENEMY_TYPE_BOSS3 = 22;
	public const int ENEMY_TYPE_HMG_MISSION_MOVE = 30;
	public const int ENEMY_TYPE_PRIVATE_MISSION_PATROL = 31;
	public const int ENEMY_TYPE_PRIVATE_MISSION_STRANGER = 32;
	public const int ENEMY_TYPE_TANK_MISSION_MOVE = 33;
	public const int ENEMY_TYPE_TANK_MISSION_PATROL = 34;
	public const int ENEMY_TYPE_CAR_MISSION_MOVE = 35;
	public const int ENEMY_TYPE_INTELLIGENT = 36;
	public const int ENEMY_TYPE_BOSS3_GUIDE = 37;

	/// <summary>
	/// Every enemy name starts with Enemy followed by the matching type number, such as Enemy12 for
	/// ENEMY_TYPE_HMG_ELITE, so changing a type number needs the name changed with it.
	/// </summary>
	public const string ENEMY_NAME_PRIVATE = "Enemy0_Private";
	public const string ENEMY_NAME_SNIPER = "Enemy1_Sniper";
	public const string ENEMY_NAME_HMG = "Enemy2_HMG";
	public const string ENEMY_NAME_RPG = "Enemy3_RPG";
	public const string ENEMY_NAME_GRENADE = "Enemy4_Grenade";
	public const string ENEMY_NAME_PRITATE_ELITE = "Enemy10_Private(Elite)";
	public const string ENEMY_NAME_SNIPER_ELITE = "Enemy11_Sniper(Elite)";
	public const string ENEMY_NAME_HMG_ELITE = "Enemy12_HMG(Elite)";
	public const string ENEMY_NAME_RPG_ELITE = "Enemy13_RPG(Elite)";
	public const string ENEMY_NAME_GRENADE_ELITE = "Enemy14_Grenade(Elite)";
	public const string ENEMY_NAME_BOSS1 = "Enemy20_Boss1_ArmoredCar";
	public const string ENEMY_NAME_BOSS2 = "Enemy21_Boss2_Tank";
	public const string ENEMY_NAME_BOSS3 = "Enemy22_Boss3_FightPlane";
	public const string ENEMY_NAME_BOSS3_GUIDE = "Enemy37_Boss3_FightPlane_Guide";
	public const string ENEMY_NAME_HMG_MISSION_MOVE = "Enemy30_HMG(MissionMove)";
	public const string ENEMY_NAME_PRIVATE_MISSION_PATROL = "Enemy31_Private(MissionPatrol)";
	public const string ENEMY_NAME_PRIVATE_MISSION_STRANGER = "Enemy32_Private(MissionStranger)";
	public const string ENEMY_NAME_TANK_MISSION_MOVE = "Enemy33_Tank(MissionMove)";
	public const string ENEMY_NAME_TANK_MISSION_PATROL = "Enemy34_Tank(MissionPatrol)";
	public const string ENEMY_NAME_CAR_MISSION_MOVE = "Enemy35_Car(MissionPatrol)";
	public const string ENEMY_NAME_INTELLIGENT = "Enemy36_Intelligent";
	
	/// <summary>
	/// Tag strings must match tags defined in the Unity project, because comparing against a tag
	/// that is not defined there raises an error at run time.
	/// </summary>
	public const string TAG_PLAYER = "Player";
	public const string TAG_ENEMY = "Enemy";
	public const string TAG_BUILDING = "Building";
	public const string TAG_METAL = "Metal";
	public const string TAG_BULLET_PLAYER = "Bullet_Player";
	public const string TAG_BULLET_ENEMY = "Bullet_Enemy";
	public const string TAG_UIBG = "UIBG";
	public const string TAG_OILBARREL = "OilBarrel";
	
	/// <summary>
	/// Layer numbers are indexes from 0 to 31, not masks. A mask needs a shift: LAYER_ENEMY 17
	/// becomes 1 &lt;&lt; 17 = 131072, and LAYER_PLAYER 9 becomes 512.
	/// </summary>
	public const int LAYER_DEFAULT = 0;
	public const int LAYER_PLAYER = 9;
	public const int LAYER_ENEMY = 17;
	public const int LAYER_PLAYER_BODY = 19;
	public const int LAYER_GAME_BG = 22;
	public const int LAYER_BUTTON_SHOOT = 23;
	public const int LAYER_AUTO_AIM_COLLIDER = 24;

	public const string BULLET_RAYHIT = "Bullets/RayHit";
	public const string PATH_BULLET_ENEMY = "Bullets/Bullets_Enemies";
	public const string PATH_BULLET_PLAYER = "Bullets/Bullets_Player";
	public const string PATH_EFFECT_BLOOD = "Effects/JiaXue";
	/// <summary>
	/// Color and Vector2 are structs and cannot be const in C#, so these are static fields that any
	/// code can reassign. The first two colors use multiples of 1/256 (213/256, 52/256, 102/256),
	/// while the PK colors divide by 255.
	/// </summary>
	public static Color COLOR_CONDITION_OK = new Color(1, 0.83203125f, 0.203125f);
	public static Color COLOR_CONDITION_FAIL = new Color(0.3984375f, 0.3984375f, 0.3984375f);
	public static Color COLOR_PK_RESULT_GREEN = new Color(115f/255f, 195f/255f, 15f/255f);
	public static Color COLOR_PK_RESULT_RED = new Color(210f/255f, 10f/255f, 20f/255f);
	/// <summary>
	/// Bracketed hex in the same form as the color tags inside the TEXT_ strings, which close with
	/// [-].
	/// </summary>
	public static string COLOR_COIN = "[faab09]";
	public static string COLOR_GEM = "[22edff]";
	/// <summary>
	/// Static rather than const, so the value can be changed while the game runs.
	/// </summary>
	public static float PK_HP = 2500;

	/// <summary>
	/// Three entries each, the count of DIFFCULTY_COUNT. Every head-shot value is half the enemy
	/// value at the same index: 5 of 10, 10 of 20 and 15 of 30.
	/// </summary>
	public static int[] SCORE_ENEMY = new int[]{10, 20, 30};
	public static int[] SCORE_HEAD_SHOT = new int[]{5, 10, 15};

	/// <summary>
	/// The three boss bars share a size of 200 by 10, while the ordinary enemy bar is 90 by 7.
	/// </summary>
	public static Vector2 HP_BAR_BOSS1 = new Vector2(200f, 10f);
	public static Vector2 HP_BAR_BOSS2 = new Vector2(200f, 10f);
	public static Vector2 HP_BAR_BOSS3 = new Vector2(200f, 10f);
	public static Vector2 HP_BAR_ENEMY = new Vector2(90f, 7f);
	
	public const string PATH_EFFECT_INFRARED = "Effects/Infrared";
	public const string PATH_EFFECT_FLARE = "Effects/Flare";
	
	public const string SPECIAL_MAP_TITLE_TRY = "Title_Try";
	public const string SPECIAL_MAP_TITLE_SNIPER = "Title_Sniper";
	public const string SPECIAL_MAP_TITLE_REWARDS = "Title_Rewards";
	public const string SPECIAL_MAP_TITLE_ELITE = "Title_Elite";
	public const string SPECIAL_MAP_SIGN_TRY = "Sign_Try";
	public const string SPECIAL_MAP_SIGN_SNIPER = "Sign_Sniper";
	public const string SPECIAL_MAP_SIGN_REWARDS = "Sign_Rewards";
	public const string SPECIAL_MAP_SIGN_ELITE = "Sign_Elite";

	public const string TEXT_PK_POINT_NOT_ENOUGH = "PK点不足";
	public const string TEXT_POWER_NOT_ENOUGH = "体力不足";
	public const string TEXT_ENDLESS_MODE_UNLOCK = "无尽模式开启";
	public const string TEXT_PK_MODE_UNLOCK = "PK模式开启";
	public const string TEXT_SALE_BOX = "宝箱";
	public const string TEXT_EQUIPMENT_UNLOCK = "解锁装备";
	public const string TEXT_EQUIPMENT_GOT = "获得装备";
	public const string TEXT_UNKNOWN = "未知";
	public const string TEXT_BUY = "购买";
	public const string TEXT_RMB_UNIT = "元";
	public const string TEXT_SALE_TITLE0 = "满级";
	public const string TEXT_SALE_TITLE1 = "特卖";
	public const string TEXT_MESSAGE_NO_EXPCARD = "缺少道具“经验牌”";
	public const string TEXT_ENDLESS_CLOSE = "暂未开放";
	public const string TEXT_MAP_TITLE = "关卡";
	public const string TEXT_MESSAGE_WAVE0 = "第";
	public const string TEXT_MESSAGE_WAVE1 = "波敌人";
	/// <summary>
	/// Texts with {n} markers are format strings for string.Format. Every marker number needs a
	/// matching argument, or formatting throws a FormatException.
	/// </summary>
	public const string TEXT_MAP_INDEX = "第{0}章";
	public const string TEXT_COIN = "金币";
	public const string TEXT_GEM = "钻石";
	public const string TEXT_LACK = "不足";
	public const string TEXT_GO_CURRENCY_SHOP = "不足,前往充值商店,以获得更多.";
	public const string TEXT_PROP_NOT_ENOUGH = "该道具已耗尽,立刻获取!";
	public const string TEXT_BUY_GET = "购买获得: ";
	public const string TEXT_REVIVAL = "受到致命伤害,是否立刻治疗?";
	public const string TEXT_REVIVAL_PRICE = "花费: 20钻石";
	public const string TEXT_REVIVAL_GET = "治疗同时获得: ";
	public const string TEXT_ACCEPT = "确定";
	public const string TEXT_CANCEL = "取消";
	public const string TEXT_CURE = "治疗";
	public const string TEXT_ABANDON = "放弃";
	public const string TEXT_TRY_WEAPON = "我们的实验室制作了一种超级武器,希望你能在任务中实验它的性能";
	public const string TEXT_BUY_TRY_WEAPON = "这武器实在太棒了,想不想把它留下?";
	public const string TEXT_GET = "获得: ";
	public const string TEXT_NAME_INVALID = "名字无效";
	public const string TEXT_REDEEM_INVALID = "无效兑换码";
	public const string TEXT_ASK_EXIT_GAME = "是否退出当前游戏";
	public const string TEXT_SNIPER_LEVEL = "目标狙击";
	
	public const string TEXT_BACK = "返回";
	public const string TEXT_EXIT = "退出";
	public const string TEXT_SNIPER_LEVEL_CONDITION = "消灭所有带骷髅的敌人，你只有1次攻击机会！";
	public const string TEXT_FAIL_REASON_GENERAL = "失败原因：角色阵亡";
	public const string TEXT_FAIL_REASON_SNIPER = "失败原因：未能击败全部目标";
	public const string TEXT_FAIL_REASON_SNIPER1 = "未能击败全部目标";
	/// <summary>
	/// The parts are joined at compile time into one const. Each part ends with \n, so the whole
	/// text ends with a trailing line break.
	/// </summary>
	public const string TEXT_ABOUT = "游戏名称：战地枪神\n" +
			"游戏类型：射击\n" +
			"开发商：示例科技有限公司\n" +
			"代理商：样本信息有限公司\n" +
			"客服电话：400-000-0000\n" +
			"客服邮箱：service@support.example\n" +
			"版本号：1.0.5\n";
	public const string TEXT_TARGET_SNIPER = "消灭所有带有骷髅标记的敌人，你只有1次攻击机会";
	public const string TEXT_TARGET_GENERAL = "消灭所有敌人过关";
	/// <summary>
	/// Takes two arguments, {0} and {1}; the color tag opened before the armor part closes at the
	/// [-] after {1}.
	/// </summary>
	public const string TEXT_FIRE_RECOMMEND = "推荐: 火力{0} + [e1b40a]护甲{1}[-]";
	public const string TEXT_POWER_USE = "[9ab7c8]消耗体力: [-]{0}";
	/// <summary>
	/// Needs four arguments. {0} and {1} are the values, while {2} and {3} stand just before them
	/// and are each closed by [-], so they take opening color tags. For example, 800, 300,
	/// "[ff0000]" and "[00ff00]" give "当前: [ff0000]火力800[-] + [00ff00]护甲300[-]".
	/// </summary>
	public const string TEXT_FIRE_SELF = "当前: {2}火力{0}[-] + {3}护甲{1}[-]";
	public const string TEXT_DIF_NORMAL = "[50d719]普通模式";
	public const string TEXT_DIF_HARD = "[f05005]困难模式";
	public const string TEXT_DIF_ELITE = "[f00505]精英模式";
	public const string TEXT_LEVEL_LOCKED = "当前关卡未解锁";
	public const string TEXT_MAP_OPEN = "第{0}章{1}[-]开启";
	public const string TEXT_UNLOCK_INFO = "完成第{0}章{1}[-]解锁";

	/// <summary>
	/// Takes three arguments in the order {0}-{1}{2}; TEXT_MAP_MISSION_INFO also needs three.
	/// </summary>
	public const string TEXT_MAP_MISSION_TITLE = "凯旋{0}-{1}{2}";
	public const string TEXT_MAP_MISSION_INFO = "在{0}模式下，完成关卡{1}-{2}";
	public const string TEXT_ENDLESS_MISSION_TITLE = "坚守阵地{0}";
	public const string TEXT_ENDLESS_MISSION_INFO = "击败{0}波敌人";
	
	public const string TEXT_MISSION_PANEL_TITLE_TODAY = "每日任务";
	public const string TEXT_MISSION_PANEL_TITLE_MAP = "主线任务";
	public const string TEXT_MISSION_PANEL_TITLE_ENDLESS = "无尽任务";

	public const string TEXT_LOCK_ENDLESS = "无尽模式未解锁";
	public const string TEXT_LOCK_PK = "PK模式未解锁";
	
	public const string TEXT_MIANZE = "免责声明：";
	public const string TEXT_SALE_SUPPLY = "每日只可购买一次";

	public const string TEXT_ONE_KEY_MAX_BLACKBOX = "一键满级";
	public const string TEXT_ONE_KEY_MAX = "一键满级  30元";
	public const string TEXT_GIFT_GET = "获取全部签到奖励";
	public const string TEXT_GIFT_GET_BLACKBOX = "领取全部签到奖励";

	/// <summary>
	/// Three names in the same order as TEXT_DIF_NORMAL, TEXT_DIF_HARD and TEXT_DIF_ELITE.
	/// </summary>
	public static string[] TEXT_MAP_DIFFICULTY = new string[]{"普通", "困难", "精英"};
	/// <summary>
	/// Twenty tips. The field is not readonly, so both the array reference and its elements can be
	/// changed at run time.
	/// </summary>
	public static string[] TEXT_TIPS = new string[]{
		"升级武器能让你更轻松的完成关卡。",
		"多名敌人很难应对？用一颗手雷解决他们！",
		"不要吝啬医疗包，活着才能取胜。",
		"优先干掉那些狙击手。",
		"金币钻石不够用？我们这里有折扣哦。",
		"重机枪威力巨大，弹药充足，但是换弹时间较长。",
		"使用狙击枪时，记得打头。",
		"援护的效果绝对会让你满意的，轰隆~！",
		"战斗变得非常吃力时，换一把新家伙吧。",
		"护甲非常有用，不要忘了他的存在。",
		"VIP不仅仅能获得更大的收益，更重要的是帅啊~！",
		"及时领取任务奖励，毕竟白给的钱谁不要呢。",
		"合理控制你的弹药，能大大提高过关效率。",
		"没有一发援护解决不了的事情，如果有，那就再来一发。",
		"首领打不过怎么办？重机枪也许能帮你搞定。",
		"把经验牌留给你最好的武器。",
		"狙击关卡往往需要多一些耐心，多一点观察。",
		"狙击关卡必须同时消灭所有目标才能过关。",
		"只有进阶之后才能继续升级装备。",
		"礼包绝对是你购买的第一选择，他真的很超值。"
	};
	
	/// <summary>
	/// Three names, the same length as each row of expCardData. levelGiftData row 2 repeats the
	/// middle name as a literal.
	/// </summary>
	public static string[] expCardName = new string[]{
		"经验牌(小)",
		"经验牌(中)",
		"经验牌(大)"
	};
	
	/// <summary>
	/// Seven plain identifiers. SaleType.HanBingShaShou in mainPanelSales has the same spelling as
	/// the third entry.
	/// </summary>
	public static string[] saleData = new string[]{
		"XinBingTeZhan",
		"JuDuFengWang",
		"HanBingShaShou",
		"KuangBaoShaShou",
		"BingHuoZhanShen",
		"WuQingShaLu",
		"SiWangShiZhe"
	};

	/// <summary>
	/// Thirty rows of {code, amount}, both stored as strings. The code column repeats 2, 0, 3, 4, 1
	/// every five rows. For row i, each amount is a per-code base times i / 5 + 1, with bases 1,
	/// 2000, 1, 1 and 50 for codes 2, 0, 3, 4 and 1. Example: row 12 is at position 2 of cycle 2,
	/// so it holds code 3 with amount 1 × 3 = 3.
	/// </summary>
	public static string[,] giftData = new string[,]{
		{2.ToString(), "1"}, //武器奖励信息
		{0.ToString(), "2000"}, //道具奖励信息
		{3.ToString(), "1"}, //支援奖励信息
		{4.ToString(), "1"}, //急救包奖励信息
		{1.ToString(), "50"}, //金币奖励信息
		{2.ToString(), "2"}, //武器奖励信息
		{0.ToString(), "4000"}, //道具奖励信息
		{3.ToString(), "2"}, //支援奖励信息
		{4.ToString(), "2"}, //急救包奖励信息
		{1.ToString(), "100"}, //金币奖励信息
		{2.ToString(), "3"}, //武器奖励信息
		{0.ToString(), "6000"}, //道具奖励信息
		{3.ToString(), "3"}, //支援奖励信息
		{4.ToString(), "3"}, //急救包奖励信息
		{1.ToString(), "150"}, //金币奖励信息
		{2.ToString(), "4"}, //武器奖励信息
		{0.ToString(), "8000"}, //道具奖励信息
		{3.ToString(), "4"}, //支援奖励信息
		{4.ToString(), "4"}, //急救包奖励信息
		{1.ToString(), "200"}, //金币奖励信息
		{2.ToString(), "5"}, //武器奖励信息
		{0.ToString(), "10000"}, //道具奖励信息
		{3.ToString(), "5"}, //支援奖励信息
		{4.ToString(), "5"}, //急救包奖励信息
		{1.ToString(), "250"}, //金币奖励信息
		{2.ToString(), "6"}, //武器奖励信息
		{0.ToString(), "12000"}, //道具奖励信息
		{3.ToString(), "6"}, //支援奖励信息
		{4.ToString(), "6"}, //急救包奖励信息
		{1.ToString(), "300"} //金币奖励信息
	};

	/// <summary>
	/// Four rows of six columns; row 3 stays null until the static constructor fills it. Row 0
	/// rises to exactly 1, so the gaps between neighbours are 0.95 for column 0 and 0.01 for each
	/// other column, and its cells must be parsed to float. Row 2 reuses TEXT_COIN and TEXT_GEM, so
	/// editing those texts changes this table too.
	/// </summary>
	public static string[,] levelGiftData = new string[,]{
		{"0.95", "0.96", "0.97", "0.98", "0.99", "1"}, //概率组
		{"60", 2.ToString(), 1.ToString(), 1.ToString(), 1.ToString(), 40.ToString()}, //数量
		{TEXT_COIN, "经验牌(中)", "手雷", "急救包", "援护", TEXT_GEM}, //项目
		{null, null, null, null, null, null}
	};
	/// <summary>
	/// Runs once, after every static field initializer in the class (including those written below
	/// it) and before the first use of a static field. Reading a const does not trigger it, because
	/// consts are compiled into the reader.
	/// </summary>
	static GameConst()
	{
		levelGiftData[3, 0] = 0.ToString();
		levelGiftData[3, 1] = 3.ToString();
		levelGiftData[3, 2] = 5.ToString();
		levelGiftData[3, 3] = 6.ToString();
		levelGiftData[3, 4] = 7.ToString();
		levelGiftData[3, 5] = 1.ToString();
	}

	/// <summary>
	/// These two values are weaponData row numbers. weaponData rows have ten columns: id, a 0, 1 or
	/// 2 code, name, resource name, price, currency enum name, a number, a 0, a source text and a
	/// grade letter. Rows with price 0 are exactly the rows whose source text is not a 正常出售 line.
	/// </summary>
	public static int[] saleHighWeapon = new int[]{5, 22};
	/// <summary>
	/// Row index equals the value in column 0, 0 to 24. TRY_WEAPON_INDEX0 (24), TRY_WEAPON_INDEX1
	/// (16), GUIDE_TRY_WEAPON_INDEX (2) and saleHighWeapon (5, 22) all point at rows here, so
	/// reordering rows moves them.
	/// </summary>
	public static string[,] weaponData = new string[,]{
		{0.ToString(), 0.ToString(), "M4", "Gun0_M4", 0.ToString(), UnitType.Gem.ToString(), 25.ToString(), 0.ToString(), "初始拥有", "C"},
		{1.ToString(), 0.ToString(), "AK47", "Gun1_AK47", 800.ToString(), UnitType.Gem.ToString(), 30.ToString(), 0.ToString(), "正常出售", "C"},
		{2.ToString(), 0.ToString(), "暴风", "Gun2_BaoFeng", 1000.ToString(), UnitType.Gem.ToString(), 35.ToString(), 0.ToString(), "正常出售", "B"},
		{3.ToString(), 0.ToString(), "黄金M4", "Gun3_M4Gold", 0.ToString(), UnitType.Gem.ToString(), 30.ToString(), 0.ToString(), "[576572]每日登陆 第三日赠送", "B"},
		{4.ToString(), 1.ToString(), "死神", "Gun4_SiShen", 2250.ToString(), UnitType.Gem.ToString(), 56.ToString(), 0.ToString(), "正常出售 25元礼包中包含", "B"},
		{5.ToString(), 1.ToString(), "子弹风暴", "Gun5_ZiDanFengBao", 0.ToString(), UnitType.Gem.ToString(), 50.ToString(), 0.ToString(), "[576572]连续5日获得3场胜利", "C"},
		{6.ToString(), 1.ToString(), "狂暴", "Gun6_KuangBao", 0.ToString(), UnitType.Gem.ToString(), 56.ToString(), 0.ToString(), "[576572]获得163星获得", "B"},
		{7.ToString(), 0.ToString(), "M16", "Gun7_M16", 1840.ToString(), UnitType.Gem.ToString(), 30.ToString(), 0.ToString(), "正常出售", "B"},
		{8.ToString(), 0.ToString(), "毒蜂", "Gun8_DuFeng", 2000.ToString(), UnitType.Gem.ToString(), 30.ToString(), 0.ToString(), "正常出售", "B"},
		{9.ToString(), 0.ToString(), "毁灭者", "Gun9_HuiMieZhe", 1600.ToString(), UnitType.Gem.ToString(), 32.ToString(), 0.ToString(), "正常出售", "A"},
		{10.ToString(), 1.ToString(), "血狮", "Gun10_XueShi", 3080.ToString(), UnitType.Gem.ToString(), 60.ToString(), 0.ToString(), "正常出售", "C"},
		{11.ToString(), 1.ToString(), "X90", "Gun11_X90", 3150.ToString(), UnitType.Gem.ToString(), 72.ToString(), 0.ToString(), "正常出售", "A"},
		{12.ToString(), 0.ToString(), "杀戮之手", "Gun12_ShaLuZhiShou", 0.ToString(), UnitType.Gem.ToString(), 30.ToString(), 0.ToString(), "[576572]获得188星获得", "A"},
		{13.ToString(), 1.ToString(), "沙漠之王", "Gun13_ShaMoZhiWang", 0.ToString(), UnitType.Gem.ToString(), 68.ToString(), 0.ToString(), "[576572]PVP模式达到黄金组获得", "A"},
		{14.ToString(), 0.ToString(), "猎鹰", "Gun14_LieYing", 0.ToString(), UnitType.Gem.ToString(), 34.ToString(), 0.ToString(), "[576572]无尽模式达到35波获得", "A"},
		{15.ToString(), 0.ToString(), "火舌", "Gun15_HuoShe", 4200.ToString(), UnitType.Gem.ToString(), 32.ToString(), 0.ToString(), "正常出售", "S"},
		{16.ToString(), 1.ToString(), "巨人之怒", "Gun16_JuRenZhiNu", 6350.ToString(), UnitType.Gem.ToString(), 80.ToString(), 0.ToString(), "正常出售", "A"},
		{17.ToString(), 1.ToString(), "死亡之轮", "Gun17_SiWangZhiLun", 6500.ToString(), UnitType.Gem.ToString(), 200.ToString(), 0.ToString(), "正常出售", "S"},
		{18.ToString(), 0.ToString(), "眼镜蛇", "Gun18_YanJingShe", 0.ToString(), UnitType.Gem.ToString(), 32.ToString(), 0.ToString(), "[576572]无尽模式达到50波获得", "S"},
		{19.ToString(), 1.ToString(), "泰坦", "Gun19_TaiTan", 0.ToString(), UnitType.Gem.ToString(), 96.ToString(), 0.ToString(), "[576572]PVP模式达到白金组获得", "S"},
		{20.ToString(), 2.ToString(), "鹰眼", "Gun20_YingYan", 0.ToString(), UnitType.Gem.ToString(), 1.ToString(), 0.ToString(), "初始拥有", "C"},
		{21.ToString(), 2.ToString(), "暗杀者", "Gun21_AnShaZhe", 1500.ToString(), UnitType.Gem.ToString(), 1.ToString(), 0.ToString(), "正常出售", "B"},
		{22.ToString(), 2.ToString(), "神射手", "Gun22_ShenSheShou", 2250.ToString(), UnitType.Gem.ToString(), 9.ToString(), 0.ToString(), "正常出售 25元礼包中包含", "A"},
		{23.ToString(), 2.ToString(), "死光", "Gun23_SiGuang", 4200.ToString(), UnitType.Gem.ToString(), 5.ToString(), 0.ToString(), "正常出售", "A"},
		{24.ToString(), 2.ToString(), "煌龙", "Gun24_HuangLong", 6250.ToString(), UnitType.Gem.ToString(), 1.ToString(), 0.ToString(), "正常出售", "S"},
	};

	/// <summary>
	/// Seven columns and no id column, unlike weaponData: name, resource name, price, currency enum
	/// name, a 0, source text and grade letter. Here the grades rise with price: 0, 0, 1200, 2050
	/// and 3550 carry C, C, B, A and S.
	/// </summary>
	public static string[,] armorData = new string[,]{
		{"普通防弹衣", "Armor0_PuTong", 0.ToString(), UnitType.Gem.ToString(), 0.ToString(), "初始拥有", "C"},
		{"警用防弹衣", "Armor1_JingYong", 0.ToString(), UnitType.Gem.ToString(), 0.ToString(), "[576572]每日登陆第七日赠送", "C"},
		{"军用防弹衣", "Armor2_JunYong", 1200.ToString(), UnitType.Gem.ToString(), 0.ToString(), "正常出售", "B"},
		{"加固防弹衣", "Armor3_JiaGu", 2050.ToString(), UnitType.Gem.ToString(), 0.ToString(), "正常出售", "A"},
		{"复合防弹衣", "Armor4_FuHe", 3550.ToString(), UnitType.Gem.ToString(), 0.ToString(), "正常出售", "S"},
	};

	/// <summary>
	/// Row order is blood, support, grenade. Column 0 of buyPropData uses these row numbers (0
	/// blood, 1 support, 2 grenade), matching its resource names. Its single-item prices (115, 275,
	/// 115) equal column 3 here. Its bundles cost less per item: 5 grenades for 500 instead of 575,
	/// and 3 supports for 800 instead of 825.
	/// </summary>
	public static string[,] props = new string[,]{
		{
			"急救包", "Prop_Blood", "战地急救包，可恢复50%生命值。", 115.ToString(), 50.ToString(), 
			UnitType.Gem.ToString(), 20.ToString()
		},
		{
			"援护", "Prop_Support", "远程导弹援护攻击，可同时消灭大批敌人。", 275.ToString(), 0.ToString(), 
			UnitType.Gem.ToString(), 40.ToString()
		},
		{
			"手雷", "Prop_Grenade", "标准军用手雷，可有效消灭多名敌人。", 115.ToString(), 0.ToString(), 
			UnitType.Gem.ToString(), 20.ToString()
		},
	};

	/// <summary>
	/// Column 2 is 0 for the first five rows and 1 for the last five. Both halves use the same five
	/// column-1 values (600, 1800, 3000, 12800, 32800) in the same order.
	/// </summary>
	public static string[,] currencyData = new string[,]{
		{10000.ToString(), 600.ToString(), 0.ToString()}, //金币充值数据
		{42000.ToString(), 1800.ToString(), 0.ToString()},
		{80000.ToString(), 3000.ToString(), 0.ToString()},
		{350000.ToString(), 12800.ToString(), 0.ToString()},
		{600000.ToString(), 32800.ToString(), 0.ToString()},
		{100.ToString(), 600.ToString(), 1.ToString()}, //钻石充值数据
		{345.ToString(), 1800.ToString(), 1.ToString()},
		{720.ToString(), 3000.ToString(), 1.ToString()},
		{3600.ToString(), 12800.ToString(), 1.ToString()},
		{9800.ToString(), 32800.ToString(), 1.ToString()},
	};
	
	/// <summary>
	/// Chapter k lists mapData rows 6k to 6k + 5, except the last chapter, which holds five rows,
	/// 30 to 34. Since the ids are consecutive, row r lies in chapter r / 6 at position r % 6: row
	/// 20 gives chapter 3, position 2, and chapterData[3][2] is 20. In every mapData row, the three
	/// values in columns 4 to 6 rise from left to right, and columns 7 to 9 never fall.
	/// </summary>
	public static int[][] chapterData = new int[][]{
		new int[]{0,1,2,3,4,5},
		new int[]{6,7,8,9,10,11},
		new int[]{12,13,14,15,16,17},
		new int[]{18, 19, 20, 21, 22, 23},
		new int[]{24, 25,26,27,28,29},
		new int[]{30, 31,32,33,34}
	};
	/// <summary>
	/// Thirty-five rows, matching MAP_LEVEL_COUNT, and addressed through chapterData.
	/// </summary>
	public static string[,] mapData = new string[,] {
		{"重返城市", 0.ToString(), "01", "MapData1", 1800.ToString(), 4000.ToString(), 8000.ToString(), 100.ToString(), 375.ToString(), 750.ToString()},
		{"突袭", 0.ToString(), "02", "MapData2", 1820.ToString(), 4000.ToString(), 8050.ToString(), 100.ToString(), 375.ToString(), 750.ToString()},
		{"战地", 0.ToString(), "03", "MapData3", 1840.ToString(), 4000.ToString(), 8050.ToString(), 115.ToString(), 390.ToString(), 780.ToString()},
		{"狙击", 2.ToString(), "Mission0", "MapData3(mission)", 5000.ToString(), 7000.ToString(), 14000.ToString(), 115.ToString(), 115.ToString(), 230.ToString()},
		{"火力掩护", 0.ToString(), "04", "MapData4", 1880.ToString(), 4250.ToString(), 8500.ToString(), 110.ToString(), 405.ToString(), 810.ToString()},
		{"激战废墟", 4.ToString(), "05", "MapData5", 1900.ToString(), 4300.ToString(), 8600.ToString(), 150.ToString(), 425.ToString(), 850.ToString()},
		{"压制", 1.ToString(), "06", "MapData6", 2300.ToString(), 4350.ToString(), 8700.ToString(), 160.ToString(), 440.ToString(), 900.ToString()},
		{"突破口", 0.ToString(), "07", "MapData7", 2300.ToString(), 4400.ToString(), 8800.ToString(), 180.ToString(), 450.ToString(), 900.ToString()},
		{"大爆炸", 2.ToString(), "Mission1", "MapData7(mission)", 5200.ToString(), 7500.ToString(), 15000.ToString(), 180.ToString(), 180.ToString(), 360.ToString()},
		{"侧翼打击", 0.ToString(), "08", "MapData8", 2400.ToString(), 4500.ToString(), 9000.ToString(), 180.ToString(), 485.ToString(), 970.ToString()},
		{"重火力", 1.ToString(), "09", "MapData9", 2450.ToString(), 4500.ToString(), 9000.ToString(), 180.ToString(), 485.ToString(), 970.ToString()},
		{"钢铁巨兽", 4.ToString(), "10", "MapData10", 2500.ToString(), 4750.ToString(), 9500.ToString(), 200.ToString(), 500.ToString(), 1000.ToString()},
		{"硝烟", 0.ToString(), "11", "MapData11", 2550.ToString(), 4750.ToString(), 9500.ToString(), 215.ToString(), 500.ToString(), 1058.ToString()},
		{"重重包围", 0.ToString(), "12", "MapData12", 3150.ToString(), 4750.ToString(), 9565.ToString(), 215.ToString(), 500.ToString(), 1076.ToString()},
		{"血战", 0.ToString(), "13", "MapData13", 2600.ToString(), 4800.ToString(), 9602.ToString(), 220.ToString(), 520.ToString(), 1054.ToString()},
		{"远程狙击", 2.ToString(), "Mission2", "MapData13(mission)", 5500.ToString(), 8250.ToString(), 16500.ToString(), 220.ToString(), 500.ToString(), 525.ToString()},
		{"破坏", 0.ToString(), "14", "MapData14", 2650.ToString(), 4850.ToString(), 9710.ToString(), 225.ToString(), 524.ToString(), 1100.ToString()},
		{"空中危机", 4.ToString(), "15", "MapData15", 2700.ToString(), 5000.ToString(), 10002.ToString(), 230.ToString(), 650.ToString(), 1300.ToString()},
		{"险情", 0.ToString(), "05", "MapData16", 4018.ToString(), 5220.ToString(), 6750.ToString(), 425.ToString(), 675.ToString(), 1350.ToString()},
		{"斩首行动", 2.ToString(), "05", "MapData16(mission)", 10700.ToString(), 13975.ToString(), 18160.ToString(), 615.ToString(), 980.ToString(), 1900.ToString()},
		{"致命攻击", 0.ToString(), "06", "MapData17", 4150.ToString(), 5390.ToString(), 7050.ToString(), 450.ToString(), 722.ToString(), 1520.ToString()},
		{"强行突破", 0.ToString(), "Mission2", "MapData18", 4270.ToString(), 5555.ToString(), 7200.ToString(), 480.ToString(), 760.ToString(), 1560.ToString()},
		{"前线激战", 0.ToString(), "07", "MapData19", 4412.ToString(), 5764.ToString(), 7415.ToString(), 480.ToString(), 760.ToString(), 1590.ToString()},
		{"大型敌人", 4.ToString(), "05", "MapData20", 4625.ToString(), 6030.ToString(), 7800.ToString(), 520.ToString(), 835.ToString(), 1650.ToString()},
		{"围攻", 0.ToString(), "03", "MapData21", 5560.ToString(), 7228.ToString(), 9340.ToString(), 765.ToString(), 1235.ToString(), 2452.ToString()},
		{"转折点", 0.ToString(), "06", "MapData22", 5950.ToString(), 7735.ToString(), 10025.ToString(), 790.ToString(), 1260.ToString(), 2525.ToString()},
		{"猛攻", 0.ToString(), "09", "MapData23", 6040.ToString(), 7852.ToString(), 10212.ToString(), 825.ToString(), 1335.ToString(), 2656.ToString()},
		{"毫不留情", 0.ToString(), "08", "MapData24", 6250.ToString(), 8125.ToString(), 10500.ToString(), 875.ToString(), 1440.ToString(), 2804.ToString()},
		{"一击毙命", 2.ToString(), "04", "MapData24(mission)", 23500.ToString(), 30550.ToString(), 39625.ToString(), 800.ToString(), 1200.ToString(), 2560.ToString()},
		{"重炮", 4.ToString(), "10", "MapData25", 6514.ToString(), 8460.ToString(), 11096.ToString(), 930.ToString(), 1480.ToString(), 2970.ToString()},
		{"深入都市", 0.ToString(), "14", "MapData26", 6750.ToString(), 8750.ToString(), 11425.ToString(), 900.ToString(), 1475.ToString(), 2880.ToString()},
		{"势不可挡", 0.ToString(), "04", "MapData27", 7012.ToString(), 9100.ToString(), 11850.ToString(), 1025.ToString(), 1600.ToString(), 3220.ToString()},
		{"无情打击", 0.ToString(), "13", "MapData28", 7480.ToString(), 9720.ToString(), 12230.ToString(), 1250.ToString(), 2050.ToString(), 3550.ToString()},
		{"残余势力", 0.ToString(), "12", "MapData29", 7750.ToString(), 10015.ToString(), 13065.ToString(), 1475.ToString(), 2355.ToString(), 3700.ToString()},
		{"最终一战", 4.ToString(), "15", "MapData30", 8250.ToString(), 10725.ToString(), 13940.ToString(), 2000.ToString(), 3200.ToString(), 4000.ToString()}
	};
	
	/// <summary>
	/// Six ascending star totals, one per chapterData array, starting at 0. The gaps between them
	/// are 25, 45, 65, 65 and 70.
	/// </summary>
	public static int[] mapUnlockStarCount = new int[] { 0, 25, 70, 135, 200, 270 };

	/// <summary>
	/// Two rows of three, where every value in row 1 is one tenth of the value above it: 1000 to
	/// 100, 2000 to 200 and 5000 to 500.
	/// </summary>
	public static int[][] expCardData = new int[][] {
		new int[] {1000, 2000, 5000}, //数值
		new int[] {100, 200, 500} //钻石数值
	};
	/// <summary>
	/// Thirty-six rows of three, one more than MAP_LEVEL_COUNT, with row 0 all zeros;
	/// levelCoinReward and levelFirst3StarsGemReward have the same shape. The other all-zero rows,
	/// 4, 9, 16, 20 and 29, sit one past the mapData rows whose column 1 is 2 (3, 8, 15, 19 and
	/// 28), so the two tables line up with an offset of one.
	/// </summary>
	public static int[,] expCardRewards = new int[,]{
		{0, 0, 0},
		{1, 2, 1},
		{2, 2, 1},
		{2, 2, 1},
		{0, 0, 0},
		{2, 2, 1},
		{3, 3, 2},
		{2, 2, 1},
		{2, 2, 1},
		{0, 0, 0},
		{2, 2, 1},
		{2, 2, 1},
		{3, 3, 2},
		{3, 3, 2},
		{3, 3, 2},
		{3, 3, 2},
		{0, 0, 0},
		{3, 3, 2},
		{5, 4, 3},
		{4, 3, 3},
		{0, 0, 0},
		{4, 3, 3},
		{4, 3, 3},
		{4, 3, 3},
		{5, 4, 4},
		{5, 4, 3},
		{5, 4, 3},
		{5, 4, 3},
		{5, 4, 3},
		{0, 0, 0},
		{8, 5, 4},
		{5, 4, 3},
		{5, 4, 3},
		{5, 4, 3},
		{5, 4, 3},
		{10, 7, 5}
	};

	/// <summary>
	/// The first index picks one of three blocks, the second one of three rows matching
	/// PART_QUALITY_0 to PART_QUALITY_2, and the third one of PART_COUNT names.
	/// </summary>
	public static string[,,] upgradeParts = new string[,,]{
		{
			{"金属枪管", "金属枪身", "金属弹夹"},
			{"强化枪管", "强化枪身", "强化弹夹"},
			{"合金枪管", "合金枪身", "合金弹夹"}
		}, {
			{"优质头盔", "优质军服", "优质军靴"},
			{"强化头盔", "强化军服", "强化军靴"},
			{"特制头盔", "特制军服", "特制军靴"}
		}, {
			{"铜质肩章", "铜质勋章", "铜质臂章"},
			{"银质肩章", "银质勋章", "银质臂章"},
			{"金质肩章", "金质勋章", "金质臂章"}
		}
	};
	
	/// <summary>
	/// Same 36-row shape as expCardRewards, with row 0 zero. Many rows stand at 1 : 1.5 : 2.5, as
	/// in 200, 300, 500 and 2550, 3825, 6375, while some, such as 180, 260, 440, do not follow that
	/// ratio exactly.
	/// </summary>
	public static int[,] levelCoinReward = new int[,]{
		{0, 0, 0},
		{200, 300, 500},
		{200, 300, 500},
		{200, 300, 500},
		{100, 150, 250},
		{200, 300, 500},
		{500, 750, 1250},
		{350, 525, 875},
		{350, 525, 875},
		{180, 260, 440},
		{350, 525, 875},
		{350, 525, 875},
		{800, 1200, 2000},
		{500, 750, 1250},
		{500, 750, 1250},
		{500, 750, 1250},
		{250, 380, 630},
		{500, 750, 1250},
		{1250, 1875, 3125},
		{750, 1125, 1875},
		{380, 570, 950},
		{750, 1125, 1875},
		{750, 1125, 1875},
		{750, 1125, 1875},
		{1700, 2550, 4250},
		{850, 1275, 2125},
		{850, 1275, 2125},
		{850, 1275, 2125},
		{850, 1275, 2125},
		{430, 650, 1100},
		{2000, 3000, 5000},
		{1050, 1575, 2625},
		{1050, 1575, 2625},
		{1050, 1575, 2625},
		{1050, 1575, 2625},
		{2550, 3825, 6375}
	};
	/// <summary>
	/// Column 0 is non-zero only in rows 6, 12, 18, 24, 30 and 35. These sit one past the mapData
	/// rows whose column 1 is 4 (5, 11, 17, 23, 29 and 34), the same offset of one seen in
	/// expCardRewards.
	/// </summary>
	public static int[,] levelFirst3StarsGemReward = new int[,]{
		{0, 0, 0},
		{0, 2, 4},
		{0, 2, 4},
		{0, 2, 4},
		{0, 2, 4},
		{0, 2, 4},
		{2, 5, 7},
		{0, 2, 4},
		{0, 2, 4},
		{0, 2, 4},
		{0, 2, 4},
		{0, 2, 4},
		{2, 5, 7},
		{0, 2, 4},
		{0, 2, 4},
		{0, 2, 4},
		{0, 2, 4},
		{0, 2, 4},
		{5, 5, 7},
		{0, 3, 5},
		{0, 3, 5},
		{0, 3, 5},
		{0, 3, 5},
		{0, 3, 5},
		{5, 8, 10},
		{0, 3, 5},
		{0, 3, 5},
		{0, 3, 5},
		{0, 3, 5},
		{0, 3, 5},
		{10, 8, 10},
		{0, 2, 5},
		{0, 2, 5},
		{0, 2, 5},
		{0, 2, 5},
		{10, 15, 20}
	};
	/// <summary>
	/// Fifteen jagged rows, each with the same length as the matching row of missionInfo;
	/// missionTitle and missionReward also have fifteen entries. The numbers inside each
	/// missionInfo text repeat these targets, such as 10, 15, 25 and 50 in row 9, so changing a
	/// target needs the text changed too.
	/// </summary>
	public static int[][] missionTargetCount = new int[][]{
		new int[]{1, 2, 3},
		new int[]{10, 20, 30, 40, 50},
		new int[]{1},
		new int[]{1},
		new int[]{1},
		new int[]{1, 3, 5},
		new int[]{1, 3, 5},
		new int[]{1, 3, 5},
		new int[]{1},
		new int[]{10, 15, 25, 50},
		new int[]{3, 5, 10},
		new int[]{1},
		new int[]{1, 3, 5},
		new int[]{1, 3, 5},
		new int[]{1}
	};
	public static string[][] missionInfo = new string[][]{
		new string[]{"在关卡模式获得1次胜利", "在关卡模式获得2次胜利", "在关卡模式获得3次胜利"},
		new string[]{"在生存模式消灭10名敌人", "在生存模式消灭20名敌人", "在生存模式消灭30名敌人", "在生存模式消灭40名敌人", "在生存模式消灭50名敌人"},
		new string[]{"进行1次武器升级"},
		new string[]{"进行1次护甲升级"},
		new string[]{"购买1次宝石"},
		new string[]{"获得1个手雷", "获得3个手雷", "获得5个手雷"},
		new string[]{"获得1个医疗包", "获得3个医疗包", "获得5个医疗包"},
		new string[]{"获得1个援护", "获得3个援护", "获得5个援护"},
		new string[]{"获得1把新武器"},
		new string[]{"完成暴击10次", "完成暴击15次", "完成暴击25次", "完成暴击50次"},
		new string[]{"使用手雷3次", "使用手雷5次", "使用手雷10次"},
		new string[]{"使用1次复活"},
		new string[]{"使用援护1次", "使用援护3次", "使用援护5次"},
		new string[]{"使用医疗包1次", "使用医疗包3次", "使用医疗包5次"},
		new string[]{"进阶1把武器"}
	};

	public static string[] missionTitle = new string[]{
		"战无不胜",
		"猛烈打击",
		"武器师",
		"防护措施",
		"宝石",
		"弹药累计",
		"生命至上",
		"强大后援",
		"鸟枪换炮",
		"神枪手",
		"爆炸狂人",
		"永不放弃",
		"狂轰乱炸",
		"状态恢复",
		"质变"
	};

	/// <summary>
	/// Each row is a flat list of pairs, with a MissionRewardType name at even positions and an
	/// amount at odd positions, so a row holds one or two rewards. Example: row 12 reads Coin 100,
	/// then Gem 3; Enum.Parse turns the names back into enum values.
	/// </summary>
	public static string[][] missionReward = new string[][]{
		new string[]{MissionRewardType.Coin.ToString(), 200.ToString(), MissionRewardType.Gem.ToString(), 2.ToString()},
		new string[]{MissionRewardType.Coin.ToString(), 200.ToString(), MissionRewardType.Gem.ToString(), 2.ToString()},
		new string[]{MissionRewardType.Coin.ToString(), 150.ToString()},
		new string[]{MissionRewardType.Coin.ToString(), 150.ToString()},
		new string[]{MissionRewardType.Coin.ToString(), 500.ToString()},
		new string[]{MissionRewardType.Coin.ToString(), 100.ToString(), MissionRewardType.Gem.ToString(), 2.ToString()},
		new string[]{MissionRewardType.Coin.ToString(), 150.ToString(), MissionRewardType.Gem.ToString(), 2.ToString()},
		new string[]{MissionRewardType.Coin.ToString(), 200.ToString(), MissionRewardType.Gem.ToString(), 2.ToString()},
		new string[]{MissionRewardType.Gem.ToString(), 5.ToString()},
		new string[]{MissionRewardType.Coin.ToString(), 300.ToString()},
		new string[]{MissionRewardType.Coin.ToString(), 150.ToString(), MissionRewardType.Gem.ToString(), 2.ToString()},
		new string[]{MissionRewardType.Coin.ToString(), 200.ToString()},
		new string[]{MissionRewardType.Coin.ToString(), 100.ToString(), MissionRewardType.Gem.ToString(), 3.ToString()},
		new string[]{MissionRewardType.Coin.ToString(), 200.ToString(), MissionRewardType.Gem.ToString(), 2.ToString()},
		new string[]{MissionRewardType.Coin.ToString(), 500.ToString(), MissionRewardType.Gem.ToString(), 5.ToString()}
	};
	
	/// <summary>
	/// Four names, one for each PK_SCORE_ threshold, in the same ascending order.
	/// </summary>
	public static string[] PKLevelNames = new string[]{"青铜组", "白银组", "黄金组", "白金组"};
	
	//礼包信息
	public static string[,] buyPropData = new string[,]{
		{2.ToString(), 1.ToString(), 115.ToString(), 2.ToString(), "Prop_Grenade_1"},
		{2.ToString(), 5.ToString(), 500.ToString(), 2.ToString(), "Prop_Grenade_5"},
		{0.ToString(), 1.ToString(), 115.ToString(), 2.ToString(), "Prop_Blood_1"},
		{0.ToString(), 5.ToString(), 500.ToString(), 2.ToString(), "Prop_Blood_5"},
		{1.ToString(), 1.ToString(), 275.ToString(), 2.ToString(), "Prop_Support_1"},
		{1.ToString(), 3.ToString(), 800.ToString(), 2.ToString(), "Prop_Support_3"}
	};
	
	/// <summary>
	/// The second column repeats the BOX_WEAPON_DAY, BOX_SUPPORT_DAY and BOX_ARMOR_DAY values 2, 4
	/// and 6 as literals, so editing those constants does not change this table.
	/// </summary>
	public static string[,] boxGiftData = new string[,]{
		{5.ToString(), 2.ToString()}, //武器
		{4.ToString(), 4.ToString()}, //加血
		{6.ToString(), 6.ToString()} //护甲
	};

	/// <summary>
	/// Holds four SaleType values as enum values, not as strings like the tables above.
	/// </summary>
	public static SaleType[] mainPanelSales = new SaleType[]{
		SaleType.Exp, SaleType.Prop, SaleType.HanBingShaShou, SaleType.Marshal
	};
	
	/// <summary>
	/// From here on the fields are plain mutable statics. Their values survive scene loads and last
	/// until reassigned or until the app domain ends, each starting at its declared value or its
	/// type's default.
	/// </summary>
	public static bool refreshGiftList = false;
	public static Equipment shopEquipment = null;
	public static bool hasGotGift = false;
	public static int waveIndex = 0;
	public static int WaveCount = 0;
	public static int sniperLevelGunIndex = 0;
	public static float shootTime = 0;
	public static bool isShowScope = false;
	public static bool isReloading = false;
	public static bool isInvincible = false;
	public static float playerHP = 0;
	public static bool isArmorEnough = false;
	public static bool isShowIntermediateWeapon = false;
	public static Rank myRank = null;
	public static PKRank pkRank = null;
	/// <summary>
	/// One list, created with the class and shared by every reader, so adding to or clearing it
	/// affects all holders of the reference.
	/// </summary>
	public static List<string> tips = new List<string>();
	public static bool isUpdateMap = false;
	/// <summary>
	/// The literal 0 converts implicitly to any enum type, so this starts at the MapDifficulty
	/// value 0. mapType and levelID below have no initializer and also start at 0, their type's
	/// default.
	/// </summary>
	public static MapDifficulty currentDifficulty = 0;
	public static Map currentMap = null;
	public static bool isMissionMap = false;
	public static MapType mapType;
	public static bool isMissionShoot = false;
	public static int levelID;
	/// <summary>
	/// Starting choices for SelectionType and EquipmentType, which stay in place until reassigned.
	/// </summary>
	public static SelectionType selectionType = SelectionType.MainWeapon;
	public static EquipmentType equipmentType = EquipmentType.LightWeapon;
}
