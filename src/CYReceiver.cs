/*
 * Handles string messages that arrive one per method (none of the message methods are called
 * within this class except AndroidLogin's helper use) and copies what they carry into static
 * settings on GameDefines and ThirdPartyPlatform. It also keeps a table of payment orders keyed by
 * order ID, moving each record from status 1 (order obtained) to 2 (client payment reported) to 3
 * (finished), and rewrites the whole table to PlayerPrefs after every change. Update does the
 * deferred work: it starts the game-options request after CheckGameHttpOptionsCall raises a flag,
 * checks drift between wall clock and machine clock every 3 seconds, quits when asked, and sends
 * the opengame event once.
 */
using System;
using UnityEngine;
using Assets.Scripts.data;
using System.Collections;
using main;
using System.Collections.Generic;
using LitJson;

public class CYReceiver : MonoBehaviour, ICYReceiver
{
    /// <summary>
    /// Wall-clock milliseconds (DateTime ticks divided by 10000) taken when the first
    /// CY_RealTimeSinceStartup message arrives; the baseline for drift checks in Update.
    /// </summary>
    public static long G_StartTime;

    /// <summary>
    /// Machine time value received with that first message, paired with G_StartTime. Update
    /// compares elapsed times in the same units as the millisecond values.
    /// </summary>
    public static long G_MechineStartTime;

    /// <summary>
    /// Latest wall-clock milliseconds, refreshed on every CY_RealTimeSinceStartup message.
    /// </summary>
    public static long G_NowTime;

    /// <summary>
    /// Latest machine time value, refreshed together with G_NowTime so the two always form one
    /// pair.
    /// </summary>
    public static long G_NowStartTime;

    /// <summary>
    /// Set once the baseline pair is stored, so later messages only refresh the current pair.
    /// Nothing in this class clears it.
    /// </summary>
    public static bool RealTimeDetla;

    /// <summary>
    /// Raised by Update when wall-clock and machine elapsed times differ by more than 2000; nothing
    /// in this class clears it.
    /// </summary>
    public static bool RealTimeError;

    /// <summary>
    /// One-shot flag: CheckGameHttpOptionsCall sets it, and the next Update clears it and starts
    /// the coroutine.
    /// </summary>
    private bool isStartGetGameOptions = false;


    public static bool PayFailed = false;
    /// <summary>
    /// Set by DoApplicationQuit; while it is true, Update calls Application.Quit on every frame.
    /// </summary>
    private bool _BSDKApplicationQuit;
    public static string ADchannelStr = string.Empty;
    /// <summary>
    /// One payment order. status stays 0 by default, becomes 1 once an order ID is received, 2 once
    /// the client reports payment, and 3 when finished. The fields are persisted in a fixed
    /// tab-separated order.
    /// </summary>
    public class PayStruct
    {
        public string orderID = string.Empty;

        public string roleID = string.Empty;

        public string productID = string.Empty;

        public string serverID = string.Empty;

        public int status = 0;

        public string gPackageName = string.Empty;

        public string gPurchaseToken = string.Empty;

        public string gSignature = string.Empty;

        public string appReceipt = string.Empty;

        /// <summary>
        /// 1 on the Android payment path, 2 on the iOS path.
        /// </summary>
        public int appflag = 0;

        public string channelId = string.Empty;
    }

    /// <summary>
    /// Order records keyed by orderID; duplicates of a key are merged by updatePayOrderData rather
    /// than added twice.
    /// </summary>
    private Dictionary<string, PayStruct> M_PayDataDIC = new Dictionary<string, PayStruct>();

    public readonly string AliPay = "10";
    public readonly string vChatPay = "11";
    public readonly string GooglePay = "12";
    public readonly string ApplePay = "13";

    /// <summary>
    /// Seconds between RetryToGetPayItem calls driven by Update.
    /// </summary>
    private static float WaitTimeToGetMoney = 18f;
    /// <summary>
    /// Seconds between time polls in Update.
    /// </summary>
    private static float WaitTimeToGetTime = 3f;
    #region CYCallBack
    /// <summary>
    /// Only in the Windows editor, a fixed "gameid|channel" string is fed in, so the game-options
    /// request still runs there.
    /// </summary>
    void	Start() 
	{
		if (Application.platform == RuntimePlatform.WindowsEditor) 
		{
            CheckGameHttpOptionsCall("806|1000");
	    }
	}

    /// <summary>
    /// Expects at least four '|' fields: result flag, pid, written file path, directory ID. For
    /// "1|42|path|7", entry 7 is removed from OssUpdateListDic and RequestCheckSaveResult(42, 1,
    /// "path") is sent. A pid that does not parse ends the method with nothing sent.
    /// </summary>
    void CY_SaveScordCallBack(string backStr)
    {
        string[] bArry = backStr.Split('|');
        int pid = 0;
        bool bSucces = int.TryParse(bArry[1], out pid);
        if (bSucces == false)
        {
            return;
        }

        if (bArry[2] == null)
            return;

        string FileWrittenPath = bArry[2];

        if (null != bArry[3])
        {
            int dirID = 0;
            bool bSuccess = Int32.TryParse(bArry[3], out dirID);
            if (bSuccess == true)
            {
                // The directory entry is removed only when the fourth field parses as an integer.
                // This happens before the result is reported, whether the save succeeded or not.
                MonkeyData.OssUpdateListDic.Remove(dirID);
            }
        }

        // Any first field other than "1" is reported as result 0.
        if ("1".Equals(bArry[0]))
        {
            NetSender.Instance.RequestCheckSaveResult(pid, 1, FileWrittenPath);
        }
        else
        {
            NetSender.Instance.RequestCheckSaveResult(pid, 0, FileWrittenPath);
        }
    }

    /// <summary>
    /// The first call stores the baseline pair, and every call stores the current pair. For
    /// example, baseline wall 1,000,000 ms and machine 5000, then later wall 1,010,000 and machine
    /// 15000 give equal elapsed times of 10000, so Update sees no drift.
    /// </summary>
    void CY_RealTimeSinceStartup(string realTime)
    {
        if (RealTimeDetla == false)
        {
            {
                DateTime tempTimeTick = System.DateTime.Now;
                // Ticks are 100-nanosecond units, so dividing by 10000 gives milliseconds.
                G_StartTime = tempTimeTick.Ticks / 10000L;
            }

            G_MechineStartTime = System.Convert.ToInt64(realTime);

            RealTimeDetla = true;
        }

        G_NowTime = System.DateTime.Now.Ticks / 10000L;

        G_NowStartTime = System.Convert.ToInt64(realTime);
    }
    void CY_GetScordCallBack(string backStr)
    {
        // Only "2" is logged as a local or network failure; any other value is logged as a service
        // exception.
        if ("2".Equals(backStr))
        {
            Debug.LogError("oss save faild as 本地异常，请检查网络");
        } else {
            Debug.LogError("oss save service Exception");
        }
    }

    void CY_GetScordSuccess(string scordPath)
    {
        Globals.Instance.MOssManager.isDownLoadDataPrepared = true;
    }

    /// <summary>
    /// Sends chid and gid as query parameters. A transport error is only logged, and the game
    /// settings stay as they were. The flag waitLoadingLogin is set afterwards in both cases.
    /// </summary>
    IEnumerator CheckGameHttpOptions(string gameid, string channelid)
    {
        WWW www_instance = new WWW(GameDefines.URL_GetGameOptions + "?chid=" + channelid + "&gid=" + gameid);
        Debug.LogWarning("CheckGameHttpOptions  start" + GameDefines.URL_GetGameOptions);
        yield return www_instance;
        if (www_instance.error != null)
        {
            Debug.LogWarning("URL GAME OPTION  error" + www_instance.error);
        }
        else
        {
            string str = www_instance.text;
            // Every key read below, except gdchannel, must be present in the reply; a missing one makes the indexer
            // throw and stops the coroutine before waitLoadingLogin is set.
            JsonData jd_ = JsonMapper.ToObject(str);
            string webName = jd_["name"].ToString();
            string gid = jd_["gid"].ToString();
            string chid = jd_["chid"].ToString();
            string success = jd_["success"].ToString();
            string weburl = jd_["weburl"].ToString();
            string phpUrl = jd_["php_s_addr"].ToString();
            string javaUrl = jd_["java_s_addr"].ToString();
            // success only decides isOpenSite. Both branches store the same web URL and name, and
            // write the name into softLabels_ slot 5.
            if (success == "1")
            {
                GameDefines.isOpenSite = true;
                GameDefines.URL_SITE = weburl;
                GameDefines.webName = webName;
                AppData.softLabels_[5] = webName; 
            }
            else
            {
                GameDefines.isOpenSite = false;
                GameDefines.URL_SITE = weburl;
                GameDefines.webName = webName;
                AppData.softLabels_[5] = webName;
            }
            // A non-empty address replaces the PHP server name and marks it as changed; an empty
            // one leaves the default.
            if (phpUrl != null && phpUrl.Length > 0)
            {
                GameDefines.PHP_Server_Name = phpUrl;
                GameDefines.PHP_Server_Url_Change = true;
            }
            if (javaUrl != null && javaUrl.Length > 0)
            {
                string[] urlList = javaUrl.Split(':');
                if (urlList.Length > 1)
                {
                    ThirdPartyPlatform.LoginAdress = urlList[0];
                    ThirdPartyPlatform.Port = StrParser.ParseDecInt(urlList[1], 8000);
                }
            }
            //接收服务器返回的广告渠道JSON
            if (((IDictionary)jd_).Contains("gdchannel") && jd_["gdchannel"] != null)
            { 
               string gdchannel = jd_["gdchannel"].ToString();
               ADchannelStr = gdchannel;
               Debug.LogWarning("从json返回的广告渠道是：" + gdchannel.ToString() + "----QX");
               Debug.LogWarning("此时的Success_removeAD的值为：" + AppData.Success_removeAD().ToString() + "----QX");
               if (!AppData.Success_removeAD())
               {
                   Debug.LogWarning("通知Eclipse调取docallad方法----QX");
                   TalkingDataGA.DoCallAD(gdchannel);
               }
            }
        }
        Debug.LogWarning("URL GAME OPTION  waitLoadingLogin");
        // Reached after both the error branch and a fully parsed reply, so login loading goes on
        // even when the options request fails.
        GameDefines.waitLoadingLogin = true;
        yield return new WaitForSeconds(0.2f);
    }

    /// <summary>
    /// Format is "gameid|channelid" with an optional third field that replaces the options URL. For
    /// example, "806|1000" sets GAME_ID and ChannelId and keeps the default URL. Fewer than two
    /// fields makes the indexing throw before the flag is set.
    /// </summary>
    void CheckGameHttpOptionsCall(string resStr)
    {
        string[] valueArray = resStr.Split('|');
        GameDefines.GAME_ID = StrParser.ParseDecInt(valueArray[0], -1);
        ThirdPartyPlatform.ChannelId = valueArray[1];
        UnityEngine.Debug.LogWarning(ThirdPartyPlatform.ChannelId + "1111111111111111111111111111111");
        UnityEngine.Debug.LogWarning(GameDefines.GAME_ID + "22222222222222222222222222222222222");
        if (valueArray.Length > 2)
        {
            GameDefines.URL_GetGameOptions = valueArray[2];
        }
        Debug.LogWarning("URL GAME OPTION  " + GameDefines.URL_GetGameOptions);
        // The request itself starts from Update on the next frame, not here.
        isStartGetGameOptions = true;
    }

    void CY_InitFinished(string str)
    {
        ThirdPartyPlatform.initSDKOK = true;
        Debug.LogWarning("CY_InitFinished");
    }
    void CY_SetPayChannelID(string str)
    {
        ThirdPartyPlatform.PayChannelID = str;
        
    }
    //接收渠道的播放视频OK的回调
    public void CY_MovieAdOK(string str)
    {
        Debug.LogWarning("视频播放完毕，开始执行奖励发放--------------------QX");
    }
    //获得订单号成功，准备付款
    public void GetPayOrderIDSucess(string orderID, string goods_id,string val)
    {
        Debug.LogWarning("成功获得订单信息----QX");
        PayStruct ps = new PayStruct();
        // Stored as a string so that later comparisons against PlayerID + string.Empty match.
        ps.roleID = Globals.Instance.MGameDataManager.MActorData.PlayerID + string.Empty;
        ps.orderID = orderID;
        ps.productID = goods_id;
        ps.serverID = Globals.Instance.MGameDataManager.MActorData.PresentServerID;
        ps.status = 1;
        ps.channelId = ThirdPartyPlatform.PayChannelID;
        ps.gPurchaseToken = val;
        updatePayOrderData(ps);

        ShopListInfo shopItem = null;
        MonkeyPlayerData playerData = Globals.Instance.MGameDataManager.MActorData;
        if (Globals.Instance.MGameDataManager.MActorData.MShopListManager.shopListDictionary.TryGetValue(goods_id, out shopItem))
        {
            TalkingDataGA.CY_StartPayment(shopItem.goods_id, shopItem.goods_name, shopItem.goods_price, shopItem.goods_number, orderID, Globals.Instance.MGameDataManager.MActorData.PlayerID.ToString(), Globals.Instance.MGameDataManager.MActorData.PresentServerID,val);
            Debug.LogWarning("开始执行调起支付SDK的CY_StartPayment方法----QX");
        }
    }

    /// <summary>
    /// Takes the first record, in dictionary enumeration order, whose product matches and whose
    /// role is the current player, whatever its status. It fills in the purchase data, sets status
    /// 2 and returns its order ID. It returns an empty string when no record matches.
    /// </summary>
    string ClientPaySucess(string goods_id, string packageName, string purchaseToken,string appSignature, string appReceipt, int appflag)
    {
        foreach (PayStruct ps in M_PayDataDIC.Values)
        {
            if (ps.productID == goods_id && ps.roleID == Globals.Instance.MGameDataManager.MActorData.PlayerID + string.Empty)
            {
                Debug.LogWarning("ClientPaySucess  " + packageName + "   " + purchaseToken + "   " + appReceipt + "   proID   " + ps.productID);
                ps.gPackageName = packageName;
                ps.gPurchaseToken = purchaseToken;
                ps.gSignature = appSignature;
                ps.appReceipt = appReceipt;
                ps.appflag = appflag;
                ps.status = 2;
                // ps is the stored record itself, so the merge copies its own fields onto it; the
                // call still matters because it rewrites PlayerPrefs.
                updatePayOrderData(ps);
                return ps.orderID;
            }
        }
        return string.Empty;
    }
    /// <summary>
    /// 原生的Game方法里补充的订单失败的标记方法
    /// </summary>
    public void PayFailedOrder()
    {
        Debug.LogWarning("payFailOrder");
        PayFailed = true;
        GameDefines.SENDPACKAGAIN = true;
    }

    /// <summary>
    /// 原生的GAME类里补充的方法
    /// </summary>
    public void FinishPayOrder(string orderID)
    {
        // Only orderID and status are set. If the order exists, updatePayOrderData copies every
        // merged field from this new object, so productID, channelId, tokens, signature, receipt
        // and appflag become empty or 0, while roleID and serverID stay. An unknown orderID adds a
        // bare record with status 3.
        PayStruct ps = new PayStruct();
        ps.orderID = orderID;
        ps.status = 3;
        Debug.LogWarning("status==3");
        updatePayOrderData(ps);
    }

    /// <summary>
    /// Takes the first status-1 record for goodsID, moves it to status 2 and returns its order ID.
    /// The change is not written to PlayerPrefs until the next updatePayOrderData call.
    /// </summary>
    public bool IfGetOrderFinish(string goodsID,out string orderID)
    {
        orderID = string.Empty;
        foreach (PayStruct ps in M_PayDataDIC.Values)
        {
            if (ps.productID.Equals(goodsID) && ps.status == 1)
            {
                orderID = ps.orderID;
                ps.status = 2;
                Debug.LogWarning("status==2");
                return true;
            }

        }

        return false;
    }

    /// <summary>
    /// The first record with this order ID decides the result: true only at status 3. Returns false
    /// when the order is unknown.
    /// </summary>
    public bool IfPayOrderFinish(string orderID)
    {
        foreach (PayStruct ps in M_PayDataDIC.Values)
        {
            Debug.LogWarning("ps.orderID=============>" + ps.orderID);
            if (ps.orderID.Equals(orderID))
            {
                Debug.LogWarning("ps.status ==========>" + ps.status);
                if (ps.status == 3)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
        }
        return false;
    }

    /// <summary>
    /// Merges by orderID. An existing record gets every field except orderID, roleID and serverID
    /// from psData. A new order is stored as the given object, not a copy. Either way the whole
    /// table is then written to PlayerPrefs.
    /// </summary>
    void updatePayOrderData(PayStruct psData)
    {
        PayStruct psResult = null;
        if (M_PayDataDIC.TryGetValue(psData.orderID, out psResult))
        {
            psResult.productID = psData.productID;
            psResult.status = psData.status;
            psResult.channelId = psData.channelId;
            psResult.gPackageName = psData.gPackageName;
            psResult.gPurchaseToken = psData.gPurchaseToken;
            psResult.gSignature = psData.gSignature;
            psResult.appReceipt = psData.appReceipt;
            psResult.appflag = psData.appflag;
            Debug.LogWarning("updatePayOrderData  " + psData.productID + "   " + psData.channelId + "   " + psData.appReceipt + "   status   " + psResult.status);
        }
        else
        {
            M_PayDataDIC.Add(psData.orderID, psData);
        }

        ReFlashPayLocalStorage();
    }
    /// <summary>
    /// Writes one line per order with eleven tab-separated fields, in the order
    /// InitPayOrderDataFromLocalStorage reads them back. An empty table writes an empty string. A
    /// tab or newline inside any value would shift fields when the data is read back.
    /// </summary>
    void ReFlashPayLocalStorage()
    {
        string oriStr = string.Empty;
        if (M_PayDataDIC.Count > 0)
        {
            foreach (PayStruct ps in M_PayDataDIC.Values)
            {
                if (oriStr.Length > 1)
                {
                    oriStr = oriStr + "\n";
                }
                oriStr = oriStr + ps.orderID + "\t";
                oriStr = oriStr + ps.productID + "\t";
                oriStr = oriStr + ps.status + "\t";
                oriStr = oriStr + ps.channelId + "\t";
                oriStr = oriStr + ps.gPackageName + "\t";
                oriStr = oriStr + ps.gPurchaseToken + "\t";
                oriStr = oriStr + ps.gSignature + "\t";
                oriStr = oriStr + ps.appReceipt + "\t";
                oriStr = oriStr + ps.appflag + "\t";
                oriStr = oriStr + ps.roleID + "\t";
                oriStr = oriStr + ps.serverID;
            }
        }

        PlayerPrefs.SetString("PayStoreData", oriStr);
    }
    /// <summary>
    /// Each stored line needs eleven tab-separated fields. Records already at status 3 are dropped.
    /// Rewriting afterwards removes them from PlayerPrefs too. A repeated order ID in storage makes
    /// Add throw.
    /// </summary>
    void InitPayOrderDataFromLocalStorage()
    {
        string oriStr = PlayerPrefs.GetString("PayStoreData");

        if (oriStr.Length > 0)
        {
            string[] batArrays = oriStr.Split("\n".ToCharArray());
            foreach (string bata in batArrays)
            {
                string[] para = bata.Split('\t');
                PayStruct ps = new PayStruct();
                ps.orderID = para[0];
                ps.productID = para[1];
                ps.status = StrParser.ParseDecInt(para[2], 0);
                ps.channelId = para[3];
                ps.gPackageName = para[4];
                ps.gPurchaseToken = para[5];
                ps.gSignature = para[6];
                ps.appReceipt = para[7];
                ps.appflag = StrParser.ParseDecInt(para[8], 0);
                ps.roleID = para[9];
                ps.serverID = para[10];
                if (ps.status != 3)
                {
                    M_PayDataDIC.Add(ps.orderID, ps);
                }
            }
        }
        ReFlashPayLocalStorage();
    }

    /// <summary>
    /// Seconds since the last RetryToGetPayItem. Only that method resets it, so Update calls the
    /// method about every 18 seconds.
    /// </summary>
    float m_waitTimeGetMoney = 0;
    /// <summary>
    /// Seconds since the last time poll; Update resets it.
    /// </summary>
    float m_waitTimeGetTime = 0;
    /// <summary>
    /// Resetting the timer first restarts the 18-second interval even when a payment message calls
    /// this directly. The loop then finds the first status-2 order for the current player and
    /// server, logs it and stops.
    /// </summary>
    void RetryToGetPayItem()
    {
        m_waitTimeGetMoney = 0f;
        foreach (PayStruct ps in M_PayDataDIC.Values)
        {
            if (ps.status == 2 && ps.roleID == Globals.Instance.MGameDataManager.MActorData.PlayerID + string.Empty
                && ps.serverID == Globals.Instance.MGameDataManager.MActorData.PresentServerID)
            {
                Debug.LogWarning("RetryToGetPayItem  " + ps.orderID + "   proID   " + ps.productID);

                break;
            }

        }
    }


    void CY_SDKNoPlayerMovie(string str)
    {
        ThirdPartyPlatform.isSDKNeedPlayedMoving = false;
    }
    void CY_SetServerListChannelID(string strChannelID)
    {
        Debug.LogWarning("CY_SetServerListChannelID_" + strChannelID);
        // The same value is also written to ChannelId, so it replaces any channel set earlier by
        // CheckGameHttpOptionsCall.
        ThirdPartyPlatform.ServerListChannelID = strChannelID;
        ThirdPartyPlatform.ChannelId = strChannelID;
    }

    /// <summary>
    /// Parses "key=value" pairs joined by '|'. Unknown keys, and pairs that split into other than
    /// two parts (for example a value that itself contains '='), are ignored. For
    /// "host=a|status=1", ServerListURL becomes "a" and login is allowed.
    /// </summary>
    void CY_SetServerListURLStr(string resStr)
    {
        string host = string.Empty;
        string port = string.Empty;
        string desp = string.Empty;
        string resource_url = string.Empty;
        string status = string.Empty;
        string[] arry = resStr.Split('|');

        foreach (string str in arry)
        {
            string[] keyVlaue = str.Split('=');
            if (keyVlaue.Length != 2)
                continue;
            switch (keyVlaue[0])
            {
                case "host":
                    host = keyVlaue[1];
                    break;
                case "port":
                    port = keyVlaue[1];
                    break;
                case "desp":
                    desp = keyVlaue[1];
                    break;
                case "resource_url":
                    resource_url = keyVlaue[1];
                    break;
                case "status":
                    status = keyVlaue[1];
                    break;
            }
        }
        // Status "1" allows login, and "-1" blocks it with desp as the warning. Any other status
        // blocks login with "no open", unless the whole message is empty; in that case login is
        // allowed. isSDKSetAdressOK is set in every case.
        if (status == "1")
        {
            GameDefines.ServerListURL = host;
            ThirdPartyPlatform.isCYAllowLogin = true;

            TalkingDataGA.CY_Event("gatewayok");
        }
        else if (status == "-1")
        {
            ThirdPartyPlatform.isCYAllowLogin = false;
            ThirdPartyPlatform.CYLoginWarningStr = desp;
        }
        else
        {
            if (resStr.Length > 0)
            {
                ThirdPartyPlatform.isCYAllowLogin = false;
                ThirdPartyPlatform.CYLoginWarningStr = "no open";
            }
            else
            {
                ThirdPartyPlatform.isCYAllowLogin = true;
            }
        }

        ThirdPartyPlatform.isSDKSetAdressOK = true;
    }


    /// <summary>
    /// Expects "X_Y": X turns on the M script and Y turns on ADMOB. Each is an exact,
    /// case-sensitive match against "true". For "true_false", the script is used and ADMOB is off.
    /// Without an underscore the indexing throws.
    /// </summary>
    void CY_IfUseSDKLogin(string use)
    {
        string[] useingstr = use.Split('_');
        GameDefines.ADMOB_ENABLE = useingstr[1].Equals("true");
        GameDefines.SetUseMScript(useingstr[0].Equals("true"));
        GameDefines.sdkHasTellUseMScript = true;
        // The value read back is the one after SetUseMScript. SDK login is only ever switched off
        // here, never on.
        if (GameDefines.useMScript == false)
        {
            ThirdPartyPlatform.useSDKLogin = false;

        }
    }
    void CY_UseSDKLoginOnStart(string str)
    {
        // Null or empty input keeps the previous setting.
        if (str != null && str != string.Empty)
        {
            GameDefines.ifUseSdkLoginOnStart = str.Equals("true");
        }
    }

    void CY_Login(string str)
    {
        Debug.LogWarning("loginnnnnnnnnnnnnn");
        AndroidLogin(str);
	}


    void CY_LoginCancel(string str)
    {
        Debug.LogWarning("进入Unity中的取消登录接口----QX");
        // ISGONEXT is reset to 0 along with marking the cancel.
        GameDefines.ISGONEXT = 0;
        GameDefines.clickCancelLogin = true;
    }


    void CY_StartUmeng(string channel_id)
    {
    }


    /// <summary>
    /// The event is sent before parsing, whatever the outcome. The reply must hold state_code and a
    /// data object with all five keys, or the indexer throws. Only state codes "300" and "600"
    /// count as success. On failure only SessionId is cleared, and the other platform fields keep
    /// their old values.
    /// </summary>
    public static void AndroidLogin(string jsonstr)
    {
        TalkingDataGA.CY_Event("sdkloginsucess");
        JsonData jd = JsonMapper.ToObject(jsonstr);
        string state_code = (jd["state_code"]).ToString();
        JsonData jd_ = jd["data"];
        string validateInfo = (jd_["validateInfo"]).ToString();
        string channel_id = jd_["channel_id"].ToString();
        string opcode = jd_["opcode"].ToString();
        string verifyId = jd_["verifyId"].ToString();
        string platformname = jd_["platformname"].ToString();
        Debug.LogWarning("MiSdk: " + state_code);
        if (state_code == "300" || state_code == "600")
        {
            ThirdPartyPlatform.SessionId = validateInfo;
            ThirdPartyPlatform.ChannelId = channel_id;
            ThirdPartyPlatform.verifyId = verifyId;
            ThirdPartyPlatform.PlatformName = platformname;
            ThirdPartyPlatform.OnLogin(true, null);
        }
        else
        {
            ThirdPartyPlatform.SessionId = string.Empty;
            ThirdPartyPlatform.OnLogin(false, null);
        }
    }

    /// <summary>
    /// Unlike AndroidLogin, the channel ID is read from the top level as "channelid". There is no
    /// state code, so login is always reported as successful.
    /// </summary>
    void IOSLogin(string jsonstr)
    {
        TalkingDataGA.CY_Event("sdkloginsucess");
        JsonData jd = JsonMapper.ToObject(jsonstr);
        string channel_id = (jd["channelid"]).ToString();
        Debug.Log("MSG_CY_       " + channel_id);
        JsonData jd_ = jd["data"];
        string validateInfo = (jd_["validateInfo"]).ToString();
        ThirdPartyPlatform.SessionId = validateInfo;
        ThirdPartyPlatform.ChannelId = channel_id;
        ThirdPartyPlatform.OnLogin(true, null);
    }


    void CY_Logout(string str)
    {
        Globals.Instance.Is_NextFlagRestart = true;
    }


    /// <summary>
    /// A null or empty version turns SDK login off; any other value turns it on and is stored.
    /// </summary>
    void SetSDKVerison(string version)
    {
        if (string.IsNullOrEmpty(version))
        {
            ThirdPartyPlatform.useSDKLogin = false;
        }
        else
        {
            ThirdPartyPlatform.useSDKLogin = true;
            Debug.LogWarning("ThirdPartyPlatform.useSDKLogin" + ThirdPartyPlatform.useSDKLogin);
            ThirdPartyPlatform.SDKVersion = version;
            Debug.LogError("SDK_Version  = " + version);
        }
    }

    void ShowWeiChatShare(string share)
    {
        // Only "1" and "0" change the setting; any other value leaves it as it was.
        if (share == "1")
        {
            ThirdPartyPlatform.ShowWeiChatShare = true;
        }
        else if (share == "0")
        {
            ThirdPartyPlatform.ShowWeiChatShare = false;
        }
    }

    void SetPlatformName(string name)
    {
        ThirdPartyPlatform.PlatformName = name;
    }

    void CYErrorLog(string str)
    {
	}

    /// <summary>
    /// The lowercased string is split on '_'. The third field picks the quality: "1", "2" and "3"
    /// give 20, 25 and 30 frames per second with LOW, NORMAL and PERFECT quality. Other values
    /// leave both unchanged. The fourth field is parsed as a float into SDKDelay. For "a_b_2_0.5",
    /// the result is 25 fps, NORMAL and a delay of 0.5. Fewer than four fields throws.
    /// </summary>
    void IOS_setGameSetting(string deviceName)
    {
        Debug.LogWarning("IOS_setGameSetting   start" + deviceName);
        string[] set = deviceName.ToLower().Split('_');

        if (set[2] == "1")
        {
            Application.targetFrameRate = 20;
            ThirdPartyPlatform.SetGameQuality(ThirdPartyPlatform.GameQuality.LOW);
        }
        else if (set[2] == "2")
        {
            Application.targetFrameRate = 25;
            ThirdPartyPlatform.SetGameQuality(ThirdPartyPlatform.GameQuality.NORMAL);
        }
        else if (set[2] == "3")
        {
            Application.targetFrameRate = 30;
            ThirdPartyPlatform.SetGameQuality(ThirdPartyPlatform.GameQuality.PERFECT);
        }

        ThirdPartyPlatform.SDKDelay = float.Parse(set[3]);

        Debug.Log(Application.targetFrameRate + "targetFrameRate");
    }



    void AppEnterBackground()
    {
        Singleton<Globals>.Instance.MGSNetManager.Disconnect();
    }

    void SetDeviceToken(string token)
    {
        ThirdPartyPlatform.DeviceToken = token;
    }


    void ShowUrlLink(string str)
    {
        ThirdPartyPlatform.UseLink = true;
    }


    void ShowPlayerCenter(string str)
    {
        ThirdPartyPlatform.ShowPlayerCenter = true;
    }

    void ShowCustomerService(string str)
    {
        ThirdPartyPlatform.ShowCustomerService = true;
    }


    void ShowForun(string str)
    {
        // Null or empty input leaves the forum hidden and the URL unchanged.
        if (!string.IsNullOrEmpty(str))
        {
            ThirdPartyPlatform.ShowForum = true;
            ThirdPartyPlatform.ForumUrl = str;
        }
    }

    /// <summary>
    /// Expects "start-end", for example "1-20". int.Parse throws on anything that is not a number.
    /// Parts after a second '-' are ignored, and input without '-' changes nothing.
    /// </summary>
    void SetGameServersRange(string str)
    {
        if (str.Contains("-"))
        {
            string[] ret = str.Split('-');
            ThirdPartyPlatform.GameServerStartID = int.Parse(ret[0]);
            ThirdPartyPlatform.GameServerEndID = int.Parse(ret[1]);
        }
    }

    void ForbidActiveCode(string str)
    {
        ThirdPartyPlatform.ForbidActiveCode = true;
    }

    void SetChannelPayParam(string str)
    {
        ThirdPartyPlatform.ChannelPayParam = str;
    }


    void SetChannelIDLong(string str)
    {
        ThirdPartyPlatform.ChannelID_Long = str;
    }


    void DoApplicationQuit()
    {
        // The quit is deferred to Update rather than done inside the message.
        _BSDKApplicationQuit = true;
    }

    void NeedCallSDKQuit()
    {
        GameDefines.B_NeedCallSDKQuit = true;
    }

    void DoSDKCallQuit()
    {
        Main.GetInstance().Terminate();
    }

    void BackButtonBack(string str)
    {
        if (str.Length > 0)
        {

        }
    }

    void CYpaymentSuccessed(string resData)
    {
        Debug.LogWarning(resData);
    }

    void CYpaymentFailed(string resData)
    {
        Debug.LogWarning(resData);
    }

    /// <summary>
    /// Expects five tab-separated fields: channel, product, package name, token, signature. These
    /// are recorded with appflag 1 and an empty receipt. A retry runs only when a matching order of
    /// the current player was found.
    /// </summary>
    void ZJ_AndroidPaySucess(string payResult)
    {
        string[] paraArray = payResult.Split('\t');

        string channelID = paraArray[0];
        string _productID = paraArray[1];
        string packageName = paraArray[2];
        string _token = paraArray[3];
        string _appSignature = paraArray[4];
        int appflag = 1;
        string appreceipt = string.Empty;
        Debug.LogWarning("GooglepayOK channelID " + channelID + " _productID  " + _productID + " _packageName " + packageName + "  _token   " + _token);
        string getOrderID = ClientPaySucess(_productID, packageName, _token, _appSignature, appreceipt, appflag);

        if (getOrderID.Length > 0)
        {
            RetryToGetPayItem();
        }
    }


    /// <summary>
    /// Fields are separated by '['. The first is the product and the third is the receipt, recorded
    /// with appflag 2 and no package name or token. Fewer than three fields throws.
    /// </summary>
    void ZJ_IOSPaySucess(string payResult)
    {
        string[] paraArray = payResult.Split('[');
        string _productID = paraArray[0];
        string payCenter = paraArray[1];
        string _appReceipt = paraArray[2];
        int appflag = 2;
        string packageName = string.Empty;
        string _token = string.Empty;

        Debug.LogWarning("ApplepayOK channelID " + ThirdPartyPlatform.PayChannelID + " _productID  " + _productID + " _appReceipt " + _appReceipt);
        string getOrderID = ClientPaySucess(_productID, packageName, _token, string.Empty, _appReceipt, appflag);

        if (getOrderID.Length > 0)
        {
            RetryToGetPayItem();
        }
    }


    #endregion

    /// <summary>
    /// Only the first character of each delimiter is used by CYGoodsListSuccessed, so items are
    /// split on single '&amp;' characters.
    /// </summary>
    private string majorDelimiter = "&&&";
    private string assignDelimiter1 = "\n";
    /// <summary>
    /// Because of this split, a value containing ':' (such as a URL in goods_icon) splits into more
    /// than two parts, and that line is skipped.
    /// </summary>
    private string assignDelimiter2 = ":";

    /// <summary>
    /// 调用方法拿到数据
    /// </summary>
    void CYGoodsListSuccessed(string argvs)
    {
        // The shop list is cleared before parsing, so goods missing from this message are gone
        // afterwards.
        MonkeyPlayerData playerData = Globals.Instance.MGameDataManager.MActorData;
        playerData.MShopListManager.shopListDictionary.Clear();

        // Splitting "&&&" on '&' leaves two empty strings between items; the empty check below
        // skips them. For example, "goods_id:1\ngoods_price:6&&&goods_id:2" yields two items.
        string[] sArry = argvs.Split(majorDelimiter.ToCharArray()[0]);
        foreach (string cy_goodsItem in sArry)
        {
            if (cy_goodsItem == string.Empty)
                continue;
            ShopListInfo goodsInfo = new ShopListInfo();

            Debug.Log("[ParseReceiveParams]: the argvs is " + argvs);
            string[] itemArry = cy_goodsItem.Split(assignDelimiter1.ToCharArray()[0]);
            foreach (string items in itemArry)
            {
                string[] arry = items.Split(assignDelimiter2.ToCharArray()[0]);
                if (arry.Length != 2)
                {
                    Debug.Log("[U3d2NdReceiver]: The parameters has some invalid data,early break.");
                    continue;
                }

                switch (arry[0])
                {
                    case "type":
                        goodsInfo.type = arry[1];
                        break;
                    case "goods_register_id":
                        goodsInfo.goods_register_id = arry[1];
                        break;
                    case "goods_price":
                        goodsInfo.goods_price = arry[1];
                        break;
                    case "goods_number":
                        goodsInfo.goods_number = arry[1];
                        break;
                    case "goods_describe":
                        goodsInfo.goods_describe = arry[1];
                        break;
                    case "goods_id":
                        goodsInfo.goods_id = arry[1];
                        break;
                    case "goods_icon":
                        goodsInfo.goods_icon = arry[1];
                        break;
                    case "goods_name":
                        goodsInfo.goods_name = arry[1];
                        break;
                    case "goods_danwei":
                        goodsInfo.goods_DanWei = arry[1];
                        break;
                }
            }

            // Each item is handed over even when some of its lines were skipped, so its missing
            // fields keep ShopListInfo's defaults.
            playerData.UpdatePlayerGoodsDataFromBilling(goodsInfo);
        }

        Debug.LogWarning(argvs);
    }

    void Update()
    {
        if (isStartGetGameOptions)
        {

            isStartGetGameOptions = false;

            // GAME_ID is converted to its decimal string for the query.
            StartCoroutine(CheckGameHttpOptions(GameDefines.GAME_ID + string.Empty, ThirdPartyPlatform.ChannelId));
        }
        m_waitTimeGetMoney += Time.deltaTime;
        if (m_waitTimeGetMoney > WaitTimeToGetMoney)
        {
            RetryToGetPayItem();
        }

        m_waitTimeGetTime += Time.deltaTime;
        if (m_waitTimeGetTime > WaitTimeToGetTime)
        {
            m_waitTimeGetTime = 0;
            // The check below uses the pair stored by the last CY_RealTimeSinceStartup message.
            // Before any message arrives, all four values are 0 and the check passes.
            TalkingDataGA.GetRealTimeSinceStartup();
            // Compares wall-clock elapsed time with machine elapsed time. For example, 10000 ms
            // against 7500 differs by 2500, which is over 2000, so RealTimeError is set.
            if (Mathf.Abs(G_NowTime - G_StartTime - (G_NowStartTime - G_MechineStartTime)) > 2000)
            {
                RealTimeError = true;
            }
            else
            {
                if (G_NowTime - G_StartTime > 300000)
                {
                    // Moving the baseline to the current pair restarts both elapsed times from
                    // zero without changing their difference.
                    G_StartTime = G_NowTime;
                    G_MechineStartTime = G_NowStartTime;
                    //5分钟修改，防止int溢出
                }
            }

        }
        if (_BSDKApplicationQuit)
        {
            Application.Quit();
        }
        if (is_Event_open_game == false && ThirdPartyPlatform.initSDKOK == true)
        {
            is_Event_open_game = true;
            TalkingDataGA.CY_Event("opengame");
        }
    }
    /// <summary>
    /// Static, so the opengame event is sent once per process even if this component is created
    /// again.
    /// </summary>
    private static bool is_Event_open_game = false;


}
