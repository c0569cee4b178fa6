/*
 * Runs the main shop screen frame by frame. Update advances the game clock kept in save_.ints and
 * steps every open store's Map, the camera, the bars, effects, scripts, BGM and the monthly
 * report. Draw paints the sky, the ground, the z-sorted objects and the bars on top. Time is
 * stored as SAVEI_TIME (0..10799) and turned into game_sec (10-minute steps, 0..143) by
 * SetGameSec. prevGameSec_ is saved just before the clock moves, so ChThroughTimeJust and
 * UpdateDelayEvents can see what a single frame crossed. Day and month turns set dayTurned_ and
 * autoSave_, which Update acts on only while this form is on top of the form stack.
 */
using System.Threading;

using kairo.unity.ui;
using kairo.unity.m3d4.util3d;
using kairo.common.cfg;

using java.lang;
using java.util;

using game;
using data;
using main;

namespace form
{
	//--------------------------------------------------------------------------------
	/// <summary>
	/// ゲーム画面 (FORMID_GAME). 時計・営業時間・店舗の更新と描画をまとめる.
	/// </summary>
	//
	public class GameForm : MyFormBase
	{
		//================================================================================
		// 定数
		//================================================================================

		/// <summary>ゲーム画面の描画範囲. SetViewRect が画面サイズから決める.</summary>
		public static int VIEW_X = 0;
		public static int VIEW_Y = 0;
		public static int VIEW_W = 240;
		public static int VIEW_H = 240;
		public static int GAME_VIEW_W = 240;
		public static int GAME_VIEW_H = 240;

		/// <summary>季節. AppData.GetSeason の戻り値と同じ並び.</summary>
		public const int SEASSON_SPRING = 0;
		public const int SEASSON_SUMMER = 1;
		public const int SEASSON_FALL = 2;
		public const int SEASSON_WINTER = 3;

		/// <summary>1日の時間単位数. ゲーム秒は10分単位 (6で1時間, 144で1日).</summary>
		public const int DAY_SEC = 144;
		/// <summary>save_.ints[SAVEI_TIME] の1日分 (10800 = 144 * 75).</summary>
		public const int DAY_TIME = 10800;
		/// <summary>1ヶ月の週数 (1日 = 1週).</summary>
		public const int WEEK_MAX = 4;
		/// <summary>
		/// 75 SAVEI_TIME units make one game_sec; SetGameSec divides by this, so time 4050 gives
		/// game_sec 54, which is 9:00.
		/// </summary>
		private const int SEC_TIME = DAY_TIME / DAY_SEC;
		/// <summary>朝 (6:00). ここから開店までが ChDaytime.</summary>
		public const int MORNING_SEC = 6 * 6;

		/// <summary>開店・閉店時刻 (時).</summary>
		public static int OPEN_TIME = 9;
		public static int CLOSE_TIME = 18;
		/// <summary>客の出現・行列・強制帰宅の時刻 (10分単位), 席の最長利用時間 (10分単位).</summary>
		public static int CUSTOMER_APPEAR_START = 54;
		public static int CUSTOMER_APPEAR_END = 102;
		public static int CUSTOMER_PROCESSION_END = 105;
		public static int CUSTOMER_RETURN_NIGHT = 120;
		public static int CUSTOMER_RETURN_TIME = 24;
		/// <summary>通行人が歩く時間の閉店後の延長 (10分単位).</summary>
		public const int PASSER_AFTER_CLOSE = 12;

		/// <summary>朝のBGMを流し始める時刻 (10分単位) と, 音量が戻るまでのフレーム数.</summary>
		public static int openSe_fadeInStart = 48;
		public static int openSe_bgmReStart = 120;

		/// <summary>収支報告の表示時刻 (10分単位) と, 出入りのアニメーションのフレーム数.</summary>
		public static int KIT_REPORT_START = 114;
		public static int KIT_REPORT_END = 126;
		public static int KIT_REPORT_START_T = 20;
		public static int KIT_REPORT_END_T = 20;

		/// <summary>外の暗さ: 1 閉店後, 2 店にお客がいない夜, 3 朝方.</summary>
		public static int W_ALPHA1 = 150;
		public static int W_ALPHA2 = 100;
		public static int W_ALPHA3 = 200;

		/// <summary>メニューを開いた時の背景色 (r, g, b, a).</summary>
		public static int[] MENU_BACK = new int[] { 0, 0, 0, 96 };

		/// <summary>デバッグ表示と動作の切り替え (0/1).</summary>
		public static int SHOW_FPS = 0;
		public static int SHOW_MEMORY = 0;
		public static int SHOW_PDTIME = 0;
		public static int SHOW_CHUUSER = 0;
		/// <summary>1: 地面をオフスクリーンに描いて使い回す.</summary>
		public static int DISP_COPAREA = 0;
		/// <summary>1: 時間が進む. 0: 時間停止.</summary>
		public static int FLG_PROCESSTIME = 1;

		/// <summary>Map.ChInSetMath などが使う作業領域.</summary>
		public static int[] c_data = new int[8];

		/// <summary>
		/// state_ values: STATE_MAIN allows the menu and store-switch keys, STATE_REPORT is set by
		/// UpdateReport while the income panel slides in and out.
		/// </summary>
		public const int STATE_MAIN = 0;
		public const int STATE_REPORT = 1;

		private const int BAR_H = 25;
		private const int CHECKLIST_MAX = 30;
		private const int TOUCH_DRAG_MIN = 6;

		//================================================================================
		// 変数
		//================================================================================

		public int state_;
		/// <summary>表示倍率 (100 で等倍).</summary>
		public int scale_ = 100;
		/// <summary>現在のゲーム秒 (0..143).</summary>
		public int game_sec;
		/// <summary>今フレームの時計を進める前のゲーム秒.</summary>
		private int prevGameSec_;
		/// <summary>選択中のテーブル.</summary>
		public int selectSetMath_id = -1;

		/// <summary>地面の描画先.</summary>
		public kairo.unity.graphics.Offscreen offscreen_;
		/// <summary>
		/// Set by SetAllDraw and cleared after every Draw; with offCameraX_/offCameraY_ (camera
		/// position at the last ground render) it decides when the cached ground must be rendered
		/// again.
		/// </summary>
		private bool allDraw_;
		private float offCameraX_;
		private float offCameraY_;

		/// <summary>上部バーに描いた値. -1 で描き直し.</summary>
		public int offSeason_ = -1;
		public int offYear_ = -1;
		public int offMonth_ = -1;
		public int offHour_ = -1;
		public long offMoney_ = -1;
		private string topBarDate_;
		private string topBarTime_;
		private string topBarMoney_;

		/// <summary>処理時間の記録 (ms, JInteger).</summary>
		public Vector checkList = new Vector();

		/// <summary>タッチでのカメラ操作.</summary>
		public Vector3D touchCameraSpeed_ = new Vector3D();
		public Vector3D touchCameraDecimal_ = new Vector3D();
		public kairo.unity.util.FastVector touchCameraPoint_ = new kairo.unity.util.FastVector();
		public bool touchDragCamera_;
		public bool touchBuildDrag_;

		private PlayerData p_data;
		/// <summary>
		/// 0 when no fade runs; otherwise counts frames of the morning BGM fade-in, which
		/// UpdateSound ends at openSe_bgmReStart.
		/// </summary>
		private int fadeCnt_;
		/// <summary>
		/// reportCnt_ counts frames while the report window is open, reportOutCnt_ frames after it
		/// has closed; DrawReport turns both into the panel's vertical offset.
		/// </summary>
		private int reportCnt_;
		private int reportOutCnt_;
		/// <summary>
		/// Milliseconds spent in the last Update, shown by DrawDebugInfo and logged into checkList.
		/// </summary>
		private int lastPdTime_;
		/// <summary>月末のオートセーブ待ち. 給料などの画面を閉じてこの画面が一番上に戻った時に書く.</summary>
		private bool autoSave_;
		/// <summary>日が替わった. 準備のできた改築・移転・増築 (明日のこと) はその後に行う.</summary>
		private bool dayTurned_;


		public GameForm()
			: base(AppData.FORMID_GAME)
		{
		}

		public override string ToString()
		{
			return "GameForm:" + state_ + "," + game_sec;
		}

		//================================================================================
		// メソッド(継承)
		//================================================================================

		public override bool Init()
		{
			base.Init();
			p_data = PlayerData.GetInstance();
			SetViewRect();
			state_ = STATE_MAIN;
			scale_ = 100;
			selectSetMath_id = -1;
			SetGameSec();
			// Matching game_sec so the first frame reports no time crossing and no delay-event
			// step.
			prevGameSec_ = game_sec;
			touchCameraSpeed_.Set(0, 0, 0);
			touchCameraDecimal_.Set(0, 0, 0);
			touchDragCamera_ = false;
			touchBuildDrag_ = false;
			autoSave_ = false;
			SetGameSoftLabel();
			if (offscreen_ == null)
			{
				// The offscreen is built once on the UI thread, kept across Init calls and
				// released in Finish; StaticRender and GetLayoutMethod are its render and size
				// callbacks.
				IApplication.GetCurrentApp().RunOnUiThread((ThreadStart)(() => this.offscreen_ = kairo.unity.graphics.Offscreen.CreateOffscreen(null, new kairo.unity.graphics.Offscreen.RenderMethod(this.StaticRender), new kairo.unity.graphics.Offscreen.GetLayoutMethod(this.GetLayoutMethod), 0)), true);
			}
			// UpdateSound only starts BGM on the exact frame that crosses openSe_fadeInStart, so a
			// form starting later in the day starts the music here.
			if (ChBusinessHour() || ChThroughTime(openSe_fadeInStart))
			{
				apdat_.PlayBgm(GetGameBgm());
			}
			SetAllDraw();
			return true;
		}

		public override bool Update()
		{
			base.Update();
			long start = JSystem.CurrentTimeMillis();
			SetViewRect();

			if (IsTopFormMain())
			{
				// The autosave waits until this form is on top again, so a salary form pushed by
				// NextMonth is finished before the game is written.
				if (autoSave_)
				{
					autoSave_ = false;
					apdat_.SaveGame(AppData.currentSaveSlot_, true);
				}
				if (Config.DEBUG_CMD && canvas_.CheckKeyPulse(1))
				{
					return Push(new DebugForm());
				}
				if (state_ == STATE_MAIN && ChKeyMenu())
				{
					return Push(new SubForm(SubForm.TYPE_MAIN_MENU));
				}
				// 2店舗目からは切替キーで表示する店を選ぶ
				if (state_ == STATE_MAIN && apdat_.IsPushSoftLabel(10))
				{
					return Push(new SubForm(SubForm.TYPE_MAPCHANGE));
				}
				// 準備のできた改築・移転・増築は日が替わってから, ゲーム画面に戻ったところで行う
				foreach (ManagePlan plan in apdat_.mplan_)
				{
					// Only the first prepared plan is pushed per frame, and returning before
					// dayTurned_ is cleared keeps the flag, so further prepared plans are pushed
					// one by one each time this form is back on top; the flag clears only on a
					// frame with none left.
					if (dayTurned_ && plan.state_ == ManagePlan.STATE_PRIPARE)
					{
						SubForm f = new SubForm(plan.task_ == ManagePlan.TASK_REFORM ? SubForm.TYPE_REFORM : plan.task_ == ManagePlan.TASK_MOVE ? SubForm.TYPE_STORE_MOVE : SubForm.TYPE_STORE_EXTEND);
						f.mplan_index = plan.id_;
						plan.ChangeState(plan.nextState_success_);
						return Push(f);
					}
				}
				dayTurned_ = false;
			}

			// Recorded before UpdateClock so later checks compare with the previous frame; with
			// FLG_PROCESSTIME 0 both values match and no crossings or delay steps occur.
			prevGameSec_ = game_sec;
			if (FLG_PROCESSTIME == 1)
			{
				UpdateClock();
			}

			apdat_.hm.Update();
			Map[] maps = apdat_.GetMaps();
			// Bounded by both arrays; stores with no data or no Map are skipped.
			for (int i = 0; i < p_data.now_store.Length && i < maps.Length; i++)
			{
				if (p_data.now_store[i] != null && maps[i] != null)
				{
					maps[i].Update();
				}
			}
			if (IsTopFormMain())
			{
				// The camera moves only while no sub-form covers this screen.
				apdat_.camera.Update_move();
			}

			p_data.Update_btmBar();
			if (PlayerData.study_state != 0)
			{
				p_data.Update_studyKitchen();
			}
			apdat_.UpdateEffect(AppData.EFF_FLG_GAME);
			apdat_.UpdatePopupMessage();
			apdat_.UpdatePassiveScript();

			UpdateSound();
			UpdateReport();
			UpdateDelayEvents();

			// Frame cost; checkList keeps only the last CHECKLIST_MAX (30) samples, dropping the
			// oldest first.
			lastPdTime_ = (int)(JSystem.CurrentTimeMillis() - start);
			if (SHOW_PDTIME == 1)
			{
				checkList.AddElement(new JInteger(lastPdTime_));
				if (checkList.Size() > CHECKLIST_MAX)
				{
					checkList.RemoveElementAt(0);
				}
			}
			return true;
		}

		public override void Draw(Graphics g)
		{
			base.Draw(g);
			SetViewRect();
			int nowStore = apdat_.GetNowStoreIndex();
			Map map = apdat_.GetMaps()[nowStore];

			// 空と外の暗さ
			int wa = GetWeatherAlpha();
			// Sky colour is scaled by wa/255: wa 255 keeps (70, 120, 60), wa 100 gives (27, 47,
			// 23).
			g.SetColor(Graphics.GetColorOfRGB(70 * wa / 255, 120 * wa / 255, 60 * wa / 255));
			g.FillRect(0f, 0f, (float)GAME_VIEW_W, (float)GAME_VIEW_H);

			if (map != null && p_data.now_store[nowStore] != null)
			{
				// 地面
				if (DISP_COPAREA == 1 && offscreen_ != null && offscreen_.Image != null)
				{
					// The offscreen ground is rendered again only after SetAllDraw or when the
					// camera has moved since the last DrawGround; otherwise the cached image is
					// just drawn.
					if (allDraw_ || offCameraX_ != Camera.pos.x_ || offCameraY_ != Camera.pos.y_)
					{
						offscreen_.RenderStatics();
					}
					g.DrawImage(offscreen_.Image, 0f, 0f);
				}
				else
				{
					DrawGround(g, map);
				}
				allDraw_ = false;

				// 物・家具・人は奥行きで並べて描く
				apdat_.ClearZSortObjects();
				map.Draw_offscreen(g);
				map.Draw_mapChip(g, false);
				map.Draw_setMath(g);
				apdat_.hm.Draw(g);
				apdat_.zsort(0);
				apdat_.camera.Draw1(g);
				apdat_.DrawZSortObjects(g);
				apdat_.camera.Draw2(g);
				if (Config.DEBUG_CMD)
				{
					apdat_.test_.Draw_controlMode2(g);
				}
				apdat_.camera.DrawCursor(g);
				apdat_.DrawEffect(g, AppData.EFF_FLG_GAME);
			}

			Draw_topBar(g);
			p_data.Draw_btmBar(g);
			p_data.Draw_studyKitchen(g, 0, 0, false);
			DrawReport(g);
			apdat_.DrawPopupMessage(g, VIEW_Y + VIEW_H - BAR_H);

			if (SHOW_CHUUSER == 1)
			{
				apdat_.hm.Draw_chUserTablePasent(g, nowStore);
			}
			DrawDebugInfo(g);
			if (Config.DEBUG_CMD)
			{
				apdat_.test_.Test_adjustObjPos_draw(g);
				apdat_.test_.Draw_controlMode(g);
			}

			if (IsTopFormMain())
			{
				// The camera drag area is registered again each frame, only while on top; its
				// touches reach OnTouchEvent with ID_CAMERA.
				surface.GameView.AddTouch(surface.GameView.ID_CAMERA, kairo.unity.surface.TouchOption.Drag(0, 0, GAME_VIEW_W, GAME_VIEW_H, GAME_VIEW_W, GAME_VIEW_H));
			}
			else
			{
				// メニューの下は暗くする
				g.SetColor(Graphics.GetColorOfRGB(MENU_BACK[0], MENU_BACK[1], MENU_BACK[2]));
				// Paints the MENU_BACK tint over the whole field under render mode 1, then mode 0
				// is restored so later drawing is not tinted.
				g.SetRenderMode(1, MENU_BACK[3], 255 - MENU_BACK[3]);
				g.FillRect(0f, 0f, (float)GAME_VIEW_W, (float)GAME_VIEW_H);
				g.SetRenderMode(0, 255, 0);
			}
		}

		public override bool Resume()
		{
			base.Resume();
			// Key state is reset so the press that closed a sub-form is not read again here;
			// labels are rebuilt because the store count may have changed.
			canvas_.DecideKeyState();
			SetGameSoftLabel();
			SetAllDraw();
			return true;
		}

		public override bool Finish()
		{
			base.Finish();
			// Comparing as UnityEngine.Object uses Unity's equality, which also treats a destroyed
			// object as null.
			if ((UnityEngine.Object)offscreen_ != (UnityEngine.Object)null)
			{
				offscreen_.Dispose();
			}
			offscreen_ = null;
			return true;
		}

		/// <summary>
		/// ゲームフィールドのタッチ. DRAG_CELL (1ドット単位のセル) で指の位置を受け取り,
		/// ドラッグでカメラを動かし, 動かさずに離したらその場所にカーソルを置いて決定キー.
		/// </summary>
		public override bool OnTouchEvent(kairo.unity.surface.TouchEvent e)
		{
			// Touches on other components return true untouched; camera-field touches are handled
			// and return false.
			if (e.component == null || e.component.id != surface.GameView.ID_CAMERA)
			{
				return true;
			}
			switch (e.type)
			{
				case kairo.unity.surface.TouchEvent.DOWN:
					touchDragCamera_ = false;
					touchCameraSpeed_.Set(0, 0, 0);
					touchCameraPoint_.RemoveAllElements();
					break;
				case kairo.unity.surface.TouchEvent.DRAG_CELL:
					if (touchCameraPoint_.Size() > 0)
					{
						int[] last = (int[])touchCameraPoint_.ElementAt(touchCameraPoint_.Size() - 1);
						int[] first = (int[])touchCameraPoint_.ElementAt(0);
						// Speed is the negated finger step on camera x and z: moving from (50, 40)
						// to (53, 38) gives (-3, 0, 2).
						touchCameraSpeed_.Set(-(e.dx - last[0]), 0, -(e.dy - last[1]));
						// Counts as a drag once the Manhattan distance from the first point
						// exceeds TOUCH_DRAG_MIN: (10, 10) to (14, 13) is 7 > 6, so the later
						// CLICK will not place the cursor.
						if (JMath.Abs(e.dx - first[0]) + JMath.Abs(e.dy - first[1]) > TOUCH_DRAG_MIN)
						{
							touchDragCamera_ = true;
						}
					}
					touchCameraPoint_.Add(new int[] { e.dx, e.dy });
					break;
				case kairo.unity.surface.TouchEvent.CLICK:
					if (!touchDragCamera_ && touchCameraPoint_.Size() > 0)
					{
						// カメラ座標からスクリーン座標へ (Camera.ConvertScreenToCamera の逆)
						int[] p = (int[])touchCameraPoint_.ElementAt(touchCameraPoint_.Size() - 1);
						// Screen y is measured from the bottom of the camera view (DRAW_VIEW_Y +
						// DRAW_VIEW_H - p[1]), then both axes are offset by the draw centre and
						// camera position.
						Camera.cursor_pos.Set(p[0] - Camera.DRAW_CENTER_X + Camera.pos.x_,
							Camera.DRAW_VIEW_Y + Camera.DRAW_VIEW_H - p[1] - Camera.DRAW_CENTER_Y + Camera.pos.y_, 0);
						apdat_.camera.SetCursorAddress(apdat_.GetNowStoreIndex());
						apdat_.camera.notDisp_cnt = Camera.NOTDISP_MAX;
						// A synthetic decide-key click lets the checks that read 1 << 20, such as
						// ChKeyMenu, act on the tapped place.
						canvas_.KeyClick(1 << 20);
					}
					touchDragCamera_ = false;
					break;
			}
			return false;
		}

		//================================================================================
		// 時計
		//================================================================================

		/// <summary>現在のゲーム秒 (10分単位, 0..143).</summary>
		public int GetGameSec()
		{
			return game_sec;
		}

		/// <summary>save_.ints[SAVEI_TIME] (0..10800) からゲーム秒を読み直す.</summary>
		public void SetGameSec()
		{
			int time = apdat_.save_.ints[AppData.SAVEI_TIME];
			// The double modulo also wraps negatives: -75 becomes 10725 (game_sec 143) and 10800
			// becomes 0.
			time = ((time % DAY_TIME) + DAY_TIME) % DAY_TIME;
			apdat_.save_.ints[AppData.SAVEI_TIME] = time;
			game_sec = time / SEC_TIME;
			apdat_.save_.ints[AppData.SAVEI_GAMESEC] = game_sec;
		}

		/// <summary>
		/// 時間帯ごとの速さ (FRAME_TIME1..4) で時計を進め, 24時を過ぎたら週を, WEEK_MAX 週で月を進める.
		/// </summary>
		private void UpdateClock()
		{
			// Clock speed per time band: FRAME_TIME1 in business hours (54..107), FRAME_TIME2 from
			// closing to midnight, FRAME_TIME3 from midnight to 6:00, FRAME_TIME4 from 6:00 to
			// opening.
			int add;
			if (ChBusinessHour()) add = AppData.FRAME_TIME1;
			else if (game_sec >= CLOSE_TIME * 6) add = AppData.FRAME_TIME2;
			else if (game_sec < MORNING_SEC) add = AppData.FRAME_TIME3;
			else add = AppData.FRAME_TIME4;

			int time = apdat_.save_.ints[AppData.SAVEI_TIME] + add;
			// With 10790 + 20 = 10810, nextDay is true and 10 is stored, so game_sec becomes 0.
			bool nextDay = time >= DAY_TIME;
			apdat_.save_.ints[AppData.SAVEI_TIME_OLD] = apdat_.save_.ints[AppData.SAVEI_TIME];
			apdat_.save_.ints[AppData.SAVEI_TIME] = time % DAY_TIME;
			SetGameSec();
			// 実行中の店長の方針を進めた時間だけ進め, 期間が終われば結果を出す
			for (int i = 0; i < p_data.now_store.Length; i++)
			{
				// Each store's running leader instruction advances by the same units as the clock;
				// Update returning true ends it.
				int plan = p_data.now_store[i] != null ? p_data.now_store[i].acting_leaderInstructId_ : ManagePlan.MANAGEPLAN_NONE;
				if (plan != ManagePlan.MANAGEPLAN_NONE && apdat_.mplan_[plan].Update(add))
				{
					apdat_.mplan_[plan].EndLeaderInstruct();
				}
			}
			// ORed so a day turn stays pending until Update has pushed the prepared plans.
			dayTurned_ |= nextDay;
			// The week moves only on a day turn; going from 3 to 4 resets it to 0 and calls
			// NextMonth, so a month is four day turns.
			if (nextDay && ++apdat_.save_.ints[AppData.SAVEI_WEEK] >= WEEK_MAX)
			{
				apdat_.save_.ints[AppData.SAVEI_WEEK] = 0;
				NextMonth();
			}
		}

		/// <summary>月替わり: 暦, 収支の年替わり, 給料. オートセーブは給料を払った後 (Update).</summary>
		private void NextMonth()
		{
			apdat_.save_.ints[AppData.SAVEI_MONTH]++;
			// After month 11 comes 0 and the year advances; this year's income ([i][0]) is copied
			// into last year's slot ([i][1]) and cleared for every month and both entries.
			if (apdat_.save_.ints[AppData.SAVEI_MONTH] >= 12)
			{
				apdat_.save_.ints[AppData.SAVEI_MONTH] = 0;
				apdat_.save_.ints[AppData.SAVEI_YEAR]++;
				// 今年の収支を去年へ
				for (int i = 0; i < p_data.player_income.Length; i++)
				{
					for (int m = 0; m < 12; m++)
					{
						for (int k = 0; k < 2; k++)
						{
							p_data.player_income[i][1][m][k] = p_data.player_income[i][0][m][k];
							p_data.player_income[i][0][m][k] = 0;
						}
					}
				}
			}
			// Uses the new month index, so the visitor counts cleared are the ones kept from the
			// same month a year before.
			int month = apdat_.save_.ints[AppData.SAVEI_MONTH];
			for (int i = 0; i < p_data.player_restComeNum.Length; i++)
			{
				p_data.player_restComeNum[i][month] = 0;
			}
			p_data.SetRestIncome();
			// A season change resets the cached top-bar values and redraws the ground.
			if (apdat_.GetSeason() != offSeason_)
			{
				SetAllDraw();
			}
			autoSave_ = true;
			// Push's result is ignored; the salary form goes on top and the autosave waits until
			// it closes.
			if (p_data.clerks.Size() > 0 && p_data.GetSalaryPay() > 0)
			{
				Push(new SubForm(SubForm.TYPE_PAYSALARY));
			}
		}

		/// <summary>営業時間中か.</summary>
		public bool ChBusinessHour()
		{
			// game_sec 54..107, that is 9:00 to 17:50.
			return OPEN_TIME * 6 <= game_sec && game_sec < CLOSE_TIME * 6;
		}

		/// <summary>閉店後から朝まで (お客は帰る時間).</summary>
		public bool ChBusinessNightHour()
		{
			// Wraps midnight: from 108 (18:00) to 143, and 0 to 35.
			return game_sec >= CLOSE_TIME * 6 || game_sec < MORNING_SEC;
		}

		/// <summary>朝 (6:00) から開店まで.</summary>
		public bool ChDaytime()
		{
			return MORNING_SEC <= game_sec && game_sec < OPEN_TIME * 6;
		}

		public bool ChCustomerAppearTime()
		{
			return ChAmongTime(CUSTOMER_APPEAR_START, CUSTOMER_APPEAR_END);
		}

		public bool ChCustomerProcessionTime()
		{
			return ChAmongTime(CUSTOMER_APPEAR_START, CUSTOMER_PROCESSION_END);
		}

		public bool ChPasserAppearTime()
		{
			// Passers walk from 36 (6:00) until 120 (20:00).
			return ChAmongTime(MORNING_SEC, CLOSE_TIME * 6 + PASSER_AFTER_CLOSE);
		}

		/// <summary>start 以上 end 未満か. start > end なら0時をまたぐ.</summary>
		public bool ChAmongTime(int start, int end)
		{
			// A range across midnight, start 138 and end 12, is true for 138..143 and 0..11; start
			// equal to end is always false.
			start = start % DAY_SEC;
			end = end % DAY_SEC;
			if (start <= end)
			{
				return start <= game_sec && game_sec < end;
			}
			return game_sec >= start || game_sec < end;
		}

		/// <summary>今日の time を過ぎたか.</summary>
		public bool ChThroughTime(int time)
		{
			// No wrap: true from time until midnight, false again after 0:00.
			return game_sec >= time;
		}

		/// <summary>このフレームで time を通過したか.</summary>
		public bool ChThroughTimeJust(int time)
		{
			// Example across midnight: prev 143, now 0, time 0 gives passed 1 and dis 1, so true;
			// time equal to prevGameSec_ gives dis 0, so a time fires on the frame that reaches
			// it, not on the next one.
			if (prevGameSec_ == game_sec)
			{
				return false;
			}
			time = ((time % DAY_SEC) + DAY_SEC) % DAY_SEC;
			int passed = (game_sec - prevGameSec_ + DAY_SEC) % DAY_SEC;
			int dis = (time - prevGameSec_ + DAY_SEC) % DAY_SEC;
			return 0 < dis && dis <= passed;
		}

		//================================================================================
		// 明るさ
		//================================================================================

		/// <summary>暗い物を描く時のアルファ (255 で暗くしない).</summary>
		public int GetWeatherAlpha()
		{
			// 255 in business hours, W_ALPHA3 from 6:00 to opening; at night W_ALPHA2 when the
			// shown store has no customers and W_ALPHA1 while some remain.
			if (ChBusinessHour())
			{
				return 255;
			}
			if (ChDaytime())
			{
				return W_ALPHA3;
			}
			Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];
			if (map == null || !map.ChCustomerInStore())
			{
				return W_ALPHA2;
			}
			return W_ALPHA1;
		}

		/// <summary>
		/// マップチップを暗く描くか. 店の内装 (床・壁・レジ: category_ 1..3) は店が暗いか
		/// シャッターが下りている時だけ, それ以外は空が暗い時に暗い.
		/// </summary>
		public bool ChMapChipDark(ChipModel cm, bool darkSky, bool darkStore, bool shutter)
		{
			if (cm == null)
			{
				return false;
			}
			// Category 0 follows darkSky alone; other categories also need darkStore or shutter.
			if (cm.category_ != 0)
			{
				return darkSky && (darkStore || shutter);
			}
			return darkSky;
		}

		//================================================================================
		// 描画
		//================================================================================

		/// <summary>地面と上部バーを描き直す.</summary>
		public void SetAllDraw()
		{
			// -1 never matches a real value, so Draw_topBar rebuilds its strings; with
			// DISP_COPAREA the offscreen is rendered again at once.
			allDraw_ = true;
			offSeason_ = -1;
			offYear_ = -1;
			offMonth_ = -1;
			offHour_ = -1;
			offMoney_ = -1;
			if (DISP_COPAREA == 1 && offscreen_ != null)
			{
				offscreen_.RenderStatics();
			}
		}

		/// <summary>この画面が一番上か.</summary>
		public bool IsTopFormMain()
		{
			// False until formMan_ is set.
			return formMan_ != null && formMan_.GetTopForm() == this;
		}

		/// <summary>バーの下地. type 0 下のバー, 1 上のバー.</summary>
		public void Draw_btmBarParts(Graphics g, int type, int x, int y, int w)
		{
			// Type 0 gets its light line on the top edge, type 1 on the bottom edge (y + BAR_H -
			// 1).
			g.SetColor(type == 0 ? Graphics.GetColorOfRGB(98, 53, 8) : Graphics.GetColorOfRGB(92, 51, 31));
			g.FillRect((float)x, (float)y, (float)w, (float)BAR_H);
			g.SetColor(Graphics.GetColorOfRGB(255, 187, 76));
			g.FillRect((float)x, (float)(type == 0 ? y : y + BAR_H - 1), (float)w, 1f);
		}

		private void DrawGround(Graphics g, Map map)
		{
			// Only the ground pass of the map chips (true) is drawn; the camera position is saved
			// so Draw can tell when the cached image is stale.
			apdat_.ClearZSortObjects();
			map.Draw_mapChip(g, true);
			apdat_.zsort(0);
			apdat_.DrawZSortObjects(g, true);
			offCameraX_ = Camera.pos.x_;
			offCameraY_ = Camera.pos.y_;
		}

		private bool StaticRender(Graphics g, kairo.unity.graphics.Offscreen offscreen)
		{
			Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];
			if (map == null || p_data == null || p_data.now_store[apdat_.GetNowStoreIndex()] == null)
			{
				// Nothing is rendered while the shown store has no map or data.
				return false;
			}
			g.GetMeshManager().SetDepth(0, false);
			DrawGround(g, map);
			return true;
		}

		private void GetLayoutMethod(out int width, out int height, out Image.Format format, out Image.Filter filterMode)
		{
			// The offscreen is as large as the game view, with nearest filtering.
			width = view_.GetGameWidth();
			height = view_.GetGameHeight();
			format = Image.Format.RGBA8888;
			filterMode = Image.Filter.Nearest;
		}

		/// <summary>店名・年月週・時刻・所持金.</summary>
		private void Draw_topBar(Graphics g)
		{
			int year = apdat_.save_.ints[AppData.SAVEI_YEAR];
			int month = apdat_.save_.ints[AppData.SAVEI_MONTH];
			int hour = game_sec / 6;
			long money = apdat_.save_.lngs[AppData.SAVEL_MONEY];
			int season = apdat_.GetSeason();
			// Strings are rebuilt only when a cached value changes; offHour_ holds game_sec, so
			// the time refreshes every 10-minute step, e.g. game_sec 57 gives "9:30".
			if (offYear_ != year || offMonth_ != month || offHour_ != game_sec || offMoney_ != money || offSeason_ != season)
			{
				offYear_ = year;
				offMonth_ = month;
				offHour_ = game_sec;
				offMoney_ = money;
				offSeason_ = season;
				// Year, month and week are stored from 0 and shown from 1.
				topBarDate_ = LT("<0>年目 <1>月<2>週", (year + 1) + "\t" + (month + 1) + "\t" + (apdat_.save_.ints[AppData.SAVEI_WEEK] + 1));
				topBarTime_ = hour + ":" + (game_sec % 6) + "0";
				topBarMoney_ = YEN("円", money);
			}
			// The bar spans between the side soft-key widths on both sides.
			int left = view_.GetSideSoftWidth();
			int right = VIEW_X + VIEW_W - left;
			Draw_btmBarParts(g, 1, left, VIEW_Y, right - left);
			g.SetColor(Graphics.GetColorOfRGB(250, 250, 250));
			g.DrawString(apdat_.save_.strs[AppData.SAVES_NAME], (float)(left + 4), (float)(VIEW_Y + 6));
			g.DrawString(topBarDate_ + " " + topBarTime_, (float)((left + right) / 2), (float)(VIEW_Y + 6), 2);
			g.DrawString(topBarMoney_, (float)(right - 4), (float)(VIEW_Y + 6), 4);
		}

		/// <summary>収支報告のパネル (KIT_REPORT_START から KIT_REPORT_END まで).</summary>
		private void DrawReport(Graphics g)
		{
			if (state_ != STATE_REPORT)
			{
				return;
			}
			int nowStore = apdat_.GetNowStoreIndex();
			int month = apdat_.save_.ints[AppData.SAVEI_MONTH];
			int[] income = p_data.player_income[nowStore][0][month];
			// 入りは reportCnt_, 出は reportOutCnt_ で上から出し入れする
			int oy = GameUtil.RateConvert(reportCnt_, 0, KIT_REPORT_START_T, -80, 0, true)
				- GameUtil.RateConvert(reportOutCnt_, 0, KIT_REPORT_END_T, 0, 80, true);
			// The 200-px panel is centred; oy combines an entry term over reportCnt_ (-80 to 0
			// across KIT_REPORT_START_T frames) minus an exit term over reportOutCnt_ (0 to 80).
			int x = VIEW_X + VIEW_W / 2 - 100;
			int y = VIEW_Y + BAR_H + 4 + oy;
			g.SetColor(Graphics.GetColorOfRGB(255, 227, 217));
			g.FillRect((float)x, (float)y, 200f, 62f);
			g.SetColor(SubForm.SC_WINDOW_BLACK);
			string name = p_data.now_store[nowStore] != null ? p_data.now_store[nowStore].name_ : string.Empty;
			g.DrawString(LT("<0> <1>月の収支", name + "\t" + (month + 1)), (float)(x + 100), (float)(y + 4), 2);
			g.DrawString(LT("売上") + " " + YEN("円", income[0]), (float)(x + 8), (float)(y + 22));
			g.DrawString(LT("経費") + " " + YEN("円", income[1]), (float)(x + 8), (float)(y + 40));
			// Blue for profit of zero or more, red for a loss.
			g.SetColor(income[0] - income[1] >= 0 ? SubForm.SC_WINDOW_BLUE : SubForm.SC_WINDOW_RED);
			g.DrawString(YEN("円", (long)income[0] - income[1]), (float)(x + 192), (float)(y + 40), 4);
		}

		private void DrawDebugInfo(Graphics g)
		{
			// Debug lines stack 14 px apart below the top bar.
			int y = VIEW_Y + BAR_H + 2;
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 0));
			if (SHOW_FPS == 1)
			{
				g.DrawString("FPS " + formMan_.GetFps(), (float)(VIEW_X + 2), (float)y);
				y += 14;
			}
			if (SHOW_MEMORY == 1)
			{
				g.DrawString("MEM " + JRuntime.GetRuntime().FreeMemory(), (float)(VIEW_X + 2), (float)y);
				y += 14;
			}
			if (SHOW_PDTIME == 1)
			{
				g.DrawString("PD " + lastPdTime_ + "ms", (float)(VIEW_X + 2), (float)y);
			}
		}

		//================================================================================
		// 内部処理
		//================================================================================

		/// <summary>描画範囲をゲーム画面の大きさに合わせる.</summary>
		private void SetViewRect()
		{
			if (view_ == null)
			{
				return;
			}
			// Called in every Update and Draw, so a change of screen size reaches VIEW_*,
			// GAME_VIEW_* and the camera draw centre at once.
			GAME_VIEW_W = view_.GetGameWidth();
			GAME_VIEW_H = view_.GetGameHeight();
			VIEW_X = 0;
			VIEW_Y = 0;
			VIEW_W = GAME_VIEW_W;
			VIEW_H = GAME_VIEW_H;
			Camera.SetDrawCenter(VIEW_X, VIEW_Y, VIEW_W, VIEW_H);
		}

		private void SetGameSoftLabel()
		{
			// The second label, store switching, is set only with two or more stores, matching the
			// IsPushSoftLabel(10) check in Update.
			SetSoftLabel(AppData.softLabels_[4], AppData.softLabels_[p_data.nowStoreNum >= 2 ? 10 : 0], null, null);
		}

		/// <summary>
		/// メニューのソフトキー, または何も選んでいない時の決定キーでメインメニュー.
		/// </summary>
		private bool ChKeyMenu()
		{
			if (apdat_.IsPushSoftLabel(4))
			{
				return true;
			}
			// The decide key opens the menu only when the cursor is on no human and on no table
			// (no map, outside the map, or ChInSetMath -1).
			if (!canvas_.CheckKeyPulse(1 << 20) || apdat_.camera.ChHitHuman() != null)
			{
				return false;
			}
			Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];
			return map == null || !map.ChInMap(apdat_.camera.cursor_address) || map.ChInSetMath() == -1;
		}

		private int GetGameBgm()
		{
			// bgmId_ 0 falls back to track 1.
			return p_data.bgmId_ != 0 ? p_data.bgmId_ : 1;
		}

		/// <summary>閉店でBGMを止め, 朝に音量を上げながら流し直す.</summary>
		private void UpdateSound()
		{
			SoundPlayer sp = SoundPlayer.GetInstance();
			// Level times 51, so level 5 gives 255.
			int volume = apdat_.sysSave_.ints[AppData.SYSSAVEI_BGM_LEVEL] * (255 / 5);
			// BGM stops on the frame that crosses closing time (108).
			if (ChThroughTimeJust(CLOSE_TIME * 6) && apdat_.resSound_ != null && apdat_.resSound_.sound != null)
			{
				apdat_.resSound_.sound[GetGameBgm()].Stop();
			}
			if (ChThroughTimeJust(openSe_fadeInStart))
			{
				// The fade starts from silence when openSe_fadeInStart (48, 8:00) is crossed.
				fadeCnt_ = 1;
				sp.SetVolume(0, 0);
				sp.ReflectVolumeAndMute();
				apdat_.PlayBgm(GetGameBgm());
			}
			else if (fadeCnt_ > 0)
			{
				fadeCnt_++;
				if (fadeCnt_ >= openSe_bgmReStart)
				{
					fadeCnt_ = 0;
					sp.SetVolume(0, volume);
				}
				else
				{
					// Volume rises with fadeCnt_ each frame until openSe_bgmReStart frames, when
					// it is set to the full level.
					sp.SetVolume(0, GameUtil.RateConvert(fadeCnt_, 0, openSe_bgmReStart, 0, volume, true));
				}
				sp.ReflectVolumeAndMute();
			}
		}

		/// <summary>収支報告 (設定 SAVEI_REPORT が 0 の時に表示).</summary>
		private void UpdateReport()
		{
			// Shown only while SAVEI_REPORT is 0 and game_sec is in 114..125 (19:00 to 20:50).
			bool show = apdat_.save_.ints[AppData.SAVEI_REPORT] == 0 && ChAmongTime(KIT_REPORT_START, KIT_REPORT_END);
			if (state_ == STATE_MAIN && show)
			{
				state_ = STATE_REPORT;
				reportCnt_ = 0;
				reportOutCnt_ = 0;
			}
			else if (state_ == STATE_REPORT)
			{
				if (show)
				{
					reportCnt_++;
				}
				else if (++reportOutCnt_ > KIT_REPORT_END_T)
				{
					state_ = STATE_MAIN;
				}
			}
		}

		/// <summary>スクリプトの待ち (コマンド5) を時間が来たら続きから実行する.</summary>
		private void UpdateDelayEvents()
		{
			if (apdat_.delayEvents_ == null)
			{
				return;
			}
			// Game steps passed this frame, wrap-safe: prev 143 and now 1 gives 2.
			int step = (game_sec - prevGameSec_ + DAY_SEC) % DAY_SEC;
			// Walks backwards so RemoveElementAt does not skip the next element.
			for (int i = apdat_.delayEvents_.Size() - 1; i >= 0; i--)
			{
				DelayEvent evt = (DelayEvent)apdat_.delayEvents_.ElementAt(i);
				// wait_ keeps dropping while other checks hold the event back, so it runs on the
				// first frame all of them pass.
				evt.wait_ -= step;
				if (evt.wait_ > 0)
				{
					continue;
				}
				// hour_ -1 means any hour; otherwise game_sec must lie within that hour.
				if (evt.hour_ != -1 && game_sec / 6 != evt.hour_)
				{
					continue;
				}
				// Deferred while another form covers this screen.
				if (!IsTopFormMain())
				{
					continue;
				}
				apdat_.delayEvents_.RemoveElementAt(i);
				apdat_.ExecuteScript(apdat_.GetDelayScript(evt.delayId_), true, evt.args_, evt.argi_, evt.line_, evt.rideChara_);
			}
		}
	}
}
