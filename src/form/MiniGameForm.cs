/*
 * Runs a timed tapping game on one Human with HUMAN_ID: a decide press raises favor_ while
 * target_.direct is 1 and lowers it otherwise, and every ITEM_ENEMYCHARGE_TIME frames a rival hit
 * takes more. The round ends when favor_ reaches goal_lv or GAME_LIMIT frames pass; result_ is set
 * and a key then pops it, while the soft key before the end pops 0. DrawEffect_fukidashi and
 * DrawEffect_bonusPt draw effect records only when they target HUMAN_ID.
 */
using kairo.unity.ui;

using game;
using main;

namespace form
{
	//--------------------------------------------------------------------------------
	/// <summary>
	/// ミニゲーム画面. お客さんがこちらを向いた時に決定キーで好感度を上げ,
	/// 時間内にゴールまで上げれば成功 (result_ = 1).
	/// </summary>
	//
	public class MiniGameForm : MyFormBase
	{
		/// <summary>FORMID_TEST の次の空き番号.</summary>
		public const int FORMID_MINIGAME = AppData.FORMID_TEST + 1;

		/// <summary>ターゲットの向きを決める好感度の補正 (0..9).</summary>
		public int target_lv = 3;
		/// <summary>好感度の初期位置 (0..99).</summary>
		public int initFavor_lv = 30;
		/// <summary>ゴールの好感度 (0..99).</summary>
		public int goal_lv = 80;
		/// <summary>ゲーム時間 (フレーム).</summary>
		public int GAME_LIMIT = 600;
		/// <summary>ライバルの攻撃が着弾するまでのフレーム.</summary>
		public int ITEM_ENEMYCHARGE_TIME = 30;

		private const int HUMAN_ID = 2000;
		private const int TARGET_X = 120;
		private const int TARGET_Y = 150;
		private const int FAVOR_UP = 6;
		private const int FAVOR_DOWN = 4;

		private Human target_;
		private int favor_;
		private int frame_;
		private int charge_;
		private int bonus_;
		private bool end_;


		public MiniGameForm()
			: base(FORMID_MINIGAME)
		{
		}

		public override bool Init()
		{
			base.Init();
			SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[2], null, null);
			favor_ = initFavor_lv;
			frame_ = 0;
			charge_ = 0;
			bonus_ = 0;
			end_ = false;
			result_ = -1;
			// Clears effects left from an earlier round; done again on leaving.
			apdat_.RemoveeEffect(AppData.EFF_FLG_MINIGAME);
			target_ = new Human();
			target_.Init(HUMAN_ID, apdat_.GetNowStoreIndex(), 0, 0, 0);
			target_.ClearScript();
			target_.AddCommandMGWait(1, 40);
			return true;
		}

		public override bool Update()
		{
			base.Update();
			frame_++;
			// The modulo keeps frame from overflowing: MaxValue - 1 plus 1 becomes 0.
			target_.frame = (target_.frame + 1) % int.MaxValue;
			target_.Script();
			apdat_.UpdateEffect(AppData.EFF_FLG_MINIGAME);

			if (end_)
			{
				if (canvas_.CheckKeyPulse(1 << 20) || apdat_.IsPushSoftLabel(2))
				{
					apdat_.RemoveeEffect(AppData.EFF_FLG_MINIGAME);
					return Pop(result_);
				}
				return true;
			}
			if (apdat_.IsPushSoftLabel(2))
			{
				return Pop(0);
			}

			// こちらを向いている時に決定で好感度アップ, よそ見の時はダウン
			if (canvas_.CheckKeyPulse(1 << 20))
			{
				if (target_.direct == 1)
				{
					// +FAVOR_UP capped at 100; bonus_ counts hits and is shown beside the bonus
					// points.
					favor_ = AppData.ClampMax(favor_ + FAVOR_UP, 100);
					bonus_++;
					apdat_.AddEffectHumanFukidashi(0, 30, Human.HFMEM_EATING, GameUtil.Random(Human.ef_fukiMessage[Human.HFMEM_EATING].Length), 0, HUMAN_ID);
					apdat_.AddEffectBonusIcon(0, 30, 0, HUMAN_ID, 0, 1);
					apdat_.PlaySe(16);
				}
				else
				{
					favor_ = AppData.ClampMin(favor_ - FAVOR_DOWN, 0);
				}
			}

			// ライバルの攻撃
			charge_++;
			if (charge_ >= ITEM_ENEMYCHARGE_TIME)
			{
				charge_ = 0;
				// With target_lv 3 each hit costs 2, so 600 frames of 30-frame charges take 40
				// favor.
				favor_ = AppData.ClampMin(favor_ - (1 + target_lv / 3), 0);
			}

			if (favor_ >= goal_lv || frame_ >= GAME_LIMIT)
			{
				end_ = true;
				// Reaching goal_lv on the last frame still gives result 1.
				result_ = favor_ >= goal_lv ? 1 : 0;
			}
			return true;
		}

		public override void Draw(Graphics g)
		{
			base.Draw(g);
			int w = view_.GetGameWidth();
			int h = view_.GetGameHeight();
			g.SetColor(Graphics.GetColorOfRGB(255, 227, 217));
			g.FillRect(0f, 0f, (float)w, (float)h);
			// Layout is a fixed 240x240 area centred in the view.
			g.SetOrigin((w - 240) / 2, (h - 240) / 2);

			HumanManager.Draw_human(g, target_, TARGET_X, TARGET_Y);
			apdat_.DrawEffect(g, AppData.EFF_FLG_MINIGAME);

			// 好感度ゲージとゴール
			g.SetColor(SubForm.SC_WINDOW_BLACK);
			g.FillRect(20f, 200f, 200f, 10f);
			g.SetColor(SubForm.SC_WINDOW_RED);
			// favor_ 80 fills 158 of the 198 inner pixels.
			g.FillRect(21f, 201f, (float)(favor_ * 198 / 100), 8f);
			g.SetColor(SubForm.SC_WINDOW_BLUE);
			// The goal marker sits at 20 + goal_lv * 2, e.g. 80 gives x 180 on the 200-px gauge.
			g.FillRect((float)(20 + goal_lv * 2), 196f, 2f, 18f);
			// 残り時間
			g.SetColor(SubForm.SC_WINDOW_BLACK);
			// Remaining frames divided by 20: 30 at the start, never below 0.
			g.DrawString(LT("のこり <0>", java.lang.JString.ValueOf(AppData.ClampMin(GAME_LIMIT - frame_, 0) / 20)), 120f, 20f, 2);
			if (end_)
			{
				g.DrawString(result_ == 1 ? LT("成功!") : LT("失敗..."), 120f, 100f, 2);
			}
			g.SetOrigin(0, 0);
		}

		public override bool Finish()
		{
			base.Finish();
			target_ = null;
			return true;
		}

		/// <summary>
		/// お客さんがこちらを向く確率 (0..Human.HFMEM_RATE). 今の好感度から決まる.
		/// </summary>
		public int GetEvaFavorImpress(int index)
		{
			// favor_ 30 with target_lv 3 gives 30 + 18 = 48, clamped to 0..HFMEM_RATE.
			return AppData.ClampMax(AppData.ClampMin(favor_ + (9 - target_lv) * 3, 0), Human.HFMEM_RATE);
		}

		/// <summary>フキダシ (AppData.effect_ の種類12: 時間, 長さ, 分類, 番号, 幅, 相手).</summary>
		public void DrawEffect_fukidashi(Graphics g, int[] eff)
		{
			if (eff[1] < 0 || target_ == null || eff[6] != HUMAN_ID)
			{
				return;
			}
			string text = Human.ef_fukiMessage[eff[3]][eff[4]];
			int tw = g.GetFont(null).StringWidth(text) + 8;
			// The bubble rises with eff[1] but stops after 6 pixels.
			int y = TARGET_Y - 60 - AppData.ClampMax(eff[1], 6);
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
			g.FillRect((float)(TARGET_X - tw / 2), (float)y, (float)tw, 18f);
			g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
			g.DrawString(text, (float)TARGET_X, (float)(y + 3), 2);
		}

		/// <summary>ボーナス点 (種類13: 時間, 長さ, アイコン, 相手, 点, 向き).</summary>
		public void DrawEffect_bonusPt(Graphics g, int[] eff)
		{
			if (eff[1] < 0 || target_ == null || eff[4] != HUMAN_ID)
			{
				return;
			}
			// The points rise one pixel per step of eff[1].
			int y = TARGET_Y - 30 - eff[1];
			g.SetColor(SubForm.SC_WINDOW_RED);
			g.DrawString("+" + (eff[5] / 10000) + " (" + bonus_ + ")", (float)(TARGET_X + 20), (float)y);
		}
	}
}
