// Stand-in for the publisher's socket client (Globals.MGSNetManager): serializes requests through
// the game's NetSender.GetSendData, hands them to the in-process GameServerPeer, queues the
// replies and, each Update, decodes them with NetReceiver.GetReceiverData and dispatches them to
// the [PacketHandler] methods. Also drives the login chain between replies.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using UnityEngine;
using sg;

public class GSNetManager : MonoBehaviour
{
	public readonly GameServerPeer peer_ = new GameServerPeer();
	private readonly Queue<KeyValuePair<PacketOpcode, byte[]>> replies_ = new Queue<KeyValuePair<PacketOpcode, byte[]>>();
	private string udid_ = string.Empty;
	private bool gsConnected_;
	private bool reconnecting_;
	private long accountId_;
	private long roleId_;
	private int serverId_;
	private int gameId_;
	private string sessionKey_ = string.Empty;
	public float lastHeartBeat_;

	public string M_udid
	{
		get { return udid_; }
	}

	public void SetUserMacDerivce(string udid)
	{
		udid_ = udid ?? string.Empty;
	}

	public string GetUserMacDevice()
	{
		if (udid_.Length == 0)
			udid_ = SystemInfo.deviceUniqueIdentifier;
		return udid_;
	}

	private static bool IsGameServer(PacketOpcode op)
	{
		return (int)op >= 2000;
	}

	/// <summary>
	/// Sends a request. A game-server request while the session is down (after Disconnect) is
	/// cached and a reconnect is sent first; NetReceiver flushes the cache once it succeeds.
	/// </summary>
	public void Send(Packet pak)
	{
		PacketOpcode op = pak.m_packetType;
		if (IsGameServer(op) && !gsConnected_ && roleId_ > 0 && op != PacketOpcode.C2GS_RECONNECT_REQ && op != PacketOpcode.C2GS_LOGIN_GAME_SERVER_REQ)
		{
			PacketManager.Instance.CacheRequest(pak);
			if (!reconnecting_)
			{
				reconnecting_ = true;
				C2GS_Reconnection_Req req = new C2GS_Reconnection_Req();
				req.roleId = roleId_;
				Packet re = new Packet();
				re.m_packetType = PacketOpcode.C2GS_RECONNECT_REQ;
				re.m_object = req;
				Send(re);
			}
			return;
		}
		MemoryStream ms = new MemoryStream();
		if (!(bool)PacketManager.FindGameMethod("NetSender", "GetSendData").Invoke(null, new object[] { ms, pak }))
		{
			UnityEngine.Debug.LogWarning("[GSNetManager] nothing to send for " + op);
			return;
		}
		if (pak.m_object is C2LS_Channel_And_Version_Req)
			gameId_ = ((C2LS_Channel_And_Version_Req)pak.m_object).gameId;
		foreach (KeyValuePair<PacketOpcode, byte[]> reply in peer_.Handle(op, ms.ToArray()))
			replies_.Enqueue(reply);
	}

	/// <summary>Dispatches the replies that had arrived before this frame; those they cause wait for the next one.</summary>
	public void Update()
	{
		MethodInfo decode = null;
		for (int n = replies_.Count; n > 0; n--)
		{
			KeyValuePair<PacketOpcode, byte[]> r = replies_.Dequeue();
			if (decode == null)
				decode = PacketManager.FindGameMethod("NetReceiver", "GetReceiverData");
			object obj = decode.Invoke(null, new object[] { new MemoryStream(r.Value), r.Key });
			if (obj == null)
				continue;
			Packet pak = new Packet();
			pak.m_packetType = r.Key;
			pak.m_object = obj;
			PacketManager.Instance.Dispatch(pak);
		}
	}

	public void StartCrypt()
	{
		gsConnected_ = true;
		reconnecting_ = false;
	}

	public void Disconnect()
	{
		gsConnected_ = false;
	}

	public void ReceiveHeartBeat()
	{
		lastHeartBeat_ = Time.time;
	}

	/// <summary>Calls a request method of the game's NetSender singleton.</summary>
	private static void CallSender(string method, params object[] args)
	{
		object sender = PacketManager.FindGameMethod("NetSender", "get_Instance").Invoke(null, null);
		sender.GetType().GetMethod(method).Invoke(sender, args);
	}

	/// <summary>Starts the login chain (channel and version check first), unless the server list closed the server.</summary>
	public void StartLogin()
	{
		if (!ThirdPartyPlatform.isCYAllowLogin)
		{
			UnityEngine.Debug.LogWarning("[GSNetManager] login refused: " + ThirdPartyPlatform.CYLoginWarningStr);
			return;
		}
		CallSender("RequestCheckChannelAndVersion", ThirdPartyPlatform.ChannelId, Application.version, ThirdPartyPlatform.SDKVersion);
	}

	public void ReceiveCheckChannelAndVersion(Packet pak)
	{
		if (((LS2C_Channel_And_Version_Res)pak.m_object).errorCode != 10000)
			return;
		if (ThirdPartyPlatform.useSDKLogin && !string.IsNullOrEmpty(ThirdPartyPlatform.SessionId))
			CallSender("RequestTh3PlatformVerifySession", ThirdPartyPlatform.SessionId, ThirdPartyPlatform.ChannelId, ThirdPartyPlatform.SDKVersion, 0);
		else
			CallSender("RequestLoginChallenge", GetUserMacDevice(), GetUserMacDevice(), "cy");
	}

	public void ReceiveTh3PlatformVerifySession(Packet pak)
	{
		CallSender("RequestLoginChallenge", ((LS2C_Verify_Session_Res)pak.m_object).accountName, GetUserMacDevice(), "cy");
	}

	/// <summary>Answers the challenge: a random a, and m1 = SHA-256(a + b).</summary>
	public void ReceiveLoginChallenge(Packet pak)
	{
		LS2C_Login_Challenge_Res res = (LS2C_Login_Challenge_Res)pak.m_object;
		if (res.errorCode != 10000)
			return;
		byte[] a = RandomNumberGenerator.GetBytes(32);
		CallSender("RequestLoginProof", a, GameServerPeer.Proof(a, res.b), ThirdPartyPlatform.SDKVersion, gameId_);
	}

	public void ReceiveLoginProof(Packet pak)
	{
		LS2C_Login_Proof_Res res = (LS2C_Login_Proof_Res)pak.m_object;
		if (res.errorCode != 10000)
			return;
		accountId_ = res.accountId;
		serverId_ = res.serverId;
	}

	public void RequestEnterLoginServer(string activationCode)
	{
		CallSender("RequestLoginConfirmGameServer", accountId_, serverId_, activationCode);
	}

	public void ReceiveLoginConfirmGameServer(Packet pak)
	{
		LS2C_Confirm_Server_Res res = (LS2C_Confirm_Server_Res)pak.m_object;
		if (res.errorCode != 10000)
			return;
		roleId_ = res.roleId;
		sessionKey_ = res.sessionKey;
		Globals.Instance.MGameDataManager.MActorData.PresentServerID = serverId_.ToString();
		Globals.Instance.MGameDataManager.MActorData.PortID = serverId_;
		CallSender("RequestEnterGameServer", roleId_, sessionKey_, new string[0]);
	}
}
