// Stand-in for the platform SDK: the bridge the game calls (TalkingDataGA: analytics, ads, login,
// payment, notifications, quit) and the native side (PlatformSdk), which answers by calling the
// game's receiver component (CYReceiver) by method name, one frame later, as UnitySendMessage
// would. Analytics events are logged, ads do nothing; no payment service exists, so every payment
// fails.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class TalkingDataGA
{
	/// <summary>Analytics event: logged instead of sent.</summary>
	public static void CY_Event(string name)
	{
		UnityEngine.Debug.Log("[SDK] event " + name);
	}

	/// <summary>Schedules a local notification delaySeconds from now.</summary>
	public static void SendLocalNotification(long delaySeconds, string title, string message)
	{
		Globals.Instance.MPlatformSdk.notifications_.Add(new PlatformSdk.Notification { fireTime = DateTime.Now.AddSeconds(delaySeconds), title = title, message = message });
	}

	public static void TalkingDataCreatRole(string accountId, string roleName, string level)
	{
	}

	public static void DoCallAD(string channel)
	{
	}

	public static void AndroidADClose()
	{
	}

	/// <summary>Native payment sheet; no payment service exists, so the SDK reports the order failed.</summary>
	public static void CY_StartPayment(string goodsId, string goodsName, string price, string number, string orderId, string roleId, string serverId, string extra)
	{
		Globals.Instance.MPlatformSdk.Send("CYpaymentFailed", orderId + "\t" + goodsId);
		Globals.Instance.MPlatformSdk.Send("PayFailedOrder", orderId);
	}

	/// <summary>Native uptime query: answered with the milliseconds since the process started.</summary>
	public static void GetRealTimeSinceStartup()
	{
		Globals.Instance.MPlatformSdk.Send("CY_RealTimeSinceStartup", PlatformSdk.uptime_.ElapsedMilliseconds.ToString());
	}

	/// <summary>Native SDK login: the SDK account of this device logs in (state code 300).</summary>
	public static void Login()
	{
		PlatformSdk sdk = Globals.Instance.MPlatformSdk;
		string data = "{\"validateInfo\":\"" + sdk.UserId() + "\",\"channel_id\":\"" + sdk.channel_ + "\",\"opcode\":\"login\",\"verifyId\":\"" + sdk.UserId() + "\",\"platformname\":\"local\"}";
		sdk.Send("CY_Login", "{\"state_code\":\"300\",\"data\":" + data + "}");
	}

	/// <summary>
	/// Native cloud-save upload: copies the save file fname (in the save folder, setting
	/// GAME_SAVE_DIR) to the object bucket/objKey of the local store (folder "oss" beside it), and
	/// reports "result|operateId|written path|bufIndex".
	/// </summary>
	public static void CY_SaveScord(string bucket, string objKey, string fname, int operateId, int bufIndex)
	{
		string dir = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
		dir = string.IsNullOrEmpty(dir) ? "save" : dir;
		string src = System.IO.Path.Combine(dir, System.IO.Path.GetFileName(fname ?? string.Empty));
		string dst = System.IO.Path.Combine(dir, "oss", System.IO.Path.GetFileName(bucket ?? "oss"), System.IO.Path.GetFileName(objKey ?? string.Empty));
		bool ok = System.IO.File.Exists(src) && !string.IsNullOrEmpty(objKey);
		if (ok)
		{
			System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(dst));
			System.IO.File.Copy(src, dst, true);
		}
		Globals.Instance.MPlatformSdk.Send("CY_SaveScordCallBack", (ok ? "1" : "0") + "|" + operateId + "|" + (ok ? dst : string.Empty) + "|" + bufIndex);
	}

	/// <summary>The SDK's quit: it hands quitting back to the game.</summary>
	public static void DoSDKCallQuit()
	{
		Globals.Instance.MPlatformSdk.Send("DoSDKCallQuit", string.Empty);
	}
}

/// <summary>
/// The native side of the SDK. At start it reports its set-up to the receiver (init, server list,
/// SDK version, pay channel, options request, SDK login use, quit handling, goods list), from
/// settings GAME_SERVER_URL, GAME_SERVER_STATUS (default "1": open; "-1" closed), GAME_ID,
/// GAME_CHANNEL (default "1000"), GAME_SDK_VERSION (default "1.0"), GAME_PAY_CHANNEL (default
/// "12") and GAME_AD_OFF_PRICE; then it delivers queued messages once a frame.
/// </summary>
public class PlatformSdk : MonoBehaviour
{
	public class Notification
	{
		public DateTime fireTime;
		public string title;
		public string message;
	}

	public static readonly Stopwatch uptime_ = Stopwatch.StartNew();
	public readonly string channel_ = Setting("GAME_CHANNEL", "1000");
	/// <summary>Local notifications scheduled and not yet cleared.</summary>
	public readonly List<Notification> notifications_ = new List<Notification>();
	private readonly Queue<KeyValuePair<string, string>> messages_ = new Queue<KeyValuePair<string, string>>();

	private static string Setting(string name, string def)
	{
		string v = Environment.GetEnvironmentVariable(name);
		return string.IsNullOrEmpty(v) ? def : v;
	}

	/// <summary>The SDK account of this device.</summary>
	public string UserId()
	{
		return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(channel_ + "/" + SystemInfo.deviceUniqueIdentifier))).Substring(0, 16).ToLowerInvariant();
	}

	/// <summary>Queues a call of the receiver's method for the next frame.</summary>
	public void Send(string method, string arg)
	{
		lock (messages_)
			messages_.Enqueue(new KeyValuePair<string, string>(method, arg));
	}

	private void Start()
	{
		Send("CY_InitFinished", string.Empty);
		Uri server = new Uri(kairo.common.cfg.Config.SERVER_URL);
		Send("CY_SetServerListURLStr", "host=" + server.Host + "|port=" + server.Port + "|desp=server closed|status=" + Setting("GAME_SERVER_STATUS", "1"));
		Send("SetSDKVerison", Setting("GAME_SDK_VERSION", "1.0"));
		Send("CY_SetPayChannelID", Setting("GAME_PAY_CHANNEL", "12"));
		Send("CheckGameHttpOptionsCall", Setting("GAME_ID", "0") + "|" + channel_);
		Send("CY_IfUseSDKLogin", "true_true");
		Send("CY_UseSDKLoginOnStart", "true");
		Send("NeedCallSDKQuit", string.Empty);
		Send("CYGoodsListSuccessed", "type:1\ngoods_register_id:1\ngoods_price:" + GameServerPeer.AdOffPrice + "\ngoods_number:1\ngoods_id:offline_ad_off_case0\ngoods_name:ad off");
	}

	/// <summary>Calls the queued methods on the receiver component, with the argument when the method takes one.</summary>
	private void Update()
	{
		object target = Globals.Instance.MCYReceiver;
		for (int n = messages_.Count; n > 0 && target != null; n--)
		{
			KeyValuePair<string, string> m;
			lock (messages_)
				m = messages_.Dequeue();
			MethodInfo mi = target.GetType().GetMethod(m.Key, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			if (mi == null)
				UnityEngine.Debug.LogWarning("[SDK] no receiver method " + m.Key);
			else
				mi.Invoke(mi.IsStatic ? null : target, mi.GetParameters().Length == 1 ? new object[] { m.Value } : null);
		}
	}
}

public static class ThirdPartyPlatform
{
	public enum GameQuality
	{
		LOW,
		NORMAL,
		PERFECT,
	}

	public static int System = 0;
	public static string ChannelId = string.Empty;
	public static string ChannelID_Long = string.Empty;
	public static string ServerListChannelID = string.Empty;
	public static string PayChannelID = string.Empty;
	public static string ChannelPayParam = string.Empty;
	public static string SessionId = string.Empty;
	public static string verifyId = string.Empty;
	public static string PlatformName = string.Empty;
	public static string SDKVersion = string.Empty;
	public static string DeviceToken = string.Empty;
	public static string LoginAdress = "127.0.0.1";
	public static int Port = 8000;
	public static bool initSDKOK;
	public static bool useSDKLogin;
	public static bool isSDKNeedPlayedMoving = true;
	public static bool isCYAllowLogin = true;
	public static string CYLoginWarningStr = string.Empty;
	public static bool isSDKSetAdressOK;
	public static bool needActivtionCode;
	public static bool ForbidActiveCode;
	public static string AllPowerfulActiveCode = string.Empty;
	public static bool IsBuyGameNextPlayer;
	public static bool IsBuyGameDaZhe;
	public static bool ShowWeiChatShare;
	public static bool UseLink;
	public static bool ShowPlayerCenter;
	public static bool ShowCustomerService;
	public static bool ShowForum;
	public static string ForumUrl = string.Empty;
	public static int GameServerStartID;
	public static int GameServerEndID;
	public static float SDKDelay;
	public static GameQuality Quality = GameQuality.NORMAL;

	public static void SetGameQuality(GameQuality q)
	{
		Quality = q;
	}

	/// <summary>Result of the SDK login: success starts the login chain, failure clears the session.</summary>
	public static void OnLogin(bool success, object callback)
	{
		if (success)
			Globals.Instance.MGSNetManager.StartLogin();
		else
			SessionId = string.Empty;
	}

	/// <summary>Login with the device account (no SDK session).</summary>
	public static void AtlanticLogin()
	{
		Globals.Instance.MGSNetManager.StartLogin();
	}
}
