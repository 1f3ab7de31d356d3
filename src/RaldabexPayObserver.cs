using UnityEngine;
using System.Collections;

/// <summary>
/// 支付接口，注意：目前仅支持 Android 平台支付，IOS 目前以第三方 SDK 支付。
/// </summary>
public class RaldabexPayObserver : MonoBehaviour 
{
	//--------------------------------------------------
	// DELEGATE
	//--------------------------------------------------

    /// <summary>
    /// 支付回调
    /// </summary>
    public delegate void PayResult (int index, bool result);

    /// <summary>
    /// 兑换码回调
    /// </summary>
    /// <param name="isSuccess"></param>
    /// <param name="result"></param>
    public delegate void OnRedeemCompleted(bool isSuccess, int[][] result);

	//--------------------------------------------------
	// EXTERNAL PUBLIC VARIABLE
	//--------------------------------------------------
		
	/// <summary>
	/// 开启事件体
	/// </summary>
	public string[][] payParams = new string[][] {
        //[新接口]
        new string[]{ "40021101", "600", "1", "10000 金币", "1", "获得10000金币", "" },    //0
		new string[]{ "40021102", "1800", "1", "42000 金币", "1", "获得30000金币，额外赠送12000金币，共42000金币", "" },    //1
		new string[]{ "40021103", "3000", "1", "80000 金币", "1", "获得50000金币，额外赠送30000金币，共80000金币", "" },    //2
		new string[]{ "40021104", "12800", "1", "350000 金币", "1", "获得200000金币，额外赠送150000金币，共350000金币", "" },    //3
		new string[]{ "40021105", "32800", "1", "600000 金币", "1", "获得350000金币，额外赠送250000金币，共600000金币", "" },    //4
		new string[]{ "40021106", "600", "1", "100 钻石", "1", "获得100钻石", "" },    //5
		new string[]{ "40021107", "1800", "1", "345 钻石", "1", "获得300钻石，额外赠送45钻石，共345钻石", "" },    //6
		new string[]{ "40021108", "3000", "1", "720 钻石", "1", "获得600钻石，额外赠送120钻石，共720钻石", "" },    //7
		new string[]{ "40021109", "12800", "1", "3600 钻石", "1", "获得2100钻石，额外赠送1500钻石，共3600钻石", "" },    //8
		new string[]{ "40021110", "32800", "1", "9800 钻石", "1", "获得6800钻石，额外赠送3000钻石，共9800钻石", "" },    //9
		new string[]{ "40021111", "3000", "1", "一键满级强化", "1", "将一件装备升至满级。", "" },//10
        new string[]{ "40021112", "10", "1", "首充特惠礼包", "1", "获得金币1000，钻石100，医疗包1", "" },//11
        new string[]{ "40021113", "100", "1", "日常补给礼包", "1", "手雷1，医疗包1，援护1", "" },//12
        new string[]{ "40021114", "1800", "1", "超级经验礼包", "1", "获得经验牌（大）2个，获得经验牌（中）5个，经验牌（小）20个", "" },//13
        new string[]{ "40021115", "3000", "1", "超值道具礼包", "1", "获得10个手雷，10个医疗包，3个援护", "" },//14
        new string[]{ "40021116", "3000", "1", "获取全部每日登陆奖励", "1", "获得全部登陆奖励", "" },//15
        new string[]{ "40021117", "600", "1", "获取全部过关奖励", "1", "获得过关宝箱中全部奖励", "" },//16
        new string[]{ "40021118", "600", "1", "新兵特战礼包", "1", "轻武器：暴风，经验牌（小）10个，5000金币，手雷3", "" },//17
        new string[]{ "40021119", "1800", "1", "剧毒蜂王礼包", "1", "12000金币，120钻石，经验牌（小）10个，第一次购买赠送轻机枪：毒蜂", "" },//18
        new string[]{ "40021120", "3000", "1", "寒冰杀手礼包", "1", "25000金币，250钻石，经验牌（小）20个，第一次购买赠送狙击枪：神射手（炫丽外观特效）", "" },//19
        new string[]{ "40021121", "6800", "1", "狂暴杀手礼包", "1", "40000金币，300钻石，经验牌（中）10个，手雷5，第一次购买赠送重机枪：狂暴，狙击枪：暗杀者", "" },//20
        new string[]{ "40021122", "8800", "1", "冰火战神礼包", "1", "60000金币，500钻石，经验牌（中）15个，医疗包6，第一次购买赠送重机枪：死神（炫丽外观特效），狙击枪：神射手（炫丽外观特效）", "" },//21
        new string[]{ "40021123", "16800", "1", "无情杀戮礼包", "1", "100000金币，800钻石，经验牌（大）10个，医疗包8，手雷8，援护3，第一次购买赠送武器：死光，毁灭者", "" },//22
        new string[]{ "40021124", "30000", "1", "死亡使者礼包", "1", "200000金币，1200钻石，经验牌（大）20个，医疗包10，手雷10，援护5，第一次购买赠送武器：死亡之轮，火舌，煌龙，复合防弹衣", "" },//23
        new string[]{ "40021125", "1800", "1", "士官勋章", "1", "体力上限+5，体力恢复1.5倍速度，过关奖励2倍，每日登陆2倍，过关奖励2倍", "" },//24
        new string[]{ "40021126", "3000", "1", "元帅勋章", "1", "体力上限+10，体力恢复3倍速度，过关奖励3倍，每日登陆3倍，过关奖励3倍", "" } //25
	};

    /// <summary>
    /// Each value is a row index into payParams, so the row order there must match this enum; Pay
    /// reads payParams[(int)id][0].
    /// </summary>
    public enum PAY_IDS
    {
        //[新接口]
        CHARGE_10K_COIN,            //0
        CHARGE_42K_COIN,            //1
        CHARGE_80K_COIN,            //2
        CHARGE_350K_COIN,           //3
        CHARGE_600K_COIN,           //4
        CHARGE_100_GEM,             //5
        CHARGE_345_GEM,             //6
        CHARGE_720_GEM,             //7
        CHARGE_3K6_GEM,             //8
        CHARGE_9K8_GEM,             //9
        UPGRADE_MAX,                //10
        SALE_FIRST,                 //11
        SALE_SUPPLY,                //12
        SALE_EXP,                   //13
        SALE_PROP,                  //14
        LOGIN_GIFT,                 //15
        LEVEL_GIFT,                 //16
        SALE_XIN_BIN_TE_ZHAN,       //17
        SALE_JU_DU_FENG_WANG,       //18
        SALE_HAN_BING_SHA_SHOU,     //19 
        SALE_KUANG_BAO_SHA_SHOU,    //20
        SALE_BING_HUO_ZHAN_SHEN,    //21
        SALE_WU_QING_SHA_LU,        //22
        SALE_SI_WANG_SHI_ZHE,       //23
        VIP_SERGEANT,               //24
        VIP_MARSHAL,                //25
        SALE_CURRENCY,              //26
        SALE_WEAPON,                //27
        SALE_TIME_LIMIT             //28
	}
	
    public const string OP_ID_TELCOM = "10005438";
    public const string OP_ID_CMCC = "10005439";
    public const string OP_ID_UNICOM = "10005440";
				
	//--------------------------------------------------
	// PUBLIC METHODS
	//--------------------------------------------------

    /// <summary>
    /// 游戏入口
    /// </summary>
	public static RaldabexPayObserver instance = null;
	/// <summary>
	/// Static and set before the SDK call; only OnPayFinish clears it, so while a payment is
	/// pending any further Pay on Android returns without invoking its callback.
	/// </summary>
	public static bool isPaying = false;

	
	//--------------------------------------------------
	// PRIVATE
	//--------------------------------------------------
	
	private int payCode = -1;
    /// <summary>
    /// Holds only the callback of the pending payment; payCode is the id reported back with it.
    /// </summary>
    private PayResult payResult = null;	
    private AndroidJavaObject klass = null;
    private AndroidJavaObject curActivity = null;
    private OnRedeemCompleted onRedeemCompleted = null;
    /// <summary>
    /// Starts with every flag at "0", so all flag getters return false until Send succeeds; being
    /// static, it outlives instances.
    /// </summary>
    private static CrackData crackData = new CrackData();

    /// <summary>
    /// 初始化
    /// </summary>
    public void Awake()
    {
        // Only the first instance survives; later copies, such as one from reloading a scene that
        // contains this object, destroy themselves before touching the SDK.
        if (instance != null)
        {
            Debug.LogWarning("Destroying duplicate game object instance.");
            Destroy(gameObject);
            return;
        }

        // Fixed name so that messages sent by object name from the Android side reach OnPayFinish
        // and OnRedeemFinish.
        name = "RaldabexPayObserver";
        instance = this;
        // Keeps the object across scene loads, which the single-instance check relies on.
        DontDestroyOnLoad(this);

        // Init must run before Send, because GetPackageName, which Send uses, needs klass on
        // Android.
        Init();

        StartCoroutine(Send());
    }

    /// <summary>
    /// 初始化SDK
    /// </summary>
    public void Init()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // klass doubles as the initialized flag: repeated Init calls do nothing, and off
            // Android it stays null, so every later use of klass must sit behind a platform check.
            if (klass == null)
            {
                klass = new AndroidJavaObject("com.raldabex.tw.Pay");

                using (AndroidJavaClass jc = new AndroidJavaClass("com.raldabex.tw.MainActivity"))
                {
                    curActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
                }

                //调用 sdk 的初始化函数
                klass.Call("init", new object[] { curActivity, "211" });
                Debug.Log("pay observer inited.");
            }
        }
    }

    /// <summary>
    /// 是否发布销售平台
    /// </summary>
    /// <returns></returns>
    public bool IsOpenUI()
    {
        if (DebugManager.IsOpenSale())
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 是否开启破解数据
    /// </summary>
    /// <returns></returns>
    public bool IsOpenCrack()
    {
        if (DebugManager.IsOpenCrack())
        {
            return true;
        }

        return false;
    }
	
    /// <summary>
    /// 支付
    /// </summary>
    /// <param name="id"></param>
    public void Pay(PAY_IDS id, PayResult payResult)
    {
        // The debug switch reports success at once without the SDK, on any platform.
        if (DebugManager.IsPayResultTrue())
        {
            payResult((int)id, true);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            if (isPaying)
            {
                return;
            }

            this.payResult = payResult;
            payCode = (int)id;
            isPaying = true;
            // Only column 0 of the row goes to the SDK; the result arrives later through
            // OnPayFinish.
            klass.Call("pay", new object[] { curActivity, payParams[(int)id][0] });
        }
        else
        {
            // Off Android every payment is reported successful synchronously.
            payResult((int)id, true);
        }
    }

    public void Exit()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            klass.Call("exit", new object[] { curActivity });
        }
    }

    public void OnAppExit()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // Quits only on Android; on other platforms this does nothing.
            Application.Quit();
        }
    }

    /// <summary>
    /// 从 SDK 获取 免责声明 信息
    /// </summary>
    /// <returns></returns>
    public string GetAbout()
    {
        string str = null;

        if (Application.platform == RuntimePlatform.Android)
        {
            str = klass.Call<string>("getAbout");

            // Null or empty SDK text gives an empty string rather than the bare prefix.
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            else
            {
                return "免责声明：" + str;
            }
        }
        
        return string.Empty;
    }

    /// <summary>
    /// 是否存在更多游戏
    /// </summary>
    /// <returns></returns>
    public bool HasMoreGames()
    {
        return false;
    }

    /// <summary>
    /// 查看更多游戏
    /// </summary>
    public void ViewMoreGames()
    {
    }

    /// <summary>
    /// Android Call 
    /// </summary>
    /// <param name="msg"></param>
    public void OnPayFinish(string msg)
    {
        // Only the exact string "0" counts as success; any other message, including null, is a
        // failure.
        if (msg == "0")
        {
			// 成功
            payResult(payCode, true);
        }
        else
        {
			// 失败
			payResult(payCode, false);
        }

        // Cleared after the callback, so a callback that calls Pay again is dropped because
        // isPaying is still true.
        isPaying = false;
    }

    /// <summary>
    /// 兑换码接口
    /// </summary>
    /// <param name="code"></param>
    public void Redeem(string code, OnRedeemCompleted orc)
    {
        // A second Redeem before the first finishes replaces the callback, so only the latest one
        // is notified.
        onRedeemCompleted = orc;
        klass.Call("redeem", new object[] { curActivity, code });
    }

    private void OnRedeemFinish(string result)
    {
        // A null or empty result is treated as failure; anything else is parsed as JSON into
        // int[][].
        if (string.IsNullOrEmpty(result))
        {
            // failed
            onRedeemCompleted(false, null);
        }
        else
        {
            // success
            int[][] ts = JsonParser.ToObject<int[][]>(result);

            if (onRedeemCompleted != null)
            {
                onRedeemCompleted(true, ts);
            }
        }
    }
    
    /// <summary>
    /// 判断是否是渠道版本，判断是否 cm 或者 cu 版本
    /// </summary>
    /// <returns></returns>
    public static bool IsChannelVersion()
    {
        bool yes = false;

        if (Application.platform == RuntimePlatform.Android)
        {
            // Requires Awake to have set instance; the package name decides whether this build is
            // one of the listed channel packages.
            string packageName = instance.klass.Call<string>("getPackageName", instance.curActivity);
            yes = (packageName == "cn.com.ixrerex.zhandiqiangshen.cmm" 
                    || packageName == "cn.com.ixrerex.zhandiqiangshen.cu" 
                    || packageName == "cn.com.ixrerex.zhandiqiangshen.cm"
                    || packageName == "cn.com.ixrerex.zhandiqiangshen.egame"
                );

        }

        return yes;
    }

    private string GetPackageName()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return instance.klass.Call<string>("getPackageName", instance.curActivity);
        }

        return string.Empty;
    }

    #region 判断联通和移动渠道包

    /// <summary>
    /// 是否联通版本
    /// </summary>
    /// <returns></returns>
    public static bool IsCUVersion()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            string packageName = instance.klass.Call<string>("getPackageName", instance.curActivity);
            return packageName == "cn.com.ixrerex.zhandiqiangshen.cu";
        }

        return false;
    }

    /// <summary>
    /// 是否移动版本
    /// </summary>
    /// <returns></returns>
    public static bool IsCMMVersion()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            string packageName = instance.klass.Call<string>("getPackageName", instance.curActivity);
            return packageName == "cn.com.ixrerex.zhandiqiangshen.cmm";
        }

        return false;
    }

    /// <summary>
    /// 联系我们
    /// </summary>
    public static void Call()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            instance.klass.Call("call", new object[] { instance.curActivity, "4000000000" });
        }
    }

    #endregion

    #region 破解内容

    public static bool IsQuDaoKaiGuan()
    {
        // Every other flag getter requires this one, so on a listed channel package all of them
        // are false regardless of the fetched data.
        return IsChannelVersion() == false && crackData.qdkg == "1";
    }

    public static bool IsLiBaoJieMian()
    {
        // A flag is on only for the exact string "1"; any other value, including null, counts as
        // off.
        return IsQuDaoKaiGuan() && crackData.lbjm == "1";
    }

    public static bool IsLiBaoTanChuang()
    {
        return IsQuDaoKaiGuan() && crackData.lbtc == "1";
    }

    public static bool IsZiFeiXinXi()
    {
        return IsQuDaoKaiGuan() && crackData.zfsx == "1";
    }

    public static bool IsShouXingTiXing()
    {
        return IsQuDaoKaiGuan() && crackData.sxts == "1";
    }

    public static bool IsDaiBiKongZhi()
    {
        return IsQuDaoKaiGuan() && crackData.dbkz == "1";
    }

    public static bool IsDuoCiTanChuang()
    {
        return IsQuDaoKaiGuan() && crackData.dctc == "1";
    }

    public static bool IsZhiFuBaoKaiGuan()
    {
        return IsQuDaoKaiGuan() && crackData.zfbjf == "1";
    }

    /// <summary>
    /// 获取破解数据
    /// </summary>
    /// <returns></returns>
    private IEnumerator Send()
    {
        string title = "http://switch.example/gameSwitch/switch/zdqs.php?";
        // Millisecond is only the 0 to 999 part of the current time, appended as a query value.
        string url = title + "package=" + GetPackageName() + "&time=" + System.DateTime.Now.Millisecond;
        
        WWW getData = new WWW(url);
        yield return getData;
        
        // On a request error crackData keeps its current values and NoticeService is not started.
        if (getData.error != null)
        {
            
        }
        else
        {
            GetCrackDataRsponse data = JsonParser.ToObject<GetCrackDataRsponse>(getData.text);
            // Replaces the whole flag set with the response body.
            crackData = data.body;

            // Started only after a successful fetch, so it sends the fetched dctc and lbtc values.
            StartCoroutine(NoticeService());
        }
    }

    private IEnumerator NoticeService()
    {
        WWW getData = new WWW("http://notice.example:9081/ophyerpay/ixrerex?dctc=" + crackData.dctc + "&lbtc=" + crackData.lbtc);
        // The response is awaited but never read.
        yield return getData;
    }

    #endregion
}

#region 代码破解内容类型数据

public class GetCrackDataRsponse
{
    public CrackData body;
}

public class CrackData
{
    public string qdkg = "0";
    public string lbjm = "0";
    public string lbtc = "0";
    public string zfsx = "0";
    public string sxts = "0";
    public string dctc = "0";
    public string dbkz = "0";
    public string zfbjf = "0";
}

#endregion
