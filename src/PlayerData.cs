/*
 * Holds one player's persistent state: currencies, equipped weapon and armour indices, owned
 * items, upgrade parts, maps, missions, gifts, purchase flags and progress in the guide, endless
 * and PK modes.
 */
using System.Collections.Generic;

public class PlayerData
{
    public string name;
    public VIPType vipType;

    public bool soundValue;
    /// <summary>
    /// Stored as a factor; PlayerController turns it into a look speed of value * 8 + 1.
    /// </summary>
    public float sensitivity;

    public int coinSingle;
    public int coinDouble;
    public int gemSingle;
    public int gemDouble;

    public float hp;
    public int mainWeaponIndex;
    public int deputyWeaponIndex;
    public int armorIndex;

    /// <summary>
    /// Compared with GuideManager step constants, such as START_GAME when the player spawns.
    /// </summary>
    public int guideStep;

    /// <summary>
    /// Fixed at three slots.
    /// </summary>
    public int[] lastMapID = new int[3];

    public bool isBoughtSupply;
    public bool isBoughtFirst;

    public bool isBoughtXinBingTeZhan;
    public bool isBoughtJuDuFengWang;
    public bool isBoughtHanBingShaShou;
    public bool isBoughtKuangBaoShaShou;
    public bool isBoughtBingHuoZhanShen;
    public bool isBoughtWuQingShaLu;
    public bool isBoughtSiWangShiZhe;

    public bool isBoughtVIPSergeant;
    public bool isBoughtVIPMarshal;

    public bool isGotWeaponGift;
    public bool isGotSupportGift;
    public bool isGotArmorGift;

    public bool isEndlessModeUnlock;

    public bool isPKModeUnlock;
    public int pkWinCountIn5Days;
    public int pkWinCountInToday;

    public int waveCountInEndless;

    public int PKPoint;
    public int power;
    public int minute;

    /// <summary>
    /// Every collection starts empty rather than null, so code can add to a new instance directly.
    /// </summary>
    public List<int> saleGeneralWeapons = new List<int>();
    public List<int> saleAdvancedWeapons = new List<int>();

    public int tryWeaponStep;
    public List<ExpCard> upgradeExpCards = new List<ExpCard>();

    public int levelGiftCoinSerialCount;

    public List<Equipment> weapons = new List<Equipment>();
    public List<Equipment> armors = new List<Equipment>();
    public List<Equipment> props = new List<Equipment>();
    public List<BuyProp> buyProps = new List<BuyProp>();

    public List<UpgradePart> weaponParts = new List<UpgradePart>();
    public List<UpgradePart> armorParts = new List<UpgradePart>();
    public List<UpgradePart> bodyParts = new List<UpgradePart>();

    /// <summary>
    /// Each list entry is an array of maps.
    /// </summary>
    public List<Map[]> maps = new List<Map[]>();

    public List<ExpCard> expCards = new List<ExpCard>();

    public List<Mission> todayMissions = new List<Mission>();
    public List<Mission> mapMissions = new List<Mission>();
    public List<Mission> endlessMissions = new List<Mission>();

    public List<Gift> BoxGifts = new List<Gift>();

    public List<SaleType> mainPanelSales = new List<SaleType>();

    public int intelligentEnemyCount;
}
