// Stand-in for the platform SDK bridge (TalkingDataGA: analytics, ads, native login and payment
// calls) and its state holder ThirdPartyPlatform. No native SDK exists here: analytics and ads do
// nothing, the device login runs the in-process login chain.
using UnityEngine;

public static class TalkingDataGA
{
	public static void CY_Event(string name)
	{
	}

	public static void SendLocalNotification(long delaySeconds, string title, string message)
	{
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

	/// <summary>Native payment sheet; none exists, so the order stays unpaid.</summary>
	public static void CY_StartPayment(string goodsId, string goodsName, string price, string number, string orderId, string roleId, string serverId, string extra)
	{
		Debug.LogWarning("[SDK] no payment service for order " + orderId);
	}

	/// <summary>Native uptime query; no native side answers it.</summary>
	public static void GetRealTimeSinceStartup()
	{
	}

	/// <summary>Native SDK login; without the SDK the device account login is used.</summary>
	public static void Login()
	{
		ThirdPartyPlatform.AtlanticLogin();
	}

	public static void DoSDKCallQuit()
	{
		Application.Quit();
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
