/*
 * Application service built on KairoBase, created lazily as a singleton through the base class's
 * instance_ field. OnStart blocks on an update dialog when the installed version is older than the
 * latest one, then opens the store page and removes every form. After a connection it registers
 * market purchases when logged in, and its save methods hand off to AppData. KairoText translates
 * interface strings, first through Language and then through a table of rows that pairs source
 * text with translations.
 */
using java.io;
using kairo.unity.system;
using kairo.unity.ui;
using kairo.unity.util;
using main;

namespace system
{
	// 通信処理

	public class KairoService : KairoBase
	{
		private java.lang.JThread provideThread_;
		private bool autoProvision_ = true;
		private int lastFormId_ = -1;

		/// <summary>
		/// Single-bit values, so several can be combined in one int.
		/// </summary>
		public const int FLAG_BILLING_LIST_ERR = 0x10000;
		public const int FLAG_BILLING_IN = 0x20000;
		public const int FLAG_BILLING_OUT = 0x40000;
		public const int FLAG_BILLING_NOTES = 0x80000;
		public const int FLAG_BILLING_CONFIRM = 0x100000;

		/// <summary>
		/// Static, and set each time the constructor runs.
		/// </summary>
		private static AppData apdat_;

		/// <summary> シングルトン </summary>
		private KairoService()
		{
			apdat_ = AppData.GetInstance();
		}

		/// <summary> シングルトンインスタンスを返します。 </summary>
		/// <returns> KairoServiceのインスタンス </returns>
		public static KairoService GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new KairoService();
			}
			// instance_ is declared in the base class, hence the cast.
			return (KairoService) instance_;
		}
		
		protected override void OnInit()
		{
		}
		
		public override void  OnStart()
		{
            global::form.FormManager formManager = global::form.FormManager.GetInstance();
			// When an update exists, the rest of start-up is replaced by the update flow.
			if (appliVersion_ < GetLatestVersion())
			{
				global::form.SubForm dialog = global::form.SubForm.MakeDialog(KairoText.LT("ｱﾌﾟﾘのﾊﾞｰｼﾞｮﾝｱｯﾌﾟを行います"));
				formManager.Push(dialog);
				// Polls every 10 ms until the dialog is no longer usable, blocking the calling
				// thread meanwhile.
				while (dialog.CheckUsable())
				{
					try
					{
						java.lang.JThread.Sleep(10);
					}
					catch (System.Exception e)
					{
					}
				}
                 
				string package = IApplication.GetCurrentApp().GetPackageName();
				// Opens the store page for this app's package name, then clears every form.
				kairo.unity.ui.Canvas.OpenBrowser("market://details?id=" + package);
				formManager.RemoveAllForms();
				return ;
			}
		}
		
		protected override void  Connected(string cgi, byte[] send, bool split)
		{
			base.Connected(cgi, send, split);
			// Purchase registration runs only for a logged-in connection, and any exception it
			// throws stays inside this method.
			if (login_)
			{
				try
				{
					billing.ui.BillingManager billingManager = billing.ui.BillingManager.GetInstance();
					billingManager.ConnectRegistMarketPurchase();
				}
				catch (System.Exception e)
				{
				}
			}
		}
		
		public override void  Update()
		{
		}

		public override void  Finish()
		{
			base.Finish();
		}

		protected override void OnLoad(InputStream stream)
		{
		}

		protected override void OnWrite(OutputStream os)
		{
		}

		protected override void OnNewGame(bool take)
		{
		}

		protected override void OnLoadGame(InputStream stream)
		{
		}

		protected override void OnWriteGame(OutputStream os)
		{
		}

		public override void  Save()
		{
			apdat_.SaveSystem();
		}

		public override void  SaveAll()
		{
			// Game data is written with both flag values only when a game save exists; system data
			// is saved in every case.
			if (apdat_.save_ != null)
			{
				apdat_.SaveGame(true);
				apdat_.SaveGame(false);
			}
			apdat_.SaveSystem();
		}
	}

    public class KairoText
	{
		private static bool convertTranslateTable_ = false;
		/// <summary>
		/// Language's own translation is used when it changes the text; Japanese returns the text
		/// unchanged; otherwise the table is searched.
		/// </summary>
		public static string LT(string text)
		{
			string lt = Language.TranslateText(text, true);
			if (lt != text)
			{
				return lt;
			}
			if (Language.Japanese())
			{
				return text;
			}
			
			// Newlines in the table are turned into <br> once, on the first call that needs them,
			// and the flag records that.
			if (!convertTranslateTable_)
			{
				for (int i = 0; i < TRANSLATE_TABLE.Length; i++)
				{
					for (int j = 0; j < TRANSLATE_TABLE[i].Length; j++)
					{
						TRANSLATE_TABLE[i][j] = StringUtil.Replace(TRANSLATE_TABLE[i][j], "\n", "<br>");
					}
				}
				convertTranslateTable_ = true;
			}
			
			string convText = StringUtil.Replace(text, "\n", "<br>");
			// Column 0 is the source text and column 1 the translation; rows with fewer than two
			// columns are skipped.
			int languageId = 1;
			for (int i = 0; i < TRANSLATE_TABLE.Length; i++)
			{
				if (languageId < TRANSLATE_TABLE[i].Length)
				{
					if (TRANSLATE_TABLE[i][0].Equals(convText))
					{
						return TRANSLATE_TABLE[i][languageId];
					}
				}
			}
			// When no row matches, the original text, newlines intact, is returned.
			return text;
		}
		
		public static string LT(string text, string arg)
		{
			// The translated text then has arg substituted through StringUtil.Replace.
			return StringUtil.Replace(LT(text), arg);
		}
		
		public static string LT(string text, int arg)
		{
			return StringUtil.Replace(LT(text), java.lang.JString.ValueOf(arg));
		}
		
		private static readonly string[][] TRANSLATE_TABLE = new string[][]{};
	}
}
