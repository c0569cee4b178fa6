/*
 * Shows a scrollable list of lineup entries read from an archive and, on selection, opens a
 * browser either directly or after a confirmation dialog. Load fills the static images_, lineup_
 * and icons_ arrays, which all instances share, and Init calls it once while lineup_ is still
 * null. Update runs each frame: in state 0 it moves the cursor through ScrollControl and
 * ScrollUpdate and handles selection, in state 1 it handles confirm or back, then it redraws every
 * form. Draw sets up a scaled screen and calls Render, which draws the list and the dialog and
 * registers touch areas. GetTouchValue and SetTouchValue map those touch areas onto focus_ and
 * scroll_, so keys and touch move the same cursor.
 */
namespace form
{
	using kairo.unity;

	using System;

	using kairo.unity.io;
	using kairo.unity.ui;
	using kairo.unity.util;

	using java.lang;
	using kairo.common.cfg;
	using kairo.unity.surface;
	using main;

	public class LineupForm : MyFormBase
	{
		/// <summary>
		/// State 0 is the list selection and state 1 the confirmation dialog; Update and Render
		/// compare state_ against the literal values.
		/// </summary>
		private const int STATE_SELECT = 0;
		private const int STATE_DIALOG = 1;

		/// <summary>
		/// Action codes come from the second column of each lineup line; an entry with ACTION_NONE
		/// cannot be selected in Update.
		/// </summary>
		public const int ACTION_NONE = 0;
		public const int ACTION_SITE = 1;
		public const int ACTION_DOWNLOAD = 2;

		public LineupForm() : base(1)
		{
		}

		/// <summary>
		/// FILENAMES and IMAGE_WIDTH are parallel arrays indexed by IMG_WND and IMG_PRT.
		/// IMAGE_WIDTH is the layout width, and its ratio to the loaded width rescales source
		/// rectangles in DrawImage.
		/// </summary>
		internal static readonly string[] FILENAMES = { "lineup_window.png", "lineup_parts.png" };
		internal static readonly int[] IMAGE_WIDTH = { 320, 512 };

		internal static readonly int IMG_WND = 0, IMG_PRT = 1;

		// [state][soft0-1]
		private static readonly int[][] softLabels_ = new int[][] { new int[] {
			0,
			2
		}, new int[] {
			0,
			2
		} };

		internal static readonly int SHOW_MAX = 3;

		internal static Image[] images_;
		internal static Image[] icons_;
		private int state_;
		/// <summary>
		/// This stays null until Load assigns it, and Init uses that as its test for whether to
		/// load.
		/// </summary>
		private static LineupForm.LineupObj[] lineup_;
		/// <summary>
		/// focus_ is the highlighted lineup_ index and scroll_ the index of the first visible row;
		/// touch can also write both through SetTouchValue.
		/// </summary>
		internal int focus_;
		internal int scroll_;
		/// <summary>
		/// animFrame1_ cycles 0 to 19, so animFrame1_ / 10 switches between two sprite frames every
		/// 10 updates.
		/// </summary>
		internal int animFrame1_;
		internal int animFrame2_;
		internal Boolean anyPush_;

		public override String ToString()
		{
			return "LineupForm:" + this.state_;
		}

		/**
		 * リソースの読み込み
		 */
		public static void Load()
		{
			// Declared outside the try so the finally block can close it.
			kairo.unity.util.JarInflater ji = null;
			try
			{
				ji = new kairo.unity.util.JarInflater(Storage.Read(3, false, "lineup.dat"));
				LineupForm.images_ = new Image[LineupForm.FILENAMES.Length];
				for (int i = 0; i < LineupForm.images_.Length; i++)
				{
					LineupForm.images_[i] = Image.Load(ji.GetData(LineupForm.FILENAMES[i]));
				}
				// A trial build reads the "_lite" list instead; each line of the trimmed text
				// becomes one entry.
				byte[] b = ji.GetData("lineup" + (!Config.TRIAL_VERSION ? "" : "_lite") + ".txt");
				String[] s = kairo.unity.util.StringUtil.Split(JString.New(b).Trim(), "\n");
				LineupForm.lineup_ = new LineupForm.LineupObj[s.Length];
				for (int ii = 0; ii < s.Length; ii++)
				{
					LineupForm.lineup_[ii] = new LineupForm.LineupObj(s[ii]);
				} // for: ii
				// This finds the highest icon index so icons_ can be indexed directly by icon_.
				// For example, icons 0, 3, 3 give an array of 4, and slots 1 and 2 stay null.
				int max = 0;
				for (int i = 0; i < LineupForm.lineup_.Length; i++)
				{
					if (LineupForm.lineup_[i].icon_ >= max)
					{
						max = LineupForm.lineup_[i].icon_;
					}
				} // for: i
				LineupForm.icons_ = new Image[max + 1];
				for (int i = 0; i < LineupForm.lineup_.Length; i++)
				{
					LineupForm.LineupObj obj = LineupForm.lineup_[i];
					// Entries that share an icon load its image only once.
					if (LineupForm.icons_[obj.icon_] == null)
					{
						LineupForm.icons_[obj.icon_] = Image.Load(ji.GetData(obj.icon_ + ".png"));
					}
				} // for: i
			}
			catch (Exception e)
			{
				// Errors are logged only when Config.PRINT is set, and Load still returns
				// normally. If lineup_ was never assigned, the next Init tries Load again.
				if (Config.PRINT)
				{
					Log.Info(e);
				}
			}
			finally
			{
				if (ji != null)
				{
					ji.Close();
				}
				ji = null;
			}
		}

		public override Boolean Init()
		{
			base.Init();
			// A trial build starts with the cursor on the second entry.
			this.focus_ = (!Config.TRIAL_VERSION) ? 0 : 1;
			this.scroll_ = 0;
			this.animFrame1_ = 0;
			this.animFrame2_ = 0;
			this.anyPush_ = true;
			ChangeState(0);
			if (LineupForm.lineup_ == null)
			{
				Load();
			}
			return true;
		}

		public override Boolean Update()
		{
			base.Update();
			this.animFrame1_ = (this.animFrame1_ + 1) % 20;
			this.animFrame2_ = (this.animFrame2_ + 1) % int.MaxValue;
			if (this.state_ == 0)
			{
				// 選択
				// カーソル
				ScrollControl(LineupForm.lineup_.Length, LineupForm.SHOW_MAX);

				// 次へ
				LineupObj lineup = LineupForm.lineup_[focus_];
				// With APPLI_TYPE 2, site and download entries open url_ at once and skip the
				// dialog; other builds always go to state 1 first.
				if (canvas_.CheckKeyPulse(1048576) && lineup.action_ != ACTION_NONE)
				{
					if (Config.APPLI_TYPE == 2)
					{
						if (lineup.action_ == ACTION_SITE || lineup.action_ == ACTION_DOWNLOAD)
						{
							Canvas.OpenBrowser(lineup.url_);
						}
						else
						{
							ChangeState(1);
						}
					}
					else
					{
						ChangeState(1);
					}
				}

				// 前画面へ
				else if (apdat_.IsPushSoftLabel(2))
				{ 
					// return
					return Pop();
				}
			}
			else if (this.state_ == 1)
			{
				// ダイアログ

				// ＯＫ
				if (canvas_.CheckKeyPulse(1048576))
				{
					LineupObj lineup = lineup_[focus_];
					// With APPLI_TYPE 2 the entry's url_ is used. Otherwise site entries open
					// GameDefines.URL_SITE and download entries open a store page built from
					// gameId_.
					if (lineup.action_ == ACTION_SITE)
					{
						if (Config.APPLI_TYPE == 2)
						{
							Canvas.OpenBrowser(lineup.url_);
						}
						else
						{
							Canvas.OpenBrowser(GameDefines.URL_SITE);
						}
						// Returning here skips DrawAllForms for this frame.
						return true;
					}
					else if (lineup.action_ == ACTION_DOWNLOAD)
					{
						if (Config.APPLI_TYPE == 2)
						{
							Canvas.OpenBrowser(lineup.url_);
						}
						else
						{
							Canvas.OpenBrowser(("http://phobos.apple.com/WebObjects/MZStore.woa/wa/viewSoftware?id=" + lineup.gameId_) + "&mt=8");
						}
						return true;
					}
				}

				// 選択画面へ
				else if (apdat_.IsPushSoftLabel(2))
				{
					ChangeState(0);
				}
			}

			this.formMan_.DrawAllForms();
			return true;
		}
		public override void Draw(Graphics g)
		{
			base.Draw(g);
			// Render works in 320-unit coordinates on a 240x240 screen scaled by 240/320; at a
			// scale of 100 that gives 75. The finally block restores the font size and resets the
			// scale to 100 even if Render throws.
			int font_size = g.GetFont(null).GetSize();
			int sc = 100;
			g.Screen(240, 240);
			g.Scale(240f * g.GetScale() / 320f);

			try
			{
				Render(g);
			}
			finally
			{
				g.GetFont(null).SetSize(font_size);
				g.Scale(sc);
				g.ClearRenderRect();
			}
		}

		public void Render(Graphics g)
		{
			Font font = g.GetFont(null);
			// offy is -70, so the tops of the three rows land at 53, 126 and 199.
			int offy = -210 + 140;
			// フレーム
			DrawImage(g, IMG_WND, 0, 0, 0, 0, 320, 320);

			// 総合タイトル
			font.SetSize(16);
			g.SetColor(0x1B, 0x9E, 250);
			g.DrawString("ミナトニュース", 160, 14, 2);
			font.SetSize(0);
			g.SetColor(255, 255, 255);

			// 全体ボタン
			int r;
			for (int i = 0; i < SHOW_MAX; i++)
			{
				// r is the lineup index shown in row i; rows past the end of the list are left
				// blank.
				r = i + scroll_;
				if (r >= lineup_.Length)
				{
					continue;
				}
				LineupObj lp = lineup_[r];
				if ((r == focus_))
				{
					// 選択中
					DrawImage(g, IMG_PRT, 33, 123 + i * 73 + offy, 1, 1, 254, 70);
					DrawImage(g, IMG_PRT, 110, 170 + i * 73 + offy, 299 + 21 * (this.animFrame1_ / 10), 26, 20, 22);
					DrawImage(g, IMG_PRT, 252, 168 + i * 73 + offy, 280 + 30 * (this.animFrame1_ / 10), 1, 29, 24);
				}
				else
				{
					// 非選択
					DrawImage(g, IMG_PRT, 33, 123 + i * 73 + offy, 1, 74, 254, 70);
				}
				// タッチ登録
				TouchOption option = TouchOption.Create().Margin(20 + 100, -10, 3, 3);
				if (this.state_ != 0)
				{
					option.Flag(64);
				}
				// The touch type 131072 | r carries the row index in its low bits. GetTouchValue
				// and SetTouchValue mask those bits off and map the type to focus_.
				surface.GameView.AddTouch(g, 11, 33, 123 + i * 73 + offy, 254, 70, 131072 | r, option);
				DrawIcon(g, 42, 123 + (i * (16 + 57)) + 8 + offy, lp.icon_);
				// The text y uses its own formula: row 0 gives (123 + 12 - 80) * 1.34 = 73.7,
				// truncated to 73.
				TextLayout.Draw(g, lp.explain_, 117, (float)(int)((123 + i * 55 + 12 - 80) * 1.34), 156, 30, Graphics.GetColorOfRGB(255, 255, 255), 0x06, 34);
			}

			// スクロールバー
			TouchOption scroll_option = TouchOption.Create(new int[] {
                LineupForm.lineup_.Length,
                LineupForm.SHOW_MAX,
                131072
            });
			if (this.state_ != 0)
			{
				scroll_option.Flag(64);
			}
			// Scroll bar touches use type 262144, which maps to scroll_. Its option carries the
			// entry count, SHOW_MAX and the list's touch type.
			surface.GameView.AddTouch(g, 15, 293, 122 + offy, 8, 218, 262144, scroll_option);

			// CURSOR
			LineupObj lineup = lineup_[focus_];
			g.SetColor(255, 255, 255);
			font.SetSize(14);
			if (lineup.action_ == ACTION_SITE)
			{
				g.DrawString("ミナトパークに飛びます", 160, (291), 2);
			}
			else if (lineup.action_ == ACTION_DOWNLOAD)
			{
				g.DrawString("アプリ紹介ページに飛びます", 160, (291), 2);
			}

			int dflag = (this.animFrame1_ / 10);
			DrawImage(g, IMG_PRT, 13, 360 + offy, 341 + 40 * dflag, 1, 38, 30);
			DrawImage(g, IMG_PRT, 280 - 8, 360 + offy, 420 + 36 * dflag, 1, 35, 30);

			// 起動確認タブ
			if (this.state_ == 1)
			{
				DrawScaledImage(g, IMG_PRT, 0, 173 + offy, 320, 128, 258, 2, 20, 128); // 窓
				DrawImage(g, IMG_PRT, 96, 263 + offy, 147, 175, 127, 28);
				surface.GameView.AddTouch(g, 2, 96, 263 + offy, 127, 28);
				if (!(this.view_.IsTouch()))
				{
					// With k = (animFrame2_ / 2) % 16, dx grows from 0 to 30 and dz falls from 192
					// to 12. For example, k = 4 gives a 135x32 copy of the button at x 92 with dz
					// 144.
					int dx = (2 * ((this.animFrame2_ / 2) % 16));
					int dz = 192 - (12 * ((this.animFrame2_ / 2) % 16));
					if (dz < 0)
					{
						dz = 0;
					}
					g.SetRenderMode(1, dz, 255 - dz);
					DrawScaledImage(g, IMG_PRT, 96 - dx / 2, (263 - dx / 4) + offy, 127 + dx, 28 + dx / 2, 147, 175, 127, 28);
					g.SetRenderMode(0, 255, 0);
				}

				font.SetSize(16);
				g.SetColor(255, 255, 255);
				if (lineup.action_ == ACTION_SITE)
				{
					g.DrawString("ミナトパークへ接続します", 320 / 2, 30 + 112, 2);
				}
				else
				{
					g.DrawString("アプリ紹介ページへ接続します", 320 / 2, 30 + 112, 2);
				}
				g.DrawString("サイトへ行く", 320 / 2, 199, 2);

				DrawImage(g, IMG_PRT, 8, 264 + offy, 280 + 32 * dflag, 49, 31, 32);
				DrawImage(g, IMG_PRT, 288 - 8, 264 + offy, 376 - 32 * dflag, 49, 31, 32);
			}
		}

		public override Boolean Resume()
		{
			base.Resume();
			return true;
		}

		public override Boolean Finish()
		{
			base.Finish();
			return true;
		}

		private void ChangeState(int state)
		{
			// Both rows of softLabels_ pick labels 0 and 2 from AppData.softLabels_; Update treats
			// label 2 as back.
			int[] sl = softLabels_[state];
			if (sl != null)
			{
				SetSoftLabel(AppData.softLabels_[sl[0]], AppData.softLabels_[sl[1]], null, null);
			}
			this.state_ = state;
		}

		//-------------------- タッチ --------------------

		public override Int32 GetTouchValue(int type, int index)
		{
			// Clearing the low 16 bits turns any row's type, such as 131072 | 2, into 131072, so
			// every list row reports focus_.
			type &= unchecked((Int32)0xFFFF0000);
			switch (type)
			{
				case 131072:
					return this.focus_;
				case 262144:
					return this.scroll_;
			}
			return base.GetTouchValue(type, index);
		}

		public override void SetTouchValue(int type, int value)
		{
			type &= unchecked((Int32)0xFFFF0000);
			switch (type)
			{
				case 131072:
					this.focus_ = value;
					break;
				case 262144:
					this.scroll_ = value;
					break;
				default:
					base.SetTouchValue(type, value);
					break;
			}
		}
		//-------------------- タッチ --------------------


		//-------------------- ドロドロ --------------------

		private void ScrollControl(int num, int showMax)
		{
			if (num <= 0)
			{
				return;
			}
			if (canvas_.CheckKeyRepeat(131072))
			{
				// Adding num keeps the operand non-negative, so the cursor wraps: with 5 entries,
				// moving up from 0 gives 4.
				focus_ = ((focus_ - 1) + num) % num;
			}
			else if (canvas_.CheckKeyRepeat(524288))
			{
				focus_ = (focus_ + 1) % num;
			}
			ScrollUpdate(num, showMax);
		}

		public void ScrollUpdate(int num, int showMax)
		{
			ScrollUpdate(num, showMax, this.focus_);
		}

		/// <summary>
		/// This keeps value inside the visible window and then pulls the window back from the end.
		/// With showMax 3 and scroll 0, value 4 sets scroll to 2; value 1 then sets it to 1. With
		/// num 4 and scroll 3, the loop lowers scroll to 1.
		/// </summary>
		public void ScrollUpdate(int num, int showMax, int value)
		{
			if (num <= 0)
			{
				return;
			}
			if (value >= this.scroll_ + showMax)
			{
				this.scroll_ = value - (showMax - 1);
			}
			if (value < this.scroll_)
			{
				this.scroll_ = value;
			}
			while (this.scroll_ > 0 && num < (this.scroll_ + showMax))
			{
				this.scroll_--;
			}
		}

		//-------------------- ドロドロ --------------------


		//-------------------- グラフィック --------------------

		public static void DrawIcon(Graphics g, int x, int y, int icon)
		{
			// This relies on Load having filled the icon slot for this index.
			g.DrawImage(icons_[icon], x, y);
		}

		public static void DrawImage(Graphics g, int imgId, int dx, int dy, int sx, int sy, int width, int height)
		{
			// The sheet can be loaded at a different resolution but is still addressed in layout
			// units; the added 0.1 keeps near-whole products from truncating down. A parts sheet
			// 1024 wide gives a scale of 2, so the source rectangle (1, 74, 254, 70) becomes (2,
			// 148, 508, 140).
			double scale = ((double)images_[imgId].GetWidth() / IMAGE_WIDTH[imgId]);
			g.DrawScaledImage(images_[imgId], dx, dy, width, height, (int)((sx * scale) + 0.1), (int)((sy * scale) + 0.1), (int)((width * scale) + 0.1), (int)((height * scale) + 0.1));
		}

		public static void DrawScaledImage(Graphics g, int imgId, int dx, int dy, int width, int height, int sx, int sy, int swidth, int sheight)
		{
			double scale = ((double)images_[imgId].GetWidth() / IMAGE_WIDTH[imgId]);
			g.DrawScaledImage(images_[imgId], dx, dy, width, height, (int)((sx * scale) + 0.1), (int)((sy * scale) + 0.1), (int)((swidth * scale) + 0.1), (int)((sheight * scale) + 0.1));
		}

		private static int[] drawVerticalScroll_tmp = new int[2];
		/// <summary>
		/// The thumb's position and length are proportional to value and largeChange over maximum +
		/// 1. With h 218, maximum 9, largeChange 3 and value 3, ppy is y + 65 and ppl is 65. The
		/// method returns a shared array that the next call overwrites, or null when the length is
		/// zero.
		/// </summary>
		public static int[] DrawVerticalScroll(Graphics g, int x, int y, int w, int h, int value, int maximum, int largeChange, Boolean touch)
		{
			if (maximum < largeChange - 1)
			{
				maximum = largeChange - 1;
			}
			if (maximum < 0)
			{
				maximum = 0;
			}
			int ppy = y + value * h / (maximum + 1);
			int ppl = largeChange * h / (maximum + 1);
			if (ppy + ppl > y + h)
			{ // 最後のとき
				ppl = h - ppy;
			}
			if (ppl <= 0)
			{
				return null;
			}
			int t = (touch) ? 46 : 0;
			DrawImage(g, IMG_PRT, x - 2, ppy, 1, 145 + t, 12, 2); // 上
			DrawScaledImage(g, IMG_PRT, x - 2, ppy + 1, 12, ppl - 2, 1, 146 + t, 12, 43); // 中
			DrawImage(g, IMG_PRT, x - 2, ppy + ppl - 2, 1, 188 + t, 12, 2); // 下
			drawVerticalScroll_tmp[0] = ppy;
			drawVerticalScroll_tmp[1] = ppl;
			return drawVerticalScroll_tmp;
		}

		//-------------------- グラフィック --------------------

		private class LineupObj
		{
			/** アイコン */
			public int icon_;
			public int action_;
			public int gameId_;
			public String explain_;
			public String url_;

			public LineupObj(String src)
			{
				// The first three tab-separated columns must parse as integers. Missing fourth and
				// fifth columns become empty strings, and "<pid>" in the URL is replaced with
				// Config.PID.
				String[] n = StringUtil.Split(src, "\t");
				icon_ = JInteger.ParseInt(n[0]);
				action_ = JInteger.ParseInt(n[1]);
				gameId_ = JInteger.ParseInt(n[2]);
				explain_ = 3 >= n.Length ? "" : n[3];
				url_ = 4 >= n.Length ? "" : StringUtil.Replace(n[4], "<pid>", JString.ValueOf(Config.PID));
			}
		}

		public override Int32 GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
