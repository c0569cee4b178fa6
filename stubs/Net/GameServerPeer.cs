// Stand-in for the publisher's login and game servers (not rebuilt): an in-process peer that
// decodes each request and computes its replies from it and from the state it keeps (accounts,
// roles, cloud saves, orders, mail, redeem codes). The cloud saves are kept in the folder "server"
// under the save folder (setting GAME_SAVE_DIR), one file a save, so later runs list them. No
// purchase is ever paid: Pay_Is_Buy answers IsBuy, which is false unless a test sets it. The
// operators' side (system mail with items, issuing redeem codes) is PostMail and AddRedeemCode.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using ProtoBuf;
using sg;

public class GameServerPeer
{
	public const int OK = 10000;

	/// <summary>What Pay_Is_Buy answers. Only a test's own call may set it.</summary>
	public static bool IsBuy = false;

	/// <summary>Price of the ad-free purchase, setting GAME_AD_OFF_PRICE (default "6.00").</summary>
	public static string AdOffPrice = Environment.GetEnvironmentVariable("GAME_AD_OFF_PRICE") ?? "6.00";

	private readonly Dictionary<long, Send_Player_Role> roles_ = new Dictionary<long, Send_Player_Role>();
	private readonly HashSet<long> entered_ = new HashSet<long>();
	private readonly SortedDictionary<int, UserBucket> saves_ = new SortedDictionary<int, UserBucket>();
	private readonly List<MailInfo> mails_ = new List<MailInfo>();
	private readonly Dictionary<string, ExchangeGood> codes_ = new Dictionary<string, ExchangeGood>();
	private string account_;
	private byte[] b_;
	private long roleId_;
	private int nextId_;
	private List<KeyValuePair<PacketOpcode, byte[]>> out_;

	public GameServerPeer()
	{
		if (Directory.Exists(SavesDir()))
			foreach (string f in Directory.GetFiles(SavesDir()))
			{
				UserBucket s = Read<UserBucket>(File.ReadAllBytes(f));
				saves_[s.operateId] = s;
				nextId_ = Math.Max(nextId_, s.operateId);
			}
	}

	private static string SavesDir()
	{
		return Path.Combine(kairo.unity.io.Folders.Save, "server");
	}

	private static void Keep(UserBucket s)
	{
		Directory.CreateDirectory(SavesDir());
		MemoryStream ms = new MemoryStream();
		Serializer.Serialize(ms, s);
		kairo.unity.io.Folders.WriteAtomic(Path.Combine(SavesDir(), s.operateId.ToString()), ms.ToArray());
	}

	public static byte[] Proof(byte[] a, byte[] b)
	{
		byte[] ab = new byte[a.Length + b.Length];
		a.CopyTo(ab, 0);
		b.CopyTo(ab, a.Length);
		return SHA256.HashData(ab);
	}

	private static long AccountId(string account)
	{
		return BitConverter.ToInt64(SHA256.HashData(Encoding.UTF8.GetBytes(account ?? string.Empty)), 0) & 0xFFFFFFFFFFFL;
	}

	private static T Read<T>(byte[] data)
	{
		return Serializer.Deserialize<T>(new MemoryStream(data));
	}

	private void Reply(PacketOpcode op, object res)
	{
		MemoryStream ms = new MemoryStream();
		Serializer.NonGeneric.Serialize(ms, res);
		out_.Add(new KeyValuePair<PacketOpcode, byte[]>(op, ms.ToArray()));
	}

	/// <summary>Operators' system mail (type 2) to the player, with one attached item when itemNum > 0.</summary>
	public MailInfo PostMail(string title, string text, int itemId, int itemNum)
	{
		MailInfo m = new MailInfo { mailId = ++nextId_, mailType = 2, title = title, context = text, sendtime = DateTimeOffset.UtcNow.ToUnixTimeSeconds(), isHaveItem = itemNum > 0 };
		if (itemNum > 0)
			m.items.Add(new MailItem { itemId = itemId, itemNum = itemNum });
		mails_.Add(m);
		return m;
	}

	/// <summary>Issues a one-time redeem code worth num of goods.</summary>
	public void AddRedeemCode(string code, int goodsId, int num)
	{
		codes_[code] = new ExchangeGood { goodsId = goodsId, goodsNum = num };
	}

	private MailInfo FindMail(long id)
	{
		return mails_.Find(m => m.mailId == id);
	}

	/// <summary>The replies (opcode, serialized message) to one request.</summary>
	public List<KeyValuePair<PacketOpcode, byte[]>> Handle(PacketOpcode op, byte[] data)
	{
		out_ = new List<KeyValuePair<PacketOpcode, byte[]>>();
		switch (op)
		{
			case PacketOpcode.CHANNEL_AND_VERSION_REQ:
			{
				C2LS_Channel_And_Version_Req r = Read<C2LS_Channel_And_Version_Req>(data);
				Reply(op, new LS2C_Channel_And_Version_Res { errorCode = string.IsNullOrEmpty(r.deviceUniqueID) ? 10001 : OK });
				break;
			}
			case PacketOpcode.VERIFY_SESSION_REQ:
			{
				C2LS_Verify_Session_Req r = Read<C2LS_Verify_Session_Req>(data);
				Reply(op, new LS2C_Verify_Session_Res { errorCode = string.IsNullOrEmpty(r.sessionId) ? 1002 : OK, accountName = r.channelId + "_" + r.sessionId });
				break;
			}
			case PacketOpcode.LOGIN_CHALLENGE_REQ:
			{
				C2LS_Login_Challenge_Req r = Read<C2LS_Login_Challenge_Req>(data);
				account_ = r.accountName;
				b_ = RandomNumberGenerator.GetBytes(32);
				Reply(op, new LS2C_Login_Challenge_Res { errorCode = string.IsNullOrEmpty(account_) ? 10001 : OK, b = b_ });
				break;
			}
			case PacketOpcode.LOGIN_PROOF_REQ:
			{
				C2LS_Login_Proof_Req r = Read<C2LS_Login_Proof_Req>(data);
				bool ok = b_ != null && r.a != null && r.m1 != null && Proof(r.a, b_).AsSpan().SequenceEqual(r.m1);
				Reply(op, new LS2C_Login_Proof_Res { errorCode = ok ? OK : 10001, accountId = AccountId(account_), serverId = r.serverId });
				if (ok)
					Reply(PacketOpcode.ALL_GAME_BULLETIN_BOARD, new LS2C_Login_Game_Notify_Res { errorCode = OK });
				break;
			}
			case PacketOpcode.CONFORM_SERVER_REQ:
			{
				C2LS_Confirm_Server_Req r = Read<C2LS_Confirm_Server_Req>(data);
				bool ok = r.accountID == AccountId(account_);
				long roleId = r.accountID * 1000 + r.serverID;
				if (ok && !roles_.ContainsKey(roleId))
					roles_[roleId] = new Send_Player_Role { roleId = roleId, roleName = "player" + roleId, roleLevel = 1 };
				Reply(op, new LS2C_Confirm_Server_Res { errorCode = ok ? OK : 10001, roleId = roleId, sessionKey = Convert.ToHexString(Proof(BitConverter.GetBytes(roleId), b_ ?? new byte[0])) });
				break;
			}
			case PacketOpcode.USER_BINDING_REQ:
			{
				C2LS_Account_Bind_Req r = Read<C2LS_Account_Bind_Req>(data);
				Reply(op, new LS2C_Account_Bind_Res { errorCode = (r.password != null && r.password.Length == 32) ? OK : 10001 });
				break;
			}
			case PacketOpcode.USER_UNBINDING_REQ:
				Read<C2LS_Account_Unbind_Req>(data);
				Reply(op, new LS2C_Account_Unbind_Res { errorCode = OK });
				break;
			case PacketOpcode.C2GS_HEARTBEAT_REQ:
				Read<C2GS_Heartbeat_Req>(data);
				Reply(op, new GS2C_Heartbeat_Res { errorCode = OK });
				break;
			case PacketOpcode.C2GS_RECONNECT_REQ:
			{
				C2GS_Reconnection_Req r = Read<C2GS_Reconnection_Req>(data);
				Reply(op, new GS2C_Reconnection_Res { errorCode = entered_.Contains(r.roleId) ? OK : 10002 });
				break;
			}
			case PacketOpcode.Check_Player_Name_Res:
			{
				C2GS_Check_Player_Name_Req r = Read<C2GS_Check_Player_Name_Req>(data);
				bool taken = false;
				foreach (Send_Player_Role role in roles_.Values)
					taken |= role.roleName == r.roleName;
				Reply(op, new GS2C_Check_Player_Name_Res { errorCode = taken ? 10004 : OK });
				break;
			}
			case PacketOpcode.C2GS_CREATE_ROLE_REQ:
			{
				C2GS_Create_Player_Req r = Read<C2GS_Create_Player_Req>(data);
				Send_Player_Role role;
				if (roles_.TryGetValue(roleId_, out role))
					role.roleName = r.roleName;
				Reply(op, new GS2C_Create_Player_Res { errorCode = role != null ? OK : 10001, playerRole = role });
				break;
			}
			case PacketOpcode.C2GS_LOGIN_GAME_SERVER_REQ:
			{
				C2GS_Enter_Game_Req r = Read<C2GS_Enter_Game_Req>(data);
				Send_Player_Role role;
				bool ok = roles_.TryGetValue(r.roleId, out role);
				if (ok)
					roleId_ = r.roleId;
				Reply(op, new GS2C_Enter_Game_Res { errorCode = ok ? OK : 10001, isFirst = ok && entered_.Add(r.roleId), playerRole = role });
				break;
			}
			case PacketOpcode.C2GS_OSS_GET_BUCKET_KEY_REQ:
			{
				// A temporary key for the asked type (-1: the save type), valid one hour.
				C2GS_OSS_Get_Bucket_Key_Req r = Read<C2GS_OSS_Get_Bucket_Key_Req>(data);
				int type = r.keyType < 0 ? 1 : r.keyType;
				string key = Convert.ToHexString(Proof(BitConverter.GetBytes(roleId_ * 10 + type), b_ ?? new byte[0])).Substring(0, 16);
				GS2C_OSS_Get_Bucket_Key_Res res = new GS2C_OSS_Get_Bucket_Key_Res { errorCode = roleId_ > 0 ? OK : 10001 };
				res.userBucketKeys.Add(new UserBucketKey { keyType = type, endpoint = "local", accessKeyId = key, expiration = DateTimeOffset.UtcNow.AddHours(1).ToUnixTimeSeconds().ToString() });
				Reply(op, res);
				break;
			}
			case PacketOpcode.C2GS_OSS_GET_BUCKET_REQ:
				Read<C2GS_OSS_Get_Bucket_Req>(data);
				Reply(op, new GS2C_OSS_Get_Bucket_Res { errorCode = OK, userBuckets = new List<UserBucket>(saves_.Values) });
				break;
			case PacketOpcode.C2GS_OSS_PUT_BUCKET_REQ:
			{
				C2GS_OSS_Put_Bucket_Req r = Read<C2GS_OSS_Put_Bucket_Req>(data);
				UserBucket s = new UserBucket { operateId = ++nextId_, type = r.type, objKey = r.objKey, bucket = "local", gold = r.gold, fname = r.fname, saveTime = r.saveTime };
				saves_[s.operateId] = s;
				Keep(s);
				Reply(op, new GS2C_OSS_Put_Bucket_Res { errorCode = OK, operateId = s.operateId, bufIndex = r.bufIndex, objKey = s.objKey, bucket = s.bucket, fname = s.fname });
				break;
			}
			case PacketOpcode.C2GS_OSS_DEL_BUCKET_REQ:
			{
				C2GS_OSS_Del_Bucket_Req r = Read<C2GS_OSS_Del_Bucket_Req>(data);
				File.Delete(Path.Combine(SavesDir(), r.operateId.ToString()));
				Reply(op, new GS2C_OSS_Del_Bucket_Res { errorCode = saves_.Remove(r.operateId) ? OK : 10001, operateId = r.operateId });
				break;
			}
			case PacketOpcode.C2GS_OSS_NOTIFY_End_REQ:
			{
				C2GS_OSS_Notify_End_Req r = Read<C2GS_OSS_Notify_End_Req>(data);
				UserBucket s;
				bool ok = saves_.TryGetValue(r.operateId, out s);
				if (ok && r.result == 1)
				{
					s.md5 = r.md5;
					Keep(s);
				}
				Reply(op, new GS2C_OSS_Notify_End_Res { errorCode = ok ? OK : 10001 });
				break;
			}
			case PacketOpcode.PAY_ADD_ORDER_REQ:
			{
				C2GS_Pay_Add_Order_Req r = Read<C2GS_Pay_Add_Order_Req>(data);
				Reply(op, new GS2C_Pay_Add_Order_Res { errorCode = string.IsNullOrEmpty(r.goodId) ? 10001 : OK, orderId = roleId_ + "_" + (++nextId_), goodsId = r.goodId, extra = r.extra ?? string.Empty });
				break;
			}
			case PacketOpcode.PAY_ORDER_CONFIRM_NOTIFY_REQ:
			{
				// No receipt can be verified here, so the order ends as failed (status 3).
				C2GS_Pay_Order_Confirm_Notify_Req r = Read<C2GS_Pay_Order_Confirm_Notify_Req>(data);
				Reply(PacketOpcode.PAY_ND_SEND_STATUS_RES, new GS2C_Pay_Send_Status_Notify_Res { errorCode = OK, orderId = r.orderId, payStatus = 3, goodRegId = r.productId });
				break;
			}
			case PacketOpcode.PAY_GETMEDAL_REQ:
				Read<C2GS_Pay_GetMedal_Req>(data);
				Reply(op, new GS2C_Pay_GetMedal_Res { errorCode = OK, serTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds() });
				break;
			case PacketOpcode.C2GS_Get_Player_Pay_Info_Req:
				Read<C2GS_Get_Player_Pay_Info_Req>(data);
				Reply(op, new GS2C_Get_Player_Pay_Info_Res { errorcode = OK, totalBuyTimes = 0 });
				break;
			case PacketOpcode.C2GS_PAY_IS_BUY_REQ:
				Read<C2GS_Pay_Is_Buy_Req>(data);
				Reply(op, new GS2C_Pay_Is_Buy_Res { errorCode = OK, isBuy = IsBuy, isDiscount = false, discountPrice = AdOffPrice });
				break;
			case PacketOpcode.C2GS_Md_Log_Req:
			{
				C2GS_Md_Log_Req r = Read<C2GS_Md_Log_Req>(data);
				UnityEngine.Debug.Log("[server log " + r.logType + "] " + r.logBody);
				break;
			}
			case PacketOpcode.C2GS_Redeem_CODE_Exchange_REQ:
			{
				// A code is good once; an unknown or used code fails with 30031.
				string code = Read<C2GS_Redeem_Code_Exchange_Req>(data).redeemCode ?? string.Empty;
				ExchangeGood g = null;
				GS2C_Redeem_Code_Exchange_Res res = new GS2C_Redeem_Code_Exchange_Res { errorCode = roleId_ <= 0 ? 10001 : codes_.Remove(code, out g) ? OK : 30031 };
				if (res.errorCode == OK)
					res.exchangeGoods.Add(g);
				Reply(op, res);
				break;
			}
			case PacketOpcode.C2GS_UpdateGameData_REQ:
			{
				C2GS_UpdateGameData_Req r = Read<C2GS_UpdateGameData_Req>(data);
				bool ok = r.msgData == null || Convert.ToHexString(MD5.HashData(r.msgData)).ToLowerInvariant() == r.md5;
				Reply(op, new GS2C_Redeem_Code_Exchange_Res { errorCode = ok ? OK : 10001 });
				break;
			}
			case PacketOpcode.C2GS_Mail_List_Req:
			{
				C2GS_Mail_List_Req r = Read<C2GS_Mail_List_Req>(data);
				GS2C_Mail_List_Res res = new GS2C_Mail_List_Res { errorCode = OK, totalMailNum = mails_.Count };
				for (int i = Math.Max(0, r.from); i < Math.Min(r.to, mails_.Count); i++)
					res.mail.Add(mails_[i]);
				Reply(op, res);
				break;
			}
			case PacketOpcode.C2GS_Mail_Read_Req:
			{
				MailInfo m = FindMail(Read<C2GS_Mail_Read_Req>(data).mailId);
				if (m != null)
					m.isRead = true;
				Reply(op, new GS2C_Mail_Read_Res { errorCode = m != null ? OK : 10001 });
				break;
			}
			case PacketOpcode.C2GS_Mail_Send_Req:
			{
				// Only this player's own role exists here, so mail to any other name fails (10004).
				C2GS_Mail_Send_Req r = Read<C2GS_Mail_Send_Req>(data);
				Send_Player_Role self;
				bool ok = roles_.TryGetValue(roleId_, out self) && self.roleName == r.recvRoleName;
				Reply(op, new GS2C_Mail_Send_Res { errorCode = ok ? OK : 10004 });
				if (ok)
				{
					MailInfo m = new MailInfo { mailId = ++nextId_, mailType = r.mailType, title = self.roleName, context = r.context, sendtime = DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
					mails_.Add(m);
					Reply(PacketOpcode.GS2C_Mail_Recv_Res, new GS2C_Mail_Recv_Res { errorCode = OK, mail = m });
				}
				break;
			}
			case PacketOpcode.C2GS_Mail_Delete_Req:
			{
				long id = Read<C2GS_Mail_Delete_Req>(data).mailId;
				Reply(op, new GS2C_Mail_Delete_Res { errorCode = mails_.RemoveAll(m => m.mailId == id) > 0 ? OK : 10001, mailId = id });
				break;
			}
			case PacketOpcode.C2GS_Mail_Get_Item_Req:
			{
				MailInfo m = FindMail(Read<C2GS_Mail_Get_Item_Req>(data).mailId);
				GS2C_Mail_Get_Item_Res res = new GS2C_Mail_Get_Item_Res { errorCode = (m != null && m.isHaveItem) ? OK : 10001 };
				if (res.errorCode == OK)
				{
					res.mailId = m.mailId;
					res.items.AddRange(m.items);
					m.items.Clear();
					m.isHaveItem = false;
				}
				Reply(op, res);
				break;
			}
			case PacketOpcode.C2GS_Mail_Get_New_Num_Req:
				Read<C2GS_Mail_Get_New_Num_Req>(data);
				Reply(op, new GS2C_Mail_Get_New_Num_Res { errorCode = OK, newMailNum = mails_.FindAll(m => !m.isRead).Count });
				break;
			default:
				UnityEngine.Debug.LogWarning("[GameServerPeer] unknown request " + op);
				break;
		}
		return out_;
	}
}
