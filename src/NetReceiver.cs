/*
 * Turns server replies into game state. GetReceiverData picks a ProtoBuf message type from the
 * opcode and deserializes the stream into it. Each handler's PacketHandler attribute pairs an
 * opcode with that same type, and the handler casts pak.m_object back to it. Handlers then forward
 * the packet to MGSNetManager, write shared static flags (GameDefines, CYReceiver, MonkeyGameLog,
 * MailManager, OssManager), or send follow-up requests through NetSender, so some replies start
 * the next request. The only state kept between calls is the mail paging cursor.
 */
using Assets.MonkeyScript;
using Assets.Scripts.data;
using main;
using ProtoBuf;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using sg;

/// <summary>
/// One shared instance whose instance methods are the reply handlers, so mailNumReceived keeps its
/// value from one mail-list reply to the next.
/// </summary>
public class NetReceiver : Singleton<NetReceiver>
{

    public Packet PlayerInfoChangePacket;
    private NetReceiverPublisher _mPublisher;
    /// <summary>
    /// AppData instance cached by the constructor; ReceivePayIsBuy writes a save flag through it
    /// when the server reports a purchase.
    /// </summary>
    public AppData apdat_;

    /// <summary>
    /// Paging cursor for the mail list: the page the next reply holds. A value of 0 means a fresh
    /// fetch, so the inbox is cleared before the first page is added; after the last page it goes
    /// back to 0.
    /// </summary>
    private int mailNumReceived = 0;

    /// <summary>
    /// Runs once, when the singleton is first created, so the publisher and the AppData reference
    /// exist before any handler runs.
    /// </summary>
    public NetReceiver()
    {
        this._mPublisher = new NetReceiverPublisher();
        this.apdat_ = AppData.GetInstance();
    }

    #region Heart Beat
    //receive the heart beat
    [PacketHandler(PacketOpcode.C2GS_HEARTBEAT_REQ, typeof(sg.GS2C_Heartbeat_Res))]
    public void ReceiveHeartBeat(Packet pak)
    {
        // The cast only works because GetReceiverData deserializes C2GS_HEARTBEAT_REQ into
        // GS2C_Heartbeat_Res. If the two mappings drift apart, this line throws
        // InvalidCastException.
        GS2C_Heartbeat_Res res = (GS2C_Heartbeat_Res)pak.m_object;

        // Replies with any other errorCode are dropped here, and the net manager is not told about
        // them.
        if (res.errorCode == 10000)
        {
            Debug.Log("Receive the heart beat successful.");
            // The implicit bool test skips the call when the manager reference is absent, rather
            // than dereferencing it.
            if (Singleton<Globals>.Instance.MGSNetManager)
            {
                Singleton<Globals>.Instance.MGSNetManager.ReceiveHeartBeat();
            }
        }
    }
    #endregion
    #region C2LS_

    [PacketHandler(PacketOpcode.CHANNEL_AND_VERSION_REQ, typeof(sg.LS2C_Channel_And_Version_Res))]
    public void ReceiveCheckChannelAndVersion(Packet pak)
    {
        Debug.LogWarning("接收到服务器返回的检查渠道版本信息包----WB");
        // The analytics event fires for every reply of this opcode, before any errorCode is looked
        // at.
        TalkingDataGA.CY_Event("checkversionsucess");

        // No errorCode check happens here; the raw packet goes to MGSNetManager, which decides
        // what to do with it.
        Globals.Instance.MGSNetManager.ReceiveCheckChannelAndVersion(pak);
    }

    [PacketHandler(PacketOpcode.VERIFY_SESSION_REQ, typeof(sg.LS2C_Verify_Session_Res))]
    public void ReceiveTh3PlatformVerifySession(Packet pak)
    {
        Debug.LogWarning("接收到服务器返回的验证第三方渠道的包-----WB");
        sg.LS2C_Verify_Session_Res res = (sg.LS2C_Verify_Session_Res)pak.m_object;
        Debug.LogWarning("获取服务器返回的验证第三方渠道的包中的信息：" + res.errorCode.ToString() + "-----WB");
        // Only 10000 and 10053 pass the packet on to MGSNetManager. 1002, 10038 and every other
        // code stop here with no further action, so the login sequence goes no further from this
        // handler.
        if (res.errorCode == 10000)
        {
            // The success analytics event is sent only for 10000, not for the 10053 branch that
            // also forwards the packet.
            TalkingDataGA.CY_Event("reqloginsucess");
            Globals.Instance.MGSNetManager.ReceiveTh3PlatformVerifySession(pak);
        }
        else if (res.errorCode == 10053)  //白包 防沉迷
        {
            Globals.Instance.MGSNetManager.ReceiveTh3PlatformVerifySession(pak);
        }
        else if (res.errorCode == 1002)//验证第三方渠道--session无法验证过来
        {
        }
        else if (res.errorCode == 10038)//session key失效
        {
        }
    }

    #endregion

    #region C2LS_
    //receive the first Login Verify
    [PacketHandler(PacketOpcode.LOGIN_CHALLENGE_REQ, typeof(LS2C_Login_Challenge_Res))]
    public void ReceiveLoginChallenge(Packet pak)
    {
        Debug.LogWarning("接收到服务器返回的第一次握手的包----WB");
        TalkingDataGA.CY_Event("loginsessionone_sucess");
        // This handler forwards without any errorCode check, like the proof handler below; the net
        // manager receives every challenge reply.
        Globals.Instance.MGSNetManager.ReceiveLoginChallenge(pak);

    }

    //receive the Login Proof
    [PacketHandler(PacketOpcode.LOGIN_PROOF_REQ, typeof(LS2C_Login_Proof_Res))]
    public void ReceiveLoginProof(Packet pak)
    {
        Debug.LogWarning("接收到服务器返回的第二次握手的包----WB");
        TalkingDataGA.CY_Event("loginsessiontwo_sucess");

        // The analytics event is sent before forwarding, whatever the reply contains.
        Globals.Instance.MGSNetManager.ReceiveLoginProof(pak);
    }

    [PacketHandler(PacketOpcode.ALL_GAME_BULLETIN_BOARD, typeof(LS2C_Login_Game_Notify_Res))]
    public void ReceiveLoginAnnouncement(Packet pak)
    {
        Debug.LogWarning("接收到服务器发出的全服公告的包----WB");
        
        sg.LS2C_Login_Game_Notify_Res res = (sg.LS2C_Login_Game_Notify_Res)pak.m_object;
        Debug.LogWarning("NoticeInfo____" + res.errorCode + "");
        Debug.LogWarning("获取服务器发出的全服公告的包中的信息：" + res.errorCode + ".  ----WB");
        // Bulletins are queued only for 10000. They are appended, not replaced, so a second
        // announcement reply adds its entries behind any that are still waiting in NoticeStr.
        if (res.errorCode == 10000)
        {
            Queue<NoticeInfo> targetQueue = Globals.Instance.MGameDataManager.MActorData.NoticeStr;
            for (int i = 0; i < res.bulletins.Count; ++i)
            {
                NoticeInfo info = new NoticeInfo();
                info.title = res.bulletins[i].title;
                info.content = res.bulletins[i].content;
                info.strLink = res.bulletins[i].linkUrl;
                // The server's linkModelId is cast straight to the enum. A number with no matching
                // enum member is still stored as that raw value.
                info.eType = (NoticeInfo.ELinkType)res.bulletins[i].linkModelId;

                targetQueue.Enqueue(info);
            }
        }
        //进入登陆服务器//
        if(ThirdPartyPlatform.needActivtionCode == true)
        {
            if(ThirdPartyPlatform.ForbidActiveCode == true)
            {
                Debug.LogWarning("请求进入登录服务器----WB");
                Globals.Instance.MGSNetManager.RequestEnterLoginServer(ThirdPartyPlatform.AllPowerfulActiveCode);
            }
        }
        else
        {
            Debug.LogWarning("请求进入登录服务器----WB");
            Globals.Instance.MGSNetManager.RequestEnterLoginServer("-1");
        }
    }

    //receive the confirm gameserver Request
    [PacketHandler(PacketOpcode.CONFORM_SERVER_REQ, typeof(LS2C_Confirm_Server_Res))]
    public void ReceiveLoginConfirmGameServer(Packet pak)
    {
        Debug.LogWarning("接收到服务器返回的请求确认登录游戏服务器的包----WB");
        Globals.Instance.MGSNetManager.ReceiveLoginConfirmGameServer(pak);
    }

    

    [PacketHandler(PacketOpcode.USER_BINDING_REQ, typeof(LS2C_Account_Bind_Res))]
    public void ReceiveUserBinding(Packet pak)
    {
        sg.LS2C_Account_Bind_Res res = (sg.LS2C_Account_Bind_Res)pak.m_object;
        // A successful bind changes nothing locally. Any other code clears the stored login name
        // and password.
        if (res.errorCode == 10000)
        {
        }
        else
        {
            GameDefines.Setting_LoginName = string.Empty;
            GameDefines.Setting_LoginPass = string.Empty;
        }
    }

    [PacketHandler(PacketOpcode.USER_UNBINDING_REQ, typeof(LS2C_Account_Unbind_Res))]
    public void ReceiveUserUnbinding(Packet pak)
    {
        sg.LS2C_Account_Unbind_Res res = (sg.LS2C_Account_Unbind_Res)pak.m_object;
        // Unbinding is the reverse of binding: the stored credentials are cleared only when the
        // server confirms with 10000, and other codes leave them in place.
        if (res.errorCode == 10000)
        {
            GameDefines.Setting_LoginName = string.Empty;
            GameDefines.Setting_LoginPass = string.Empty;
        }
    }
    #endregion

    #region C2GS_***
    [PacketHandler(PacketOpcode.C2GS_RECONNECT_REQ, typeof(sg.GS2C_Reconnection_Res))]
    public void ReceiveReConnectGameServer(Packet pak)
    {
        sg.GS2C_Reconnection_Res res = (sg.GS2C_Reconnection_Res)pak.m_object;
        // On success the crypt is started first, then the cached request queue is sent, then the
        // medal data is requested, so those requests go out only after StartCrypt has run.
        if (res.errorCode == 10000)
        {
            Globals.Instance.MGSNetManager.StartCrypt();
            PacketManager.Instance.SendCacheRequestQueue();

            Debug.Log("Reconnect the game server successful.");
            NetSender.Instance.RequestGetPlayMedal();
        }
        else if (res.errorCode == 10002)
        {
            // Only 10002 schedules a restart. Every other failure code leaves all state untouched.
            Globals.Instance.Is_NextFlagRestart = true;
        }
        
    }

    [PacketHandler(PacketOpcode.Check_Player_Name_Res, typeof(sg.GS2C_Check_Player_Name_Res))]
    public void ReceiveCheckPlayerName(Packet pak)
    {
        sg.GS2C_Check_Player_Name_Res res = (sg.GS2C_Check_Player_Name_Res)pak.m_object;
    }


    [PacketHandler(PacketOpcode.C2GS_CREATE_ROLE_REQ, typeof(sg.GS2C_Create_Player_Res))]
    public void ReceiverCreatePlayer(Packet pak)
    {
        sg.GS2C_Create_Player_Res res = (sg.GS2C_Create_Player_Res)pak.m_object;

        if (res.errorCode == 10000)
        {
            // A successful reply without a player role returns early, so neither the actor data
            // update nor the analytics call happens.
            if (res.playerRole == null)
                return;
            Globals.Instance.MGameDataManager.MActorData.UpdateFromServerData(res.playerRole);

            Debug.Log("[NetReceiver]:  Request this player necessary data 0.1");

            Debug.Log("[NetReceiver]:  Request this player necessary data 0.2");

            Debug.Log("[NetReceiver]:  Request this player necessary data 0.3");

            //角色名称 账户ID
            long account_id = Globals.Instance.MGameDataManager.MActorData.PlayerID;
            int game_svr_id = Globals.Instance.MGameDataManager.MActorData.PortID;


            // The numeric account id and role level become strings by concatenation with
            // string.Empty before they are passed to the analytics call.
            TalkingDataGA.TalkingDataCreatRole(account_id + string.Empty,
                                               Globals.Instance.MGameDataManager.MActorData.BasicData.Name,
                                              Globals.Instance.MGameDataManager.MActorData.BasicData.LevelRole + string.Empty);


        }
        else
        {
            Debug.LogError("reguest error");
        }
    }


    [PacketHandler(PacketOpcode.C2GS_LOGIN_GAME_SERVER_REQ, typeof(GS2C_Enter_Game_Res))]
    public void ReceiveEnterGameServer(Packet pak)
    {
        Debug.LogWarning("接收到服务器返回的请求进入游戏服务器的包----WB");
        sg.GS2C_Enter_Game_Res res = (sg.GS2C_Enter_Game_Res)pak.m_object;
        Debug.LogWarning("接收到服务器返回的请求进入游戏服务器的包中的信息是：" + res.errorCode + "----WB");
        // Only 10000 starts the crypt and loads the player. 30030 only sets the ban flag, and
        // every other code falls through to the two closing log lines without changing state.
        if (res.errorCode == 10000)
        {
            //start to use the crypt 
            Globals.Instance.MGSNetManager.StartCrypt();

            bool bisFirst = res.isFirst;

            Debug.LogWarning("[NetReceiver]: Success In ReceiveEnterGameServer");
            //player roles
            if (res.playerRole == null)
                return;
            Globals.Instance.MGameDataManager.MActorData.UpdateFromServerData(res.playerRole);

            // The storage key is requested with -1 once the actor data has been filled in from the
            // server role.
            NetSender.Instance.RequestOssKey(-1);

            Debug.LogWarning("[NetReceiver]:  Request this player necessary data 0.1");


            // Only when ISGONEXT is 1 is the pay-status query sent, and the local pay data is
            // loaded right after the request is sent.
            if (GameDefines.ISGONEXT == 1)
            {
                NetSender.Instance.SendGetPayIsBuy();   //最先执行付费获取，

                Globals.Instance.MGameDataManager.MActorData.LoadLocalPayData();
            }

            // Set only on the success path that had a non-null role. No other handler shown here
            // writes it.
            GameDefines.USERLOGINISFINISH = true;
        }
        else if (res.errorCode == 30030)
        {
            // This flag is set only here, and no branch of this handler clears it.
            GameDefines.isBeBanedLogin = true;
        }
          Debug.LogWarning("登录游戏服务器完成----WB");
          Debug.LogWarning("=================登陆成功=================----WB");
    }
    //管理员踢出用户
    [PacketHandler(PacketOpcode.GS2C_MANAGER_KICK_OUT, typeof(sg.GS2C_Manager_Kick_Out_Res))]
    public void ReceiverManagerKickout(Packet pak)
    {
        sg.GS2C_Manager_Kick_Out_Res res = (sg.GS2C_Manager_Kick_Out_Res)pak.m_object;
        // 10000 and 30028 both schedule a restart. 30029 sets CYReceiver.RealTimeError instead,
        // and any other code is ignored.
        if (res.errorCode == 10000)
        {
            Globals.Instance.Is_NextFlagRestart = true;
        }
        else if (res.errorCode == 30028)     //封角色
        {
            Globals.Instance.Is_NextFlagRestart = true;
        }
        else if (res.errorCode == 30029)      //封设备
        {
            CYReceiver.RealTimeError = true;
        }
    }

    //获取存档 bucket key
    [PacketHandler(PacketOpcode.C2GS_OSS_GET_BUCKET_KEY_REQ, typeof(GS2C_OSS_Get_Bucket_Key_Res))]
    public void ReceiveBucketKey(Packet pak)
    {
        Debug.LogWarning("接收到存档包-------------WB");
        sg.GS2C_OSS_Get_Bucket_Key_Res res = (sg.GS2C_OSS_Get_Bucket_Key_Res)pak.m_object;
        Debug.LogWarning("包里的信息为errorCode：" + res.errorCode);
        // Every key entry is logged before the errorCode is checked, so the entries are written
        // even for a failed reply.
        foreach (var temp in res.userBucketKeys)
        {
            Debug.LogWarning("包里的信息为keyType：" + temp.keyType);
            Debug.LogWarning("包里的信息为endpoint：" + temp.endpoint);
            Debug.LogWarning("包里的信息为accessKeyId：" + temp.accessKeyId);
            Debug.LogWarning("包里的信息为expiration：" + temp.expiration);
        }
        if (res.errorCode == 10000)
        {
            // A successful key reply starts the next step: asking for the save list, whose reply
            // ReceiveGetScord handles.
            NetSender.Instance.RequestGetScordList();
        }
    }

    [PacketHandler(PacketOpcode.C2GS_OSS_GET_BUCKET_REQ, typeof(GS2C_OSS_Get_Bucket_Res))]
    public void ReceiveGetScord(Packet pak)
    {
        GS2C_OSS_Get_Bucket_Res res = (sg.GS2C_OSS_Get_Bucket_Res)pak.m_object;
        if (res.errorCode == 10000)
        {
            // Each returned bucket is stored in OssManager through UpdateScordDic and reported to
            // analytics as an event named from its fname and gold.
            if (res.userBuckets != null && res.userBuckets.Count > 0)
            {
                foreach (var data in res.userBuckets)
                {
                    TalkingDataGA.CY_Event("ossgetbucket_" + data.fname + "_" + data.gold);
                    Globals.Instance.MOssManager.UpdateScordDic(data.operateId, data.type, data.objKey, data.bucket, data.gold, data.fname, data.saveTime, data.md5);
                }

                // FirstDownloadSys is static and is set true before the scan, so the save scan
                // below runs only for the first non-empty list reply while the flag stays true.
                if (OssManager.FirstDownloadSys == false)
                {
                    OssManager.FirstDownloadSys = true;
                    Dictionary<int, OssManager.ScordStru> dic = Globals.Instance.MOssManager.GetScordList();
                    if (dic != null && dic.Count > 0)
                    {
                        OssManager.ScordStru scrod = null;
                        // The loop does not stop at the first SAVE entry, so the last SAVE-type
                        // entry enumerated wins. For types [SAVE, other, SAVE], scrod ends up as
                        // the third entry.
                        foreach (var temp in dic.Values)
                        {
                            if (temp._type == (int)OssManager.OSS_TYPE.SAVE)
                            {
                                scrod = temp;
                            }
                        }

                        if (scrod != null)
                        {
                            string fileName = GameDefines.GAME_ID + "_" + Globals.Instance.MGameDataManager.MActorData.PlayerID + "_" + "slotNum" + 1001;
                            int operateId = scrod.operatId;
                        }
                        else
                        {
                            // loginFinish is set here only when the stored list has entries but
                            // none of them is a SAVE type. An empty or null dictionary leaves it
                            // unchanged.
                            GameDefines.loginFinish = true;
                        }
                    }
                }
            }
            else
            {
                //只要是第一次 无论有没有存档都让处理 因为后面要付费
                GameDefines.loginFinish = true;
            }
            // Pay info is requested for every reply with errorCode 10000, whether the bucket list
            // was empty or not. Failed replies request nothing more.
            NetSender.Instance.Get_Player_Pay_Info_Req();
        }
    }


    [PacketHandler(PacketOpcode.C2GS_OSS_PUT_BUCKET_REQ, typeof(GS2C_OSS_Put_Bucket_Res))]
    public void ReceivePutBucket(Packet pak)
    {
        GS2C_OSS_Put_Bucket_Res res = (sg.GS2C_OSS_Put_Bucket_Res)pak.m_object;
        if (res.errorCode == 10000)
        {
            // The whole reply object goes to MonkeyData, and only on success.
            MonkeyData.OnOssPutBucketRes(res);
        }
    }

    [PacketHandler(PacketOpcode.C2GS_OSS_DEL_BUCKET_REQ, typeof(GS2C_OSS_Del_Bucket_Res))]
    public void ReceiveDelScordResult(Packet pak)
    {
        GS2C_OSS_Del_Bucket_Res res = (GS2C_OSS_Del_Bucket_Res)pak.m_object;
        if (res.errorCode == 10000)
        {
            // On success the entry under the reply's operateId is removed from OssManager.
            Globals.Instance.MOssManager.DelOneScore(res.operateId);
        }
    }

    [PacketHandler(PacketOpcode.C2GS_OSS_NOTIFY_End_REQ, typeof(GS2C_OSS_Notify_End_Res))]
    public void ReceiveSaveCheckResult(Packet pak)
    {
        GS2C_OSS_Notify_End_Res res = (GS2C_OSS_Notify_End_Res)pak.m_object;

        if (res.errorCode == 10000)
        {
        }
    }

    [PacketHandler(PacketOpcode.C2GS_RECHARGE_ADD_REQ, typeof(sg.Send_Player_Role))]
    public void Receiveplayerrole(Packet pak)
    {
        sg.Send_Player_Role res = (Send_Player_Role)pak.m_object;
    }

    [PacketHandler(PacketOpcode.C2GS_RECHARGE_UPDATE_STATE_REQ, typeof(sg.Send_Player_Wealth))]
    public void Receiveplayerwealth(Packet pak)
    {
        sg.Send_Player_Wealth res = (Send_Player_Wealth)pak.m_object;
    }
    [PacketHandler(PacketOpcode.GS2C_MULTIPLE_LOGIN, typeof(GS2C_Multiple_Login_Res))]
    public void OnMultiplePlayerLogin(Packet pak)
    {
        GS2C_Multiple_Login_Res res = (GS2C_Multiple_Login_Res)pak.m_object;
        // The multi-login flag is only ever set here; this handler never clears it.
        if (res.errorCode == 10000)
        {
            GameDefines.isMultiPlayerLogin = true;
        }
    }
    #endregion

    #region pay
    [PacketHandler(PacketOpcode.PAY_ADD_ORDER_REQ, typeof(GS2C_Pay_Add_Order_Res))]
    public void ReceivePayAddOrder(Packet pak)
    {
        Debug.LogWarning("接收到服务器返回的订单请求的包----WB");
        GS2C_Pay_Add_Order_Res res = (GS2C_Pay_Add_Order_Res)pak.m_object;
        Debug.LogWarning("获取服务器返回的订单请求的包中的信息" + res.errorCode.ToString() + "----WB");
        // On success the order id, goods id and extra data go to CYReceiver. Any other code sets
        // the static PayFailed flag instead.
        if (res.errorCode == 10000)
        {
            Debug.Log("[GUIVipStore]: ReceivePayAddOrder orderId " + res.orderId);
            Globals.Instance.MCYReceiver.GetPayOrderIDSucess(res.orderId, res.goodsId, res.extra);
        }
        else
        {
            CYReceiver.PayFailed = true;
        }

    }

    [PacketHandler(PacketOpcode.C2GS_Get_Player_Pay_Info_Req, typeof(GS2C_Get_Player_Pay_Info_Res))]
    public void ReceiveGS2C_Get_Player_Pay_Info_Res(Packet pak)
    {
        GS2C_Get_Player_Pay_Info_Res res = (GS2C_Get_Player_Pay_Info_Res)pak.m_object;

        HandleErrorCode(res.errorcode);

        // This message names its field errorcode in lower case, unlike the errorCode used by the
        // other replies.
        if (res.errorcode == 10000)
        {
            MonkeyPlayerData playerData = Globals.Instance.MGameDataManager.MActorData;
            // The total purchase count is updated first. Each good is then updated with its own
            // count and that same total.
            playerData.UpdatePlayerTotalBuyNum(res.totalBuyTimes);
            foreach (var payGood in res.payGoods)
            {
                playerData.UpdatePlayerShopState(payGood.goodRegId, payGood.buyTimes, res.totalBuyTimes);
            }
        }
    }

    [PacketHandler(PacketOpcode.PAY_ND_SEND_STATUS_RES, typeof(sg.GS2C_Pay_Send_Status_Notify_Res))]
    public void ReceivePaySendStatusNotify(Packet pak)
    {
        sg.GS2C_Pay_Send_Status_Notify_Res res = (sg.GS2C_Pay_Send_Status_Notify_Res)pak.m_object;
        if (res.errorCode == 10000)
        {
            Debug.Log("[GUIVipStore]: ReceivePaySendStatusNotify orderId " + res.orderId);
            // Only payStatus 2 updates the shop state. Any other status, and any failed errorCode,
            // sets PayFailed.
            if (res.payStatus == 2)
            {
                //商品购买
                MonkeyPlayerData playerData = Globals.Instance.MGameDataManager.MActorData;
                playerData.UpdatePlayerTotalBuyNum(res.rechargeTotalTimes);
                playerData.UpdatePlayerShopState(res.goodRegId, res.rechargeTimes, res.rechargeTotalTimes);

                string strAdd = string.Empty;

                //首次购买奖励
                if (res.rechargeTotalTimes == 1)
                {
                    ShopListInfo shopListInfo = null;
                    // The loop keeps whichever entry the dictionary enumerates first, then breaks;
                    // an empty dictionary leaves shopListInfo null and adds nothing.
                    foreach (var value in playerData.MShopListManager.shopListDictionary.Values)
                    {
                        shopListInfo = value;
                        break;
                    }

                    if (shopListInfo != null)
                    {
                        strAdd += "\n" + shopListInfo.game_firstPayReward;
                    }
                }

                //首次购买此商品
                if (res.rechargeTimes == 1)
                {
                    ShopListInfo goodInfo = null;
                    // TryGetValue is used so that a goodRegId missing from the shop list adds no
                    // text instead of throwing.
                    if (playerData.MShopListManager.shopListDictionary.TryGetValue(res.goodRegId, out goodInfo))
                    {
                        strAdd += "\n" + goodInfo.game_firstPayDesc;
                    }
                }
            }
            else
            {
                CYReceiver.PayFailed = true;
            }
        }
        else
        {
            CYReceiver.PayFailed = true;
        }
        Debug.LogWarning("PAY_ND_SEND_STATUS_RES  get msg");
        // The order is finished for payStatus 2 or 3, whatever the errorCode. For example,
        // errorCode 10000 with payStatus 3 both sets PayFailed and finishes the order. Any other
        // payStatus leaves the order open.
        if (res.payStatus == 2 || res.payStatus == 3)
        {
            Globals.Instance.MCYReceiver.FinishPayOrder(res.orderId);
            Debug.LogWarning("PAY_ND_SEND_STATUS_RES  do get msg  " + res.orderId);
        }
    }

    [PacketHandler(PacketOpcode.C2GS_Redeem_CODE_Exchange_REQ, typeof(GS2C_Redeem_Code_Exchange_Res))]
    public void ReceiveDuihuanma(Packet pak)
    {
        GS2C_Redeem_Code_Exchange_Res gs2cDuihuanma = (GS2C_Redeem_Code_Exchange_Res)pak.m_object;

        // DuihuanmaGet records the outcome as 1 (goods appended), 2 (for 30031) or 5 (any other
        // code). DuihuamaData is only appended to here, never cleared.
        if (gs2cDuihuanma.errorCode == 10000)
        {
            foreach (var reward in gs2cDuihuanma.exchangeGoods)
            {
                MonkeyGameLog.PlayerDuihuanmaGoods duihuanmaGoods = new MonkeyGameLog.PlayerDuihuanmaGoods();
                duihuanmaGoods.goodsID = reward.goodsId;
                duihuanmaGoods.goodsNum = reward.goodsNum;

                MonkeyGameLog.DuihuamaData.Add(duihuanmaGoods);
            }
            MonkeyGameLog.DuihuanmaGet = 1;
        }
        else if (gs2cDuihuanma.errorCode == 30031)
        {
            MonkeyGameLog.DuihuanmaGet = 2;
        }
        else
        {
            MonkeyGameLog.DuihuanmaGet = 5;
        }
    }
    #endregion

    #region mail

    [PacketHandler(PacketOpcode.C2GS_Mail_List_Req, typeof(sg.GS2C_Mail_List_Res))]
    public void ReceiveGetMailList(Packet pak)
    {
        sg.GS2C_Mail_List_Res res = (sg.GS2C_Mail_List_Res)pak.m_object;
        // The total is read before the errorCode check, but it is used only on the success path,
        // to decide whether to request another page.
        int maxNum = res.totalMailNum;

        // A failed reply leaves mailNumReceived unchanged, so the next list reply is treated as
        // the same page. Because the cursor is not 0 in that case, the inbox is not cleared again.
        if (res.errorCode == 10000)
        {
            if (mailNumReceived == 0)
            {
                Globals.Instance.MMailManager.ClearBoxMail();
            }

            foreach (var mail in res.mail)
            {
                // Each server mail is copied field by field into a new Mail, and its attachment
                // list is rebuilt item by item.
                Mail gameMail = new Mail(mail.mailId);
                gameMail.MailType = mail.mailType;
                gameMail.Name = mail.title;
                gameMail.Avatar = mail.admiralAvatar;
                gameMail.Text = mail.context;
                gameMail.SendTime = mail.sendtime;
                gameMail.IsHaveItem = mail.isHaveItem;
                gameMail.IsRead = mail.isRead;
                for (int i = 0; i < mail.items.Count; ++i)
                {
                    Mail.MailAwardItem itemAward = new Mail.MailAwardItem();
                    itemAward.nItemAmount = mail.items[i].itemNum;
                    itemAward.nLogicID = mail.items[i].itemId;
                    gameMail.MailItemList.Add(itemAward);
                }
                // Paged mails are added with false as the second argument, while mails pushed
                // through RecvMail use true.
                Globals.Instance.MMailManager.AddInBoxMail(gameMail, false);
            }

            // Pages hold 30 mails. With totalMailNum 75, the pages [0,30), [30,60) and [60,90)
            // are received in turn, and then the cursor goes back to 0.
            mailNumReceived++;
            if (mailNumReceived * 30 < maxNum)
            {
                // Requests the range [mailNumReceived*30, (mailNumReceived+1)*30); after the first
                // page that is 30 to 60.
                NetSender.Instance.GetMailList(mailNumReceived * 30, (mailNumReceived + 1) * 30);
            }
            else
            {
                mailNumReceived = 0;
            }
        }
    }

    [PacketHandler(PacketOpcode.C2GS_Mail_Read_Req, typeof(sg.GS2C_Mail_Read_Res))]
    public void ReceiveReadMail(Packet pak)
    {
        sg.GS2C_Mail_Read_Res res = (sg.GS2C_Mail_Read_Res)pak.m_object;
        if (res.errorCode == 10000)
        {
        }
    }

    [PacketHandler(PacketOpcode.C2GS_Mail_Send_Req, typeof(sg.GS2C_Mail_Send_Res))]
    public void ReceiveSendMail(Packet pak)
    {
        sg.GS2C_Mail_Send_Res res = (sg.GS2C_Mail_Send_Res)pak.m_object;
        if (res.errorCode == 10000)
        {
        }
        else if (res.errorCode == 10004)
        {
        }
    }

    [PacketHandler(PacketOpcode.C2GS_Mail_Delete_Req, typeof(GS2C_Mail_Delete_Res))]
    public void ReceiveDeleteMail(Packet pak)
    {
        GS2C_Mail_Delete_Res res = (sg.GS2C_Mail_Delete_Res)pak.m_object;
        if (res.errorCode == 10000)
        {
            // On success the mail id from the reply is removed from the inbox; on failure nothing
            // changes.
            Globals.Instance.MMailManager.RemoveInBoxMail(res.mailId);
        }
    }

    [PacketHandler(PacketOpcode.C2GS_Mail_Get_Item_Req, typeof(GS2C_Mail_Get_Item_Res))]
    public void ReceiveGetMailItem(Packet pak)
    {
        sg.GS2C_Mail_Get_Item_Res res = (sg.GS2C_Mail_Get_Item_Res)pak.m_object;
        if (res.errorCode == 10000)
        {
            // A success with mailId 0 or below changes nothing, not even MailsDataGet. Only a
            // non-10000 code sets MailsDataGet to 2.
            if (res.mailId > 0)
            {
                foreach (var reward in res.items)
                {
                    MailManager.PlayerMailGoods mailGoods = new MailManager.PlayerMailGoods();
                    mailGoods.goodsID = reward.itemId;
                    mailGoods.goodsNum = reward.itemNum;

                    // Rewards are appended to the static MailsData list, and GetMailID is set
                    // after MailsDataGet.
                    MailManager.MailsData.Add(mailGoods);
                }
                MailManager.MailsDataGet = 1;
                MailManager.GetMailID = res.mailId;
            }
        }
        else
        {
            MailManager.MailsDataGet = 2;
        }
    }

    [PacketHandler(PacketOpcode.GS2C_Mail_Recv_Res, typeof(GS2C_Mail_Recv_Res))]
    public void RecvMail(Packet pak)
    {
        GS2C_Mail_Recv_Res res = (GS2C_Mail_Recv_Res)pak.m_object;
        if (res.errorCode == 10000)
        {
            // A pushed mail is built the same way as a mail from a list page.
            Mail newMail = new Mail(res.mail.mailId);
            newMail.MailType = res.mail.mailType;
            newMail.Name = res.mail.title;
            newMail.Avatar = res.mail.admiralAvatar;
            newMail.Text = res.mail.context;
            newMail.SendTime = res.mail.sendtime;
            newMail.IsHaveItem = res.mail.isHaveItem;
            newMail.IsRead = res.mail.isRead;
            for (int i = 0; i < res.mail.items.Count; ++i)
            {
                Mail.MailAwardItem itemAward = new Mail.MailAwardItem();
                itemAward.nItemAmount = res.mail.items[i].itemNum;
                itemAward.nLogicID = res.mail.items[i].itemId;
                newMail.MailItemList.Add(itemAward);
            }
            //system
            if (res.mail.mailType == 2)
            {
            }
            //gift
            if (res.mail.mailType == 3)
            {
            }
            // The mail is added with true, and NewMailCount goes up by one. GetMailNum later
            // overwrites that count with the server's number.
            Globals.Instance.MMailManager.AddInBoxMail(newMail, true);
            ++Globals.Instance.MMailManager.NewMailCount;
        }
    }

    [PacketHandler(PacketOpcode.C2GS_Mail_Get_New_Num_Req, typeof(GS2C_Mail_Get_New_Num_Res))]
    public void GetMailNum(Packet pak)
    {
        GS2C_Mail_Get_New_Num_Res res = (GS2C_Mail_Get_New_Num_Res)pak.m_object;

        if (res.errorCode == 10000)
        {
            // The server's count replaces the local one, including any increments made by
            // RecvMail.
            Globals.Instance.MMailManager.NewMailCount = res.newMailNum;
        }
    }
    #endregion

    [PacketHandler(PacketOpcode.C2GS_PAY_IS_BUY_REQ, typeof(GS2C_Pay_Is_Buy_Res))]
    public void ReceivePayIsBuy(Packet pak)
    {
        Debug.LogWarning("接收到服务器传回来的ReceivePayIsBuy的包----WB");
        sg.GS2C_Pay_Is_Buy_Res res = (sg.GS2C_Pay_Is_Buy_Res)pak.m_object;
        Debug.LogWarning("GameDefines.IsUseAdOff是：" + GameDefines.IsUseAdOff);
        Debug.LogWarning("res.isBuy是：" + res.isBuy);
        Debug.LogWarning("res.errorCode是：" + res.errorCode);
        // On success the discount price and IsBuyGameDaZhe are set from every reply. isBuy true
        // sets the ad-removal flags, sets ISGONEXT to 5, writes 1 into a save slot, disables AdMob
        // and disconnects. isBuy false clears IsBuyGameNextPlayer and sets IsBuy to 2 if ISGONEXT
        // is 4.
        if (res.errorCode == 10000)
        {
            MonkeyGameLog.SetofflineDiscountPrice(res.discountPrice);
            if (res.isBuy == true)// 付了钱
            {
                Debug.LogWarning("GS2C_PAY_IS_BUY_RES  do get msg  true");
                GameDefines.PaySuccess_removeAD = true;
                CYReceiver.PayFailed = false;
            }
            else
            {
                ThirdPartyPlatform.IsBuyGameNextPlayer = false;
                Debug.LogWarning("GS2C_PAY_IS_BUY_RES  do get msg  false");
            }
            ThirdPartyPlatform.IsBuyGameDaZhe = res.isDiscount;
            if (res.isBuy == true)
            {
                Debug.LogWarning("GameDefines.IsUseAdOff是_：" + GameDefines.IsUseAdOff);
                Debug.LogWarning("res.isBuy是_：" + res.isBuy);

                GameDefines.ISGONEXT = 5;
                Debug.LogWarning("GameDefines.ISGONEXT=555555555555555555555555555555555555555555----WB");
                apdat_.sysSave_.ints[18] = 1;

                GameDefines.ADMOB_ENABLE = false;
                // This disconnect, and the one in the error branch, are the only disconnects in
                // this handler; a successful reply with isBuy false keeps the connection.
                Globals.Instance.MGSNetManager.Disconnect();
            }
            else
            {
                if (GameDefines.ISGONEXT == 4)  // 已经付钱了
                {
                    GameDefines.IsBuy = 2;
                }
            }
        }
        else
        {
            Debug.LogWarning("GS2C_PAY_IS_BUY_RES  do get msg  error");
            // On a failed reply IsBuy is set to 2 only when ISGONEXT is 4; after that the
            // connection is dropped in every case.
            if (GameDefines.ISGONEXT == 4)  // 已经付钱了
            {
                GameDefines.IsBuy = 2;
            }
            Globals.Instance.MGSNetManager.Disconnect();
        }
    }

    [PacketHandler(PacketOpcode.C2GS_UpdateGameData_REQ, typeof(GS2C_Redeem_Code_Exchange_Res))]
    public void ReceiveGameDataUpdate(Packet pak)
    {
        // This opcode is deserialized as the redeem-code reply type, matching the handler
        // attribute. Only errorCode is read from it.
        GS2C_Redeem_Code_Exchange_Res gs2cDuihuanma = (GS2C_Redeem_Code_Exchange_Res)pak.m_object;

        if (gs2cDuihuanma.errorCode == 10000)
        {
            // The waiting flag is cleared only on success; a failed reply leaves it set.
            MonkeyMC.B_GameUpdateWaiting = false;
        }
    }

    [PacketHandler(PacketOpcode.PAY_GETMEDAL_REQ, typeof(GS2C_Pay_GetMedal_Res))]
    public void ReceiveGamePayGetMedal(Packet pak)
    {
        GS2C_Pay_GetMedal_Res gs2cpGetMedal = (GS2C_Pay_GetMedal_Res)pak.m_object;

        // On success the four scalar fields are always copied. State 99 rebuilds coinData from
        // scratch. State 1 appends to it and leaves AddCoinData pointing at the last coin: with
        // coins [a, b], coinData gains a and b and AddCoinData is b. Any other state leaves
        // coinData alone.
        if (gs2cpGetMedal.errorCode == 10000)
        {
            MonkeyGameLog.PlayerPayDataValue.state = gs2cpGetMedal.state;
            MonkeyGameLog.PlayerPayDataValue.VipTime = gs2cpGetMedal.viptime;
            MonkeyGameLog.PlayerPayDataValue.AdTime = gs2cpGetMedal.adtime;
            MonkeyGameLog.PlayerPayDataValue.ServerTime = gs2cpGetMedal.serTime;
            if (gs2cpGetMedal.state == 99)
            {
                MonkeyGameLog.PlayerPayDataValue.coinData.Clear();
                foreach (var info in gs2cpGetMedal.coins)
                {
                    MonkeyGameLog.PlayerPayGoods payGoods = new MonkeyGameLog.PlayerPayGoods();
                    payGoods.goodsID = info.id;
                    payGoods.goodsNum = info.num;
                    MonkeyGameLog.PlayerPayDataValue.coinData.Add(payGoods);
                }
            }
            else if (gs2cpGetMedal.state == 1)
            {
                foreach (var info in gs2cpGetMedal.coins)
                {
                    MonkeyGameLog.PlayerPayGoods payGoods = new MonkeyGameLog.PlayerPayGoods();
                    payGoods.goodsID = info.id;
                    payGoods.goodsNum = info.num;
                    MonkeyGameLog.PlayerPayDataValue.coinData.Add(payGoods);

                    MonkeyGameLog.PlayerPayDataValue.AddCoinData = payGoods;
                }
            }
        }

    }
    #region Errorcode处理
    private void HandleErrorCode(int code)
    {
        if (code == 34001)
        {
        }
        if (code == 81208)
        {
        }
        if (code == 81208)
        {
        }
        if (code == 81002)
        {
        }
        if (code == 81001)
        {
        }
        if (code == 10001)
        {
        }
        if (code == 10011)
        {
        }
    }
    #endregion

    #region Util(Get the receiving packet data)
    /// <summary>
    /// Static, and reads no instance state. Each branch uses ProtoBuf's Serializer.Deserialize on
    /// the stream for one opcode, and the type it returns must match the type in that opcode's
    /// PacketHandler attribute. OPEN_GAME_REQ, NETWORK_CHECK_CONNECT and any opcode not listed fall
    /// through to null.
    /// </summary>
    public static object GetReceiverData(Stream ms, PacketOpcode pakOpcode)
    {
        if (pakOpcode == PacketOpcode.LOGIN_CHALLENGE_REQ)
        {
            LS2C_Login_Challenge_Res resCli = Serializer.Deserialize<LS2C_Login_Challenge_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.LOGIN_PROOF_REQ)
        {
            LS2C_Login_Proof_Res resCli = Serializer.Deserialize<LS2C_Login_Proof_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.CONFORM_SERVER_REQ)
        {
            LS2C_Confirm_Server_Res resCli = Serializer.Deserialize<LS2C_Confirm_Server_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.USER_BINDING_REQ)
        {
            LS2C_Account_Bind_Res resCli = Serializer.Deserialize<LS2C_Account_Bind_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.USER_UNBINDING_REQ)
        {
            LS2C_Account_Unbind_Res resCli = Serializer.Deserialize<LS2C_Account_Unbind_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.CHANNEL_AND_VERSION_REQ)//提测新加
        {
            LS2C_Channel_And_Version_Res resCli = Serializer.Deserialize< LS2C_Channel_And_Version_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.VERIFY_SESSION_REQ)
        {
            LS2C_Verify_Session_Res resCli = Serializer.Deserialize<LS2C_Verify_Session_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.OPEN_GAME_REQ)
        {
            //发送测试的包 无需同步返回
        }
        else if (pakOpcode == PacketOpcode.ALL_GAME_BULLETIN_BOARD)
        {
            //conn 2 ls 请求登陆进程， 后端发出全服公告
            LS2C_Login_Game_Notify_Res resCli = Serializer.Deserialize<LS2C_Login_Game_Notify_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.C2GS_HEARTBEAT_REQ)
        {
            GS2C_Heartbeat_Res resCli = Serializer.Deserialize<GS2C_Heartbeat_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.NETWORK_CHECK_CONNECT)
        {

        }
        else if (pakOpcode == PacketOpcode.C2GS_LOGIN_GAME_SERVER_REQ)
        {
            GS2C_Enter_Game_Res resCli = Serializer.Deserialize<GS2C_Enter_Game_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.C2GS_RECONNECT_REQ)
        {
            GS2C_Reconnection_Res resCli = Serializer.Deserialize<GS2C_Reconnection_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.Check_Player_Name_Res)
        {
            GS2C_Check_Player_Name_Res resCli = Serializer.Deserialize<GS2C_Check_Player_Name_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.C2GS_CREATE_ROLE_REQ)
        {
            GS2C_Create_Player_Res resCli = Serializer.Deserialize<GS2C_Create_Player_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.C2GS_OSS_GET_BUCKET_KEY_REQ)
        {
            GS2C_OSS_Get_Bucket_Key_Res resCli = Serializer.Deserialize<GS2C_OSS_Get_Bucket_Key_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.C2GS_OSS_GET_BUCKET_REQ)
        {
            GS2C_OSS_Get_Bucket_Res resCli = Serializer.Deserialize<GS2C_OSS_Get_Bucket_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.C2GS_OSS_PUT_BUCKET_REQ)
        {
            GS2C_OSS_Put_Bucket_Res resCli = Serializer.Deserialize<GS2C_OSS_Put_Bucket_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.C2GS_OSS_DEL_BUCKET_REQ)
        {
            GS2C_OSS_Del_Bucket_Res resCli = Serializer.Deserialize<GS2C_OSS_Del_Bucket_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.C2GS_OSS_NOTIFY_End_REQ)
        {
            GS2C_OSS_Notify_End_Res resCli = Serializer.Deserialize<GS2C_OSS_Notify_End_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.GS2C_MANAGER_KICK_OUT)
        {
            GS2C_Manager_Kick_Out_Res resCli = Serializer.Deserialize<GS2C_Manager_Kick_Out_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.C2GS_RECHARGE_ADD_REQ)
        {
            sg.Send_Player_Role resCli = Serializer.Deserialize<sg.Send_Player_Role>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.GS2C_MULTIPLE_LOGIN)
        {
            GS2C_Multiple_Login_Res resCli = Serializer.Deserialize<GS2C_Multiple_Login_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.C2GS_RECHARGE_UPDATE_STATE_REQ)
        {
            //GS 2 Client
            Send_Player_Wealth resCli = Serializer.Deserialize<Send_Player_Wealth>(ms);
            return resCli;
        }

        else if (pakOpcode == PacketOpcode.PAY_ADD_ORDER_REQ)
        {
            GS2C_Pay_Add_Order_Res resCli = Serializer.Deserialize<GS2C_Pay_Add_Order_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.PAY_ND_SEND_STATUS_RES)
        {
            GS2C_Pay_Send_Status_Notify_Res resCli = Serializer.Deserialize<GS2C_Pay_Send_Status_Notify_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.C2GS_Get_Player_Pay_Info_Req)
        {
            GS2C_Get_Player_Pay_Info_Res resCli = Serializer.Deserialize<GS2C_Get_Player_Pay_Info_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.C2GS_Redeem_CODE_Exchange_REQ)
        {
            GS2C_Redeem_Code_Exchange_Res resCli = Serializer.Deserialize<GS2C_Redeem_Code_Exchange_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.C2GS_UpdateGameData_REQ)
        {
            // Shares the redeem-code reply type with C2GS_Redeem_CODE_Exchange_REQ, because
            // ReceiveGameDataUpdate casts to that type.
            GS2C_Redeem_Code_Exchange_Res resCli = Serializer.Deserialize<GS2C_Redeem_Code_Exchange_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.C2GS_Mail_Send_Req)
        {
            GS2C_Mail_Send_Res resCli = Serializer.Deserialize<GS2C_Mail_Send_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.C2GS_Mail_Delete_Req)
        {
            GS2C_Mail_Delete_Res resCli = Serializer.Deserialize<GS2C_Mail_Delete_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.C2GS_Mail_List_Req)
        {
            GS2C_Mail_List_Res resCli = Serializer.Deserialize<GS2C_Mail_List_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.C2GS_Mail_Read_Req)
        {
            GS2C_Mail_Read_Res resCli = Serializer.Deserialize<GS2C_Mail_Read_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.C2GS_Mail_Get_New_Num_Req)
        {
            GS2C_Mail_Get_New_Num_Res resCli = Serializer.Deserialize<GS2C_Mail_Get_New_Num_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.GS2C_Mail_Recv_Res)
        {
            GS2C_Mail_Recv_Res resCli = Serializer.Deserialize<GS2C_Mail_Recv_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.C2GS_Mail_Get_Item_Req)
        {
            GS2C_Mail_Get_Item_Res resCli = Serializer.Deserialize<GS2C_Mail_Get_Item_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.PAY_GETMEDAL_REQ)
        {
            GS2C_Pay_GetMedal_Res resCli = Serializer.Deserialize<GS2C_Pay_GetMedal_Res>(ms);
            return resCli;
        }
        else if (pakOpcode == PacketOpcode.C2GS_PAY_IS_BUY_REQ)
        {
            GS2C_Pay_Is_Buy_Res resCli = Serializer.Deserialize<GS2C_Pay_Is_Buy_Res>(ms);
            return resCli;
        }
        // Reached for every opcode that has no branch returning a message, so callers receive null
        // for those opcodes.
        return null;
    }
    #endregion
}
