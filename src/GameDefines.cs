using System;

/// <summary>
/// The game's build and flow settings shared by the game and the SDK glue. Every base URL comes
/// from a setting pointing at this machine (Config.SERVER_URL: GAME_SERVER_URL, default
/// http://127.0.0.1:8780/, ending in '/'); the SDK and the options reply may replace them at run
/// time.
/// </summary>
public static class GameDefines
{
	private static string Setting(string name, string def)
	{
		string v = Environment.GetEnvironmentVariable(name);
		return string.IsNullOrEmpty(v) ? def : v;
	}

	/// <summary>Base URL of the publisher's web servers (options, site, server list, PHP).</summary>
	public static readonly string SERVER_URL = kairo.common.cfg.Config.SERVER_URL;

	public static int GAME_ID = StrParser.ParseDecInt(Setting("GAME_ID", "0"), 0);
	public static string Setting_GameServerID = Setting("GAME_SERVER_ID", "1");
	public static string Setting_LoginName = string.Empty;
	public static string Setting_LoginPass = string.Empty;

	public static string URL_GetGameOptions = SERVER_URL + "gameoptions";
	public static string URL_SITE = SERVER_URL + "site";
	public static string ServerListURL = SERVER_URL + "serverlist";
	public static string PHP_Server_Name = SERVER_URL + "php";
	public static bool PHP_Server_Url_Change;
	public static string ButtonsURL_SeltSite = string.Empty;
	public static string[] siteArr;
	public static string webName = string.Empty;
	public static bool isOpenSite;

	/// <summary>Banner ads shown; off once the ad-free purchase is confirmed.</summary>
	public static bool ADMOB_ENABLE = true;
	/// <summary>Height in pixels of the banner strip.</summary>
	public const int AD_HEIGHT = 50;

	public static int GetAdHeight()
	{
		return AD_HEIGHT;
	}

	/// <summary>Quitting goes through the SDK's own quit dialog.</summary>
	public static bool B_NeedCallSDKQuit;

	// Ad-free purchase flow (TitleForm.PayForRemoveAD): 0 idle, 1 confirm, 2 order, 3 wait order
	// id, 4 wait payment, 5 bought.
	public static int ISGONEXT;
	public static int IsBuy;
	public static string GoodsId = string.Empty;
	public static bool IsUseAdOff;
	public static bool PaySuccess_removeAD;
	public static bool SENDPACKAGAIN;

	// Login flow.
	public static bool BEGINLOGIN;
	public static bool USERLOGINISFINISH;
	public static bool loginFinish;
	public static bool clickCancelLogin;
	public static bool hasAsksdkLogin;
	public static bool ifUseSdkLoginOnStart;
	public static bool waitLoadingLogin;
	public static bool sdkHasTellUseMScript;
	public static bool useMScript;
	public static bool isBeBanedLogin;
	public static bool isMultiPlayerLogin;

	public static void SetUseMScript(bool use)
	{
		useMScript = use;
	}
}
