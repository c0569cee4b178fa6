// Stand-in for the publisher's `sg` protobuf protocol: the request and reply messages NetSender and
// NetReceiver serialize, with only the fields the client reads or writes (plus the few the
// login chain in Net/GSNetManager.cs needs). Repeated fields are List<>.
using System.Collections.Generic;
using ProtoBuf;

namespace sg
{
	// ---- login server requests ----
	[ProtoContract] public class C2LS_Channel_And_Version_Req
	{
		[ProtoMember(1)] public string deviceUniqueID;
		[ProtoMember(2)] public string channelId;
		[ProtoMember(3)] public string versionNum;
		[ProtoMember(4)] public string sdkVersion;
		[ProtoMember(5)] public int system;
		[ProtoMember(6)] public int gameId;
	}

	[ProtoContract] public class C2LS_Verify_Session_Req
	{
		[ProtoMember(1)] public string deviceUniqueID;
		[ProtoMember(2)] public string sessionId;
		[ProtoMember(3)] public string channelId;
		[ProtoMember(4)] public int gameId;
		[ProtoMember(5)] public string pmtChannelId;
		[ProtoMember(6)] public string sdkVersion;
		[ProtoMember(7)] public int system;
		[ProtoMember(8)] public int serverId;
		[ProtoMember(9)] public string verifyId;
		[ProtoMember(10)] public int bindFlag;
	}

	[ProtoContract] public class C2LS_Login_Challenge_Req
	{
		[ProtoMember(1)] public string accountName;
		[ProtoMember(2)] public string deviceUniqueID;
		[ProtoMember(3)] public string cooperateID;
		[ProtoMember(4)] public string pmtChannelId;
	}

	[ProtoContract] public class C2LS_Login_Proof_Req
	{
		[ProtoMember(1)] public byte[] a;
		[ProtoMember(2)] public byte[] m1;
		[ProtoMember(3)] public string sdkVersion;
		[ProtoMember(4)] public int serverId;
		[ProtoMember(5)] public int gameId;
	}

	[ProtoContract] public class C2LS_Confirm_Server_Req
	{
		[ProtoMember(1)] public long accountID;
		[ProtoMember(2)] public int serverID;
		[ProtoMember(3)] public int gameId;
		[ProtoMember(4)] public string distributeChannelID;
		[ProtoMember(5)] public string activationCode;
	}

	[ProtoContract] public class C2LS_Account_Bind_Req
	{
		[ProtoMember(1)] public string accountName;
		[ProtoMember(2)] public string password;
		[ProtoMember(3)] public string deviceUniqueID;
		[ProtoMember(4)] public string cooperateID;
	}

	[ProtoContract] public class C2LS_Account_Unbind_Req
	{
		[ProtoMember(1)] public string accountName;
		[ProtoMember(2)] public string deviceUniqueID;
		[ProtoMember(3)] public string cooperateID;
	}

	// ---- login server replies ----
	[ProtoContract] public class LS2C_Channel_And_Version_Res
	{
		[ProtoMember(1)] public int errorCode;
	}

	[ProtoContract] public class LS2C_Verify_Session_Res
	{
		[ProtoMember(1)] public int errorCode;
		[ProtoMember(2)] public string accountName;
	}

	[ProtoContract] public class LS2C_Login_Challenge_Res
	{
		[ProtoMember(1)] public int errorCode;
		[ProtoMember(2)] public byte[] b;
	}

	[ProtoContract] public class LS2C_Login_Proof_Res
	{
		[ProtoMember(1)] public int errorCode;
		[ProtoMember(2)] public long accountId;
		[ProtoMember(3)] public int serverId;
	}

	[ProtoContract] public class Bulletin
	{
		[ProtoMember(1)] public string title;
		[ProtoMember(2)] public string content;
		[ProtoMember(3)] public string linkUrl;
		[ProtoMember(4)] public int linkModelId;
	}

	[ProtoContract] public class LS2C_Login_Game_Notify_Res
	{
		[ProtoMember(1)] public int errorCode;
		[ProtoMember(2)] public List<Bulletin> bulletins = new List<Bulletin>();
	}

	[ProtoContract] public class LS2C_Confirm_Server_Res
	{
		[ProtoMember(1)] public int errorCode;
		[ProtoMember(2)] public long roleId;
		[ProtoMember(3)] public string sessionKey;
	}

	[ProtoContract] public class LS2C_Account_Bind_Res
	{
		[ProtoMember(1)] public int errorCode;
	}

	[ProtoContract] public class LS2C_Account_Unbind_Res
	{
		[ProtoMember(1)] public int errorCode;
	}

	// ---- game server requests ----
	[ProtoContract] public class C2GS_Heartbeat_Req
	{
		[ProtoMember(1)] public long roleId;
	}

	[ProtoContract] public class C2GS_Reconnection_Req
	{
		[ProtoMember(1)] public long roleId;
	}

	[ProtoContract] public class C2GS_Check_Player_Name_Req
	{
		[ProtoMember(1)] public string roleName;
	}

	[ProtoContract] public class C2GS_Create_Player_Req
	{
		[ProtoMember(1)] public string deviceToken;
		[ProtoMember(2)] public string roleName;
		[ProtoMember(3)] public string roleAvatar;
		[ProtoMember(4)] public int roleSex;
	}

	[ProtoContract] public class C2GS_Enter_Game_Req
	{
		[ProtoContract] public class node
		{
			[ProtoMember(1)] public int nodeId;
			[ProtoMember(2)] public string version;
		}

		[ProtoMember(1)] public long roleId;
		[ProtoMember(2)] public int gameId;
		[ProtoMember(3)] public string deviceToken;
		[ProtoMember(4)] public List<node> nodeList = new List<node>();
		[ProtoMember(5)] public int deviceModel;
	}

	[ProtoContract] public class C2GS_OSS_Get_Bucket_Key_Req
	{
		[ProtoMember(1)] public int keyType;
	}

	[ProtoContract] public class C2GS_OSS_Get_Bucket_Req
	{
	}

	[ProtoContract] public class C2GS_OSS_Put_Bucket_Req
	{
		[ProtoMember(1)] public string fname;
		[ProtoMember(2)] public string objKey;
		[ProtoMember(3)] public long gold;
		[ProtoMember(4)] public string saveTime;
		[ProtoMember(5)] public int type;
		[ProtoMember(6)] public int bufIndex;
	}

	[ProtoContract] public class C2GS_OSS_Notify_End_Req
	{
		[ProtoMember(1)] public int operateId;
		[ProtoMember(2)] public int result;
		[ProtoMember(3)] public string md5;
	}

	[ProtoContract] public class C2GS_OSS_Del_Bucket_Req
	{
		[ProtoMember(1)] public int operateId;
	}

	[ProtoContract] public class C2GS_Pay_Add_Order_Req
	{
		[ProtoMember(1)] public string goodId;
		[ProtoMember(2)] public int goodNumber;
		[ProtoMember(3)] public int channel;
		[ProtoMember(4)] public string remark;
		[ProtoMember(5)] public string publishChannel;
		[ProtoMember(6)] public string extra;
	}

	[ProtoContract] public class C2GS_Pay_GetMedal_Req
	{
	}

	[ProtoContract] public class C2GS_Get_Player_Pay_Info_Req
	{
	}

	[ProtoContract] public class C2GS_Pay_Order_Confirm_Notify_Req
	{
		[ProtoMember(1)] public string channelId;
		[ProtoMember(2)] public string productId;
		[ProtoMember(3)] public string gPackageName;
		[ProtoMember(4)] public string gPurchaseToken;
		[ProtoMember(5)] public string gSignature;
		[ProtoMember(6)] public string appReceipt;
		[ProtoMember(7)] public int payFlag;
		[ProtoMember(8)] public string orderId;
	}

	[ProtoContract] public class C2GS_Pay_Is_Buy_Req
	{
		[ProtoMember(1)] public string publishChannel;
	}

	[ProtoContract] public class C2GS_Md_Log_Req
	{
		[ProtoMember(1)] public string logType;
		[ProtoMember(2)] public string logBody;
	}

	[ProtoContract] public class C2GS_Redeem_Code_Exchange_Req
	{
		[ProtoMember(1)] public string redeemCode;
	}

	[ProtoContract] public class C2GS_UpdateGameData_Req
	{
		[ProtoContract] public class PatchNode
		{
			[ProtoMember(1)] public int index;
			[ProtoMember(2)] public int len;
		}

		[ProtoMember(1)] public int operateId;
		[ProtoMember(2)] public string md5;
		[ProtoMember(3)] public int flg;
		[ProtoMember(4)] public int msgLen;
		[ProtoMember(5)] public byte[] msgData;
		[ProtoMember(6)] public byte[] patchLzmaData;
		[ProtoMember(7)] public List<PatchNode> patchData = new List<PatchNode>();
		[ProtoMember(8)] public List<PatchNode> extData = new List<PatchNode>();
		[ProtoMember(9)] public List<PatchNode> removeData = new List<PatchNode>();
	}

	[ProtoContract] public class C2GS_Mail_List_Req
	{
		[ProtoMember(1)] public int from;
		[ProtoMember(2)] public int to;
	}

	[ProtoContract] public class C2GS_Mail_Read_Req
	{
		[ProtoMember(1)] public long mailId;
	}

	[ProtoContract] public class C2GS_Mail_Send_Req
	{
		[ProtoMember(1)] public string recvRoleName;
		[ProtoMember(2)] public string context;
		[ProtoMember(3)] public int mailType;
	}

	[ProtoContract] public class C2GS_Mail_Delete_Req
	{
		[ProtoMember(1)] public long mailId;
	}

	[ProtoContract] public class C2GS_Mail_Get_Item_Req
	{
		[ProtoMember(1)] public long mailId;
		[ProtoMember(2)] public int doType;
	}

	[ProtoContract] public class C2GS_Mail_Get_New_Num_Req
	{
	}

	// ---- game server replies and pushes ----
	[ProtoContract] public class Send_Player_Role
	{
		[ProtoMember(1)] public long roleId;
		[ProtoMember(2)] public string roleName;
		[ProtoMember(3)] public int roleLevel;
	}

	[ProtoContract] public class Send_Player_Wealth
	{
	}

	[ProtoContract] public class GS2C_Heartbeat_Res
	{
		[ProtoMember(1)] public int errorCode;
	}

	[ProtoContract] public class GS2C_Reconnection_Res
	{
		[ProtoMember(1)] public int errorCode;
	}

	[ProtoContract] public class GS2C_Check_Player_Name_Res
	{
		[ProtoMember(1)] public int errorCode;
	}

	[ProtoContract] public class GS2C_Create_Player_Res
	{
		[ProtoMember(1)] public int errorCode;
		[ProtoMember(2)] public Send_Player_Role playerRole;
	}

	[ProtoContract] public class GS2C_Enter_Game_Res
	{
		[ProtoMember(1)] public int errorCode;
		[ProtoMember(2)] public bool isFirst;
		[ProtoMember(3)] public Send_Player_Role playerRole;
	}

	[ProtoContract] public class GS2C_Manager_Kick_Out_Res
	{
		[ProtoMember(1)] public int errorCode;
	}

	[ProtoContract] public class GS2C_Multiple_Login_Res
	{
		[ProtoMember(1)] public int errorCode;
	}

	[ProtoContract] public class UserBucketKey
	{
		[ProtoMember(1)] public int keyType;
		[ProtoMember(2)] public string endpoint;
		[ProtoMember(3)] public string accessKeyId;
		[ProtoMember(4)] public string expiration;
	}

	[ProtoContract] public class GS2C_OSS_Get_Bucket_Key_Res
	{
		[ProtoMember(1)] public int errorCode;
		[ProtoMember(2)] public List<UserBucketKey> userBucketKeys = new List<UserBucketKey>();
	}

	[ProtoContract] public class UserBucket
	{
		[ProtoMember(1)] public int operateId;
		[ProtoMember(2)] public int type;
		[ProtoMember(3)] public string objKey;
		[ProtoMember(4)] public string bucket;
		[ProtoMember(5)] public long gold;
		[ProtoMember(6)] public string fname;
		[ProtoMember(7)] public string saveTime;
		[ProtoMember(8)] public string md5;
	}

	[ProtoContract] public class GS2C_OSS_Get_Bucket_Res
	{
		[ProtoMember(1)] public int errorCode;
		[ProtoMember(2)] public List<UserBucket> userBuckets = new List<UserBucket>();
	}

	[ProtoContract] public class GS2C_OSS_Put_Bucket_Res
	{
		[ProtoMember(1)] public int errorCode;
		[ProtoMember(2)] public int operateId;
		[ProtoMember(3)] public int bufIndex;
		[ProtoMember(4)] public string objKey;
		[ProtoMember(5)] public string bucket;
		[ProtoMember(6)] public string fname;
	}

	[ProtoContract] public class GS2C_OSS_Del_Bucket_Res
	{
		[ProtoMember(1)] public int errorCode;
		[ProtoMember(2)] public int operateId;
	}

	[ProtoContract] public class GS2C_OSS_Notify_End_Res
	{
		[ProtoMember(1)] public int errorCode;
	}

	[ProtoContract] public class GS2C_Pay_Add_Order_Res
	{
		[ProtoMember(1)] public int errorCode;
		[ProtoMember(2)] public string orderId;
		[ProtoMember(3)] public string goodsId;
		[ProtoMember(4)] public string extra;
	}

	[ProtoContract] public class PayGood
	{
		[ProtoMember(1)] public string goodRegId;
		[ProtoMember(2)] public int buyTimes;
	}

	[ProtoContract] public class GS2C_Get_Player_Pay_Info_Res
	{
		[ProtoMember(1)] public int errorcode;
		[ProtoMember(2)] public int totalBuyTimes;
		[ProtoMember(3)] public List<PayGood> payGoods = new List<PayGood>();
	}

	[ProtoContract] public class GS2C_Pay_Send_Status_Notify_Res
	{
		[ProtoMember(1)] public int errorCode;
		[ProtoMember(2)] public string orderId;
		[ProtoMember(3)] public int payStatus;
		[ProtoMember(4)] public string goodRegId;
		[ProtoMember(5)] public int rechargeTimes;
		[ProtoMember(6)] public int rechargeTotalTimes;
	}

	[ProtoContract] public class GS2C_Pay_Is_Buy_Res
	{
		[ProtoMember(1)] public int errorCode;
		[ProtoMember(2)] public bool isBuy;
		[ProtoMember(3)] public bool isDiscount;
		[ProtoMember(4)] public string discountPrice;
	}

	[ProtoContract] public class Coin
	{
		[ProtoMember(1)] public int id;
		[ProtoMember(2)] public int num;
	}

	[ProtoContract] public class GS2C_Pay_GetMedal_Res
	{
		[ProtoMember(1)] public int errorCode;
		[ProtoMember(2)] public int state;
		[ProtoMember(3)] public long viptime;
		[ProtoMember(4)] public long adtime;
		[ProtoMember(5)] public long serTime;
		[ProtoMember(6)] public List<Coin> coins = new List<Coin>();
	}

	[ProtoContract] public class ExchangeGood
	{
		[ProtoMember(1)] public int goodsId;
		[ProtoMember(2)] public int goodsNum;
	}

	[ProtoContract] public class GS2C_Redeem_Code_Exchange_Res
	{
		[ProtoMember(1)] public int errorCode;
		[ProtoMember(2)] public List<ExchangeGood> exchangeGoods = new List<ExchangeGood>();
	}

	[ProtoContract] public class MailItem
	{
		[ProtoMember(1)] public int itemId;
		[ProtoMember(2)] public int itemNum;
	}

	[ProtoContract] public class MailInfo
	{
		[ProtoMember(1)] public long mailId;
		[ProtoMember(2)] public int mailType;
		[ProtoMember(3)] public string title;
		[ProtoMember(4)] public string admiralAvatar;
		[ProtoMember(5)] public string context;
		[ProtoMember(6)] public long sendtime;
		[ProtoMember(7)] public bool isHaveItem;
		[ProtoMember(8)] public bool isRead;
		[ProtoMember(9)] public List<MailItem> items = new List<MailItem>();
	}

	[ProtoContract] public class GS2C_Mail_List_Res
	{
		[ProtoMember(1)] public int errorCode;
		[ProtoMember(2)] public int totalMailNum;
		[ProtoMember(3)] public List<MailInfo> mail = new List<MailInfo>();
	}

	[ProtoContract] public class GS2C_Mail_Read_Res
	{
		[ProtoMember(1)] public int errorCode;
	}

	[ProtoContract] public class GS2C_Mail_Send_Res
	{
		[ProtoMember(1)] public int errorCode;
	}

	[ProtoContract] public class GS2C_Mail_Delete_Res
	{
		[ProtoMember(1)] public int errorCode;
		[ProtoMember(2)] public long mailId;
	}

	[ProtoContract] public class GS2C_Mail_Get_Item_Res
	{
		[ProtoMember(1)] public int errorCode;
		[ProtoMember(2)] public long mailId;
		[ProtoMember(3)] public List<MailItem> items = new List<MailItem>();
	}

	[ProtoContract] public class GS2C_Mail_Recv_Res
	{
		[ProtoMember(1)] public int errorCode;
		[ProtoMember(2)] public MailInfo mail;
	}

	[ProtoContract] public class GS2C_Mail_Get_New_Num_Res
	{
		[ProtoMember(1)] public int errorCode;
		[ProtoMember(2)] public int newMailNum;
	}
}
