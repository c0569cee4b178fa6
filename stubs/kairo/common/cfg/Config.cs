// Stand-in for the kairo framework's build settings (kairo.common.cfg.Config) and the app's
// server addresses. Server URLs come from the setting GAME_SERVER_URL (default
// http://127.0.0.1:8780/, the local server stand-in).
using System;

namespace kairo.common.cfg
{
	public static class Config
	{
		/// <summary>The trial build: always in force.</summary>
		public const bool TRIAL_VERSION = true;
		/// <summary>Debug menus and commands; off unless the host switches them on.</summary>
		public static bool DEBUG_CMD = false;
		public static bool DEBUG_CMD_DEV = false;
		public static bool DEBUG = false;
		/// <summary>Logging of the game's own trace messages.</summary>
		public static bool PRINT = false;
		public static bool SHOW_DEBUG = false;
		public static bool SHOW_FPS = false;
		/// <summary>Not a PTW (pre-installed) build.</summary>
		public const bool PTW = false;
		/// <summary>The trial's registration with the CGI is on.</summary>
		public const bool REGIST_ENABLE = true;
		public const bool ADMOB_ENABLE = false;
		/// <summary>Distribution type; 2 opens links straight in the browser, others confirm first.</summary>
		public const int APPLI_TYPE = 0;
		/// <summary>Product id sent to the CGIs.</summary>
		public const int PID = 43;
		/// <summary>Ad banner size; 4 is the large banner that forces the portrait layout.</summary>
		public const int AD_SIZE = 0;
		/// <summary>No licence key in this build.</summary>
		public const string BASE64_PUBLIC_KEY = "";

		public static readonly string SERVER_URL = Setting("GAME_SERVER_URL", "http://127.0.0.1:8780/");
		/// <summary>Base of the CGIs (regist.php, dl.php, save.php).</summary>
		public static string URL_CGI = SERVER_URL;
		/// <summary>The page opened when the app must be updated.</summary>
		public static string URL_VERSIONUP = SERVER_URL + "versionup";

		private static string Setting(string name, string fallback)
		{
			string v = Environment.GetEnvironmentVariable(name);
			if (string.IsNullOrEmpty(v))
				return fallback;
			return v.EndsWith("/") ? v : v + "/";
		}
	}

	/// <summary>The app's own server addresses.</summary>
	public static class MyConfig
	{
		/// <summary>The self-site (link list) CGI; the query follows.</summary>
		public static string URL_GETSELFSITE = Config.SERVER_URL + "selfsite?";
	}
}
