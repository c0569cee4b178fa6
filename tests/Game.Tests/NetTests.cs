// Network and SDK jobs against the stand-ins: registration (login and purchase registration) and
// the version gate, the server list's gate on the login, the self-site answer, the remove-ads
// purchase, mail, cloud save, redeem codes and local notifications.
using System;
using System.IO;
using System.Threading;
using Assets.MonkeyScript;
using Assets.Scripts.data;
using kairo.unity.ui;
using main;
using Xunit;

namespace Game.Tests
{
	public class NetTests
	{
		/// <summary>
		/// Every network test starts here. It boots the game and forces the title form if the boot
		/// ended elsewhere. If the SDK login has not finished, it starts one, then waits until
		/// USERLOGINISFINISH is set. The result is a known title-and-logged-in state no matter what
		/// earlier tests left behind.
		/// </summary>
		private static AppData AtTitleLoggedIn()
		{
			GameRun.Start();
			AppData apdat = AppData.GetInstance();
			if (GameRun.Top() != apdat.frmTitle_)
				form.FormManager.GetInstance().ChangeCurrentForm(apdat.frmTitle_, false);
			Assert.True(GameRun.RunUntil(() => GameRun.Top() == apdat.frmTitle_, 100));
			// The SDK login at start runs only when the options answer came during the boot.
			if (!GameDefines.USERLOGINISFINISH)
				TalkingDataGA.Login();
			Assert.True(GameRun.RunUntil(() => GameDefines.USERLOGINISFINISH, 100));
			return apdat;
		}

		[Fact]
		public void RegistrationStoresVersionAndNewerOneShowsVersionUp()
		{
			AppData apdat = AtTitleLoggedIn();
			Assert.True(kairo.common.cfg.Config.TRIAL_VERSION);
			system.KairoService ks = system.KairoService.GetInstance();
			// Purchases are registered after a CGI only once the registration answered (login_).
			ks.login_ = false;
			// Console output is captured to check the "[billing]" log line. The finally block
			// restores it, so a failing assertion cannot leave later tests writing into this
			// StringWriter.
			StringWriter log = new StringWriter();
			TextWriter stdout = Console.Out;
			Console.SetOut(log);
			try
			{
				// With login_ false, fetching the self-site answer must not register any
				// purchases.
				apdat.frmBoot_.getSelfSite();
				Assert.DoesNotContain("[billing]", log.ToString());
				// The registration answer sets login_, and only then are purchases registered:
				// zero of zero items here.
				apdat.CgiRegist("-1", "0");
			}
			finally
			{
				Console.SetOut(stdout);
			}
			Assert.True(ks.login_);
			Assert.Contains("[billing] market purchases registered: 0 of 0 items", log.ToString());
			// With no override in the environment, the reported latest version is the build's own
			// version.
			Assert.Equal(AppData.APPLI_VERSION, ks.GetLatestVersion());
			// GAME_LATEST_VERSION makes registration report a version one above APPLI_VERSION. It
			// is cleared in finally so other tests see the default again.
			Environment.SetEnvironmentVariable("GAME_LATEST_VERSION", (AppData.APPLI_VERSION + 1).ToString());
			try
			{
				apdat.CgiRegist("-1", "0");
			}
			finally
			{
				Environment.SetEnvironmentVariable("GAME_LATEST_VERSION", null);
			}
			Assert.Equal(AppData.APPLI_VERSION + 1, ks.GetLatestVersion());
			// OnStart blocks on the version-up dialog until it is answered, so it runs on its own
			// thread while this thread drives frames. It is a background thread, so a hang cannot
			// keep the test process alive.
			Thread gate = new Thread(ks.OnStart) { IsBackground = true };
			gate.Start();
			// The gate has raised its dialog once a SubForm is on top.
			Assert.True(GameRun.RunUntil(() => GameRun.Top() is form.SubForm, 100));
			// SELECT closes the dialog; no frame runs while the gate goes on to clear the forms.
			for (int i = 0; i < 50 && !gate.Join(200); i++)
			{
				Canvas.GetInstance().KeyDown(1 << 20, true);
				GameRun.Frame();
				Canvas.GetInstance().KeyUp(1 << 20);
				if (!gate.Join(200))
					GameRun.Frame();
			}
			Assert.False(gate.IsAlive);
			// Passing the version gate leaves no forms open.
			Assert.Equal(0, form.FormManager.GetInstance().GetFormsNum());
			// Resetting the version and pushing the boot form again brings the game back to the
			// title for the tests that follow.
			ks.latestVersion_ = AppData.APPLI_VERSION;
			form.FormManager.GetInstance().Push(apdat.frmBoot_);
			Assert.True(GameRun.RunUntil(() => GameRun.Top() == apdat.frmTitle_));
		}

		[Fact]
		public void ClosedServerListStopsTheLoginAndOpenOneLetsItThrough()
		{
			AtTitleLoggedIn();
			// A login still under way (the boot's and this run's) ends first.
			GameRun.RunUntil(() => false, 30);
			GameDefines.USERLOGINISFINISH = false;
			// A server-list answer with status -1 should stop the login and turn its desp text
			// into the login warning.
			Globals.Instance.MPlatformSdk.Send("CY_SetServerListURLStr", "desp=closed|status=-1");
			TalkingDataGA.Login();
			// Here RunUntil is expected to time out, because the login must not finish within 50.
			Assert.False(GameRun.RunUntil(() => GameDefines.USERLOGINISFINISH, 50));
			Assert.Equal("closed", ThirdPartyPlatform.CYLoginWarningStr);
			// Status 1 with a host lets the next login complete.
			Globals.Instance.MPlatformSdk.Send("CY_SetServerListURLStr", "host=127.0.0.1|status=1");
			TalkingDataGA.Login();
			Assert.True(GameRun.RunUntil(() => GameDefines.USERLOGINISFINISH, 100));
		}

		[Fact]
		public void SelfSiteButtonUrlIsTakenOnlyWhenTheAnswerFlagsIt()
		{
			AppData apdat = AtTitleLoggedIn();
			// The URL is emptied first, so a value left by an earlier test cannot satisfy the
			// checks.
			GameDefines.ButtonsURL_SeltSite = string.Empty;
			// Without GAME_SELF_SITE_URL, the answer carries no URL and the field stays empty.
			apdat.frmBoot_.getSelfSite();
			Assert.Equal(string.Empty, GameDefines.ButtonsURL_SeltSite);
			Environment.SetEnvironmentVariable("GAME_SELF_SITE_URL", "http://127.0.0.1/site");
			try
			{
				apdat.frmBoot_.getSelfSite();
			}
			finally
			{
				Environment.SetEnvironmentVariable("GAME_SELF_SITE_URL", null);
			}
			Assert.Equal("http://127.0.0.1/site", GameDefines.ButtonsURL_SeltSite);
		}

		[Fact]
		public void RemoveAdsRunsWholeFlowAndEndsUnpaidWithAdsOn()
		{
			AppData apdat = AtTitleLoggedIn();
			// PayStoreData is emptied so the later Contains check sees only this run's purchase
			// record.
			UnityEngine.PlayerPrefs.SetString("PayStoreData", string.Empty);
			Dialog.AddAnswer(4); // yes
			apdat.frmTitle_.ClickButton();
			// ISGONEXT returning to 0 marks the end of the whole purchase flow, including the
			// failure dialog.
			Assert.True(GameRun.RunUntil(() => GameDefines.ISGONEXT == 0, 200));
			// The failure dialog ran: it clears the failure the SDK reported.
			Assert.False(CYReceiver.PayFailed);
			// The attempted product and its price are still logged, but every paid flag stays off,
			// ads stay enabled, and the saved slot ints[18] stays 0.
			Assert.Contains("offline_ad_off_case0", UnityEngine.PlayerPrefs.GetString("PayStoreData"));
			Assert.Equal("6.00", MonkeyGameLog.OfflineGamePrice);
			Assert.False(AppData.b_isClickToPurchase);
			Assert.False(GameDefines.PaySuccess_removeAD);
			Assert.True(GameDefines.ADMOB_ENABLE);
			Assert.Equal(0, apdat.sysSave_.ints[18]);
			Assert.Equal(0, GameDefines.IsBuy);
		}

		[Fact]
		public void BoughtAnswerTurnsAdsOffAndKeepsIt()
		{
			AppData apdat = AtTitleLoggedIn();
			// GameServerPeer.IsBuy makes the server answer that the item was bought.
			GameServerPeer.IsBuy = true;
			try
			{
				apdat.frmTitle_.ClickButton();
				Assert.True(GameRun.RunUntil(() => AppData.Success_removeAD() && GameDefines.ISGONEXT == 0, 100));
				Assert.False(GameDefines.ADMOB_ENABLE);
			}
			finally
			{
				// The finally block undoes the purchase in memory and in the system save, so later
				// tests start unpaid with ads on.
				GameServerPeer.IsBuy = false;
				GameDefines.ADMOB_ENABLE = true;
				GameDefines.PaySuccess_removeAD = false;
				apdat.sysSave_.ints[18] = 0;
				apdat.SaveSystem();
			}
		}

		[Fact]
		public void MailIsCountedAndItsItemTakenOnce()
		{
			AtTitleLoggedIn();
			// The mail carries goods 7 × 3. The local lists and counters are reset so the counts
			// come from this mail alone.
			sg.MailInfo posted = Globals.Instance.MGSNetManager.peer_.PostMail("gift", "for you", 7, 3);
			MailManager.MailsData.Clear();
			MailManager.MailsDataGet = 0;
			Globals.Instance.MMailManager.NewMailCount = 0;
			NetSender.Instance.GetMailState();
			Assert.True(GameRun.RunUntil(() => Globals.Instance.MMailManager.NewMailCount == 1, 50));
			NetSender.Instance.GetMailItem(posted.mailId);
			Assert.True(GameRun.RunUntil(() => MailManager.MailsDataGet != 0, 50));
			// A first GetMailItem answers 1 and hands over the mail's id and its goods.
			Assert.Equal(1, MailManager.MailsDataGet);
			Assert.Equal(posted.mailId, MailManager.GetMailID);
			Assert.Contains(MailManager.MailsData, g => g.goodsID == 7 && g.goodsNum == 3);
			// Taking the same mail again answers 2 instead of 1.
			MailManager.MailsDataGet = 0;
			NetSender.Instance.GetMailItem(posted.mailId);
			Assert.True(GameRun.RunUntil(() => MailManager.MailsDataGet != 0, 50));
			Assert.Equal(2, MailManager.MailsDataGet);
		}

		[Fact]
		public void CloudSaveIsPutAndGotBack()
		{
			AtTitleLoggedIn();
			// GAME_SAVE_DIR holds both the local save file and the "oss/local" folder where
			// uploaded objects land.
			string dir = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
			// Appending TickCount64 gives a key no earlier run left in the folder.
			string key = "save" + Environment.TickCount64;
			NetSender.Instance.RequestSaveScord("rs0_0.bin", key, 12345, "2024-05-01 10:00", 1, 0);
			string stored = Path.Combine(dir, "oss", "local", key);
			// The upload is done once the object file exists and entry 0 has left
			// OssUpdateListDic.
			Assert.True(GameRun.RunUntil(() => File.Exists(stored) && !MonkeyData.OssUpdateListDic.ContainsKey(0), 50));
			NetSender.Instance.RequestGetScordList();
			OssManager.ScordStru got = null;
			// The test expects the listed entry's md5 field to equal the stored object's path. The
			// inline assignment keeps the last lookup for the asserts below.
			Assert.True(GameRun.RunUntil(() => (got = Find(key)) != null && got.md5 == stored, 50));
			Assert.Equal(12345, got.gold);
			Assert.Equal("rs0_0.bin", got.fname);
			Assert.Equal("2024-05-01 10:00", got.saveTime);
			// The uploaded object must be a byte-for-byte copy of the local save file.
			Assert.Equal(File.ReadAllBytes(Path.Combine(dir, "rs0_0.bin")), File.ReadAllBytes(stored));
		}

		/// <summary>
		/// Linear search of the save list by object key. It returns null while the entry is absent,
		/// so RunUntil keeps polling.
		/// </summary>
		private static OssManager.ScordStru Find(string key)
		{
			foreach (OssManager.ScordStru s in Globals.Instance.MOssManager.GetScordList().Values)
				if (s.objKey == key)
					return s;
			return null;
		}

		[Fact]
		public void RedeemCodeIsGoodOnce()
		{
			AtTitleLoggedIn();
			// The code grants goods 5 × 2. The result list and flag are reset so only this
			// redemption shows.
			Globals.Instance.MGSNetManager.peer_.AddRedeemCode("CODE-A1", 5, 2);
			MonkeyGameLog.DuihuamaData.Clear();
			MonkeyGameLog.DuihuanmaGet = 0;
			NetSender.Instance.SendDuihuanma("CODE-A1");
			Assert.True(GameRun.RunUntil(() => MonkeyGameLog.DuihuanmaGet != 0, 50));
			Assert.Equal(1, MonkeyGameLog.DuihuanmaGet);
			Assert.Contains(MonkeyGameLog.DuihuamaData, g => g.goodsID == 5 && g.goodsNum == 2);
			// Redeeming the same code a second time answers 2 and must not hand out the goods
			// again.
			MonkeyGameLog.DuihuanmaGet = 0;
			NetSender.Instance.SendDuihuanma("CODE-A1");
			Assert.True(GameRun.RunUntil(() => MonkeyGameLog.DuihuanmaGet != 0, 50));
			Assert.Equal(2, MonkeyGameLog.DuihuanmaGet);
		}

		[Fact]
		public void NotificationForAPassedHourIsScheduledTomorrow()
		{
			// Only a boot is needed here; the notification does not depend on the login.
			GameRun.Start();
			DateTime now = DateTime.Now;
			// The current hour has already begun, so with the true flag its next firing must fall
			// after now and at most one day ahead. For example, at 14:30 hour 14 fires at 14:00
			// the next day, 23.5 hours later.
			NotificationSDK.NotificationMessage("come back", now.Hour, true);
			// FindLast takes the newest match, because earlier tests may have queued the same
			// message.
			PlatformSdk.Notification n = Globals.Instance.MPlatformSdk.notifications_.FindLast(x => x.message == "come back");
			Assert.NotNull(n);
			Assert.True(n.fireTime > now && n.fireTime <= now.AddDays(1));
		}
	}
}
