/*
 * Shows a two-page high-score screen. Init collects the clerks whose state_ is 1, shuffles them,
 * keeps up to five (or the first two clerk records if none qualify) and enters STATE_TOP, which
 * places the soft labels. Update flips between page 0 and page 1 on the left and right keys and
 * pops the form when soft label 2 is pushed. Draw shifts the origin to centre a 240 by 240 layout,
 * and _draw renders the window, paging arrows, clerks and the score for the current page.
 */
using java.lang;
using java.util;

using kairo.unity.ui;
using kairo.unity.surface;

using main;
using kairo.unity.util;

namespace form
{
	/// <summary>
	/// ハイスコアフォーム
	/// </summary>
	//
	public class RankForm : MyFormBase {

		const int STATE_TOP	= 0;

		// リソース定義
		private const int RESEVENT_SEB_BG		= 0;
		private const int RESEVENT_SEB_CHARA	= 1;

		// tutorial用リソース
		private const int RESEVENT_SEB_BOX		= 1;
		private const int RESEVENT_SEB_MINIHAPPY= 2;

		private int frame_;		// 汎用フレーム
		private int frame2_;	// 汎用フレーム


		/// <summary>
		/// 表示ページ
		/// </summary>
		private int page_;


		private int chara_;
		// 状態
		private int state_;
		private ResourceManager resEvent_;

		// ソフトラベル配置
		static readonly int[][] softLabels_ = {
			new int[]{ 0, 2 }
		};

		private Vector charaList_ = new Vector();


		//================================================================================
		// コンストラクタ
		//================================================================================
		public RankForm()
			: base(3)
		{
		}


		//================================================================================
		// メソッド(継承)
		//================================================================================
		//--------------------------------------------------
		public override string ToString()
		{
			return "RankForm:" + state_;
		}



		//----------------------------------------
		// メソッド(初期化処理系)
		//----------------------------------------

		public override bool Init()
		{
			base.Init();

			// Clearing first keeps a repeated Init from appending to the previous list.
			if (charaList_.Size() > 0)
			{
				charaList_.RemoveAllElements();
			}
			Vector charaList_tmp = new Vector();
			for (int i = 0; i < apdat_.clerkData_.Length; i++)
			{
				data.ClerkData clerk = apdat_.clerkData_[i];
				if (clerk.state_ == 1)
				{
					charaList_tmp.AddElement(clerk);
				}
			}

			// Each position is swapped with a random index in the list; a draw equal to i leaves
			// that element in place.
			for (int i = 0; i < charaList_tmp.Size(); i++)
			{
				data.ClerkData DataTmp = (data.ClerkData)charaList_tmp.ElementAt(i);
				int index = game.GameUtil.Random(charaList_tmp.Size());
				if (index == i)
				{
					continue;
				}
				charaList_tmp.SetElementAt(charaList_tmp.ElementAt(index), i);
				charaList_tmp.SetElementAt(DataTmp, index);
			}

			// At most five clerks are kept, the same cap _draw applies when spacing them.
			for (int i = 0; i < charaList_tmp.Size(); i++)
			{
				charaList_.AddElement(charaList_tmp.ElementAt(i));
				if (charaList_.Size() >= 5)
				{
					break;
				}
			}

			// With no qualifying clerk, the first two clerk records are shown, so clerkData_ must
			// hold at least two entries.
			if (charaList_.Size() == 0)
			{
				charaList_.AddElement(apdat_.clerkData_[0]);
				charaList_.AddElement(apdat_.clerkData_[1]);
			}

			ChangeState(STATE_TOP);

			return true;
		}

		public override bool Update()
		{
			frame_ = (frame_ + 1) % int.MaxValue;

			if (state_ == STATE_TOP)
			{
				if (canvas_.CheckKeyRepeat(65536))	// 左キー
				{
					// Adding 2 before the remainder keeps the page non-negative: page 0 goes to 1.
					page_ = (page_ - 1 + 2) % 2;
				}
				else if (canvas_.CheckKeyRepeat(262144))	// 右キー
				{
					page_ = (page_ + 1) % 2;
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					// Returns the manager's Pop result, ending this Update.
					return formMan_.Pop();
				}
			}

			return true;
		}

		public override void Draw(Graphics g)
		{
			int offsetX = 0;
			int offsetY = 13;

			// Example: a game width of 320 gives offsetX 40; offsetY is 13 plus half the height
			// beyond 240.
			offsetX += (view_.GetGameWidth() - 240) / 2;
			offsetY += (view_.GetGameHeight() - 240) / 2;

			g.SetOrigin(offsetX, offsetY);
			// finally restores the origin even if drawing throws, so later drawing is not left
			// shifted.
			try
			{
				_draw(g);
			}
			finally
			{
				g.SetOrigin(0, 0);
			}
		}

		private void _draw(Graphics g)
		{
			Font oldFont = g.GetFont(null);

			// Page 0 reads GetHighScore and page 1 reads GetMoneyHighScore.
			long netscore = apdat_.GetNetHighScore();
			long score = apdat_.GetHighScore();
			if (page_ == 1)
			{
				netscore = apdat_.GettMoneyNetHighScore();
				score = apdat_.GetMoneyHighScore();
			}
			if (state_ == 0)
			{
				if (En())
				{
					apdat_.DrawWindow(g, 200, 170, 0, MyFormBase.LT("ハイスコア") + " " + (page_ + 1) + "/" + 2, -12);
				}
				else
				{
					apdat_.DrawWindow(g, 200, 170, 0, "ハイスコア " + (page_ + 1) + "/" + 2, -12);
				}

				string label = "最高クリアポイント";
				if (page_ == 1)
				{
					label = MyFormBase.LT("累計プレイ", 15);
				}
				if (Jp())
				{
					apdat_.DrawWindow(g, 200, 170, 0, "ハイスコア " + (page_ + 1) + "/" + 2, -12);
				}
				else
				{
					apdat_.DrawWindow(g, 200, 170, 0, MyFormBase.LT("ハイスコア") + " " + (page_ + 1) + "/" + 2, -12);
				}

				int arwY = 5;
				// The arrows move by up to 3 pixels as frame_ % 20 / 5 steps from 0 to 3.
				surface.GameView.AddTouch(g, 1, 49 - frame_ % 20 / 5, 37 + arwY, apdat_.resCom_.seb[28], 3, 16);
				surface.GameView.AddTouch(g, 1, 188 + frame_ % 20 / 5, 37 + arwY, apdat_.resCom_.seb[28], 0, 18);

				int labelY = -9;
				g.SetColor(Graphics.GetColorOfRGB(60, 100, 200));
				g.DrawString(label, 120 - oldFont.StringWidth(label) / 2, 68 + labelY);

				int charaY = 76;
				g.DrawImage(apdat_.resCom_.img[130], 30, charaY + 2);

				// The name line under the clerks comes from the system save's string slot for the
				// current page.
				string label2 = apdat_.sysSave_.strs[page_];
				int charaCount = AppData.ClampMax(charaList_.Size(), 5);
				int charaPosX = 0;
				int charaPosY = charaY + 51 + 26;
				int charaDiff = 26;

				if (SubForm.tempDisp_human == null)
				{
					SubForm.tempDisp_human = new game.Human();
				}
				SubForm.tempDisp_human.frame = (SubForm.tempDisp_human.frame + 1) % int.MaxValue;
				for (int i = 0; i < charaList_.Size(); i++)
				{
					data.ClerkData cd = (data.ClerkData)charaList_.ElementAt(i);
					// Clerks are spaced 26 pixels apart around x = 120: five clerks sit at 68, 94,
					// 120, 146 and 172; two sit at 107 and 133.
					charaPosX = 120 - (charaCount - 1) * charaDiff / 2 + charaDiff * i;
					if (cd.job_ == null)
					{
						// Clerks without a job are given NewGame state before they are drawn.
						cd.NewGame();
					}
					game.HumanManager.Draw_clerk(g, SubForm.tempDisp_human, charaPosX, charaPosY,
						cd.id_, 0, 1,
						cd.jobInfo_, true, cd.job_);
				}

				charaY = 72;
				g.SetColor(Graphics.GetColorOfRGB(0, 0, 0x3C));
				g.DrawString(label2, 120f - oldFont.StringWidthF(label2) / 2, 94 + charaY);


				charaY = 68;
				g.SetColor(Graphics.GetColorOfRGB(60, 100, 200));
				g.DrawString("ﾊｲｽｺｱ", 58, 118 + charaY);
				string netscore_Text = string.Empty;
				// Page 1's score goes through YEN, so its format follows the language and the
				// decimal-mode setting.
				if (page_ == 0)
				{
					netscore_Text = UNI("P", score);
				}
				else if (page_ == 1)
				{
					netscore_Text = YEN("円", score);
				}
				g.SetColor(Graphics.GetColorOfRGB(200, 100, 60));
				g.DrawString(netscore_Text, 186 - oldFont.StringWidth(netscore_Text), 118 + charaY);
			}
		}


		public override bool Resume()
		{
			return true;
		}


		public override bool Finish()
		{
			// リソースの解放
			if (resEvent_ != null)
			{
				resEvent_.Dispose();
			}
			// Nulling after Dispose makes a repeated Finish skip the dispose.
			resEvent_ = null;

			return true;
		}



		//----------------------------------------
		// メソッド(状態管理系)
		//----------------------------------------
		/// <summary>
		/// 状態遷移実行メソッド
		/// </summary>
		/// <param name="state"></param>
		//
		private void ChangeState(int state)
		{
			state_ = state;
			SetSoftLabel();
		}



		/// <summary>
		/// 現在のステートでソフトラベルを配置する
		/// </summary>
		//
		private void SetSoftLabel()
		{
			// softLabels_ is indexed by state_, and only state 0 has a row; its two entries index
			// AppData.softLabels_.
			int[] sl = softLabels_[state_];
			if (sl == null)
				return;

			int left = sl[0];
			int right = sl[1];

			SetSoftLabel(AppData.softLabels_[left], AppData.softLabels_[right], null, null);
		}



		/// <summary>
		/// This form answers every touch-value query with 0 and ignores sets, so the base settings
		/// mapping does not apply here.
		/// </summary>
		public override int GetTouchValue(int type, int index)
		{
			return 0;
		}

		public override void SetTouchValue(int type, int value)
		{
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
