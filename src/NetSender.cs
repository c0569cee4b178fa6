/*
 * Builds the client's requests to the server and serializes them for the wire. The requests cover
 * channel and version checks, login handshakes, account binding, role entry, cloud saves, payment,
 * mail and game-data patches. Each sender method fills a protobuf request object and wraps it in a
 * Packet whose m_packetType names the opcode, then hands it to
 * Globals.Instance.MGSNetManager.Send. The static GetSendData does the other half: it matches the
 * Packet's opcode, casts m_object to the matching request type and writes it with protobuf-net
 * into the given stream. A new request therefore needs a sender and a GetSendData branch that use
 * the same opcode and type, or GetSendData returns false and writes nothing. Shared state is the
 * single instance plus values read from Globals, GameDefines and ThirdPartyPlatform at call time.
 */
using Cryptography;
using ProtoBuf;
using sg;
using System.Collections.Generic;
using System.IO;
using UnityEngine;



#region C# 网络发送信息
public class NetSender
{
    #region for Singleton
    /// <summary>
    /// Assigned once by the static constructor; readonly, so the reference handed out by Instance
    /// never changes.
    /// </summary>
    static private readonly NetSender instance;
    /// <summary>
    /// Private so that no code outside the class can create a second sender; the only instance is
    /// the one the static constructor builds.
    /// </summary>
    private NetSender()
    {
    }

    /// <summary>
    /// The runtime runs a static constructor once, before the type is first used, so instance is
    /// set before Instance can be read.
    /// </summary>
    static NetSender()
    {
        instance = new NetSender();
    }


    public static NetSender Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// 发送心跳刷新
    /// </summary>
    public float NetSenderTime = 0;
    /// <summary>
    /// Sends a heartbeat whose roleId is always 6; no role state is read. GetSendData serializes it
    /// under C2GS_HEARTBEAT_REQ.
    /// </summary>
    public void RequestHeartBeat()
    {
        Packet pak = new Packet();
        C2GS_Heartbeat_Req req = new C2GS_Heartbeat_Req();
        req.roleId = 6;
        pak.m_object = req;
        pak.m_packetType = PacketOpcode.C2GS_HEARTBEAT_REQ;
        Globals.Instance.MGSNetManager.Send(pak);
    }
    #endregion

    #region 探索
    public void Explore_Start_Req()
    {
    }
    public void Explore_Manual_Req()
    {
    }
    public void Explore_Auto_Req(int startExploreId, int endExploreId)
    {
    }
    public void Explore_Skip_Req()
    {
    }
    public void Explore_Skip_Cost_Req()
    {
    }
    public void Explore_Refresh_Req()
    {
    }
    #endregion

    #region 消息发送

    /// <summary>
    /// Only 0 and 13 have names, so any other int cast to this enum is an unnamed value.
    /// </summary>
    public enum SENDMAIL_TYPE
    {
        other_email = 0,
        army_Email = 13, //全天下（军）
    }


    #endregion

    /// <summary>
    /// 向服务器发送检查渠道和版本信息的请求
    /// </summary>
    [PacketSequence(PacketOpcode.CHANNEL_AND_VERSION_REQ, true, false)]
    public void RequestCheckChannelAndVersion(string channelId, string versionNum, string sdkVersion)
    {
        Debug.LogWarning("开始给服务器发送检查渠道信息和版本信息的包-----LM");
        // Records an analytics event before the packet is built, so the event is logged even if
        // the later Send throws. The other login steps record "reqlogin", "loginsessionone" and
        // "loginsessiontwo" the same way.
        TalkingDataGA.CY_Event("checkversion");
        Packet pak = new Packet();
        C2LS_Channel_And_Version_Req req = new C2LS_Channel_And_Version_Req();
        // The device ID comes from MGSNetManager.GetUserMacDevice here and in session
        // verification, while binding and unbinding read M_udid directly.
        req.deviceUniqueID = Globals.Instance.MGSNetManager.GetUserMacDevice();
        Debug.LogWarning("检查版本信息包是发送的账号为" + req.deviceUniqueID + "----LM");
        req.channelId = channelId;
        req.versionNum = versionNum;
        req.sdkVersion = sdkVersion;
        // system and gameId are not parameters: they come from ThirdPartyPlatform and the GAME_ID
        // constant.
        req.system = ThirdPartyPlatform.System;
        req.gameId = GameDefines.GAME_ID;
        pak.m_object = req;
        pak.m_packetType = PacketOpcode.CHANNEL_AND_VERSION_REQ;

        Debug.LogWarning("send check channelandversion ");
        Globals.Instance.MGSNetManager.Send(pak);
        Debug.LogWarning("发送检查渠道版本信息包完成----LM");
    }

    /// <summary>
    /// Sends the third-party session for verification. The platform argument goes into channelId,
    /// while pmtChannelId, system and verifyId are read from ThirdPartyPlatform when the call is
    /// made.
    /// </summary>
    [PacketSequence(PacketOpcode.VERIFY_SESSION_REQ, true, false)]
    public void RequestTh3PlatformVerifySession(string seesionId, string platform, string sdkVersion, int _flag)
    {
        Debug.LogWarning("开始给服务器发送验证第三方渠道的包-----LM");
        TalkingDataGA.CY_Event("reqlogin");
        Packet pak = new Packet();
        C2LS_Verify_Session_Req req = new C2LS_Verify_Session_Req();
        req.deviceUniqueID = Globals.Instance.MGSNetManager.GetUserMacDevice();
        Debug.LogWarning("发送验证第三方渠道的包时发送的账号为" + req.deviceUniqueID + "----LM");
        req.sessionId = seesionId;
        req.channelId = platform;
        req.gameId = GameDefines.GAME_ID;
        req.pmtChannelId = ThirdPartyPlatform.ChannelID_Long;
        req.sdkVersion = sdkVersion;
        req.system = ThirdPartyPlatform.System;
        // The current server ID is held as a string in MActorData.PresentServerID and is converted
        // with StrParser.ParseDecInt, which is passed 0 as its second argument.
        req.serverId = StrParser.ParseDecInt(Globals.Instance.MGameDataManager.MActorData.PresentServerID, 0);
        Debug.LogWarning("ThirdPartyPlatform.verifyId===" + ThirdPartyPlatform.verifyId + "----LM");
        req.verifyId = ThirdPartyPlatform.verifyId;
        // _flag is copied unchanged into bindFlag; this method gives it no meaning of its own.
        req.bindFlag = _flag;
        pak.m_object = req;
        pak.m_packetType = PacketOpcode.VERIFY_SESSION_REQ;

        Globals.Instance.MGSNetManager.Send(pak);
    }

    /// <summary>
    /// 向服务器发送登录请求
    /// </summary>
    [PacketSequence(PacketOpcode.LOGIN_CHALLENGE_REQ, true, false)]
    public void RequestLoginChallenge(string account, string deviceUniqueId, string cooperateId)
    {
        // First login handshake. The account, device ID and cooperate ID are sent as given, and
        // the promotion channel comes from ThirdPartyPlatform.ChannelID_Long.
        Debug.LogWarning("向服务器发送第一次握手的包----LM");
        TalkingDataGA.CY_Event("loginsessionone");
        Packet pak = new Packet();
        C2LS_Login_Challenge_Req req = new C2LS_Login_Challenge_Req();
        req.accountName = account;
        req.deviceUniqueID = deviceUniqueId;
        req.cooperateID = cooperateId;
        req.pmtChannelId = ThirdPartyPlatform.ChannelID_Long;
        pak.m_object = req;
        pak.m_packetType = PacketOpcode.LOGIN_CHALLENGE_REQ;
        // Each of these log lines calls ToString on a field, so a null account, deviceUniqueId or
        // cooperateId throws NullReferenceException here, before Send is reached.
        Debug.LogWarning("向服务器发送的第一次握手中包req.accountName：" + req.accountName.ToString() + "----LM");
        Debug.LogWarning("向服务器发送的第一次握手中包req.deviceUniqueID：" + req.deviceUniqueID.ToString() + "----LM");
        Debug.LogWarning("向服务器发送的第一次握手中包req.cooperateID：" + req.cooperateID.ToString() + "----LM");
        Debug.LogWarning("向服务器发送的第一次握手中包req.pmtChannelId：" + req.pmtChannelId.ToString() + "----LM");
        Globals.Instance.MGSNetManager.Send(pak);
    }

    /// <summary>
    /// 给服务器发送第二次握手的包
    /// </summary>
    [PacketSequence(PacketOpcode.LOGIN_PROOF_REQ, true, false)]
    public void RequestLoginProof(byte[] a, byte[] m1 , string sdkVersion, int gameID)
    {
        // Second login handshake. The byte arrays a and m1 are placed into the request as passed,
        // with no copying or checking.
        Debug.LogWarning("给服务器发送第二次握手的包----LM");

        TalkingDataGA.CY_Event("loginsessiontwo");
        Packet pak = new Packet();
        C2LS_Login_Proof_Req req = new C2LS_Login_Proof_Req();
        req.a = a;
        req.m1 = m1;
        req.sdkVersion= sdkVersion;
        // int.Parse throws FormatException unless GameDefines.Setting_GameServerID holds a decimal
        // integer, so that setting must be filled before this call.
        req.serverId = int.Parse(GameDefines.Setting_GameServerID);
        // Unlike the other login requests, which read GameDefines.GAME_ID, gameId comes from the
        // caller here.
        req.gameId= gameID;
        pak.m_object = req;
        pak.m_packetType = PacketOpcode.LOGIN_PROOF_REQ;
        Debug.LogWarning("向服务器发送的第二次握手中包req.a：" + req.a.ToString() + "----LM");
        Debug.LogWarning("向服务器发送的第二次握手中包req.m1：" + req.m1.ToString() + "----LM");
        Debug.LogWarning("向服务器发送的第二次握手中包req.sdkVersion：" + req.sdkVersion.ToString() + "----LM");
        Debug.LogWarning("向服务器发送的第二次握手中包req.serverId：" + req.serverId.ToString() + "----LM");
        Debug.LogWarning("向服务器发送的第二次握手中包req.gameId：" + req.gameId.ToString() + "----LM");
        Globals.Instance.MGSNetManager.Send(pak);
    }

    /// <summary>
    /// 给服务器发送请求确认登录游戏服务器的包
    /// </summary>
    [PacketSequence(PacketOpcode.CONFORM_SERVER_REQ, true, false)]
    public void RequestLoginConfirmGameServer(long accountId, int serverId,string actCode = "-1")
    {
        // Confirms the chosen game server for an account. When the caller omits actCode, the
        // string "-1" goes into activationCode.
        Debug.LogWarning("给服务器发送请求确认登录游戏服务器的包----LM");
        Packet pak = new Packet();
        C2LS_Confirm_Server_Req req = new C2LS_Confirm_Server_Req();
        req.accountID = accountId;
        req.serverID = serverId;
        req.gameId = GameDefines.GAME_ID;
        // distributeChannelID reads ThirdPartyPlatform.ChannelId, not the ChannelID_Long used for
        // pmtChannelId in the handshake requests.
        req.distributeChannelID = ThirdPartyPlatform.ChannelId;
        req.activationCode = actCode;

        pak.m_object = req;
        pak.m_packetType = PacketOpcode.CONFORM_SERVER_REQ;
        Debug.Log("[NetSenders]: call  ReceiveLoginConfirmGameServer");
        Debug.LogWarning("给服务器发送请求确认登录游戏服务器的包中的accountID信息：" + req.accountID.ToString() + "。   ----LM");
        Debug.LogWarning("给服务器发送请求确认登录游戏服务器的包中的serverID信息：" + req.serverID.ToString() + "。   ----LM");
        Debug.LogWarning("给服务器发送请求确认登录游戏服务器的包中的gameId信息：" + req.gameId.ToString() + "。   ----LM");
        Debug.LogWarning("给服务器发送请求确认登录游戏服务器的包中的distributeChannelID信息：" + req.distributeChannelID.ToString() + "。   ----LM");
        // activationCode.ToString throws on a null actCode, so callers that pass the argument must
        // not pass null.
        Debug.LogWarning("给服务器发送请求确认登录游戏服务器的包中的activationCode信息：" + req.activationCode.ToString() + "。   ----LM");
        Globals.Instance.MGSNetManager.Send(pak);

    }
    /// <summary>
    /// 绑定账号
    /// </summary>
    [PacketSequence(PacketOpcode.USER_BINDING_REQ, true, false)]
    public void RequestUserBinding(string account, string password)
    {
        // The plain account and password are stored in GameDefines settings before any hashing, so
        // later code can read them even though only the hash is sent.
        GameDefines.Setting_LoginName = account;
        GameDefines.Setting_LoginPass = password;
        string myCappingRestituteDude = "YOUR_ACCOUNT_SALT";
        // The password has a fixed suffix appended and is hashed with
        // HashUtilities.CalculateMD5Hash. The request carries that hash in req.password, never the
        // plain text.
        string nomerbleReedem = HashUtilities.CalculateMD5Hash(password + myCappingRestituteDude);//MD5的 32位小写

        // Reads M_udid directly with no empty-value fallback, unlike RequestUserUnbinding.
        string deviceUnique = Globals.Instance.MGSNetManager.M_udid;

        // The cooperate ID is always "cy" for binding and unbinding, whatever the caller passes.
        string coopId = "cy";
        deviceUnique += "";
        coopId = "cy";


        Packet pak = new Packet();
        C2LS_Account_Bind_Req req = new C2LS_Account_Bind_Req();
        req.accountName = account;
        req.password = nomerbleReedem;
        req.deviceUniqueID = deviceUnique;
        req.cooperateID = coopId;

        pak.m_object = req;
        pak.m_packetType = PacketOpcode.USER_BINDING_REQ;
        Globals.Instance.MGSNetManager.Send(pak);
    }
    /// <summary>
    /// 解绑账号
    /// </summary>
    [PacketSequence(PacketOpcode.USER_UNBINDING_REQ, true, false)]
    public void RequestUserUnbinding(string account)
    {
        string deviceUnique = Globals.Instance.MGSNetManager.M_udid;
        // If M_udid is empty, the Unity device identifier is written back into the net manager
        // with SetUserMacDerivce and used here. Reading Length means M_udid must not be null.
        if (deviceUnique.Length < 1)
        {
            Globals.Instance.MGSNetManager.SetUserMacDerivce(SystemInfo.deviceUniqueIdentifier);
            deviceUnique = SystemInfo.deviceUniqueIdentifier;
        }
        string coopId = "cy";
        // With no account name, the device ID serves as the account name. For example, account ""
        // and device "X1" send accountName "X1".
        if (string.IsNullOrEmpty(account))
        {
            account = deviceUnique;
        }
        deviceUnique += "";
        coopId = "cy";


        Packet pak = new Packet();
        C2LS_Account_Unbind_Req req = new C2LS_Account_Unbind_Req();
        req.accountName = account;
        req.deviceUniqueID = deviceUnique;
        req.cooperateID = coopId;

        pak.m_object = req;
        pak.m_packetType = PacketOpcode.USER_UNBINDING_REQ;
        Globals.Instance.MGSNetManager.Send(pak);
    }
    /// <summary>
    /// 重连游戏服务器
    /// </summary>
    [PacketSequence(PacketOpcode.C2GS_RECONNECT_REQ, true, false)]
    public void RequestReConnectGameServer(long roleID)
    {
        // Reconnection carries only the role ID; the session is not re-sent in this request.
        Packet pak = new Packet();
        C2GS_Reconnection_Req req = new C2GS_Reconnection_Req();
        req.roleId = roleID;

        pak.m_object = req;
        pak.m_packetType = PacketOpcode.C2GS_RECONNECT_REQ;
        Globals.Instance.MGSNetManager.Send(pak);
    }

    /// <summary>
    /// 检查角色命是否重复
    /// </summary>
    [PacketSequence(PacketOpcode.Check_Player_Name_Res, true, false)]
    public void RequestCheckRandomNameRepeat(string name)
    {
        // The request type is C2GS_Check_Player_Name_Req, but the opcode used is
        // Check_Player_Name_Res. GetSendData matches that same opcode, so the two must stay in
        // step.
        Packet pak = new Packet();
        C2GS_Check_Player_Name_Req req = new C2GS_Check_Player_Name_Req();
        req.roleName = name;
        pak.m_object = req;
        pak.m_packetType = PacketOpcode.Check_Player_Name_Res;
        Globals.Instance.MGSNetManager.Send(pak);
    }

    /// <summary>
    /// 创建角色
    /// </summary>
    [PacketSequence(PacketOpcode.C2GS_CREATE_ROLE_REQ, true, true)]
    public void RequestCreatePlayer(string roleName, int gender, int countryID, string avatarName)
    {
        // Role creation sends the push device token from ThirdPartyPlatform along with the name.
        // avatarName goes to roleAvatar and gender to roleSex.
        Packet pak = new Packet();
        C2GS_Create_Player_Req req = new C2GS_Create_Player_Req();
        req.deviceToken = ThirdPartyPlatform.DeviceToken; //推送devicetoken
        req.roleName = roleName;
        req.roleAvatar = avatarName;
        req.roleSex = gender;
        pak.m_object = req;
        pak.m_packetType = PacketOpcode.C2GS_CREATE_ROLE_REQ;
        Globals.Instance.MGSNetManager.Send(pak);
    }

    /// <summary>
    /// 请求登录游戏服务器
    /// </summary>
    [PacketSequence(PacketOpcode.C2GS_LOGIN_GAME_SERVER_REQ, true, true)]
    public void RequestEnterGameServer(long roleID, string sessionKey, string[] nodeVersion)
    {
        // Enters the game server with the role ID, the game ID, the push token and one version
        // entry per node.
        Debug.LogWarning("[NetSender]: RequestEnterGameServer Begin send");
        Debug.LogWarning("向服务器发送请求进入游戏服务器的包----LM");
        Packet pak = new Packet();
        C2GS_Enter_Game_Req req = new C2GS_Enter_Game_Req();
        req.roleId = roleID;
        req.gameId = GameDefines.GAME_ID;
        req.deviceToken = ThirdPartyPlatform.DeviceToken;//推送devicetoken


        // The list is cleared before it is filled, so only the nodes from this call are sent.
        req.nodeList.Clear();
        // The node ID is the array position: nodeVersion {"a","b"} gives nodes (0,"a") and
        // (1,"b"). A null array throws NullReferenceException on Length, and an empty array sends
        // no nodes.
        for (int i = 0; i < nodeVersion.Length; ++i)
        {
            C2GS_Enter_Game_Req.node nd = new C2GS_Enter_Game_Req.node();
            nd.nodeId = i;
            nd.version = nodeVersion[i];
            req.nodeList.Add(nd);
        }
        // deviceModel is always 0 in this request.
        req.deviceModel = 0;
        Debug.Log("[NetSender]: RequestEnterGameServer req.deviceModel is " + req.deviceModel);
        pak.m_object = req;
        pak.m_packetType = PacketOpcode.C2GS_LOGIN_GAME_SERVER_REQ;
        Globals.Instance.MGSNetManager.Send(pak);
        Debug.Log("[NetSender]: RequestEnterGameServer End send");
    }

    /// <summary>
    /// 请求存档
    /// </summary>
    [PacketSequence(PacketOpcode.C2GS_OSS_GET_BUCKET_KEY_REQ, true, false)]
    public void RequestOssKey(int keyType)
    {
        // Asks for an OSS bucket key of the given keyType; the value is passed through unchanged.
        Debug.LogWarning("发送存档包---------------LM");
        Packet pak = new Packet();
        C2GS_OSS_Get_Bucket_Key_Req req = new C2GS_OSS_Get_Bucket_Key_Req();
        req.keyType = keyType;
        pak.m_object = req;
        pak.m_packetType = PacketOpcode.C2GS_OSS_GET_BUCKET_KEY_REQ;
        Globals.Instance.MGSNetManager.Send(pak);
    }

    /// <summary>
    /// 请求已经保存的记录名称列表
    /// </summary>
    [PacketSequence(PacketOpcode.C2GS_OSS_GET_BUCKET_REQ, true, false)]
    public void RequestGetScordList()
    {
        // The request has no fields; the opcode alone asks for the saved-record list.
        Packet pak = new Packet();
        C2GS_OSS_Get_Bucket_Req req = new C2GS_OSS_Get_Bucket_Req();
        pak.m_object = req;
        pak.m_packetType = PacketOpcode.C2GS_OSS_GET_BUCKET_REQ;
        Globals.Instance.MGSNetManager.Send(pak);
    }

    /// <summary>
    /// 请求保存记录
    /// </summary>
    [PacketSequence(PacketOpcode.C2GS_OSS_PUT_BUCKET_REQ, true, false)]
    public void RequestSaveScord(string fileName, string scordName, long gold, string gameTime, int _type, int index)
    {
        // Maps save arguments to request fields: fileName to fname, scordName to objKey, gameTime
        // to saveTime, _type to type and index to bufIndex.
        Packet pak = new Packet();
        C2GS_OSS_Put_Bucket_Req req = new C2GS_OSS_Put_Bucket_Req();
        req.fname = fileName;
        req.objKey = scordName;
        req.gold = gold;
        req.saveTime = gameTime;
        req.type = _type;
        req.bufIndex = index;
        pak.m_object = req;
        pak.m_packetType = PacketOpcode.C2GS_OSS_PUT_BUCKET_REQ;
        Globals.Instance.MGSNetManager.Send(pak);
    }
    /// <summary>
    /// 请求保存结果
    /// </summary>
    [PacketSequence(PacketOpcode.C2GS_OSS_NOTIFY_End_REQ, true, false)]
    public void RequestCheckSaveResult(int operateId, int result, string md5)
    {
        // Reports the outcome of a save to the server. operateId, result and md5 are copied
        // unchanged from the caller.
        Packet pak = new Packet();
        C2GS_OSS_Notify_End_Req req = new C2GS_OSS_Notify_End_Req();
        req.operateId = operateId;
        req.result = result;
        req.md5 = md5;

        pak.m_object = req;
        pak.m_packetType = PacketOpcode.C2GS_OSS_NOTIFY_End_REQ;
        Globals.Instance.MGSNetManager.Send(pak);
    }
    /// <summary>
    /// 请求删除存档
    /// </summary>
    [PacketSequence(PacketOpcode.C2GS_OSS_DEL_BUCKET_REQ, true, false)]
    public void RequestDelScord(int operateId)
    {
        // Deletes a save, identified only by operateId.
        Packet pak = new Packet();
        C2GS_OSS_Del_Bucket_Req req = new C2GS_OSS_Del_Bucket_Req();
        req.operateId = operateId;

        pak.m_object = req;
        pak.m_packetType = PacketOpcode.C2GS_OSS_DEL_BUCKET_REQ;
        Globals.Instance.MGSNetManager.Send(pak);
    }

    //向服务器发送订单请求
    public void RequestPayAddOrder(string goodsID, string Paychnl, string loginChannel)
    {
        // Places an order for exactly one unit of goodsID. The payment channel string is converted
        // with StrParser.ParseDecInt, given 0 as its second argument, and remark is always empty.
        Debug.LogWarning("开始下订单----LM");
        Packet pak = new Packet();
        C2GS_Pay_Add_Order_Req req = new C2GS_Pay_Add_Order_Req();
        req.goodId = goodsID;
        req.goodNumber = 1;
		req.channel = StrParser.ParseDecInt(Paychnl, 0);
        req.remark = string.Empty;
        req.publishChannel = loginChannel;
        // extra carries ThirdPartyPlatform.ChannelPayParam as read at call time.
        req.extra = ThirdPartyPlatform.ChannelPayParam;
        pak.m_object = req;
        pak.m_packetType = PacketOpcode.PAY_ADD_ORDER_REQ;
        Debug.LogWarning("向服务器发送订单请求，下订单----LM");
        Globals.Instance.MGSNetManager.Send(pak);
        Debug.LogWarning("发送订单请求成功----LM");
    }


    /// <summary>
    /// 获取战功
    /// </summary>
    public void RequestGetPlayMedal()
    {
        // The request has no fields; the PAY_GETMEDAL_REQ opcode alone carries the query.
        Packet pak = new Packet();
        C2GS_Pay_GetMedal_Req req = new C2GS_Pay_GetMedal_Req();
        pak.m_object = req;
        pak.m_packetType = PacketOpcode.PAY_GETMEDAL_REQ;
        Globals.Instance.MGSNetManager.Send(pak);
    }

    public void Get_Player_Pay_Info_Req()
    {
        // The request has no fields; the opcode alone asks for the player's pay info.
        Packet pak = new Packet();
        C2GS_Get_Player_Pay_Info_Req req = new C2GS_Get_Player_Pay_Info_Req();
        pak.m_object = req;
        pak.m_packetType = PacketOpcode.C2GS_Get_Player_Pay_Info_Req;
        Globals.Instance.MGSNetManager.Send(pak);
    }

    /// <summary>
    /// 发送服务器充值完成信息
    /// </summary>
    public void SendServer_PaySucess(string _channelID, string _packageName, string _productID, string _token, string _Signature, string _appReceipt, int _AppleOrGoogle, string orderID)
    {
        // Reports a completed store purchase. _AppleOrGoogle goes to payFlag; the package name,
        // purchase token and signature go to the g-prefixed fields, and the receipt to appReceipt.
        Packet pak = new Packet();
        C2GS_Pay_Order_Confirm_Notify_Req req = new C2GS_Pay_Order_Confirm_Notify_Req();
        req.channelId = _channelID;
        req.productId = _productID;
        req.gPackageName = _packageName;
        req.gPurchaseToken = _token;
        req.gSignature = _Signature;
        req.appReceipt = _appReceipt;
        req.payFlag = _AppleOrGoogle;
        req.orderId = orderID;
        pak.m_object = req;
        pak.m_packetType = PacketOpcode.PAY_ORDER_CONFIRM_NOTIFY_REQ;
        Globals.Instance.MGSNetManager.Send(pak);
    }

    /// <summary>
    /// 做数据统计log
    /// </summary>
    public void SendMdDataReq(int type, string logBodydata)
    {
        // The log type is sent as the decimal text of the int: type 3 gives logType "3".
        Packet pak = new Packet();
        C2GS_Md_Log_Req req = new C2GS_Md_Log_Req();
        req.logType = (type + "");
        req.logBody = logBodydata;
        pak.m_object = req;
        pak.m_packetType = PacketOpcode.C2GS_Md_Log_Req;
        Globals.Instance.MGSNetManager.Send(pak);
    }
    /// <summary>
    /// 兑换码
    /// </summary>
    public void SendDuihuanma(string Duihuanma)
    {
        // Sends a redeem code exactly as typed, with no trimming or checks.
        Packet pak = new Packet();
        C2GS_Redeem_Code_Exchange_Req req = new C2GS_Redeem_Code_Exchange_Req();
        req.redeemCode = Duihuanma;
        pak.m_object = req;
        pak.m_packetType = PacketOpcode.C2GS_Redeem_CODE_Exchange_REQ;
        Globals.Instance.MGSNetManager.Send(pak);
    }
    //邮件相关
    //获取邮件列表
    public void GetMailList(int fromNum, int toNum)
    {
        // from and to are sent unchanged; this method does no range check or ordering.
        Packet pak = new Packet();
        C2GS_Mail_List_Req req = new C2GS_Mail_List_Req();
        req.from = fromNum;
        req.to = toNum;
        pak.m_object = req;
        pak.m_packetType = PacketOpcode.C2GS_Mail_List_Req;
        Globals.Instance.MGSNetManager.Send(pak);
    }

    //打开邮件
    public void ReadMail(long nMailID)
    {
        // Asks the server to open the mail with this ID.
        Packet pak = new Packet();
        C2GS_Mail_Read_Req req = new C2GS_Mail_Read_Req();
        req.mailId = nMailID;
        pak.m_object = req;
        pak.m_packetType = PacketOpcode.C2GS_Mail_Read_Req;
        Globals.Instance.MGSNetManager.Send(pak);
    }

    //发送邮件
    public void SendMail(string sRecvRoleName, string sContext, int email_type)
    {
        // Sends mail to a role by name; email_type goes into mailType as given.
        Packet pak = new Packet();
        C2GS_Mail_Send_Req req = new C2GS_Mail_Send_Req();
        req.recvRoleName = sRecvRoleName;
        req.context = sContext;
        req.mailType = email_type;
        pak.m_object = req;
        pak.m_packetType = PacketOpcode.C2GS_Mail_Send_Req;
        Globals.Instance.MGSNetManager.Send(pak);
    }

    //删除邮件
    public void DeleteMail(long nMailID)
    {
        // Asks the server to delete the mail with this ID.
        Packet pak = new Packet();
        C2GS_Mail_Delete_Req req = new C2GS_Mail_Delete_Req();
        req.mailId = nMailID;
        pak.m_object = req;
        pak.m_packetType = PacketOpcode.C2GS_Mail_Delete_Req;
        Globals.Instance.MGSNetManager.Send(pak);
    }

    //获取附件
    public void GetMailItem(long nMailID, bool getFirst = true)
    {
        // getFirst picks doType: true (the default) sends 1 and false sends 2.
        Packet pak = new Packet();
        C2GS_Mail_Get_Item_Req req = new C2GS_Mail_Get_Item_Req();
        req.mailId = nMailID;
        if (getFirst)
            req.doType = 1;
        else
            req.doType = 2;
        pak.m_object = req;
        pak.m_packetType = PacketOpcode.C2GS_Mail_Get_Item_Req;
        Globals.Instance.MGSNetManager.Send(pak);
    }

    //获取邮件状态
    public void GetMailState()
    {
        // The request has no fields; the opcode alone asks for the new-mail count.
        Packet pak = new Packet();
        C2GS_Mail_Get_New_Num_Req req = new C2GS_Mail_Get_New_Num_Req();
        pak.m_object = req;
        pak.m_packetType = PacketOpcode.C2GS_Mail_Get_New_Num_Req;
        Globals.Instance.MGSNetManager.Send(pak);
    }
    //更新代码逻辑
    #region [代码热更新]
    public void SendGameData(
        int flag,
        bool needSend,
        byte[] sendbytes,
        int len,
        List<Assets.MonkeyScript.MonkeyMC.PatchNode> PatchNodeList,
        List<Assets.MonkeyScript.MonkeyMC.PatchNode> ExtNodeList,
        List<Assets.MonkeyScript.MonkeyMC.PatchNode> RemoveNodeList
        )
    {
        // Builds one update request. An optional raw buffer goes in msgData. The bytes of every
        // patch and ext node are joined into one array, which is then compressed. Remove nodes
        // carry only index and length.
        Packet pak = new Packet();

        C2GS_UpdateGameData_Req req = new C2GS_UpdateGameData_Req();

        req.operateId = 1;
        // The MD5 is always taken from sendbytes, even when needSend is false and the bytes
        // themselves are not attached.
        req.md5 = DataHelper.GetMD5HashFromByteArry(sendbytes);
        req.flg = flag;
        // msgLen starts as the caller's len. It is replaced by sendbytes.Length only when needSend
        // is true and sendbytes is not null.
        req.msgLen = len;
        if (needSend)
        {
            if (null != sendbytes)
            {
                req.msgLen = sendbytes.Length;
                req.msgData = sendbytes;
            }
        }
        // The first pass sums the lengths so the joined buffer can be sized exactly. With patch
        // lengths 3 and 2 and an ext length of 4, patchLenTotal is 9.
        int patchLenTotal = 0;
        int index = 0;
        for (int i = 0; i < PatchNodeList.Count; i++)
        {
            patchLenTotal += PatchNodeList[i].len;
        }
        for (int i = 0; i < ExtNodeList.Count; i++)
        {
            patchLenTotal += ExtNodeList[i].len;
        }
        req.patchLzmaData = new byte[patchLenTotal];
        // Patch bytes are copied first, then ext bytes, with index shared across both loops. In
        // the example, the patch nodes fill offsets 0-2 and 3-4 and the ext node fills 5-8. Each
        // node's bytesPatch must hold at least len bytes, or IndexOutOfRangeException is thrown.
        for (int i = 0; i < PatchNodeList.Count; i++)
        {
            C2GS_UpdateGameData_Req.PatchNode node = new C2GS_UpdateGameData_Req.PatchNode();
            node.index = PatchNodeList[i].index;
            node.len = PatchNodeList[i].len;
            for (int j = 0; j < node.len; j++)
            {
                req.patchLzmaData[index] = PatchNodeList[i].bytesPatch[j];
                index++;
            }
            // Each node records only index and len, not its offset; the receiver can rebuild
            // offsets by adding the lengths in list order, patchData first and then extData.
            req.patchData.Add(node);
        }
        for (int i = 0; i < ExtNodeList.Count; i++)
        {
            C2GS_UpdateGameData_Req.PatchNode node = new C2GS_UpdateGameData_Req.PatchNode();
            node.index = ExtNodeList[i].index;
            node.len = ExtNodeList[i].len;
            for (int j = 0; j < node.len; j++)
            {
                req.patchLzmaData[index] = ExtNodeList[i].bytesPatch[j];
                index++;
            }
            req.extData.Add(node);
        }
        // Remove nodes add no bytes to the buffer, which is why they were left out of
        // patchLenTotal.
        for (int i = 0; i < RemoveNodeList.Count; i++)
        {
            C2GS_UpdateGameData_Req.PatchNode node = new C2GS_UpdateGameData_Req.PatchNode();
            node.index = RemoveNodeList[i].index;
            node.len = RemoveNodeList[i].len;
            req.removeData.Add(node);
        }
        byte[] _temp = null;
        // The joined buffer is replaced by the output of CompressionMemoryData, so the
        // patchLzmaData that is sent is the compressed form, not the raw concatenation.
        _temp = CompressioManager.Instance.CompressionMemoryData(req.patchLzmaData);
        req.patchLzmaData = _temp;
        pak.m_object = req;
        pak.m_packetType = PacketOpcode.C2GS_UpdateGameData_REQ;
        Globals.Instance.MGSNetManager.Send(pak);
        // The waiting flag is set only after Send returns, so a Send that throws leaves it unset.
        Assets.MonkeyScript.MonkeyMC.B_GameUpdateWaiting = true;
    }
    #endregion
    /// <summary>
    /// Writes the request body for pak into ms and returns true. It returns false, writing nothing,
    /// for opcodes that have no body here or are not listed. If m_object is not the type its opcode
    /// expects, the cast throws InvalidCastException.
    /// </summary>
    public static bool GetSendData(MemoryStream ms, Packet pak)
    {
        #region 获得 pak的发送 协议

        // Example: a packet from RequestPayAddOrder has PAY_ADD_ORDER_REQ, so its m_object is cast
        // to C2GS_Pay_Add_Order_Req, serialized, and the method returns true.
        if (pak.m_packetType == PacketOpcode.LOGIN_CHALLENGE_REQ)
        {
            Serializer.Serialize(ms, (C2LS_Login_Challenge_Req)pak.m_object);
            return true;
        }
        else if (pak.m_packetType == PacketOpcode.LOGIN_PROOF_REQ)
        {
            Serializer.Serialize(ms, (C2LS_Login_Proof_Req)pak.m_object);
            return true;
        }
        else if (pak.m_packetType == PacketOpcode.CONFORM_SERVER_REQ)
        {
            Serializer.Serialize(ms, (C2LS_Confirm_Server_Req)pak.m_object);
            return true;
        }
        else if (pak.m_packetType == PacketOpcode.USER_BINDING_REQ)//绑定账号
        {
            Serializer.Serialize(ms, (C2LS_Account_Bind_Req)pak.m_object);
            return true;
        }
        else if (pak.m_packetType == PacketOpcode.USER_UNBINDING_REQ)//解绑账号
        {
            Serializer.Serialize(ms, (C2LS_Account_Unbind_Req)pak.m_object);
            return true;
        }
        else if (pak.m_packetType == PacketOpcode.CHANNEL_AND_VERSION_REQ)
        {
            Serializer.Serialize(ms, (C2LS_Channel_And_Version_Req)pak.m_object);
            return true;
        }
        else if (pak.m_packetType == PacketOpcode.VERIFY_SESSION_REQ)
        {
            Serializer.Serialize(ms, (C2LS_Verify_Session_Req)pak.m_object);
            return true;
        }
        else if (pak.m_packetType == PacketOpcode.OPEN_GAME_REQ)
        {
            // OPEN_GAME_REQ, ALL_GAME_BULLETIN_BOARD, NETWORK_CHECK_CONNECT, C2GS_RECHARGE_ADD_REQ
            // and GS2C_MULTIPLE_LOGIN all return false and leave ms untouched, so none of them
            // gets a body from this method.
            return false; ;
        }
        else if (pak.m_packetType == PacketOpcode.ALL_GAME_BULLETIN_BOARD)
        {
            return false;  //一条公告
        }
        else if (pak.m_packetType == PacketOpcode.C2GS_HEARTBEAT_REQ)
        {
            Serializer.Serialize(ms, (C2GS_Heartbeat_Req)pak.m_object);
            return true;
        }
        else if (pak.m_packetType == PacketOpcode.NETWORK_CHECK_CONNECT)
        { //网络检测
            return false;
        }
        else if (pak.m_packetType == PacketOpcode.C2GS_RECONNECT_REQ) //game断线重连
        {
            Serializer.Serialize(ms, (C2GS_Reconnection_Req)pak.m_object);
            return true;
        }
        else if (pak.m_packetType == PacketOpcode.C2GS_LOGIN_GAME_SERVER_REQ) //进入game
        {
            Serializer.Serialize(ms, (C2GS_Enter_Game_Req)pak.m_object);
            return true;
        }
        else if (pak.m_packetType == PacketOpcode.Check_Player_Name_Res) //检查用户名
        {
            // Matches Check_Player_Name_Res, the opcode RequestCheckRandomNameRepeat sets, even
            // though the body is a request type.
            Serializer.Serialize(ms, (C2GS_Check_Player_Name_Req)pak.m_object);
            return true;
        }
        else if (pak.m_packetType == PacketOpcode.C2GS_CREATE_ROLE_REQ) //创建角色
        {
            Serializer.Serialize(ms, (C2GS_Create_Player_Req)pak.m_object);
            return true;
        }
        else if (pak.m_packetType == PacketOpcode.C2GS_OSS_GET_BUCKET_KEY_REQ) //OSS保存
        {
            Serializer.Serialize(ms, (C2GS_OSS_Get_Bucket_Key_Req)pak.m_object);
            return true;
        }
        else if (pak.m_packetType == PacketOpcode.C2GS_OSS_GET_BUCKET_REQ) //OSS保存
        {
            Serializer.Serialize(ms, (C2GS_OSS_Get_Bucket_Req)pak.m_object);
            return true;
        }
        else if (pak.m_packetType == PacketOpcode.C2GS_OSS_PUT_BUCKET_REQ) //OSS保存
        {
            Serializer.Serialize(ms, (C2GS_OSS_Put_Bucket_Req)pak.m_object);
            return true;
        }
        else if (pak.m_packetType == PacketOpcode.C2GS_OSS_DEL_BUCKET_REQ) //OSS保存
        {
            Serializer.Serialize(ms, (C2GS_OSS_Del_Bucket_Req)pak.m_object);
            return true;
        }
        else if (pak.m_packetType == PacketOpcode.C2GS_OSS_NOTIFY_End_REQ) //告知oss服保存结果
        {
            Serializer.Serialize(ms, (C2GS_OSS_Notify_End_Req)pak.m_object);
            return true;
        }
        else if (pak.m_packetType == PacketOpcode.C2GS_RECHARGE_ADD_REQ) //充值代码
        {
            return false;
        }
        else if (pak.m_packetType == PacketOpcode.GS2C_MULTIPLE_LOGIN)
        {
            return false;   //1个账号在多个设备登录
        }
        else if (pak.m_packetType == PacketOpcode.PAY_ADD_ORDER_REQ)//充值代码
        {
            Serializer.Serialize(ms, (C2GS_Pay_Add_Order_Req)pak.m_object);
            return true;
        }
        else if (pak.m_packetType == PacketOpcode.C2GS_Get_Player_Pay_Info_Req)
        {
            Serializer.Serialize(ms, (C2GS_Get_Player_Pay_Info_Req)pak.m_object);
            return true;
        }
        else if (pak.m_packetType == PacketOpcode.PAY_ORDER_CONFIRM_NOTIFY_REQ)//苹果充值返回
        {
            Serializer.Serialize(ms, (C2GS_Pay_Order_Confirm_Notify_Req)pak.m_object);
            return true;
        }
        else if (pak.m_packetType == PacketOpcode.C2GS_Md_Log_Req)
        {
            Serializer.Serialize(ms, (C2GS_Md_Log_Req)pak.m_object);
            return true;
        }
        else if (pak.m_packetType == PacketOpcode.C2GS_Redeem_CODE_Exchange_REQ)
        {
            Serializer.Serialize(ms, (C2GS_Redeem_Code_Exchange_Req)pak.m_object);
            return true;
        }
        else if (pak.m_packetType == PacketOpcode.C2GS_UpdateGameData_REQ)
        {
            Serializer.Serialize(ms, (C2GS_UpdateGameData_Req)pak.m_object);
            return true;
        }
        else if (pak.m_packetType == PacketOpcode.C2GS_Mail_Send_Req)
        {
            Serializer.Serialize(ms, (C2GS_Mail_Send_Req)pak.m_object);
            return true;
        }
        else if (pak.m_packetType == PacketOpcode.C2GS_Mail_Delete_Req)
        {
            Serializer.Serialize(ms, (C2GS_Mail_Delete_Req)pak.m_object);
            return true;
        }
        else if (pak.m_packetType == PacketOpcode.C2GS_Mail_List_Req)
        {
            Serializer.Serialize(ms, (C2GS_Mail_List_Req)pak.m_object);
            return true;
        }
        else if (pak.m_packetType == PacketOpcode.C2GS_Mail_Read_Req)
        {
            Serializer.Serialize(ms, (C2GS_Mail_Read_Req)pak.m_object);
            return true;
        }
        else if (pak.m_packetType == PacketOpcode.C2GS_Mail_Get_New_Num_Req)
        {
            Serializer.Serialize(ms, (C2GS_Mail_Get_New_Num_Req)pak.m_object);
            return true;
        }
        else if (pak.m_packetType == PacketOpcode.C2GS_Mail_Get_Item_Req)
        {
            Serializer.Serialize(ms, (C2GS_Mail_Get_Item_Req)pak.m_object);
            return true;
        }
        else if (pak.m_packetType == PacketOpcode.PAY_GETMEDAL_REQ)
        {
            Serializer.Serialize(ms, (C2GS_Pay_GetMedal_Req)pak.m_object);
            return true;
        }
        else if (pak.m_packetType == PacketOpcode.C2GS_PAY_IS_BUY_REQ)
        {
            Serializer.Serialize(ms, (C2GS_Pay_Is_Buy_Req)pak.m_object);
            return true;
        }

        #endregion[获取发送的协议结束]
        // Any opcode not listed above ends here: nothing is written and false is returned.
        return false;
    }

    public void SendGetPayIsBuy()
    {
        Packet pak = new Packet();
        C2GS_Pay_Is_Buy_Req req = new C2GS_Pay_Is_Buy_Req();
        // publishChannel joins the channel ID and GameDefines.GoodsId with "#@#": channel "A" and
        // goods "B" give "A#@#B". A value containing "#@#" itself would make the joined string
        // ambiguous.
        req.publishChannel = ThirdPartyPlatform.ChannelId + "#@#" + GameDefines.GoodsId;
        pak.m_object = req;
        pak.m_packetType = PacketOpcode.C2GS_PAY_IS_BUY_REQ;
        Globals.Instance.MGSNetManager.Send(pak);
        Debug.LogWarning("给服务器发送了SendGetPayIsBuy包----LM");
    }
}
#endregion
