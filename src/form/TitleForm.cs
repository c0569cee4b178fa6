/*
 * Runs the title screen. Init loads the title resources, applies the saved sound levels, starts
 * the music and sets up a crowd of walking customers; Update and Draw then run every frame. For
 * the first 78 frames (the last entry of title_anime) only a fade-in and a sliding logo play, and
 * a skip input jumps straight to the end. After that, Update drives either the two-row start menu
 * or the save-slot picker, chosen by state_ through ChangeState, and Draw renders the matching
 * window. PayForRemoveAD runs at the start of every Update and advances an ad-removal purchase
 * flow held in the static GameDefines.ISGONEXT, which ClickButton starts.
 */
using System;
using kairo.unity;
using kairo.unity.ui;
using kairo.unity.util;
using kairo.unity.io;
using kairo.unity.surface;
using kairo.unity.form;
using kairo.unity.graph;
using java.lang;
using java.util;
using kairo.common.cfg;
using game;
using Debug = UnityEngine.Debug;
using main;

namespace form
{
	// ************************************************************
	//! タイトルフォーム
	// ************************************************************
	public class TitleForm : MyFormBase
	{
		/// <summary>
		/// Values of state_, which are also row indices into softLabels_, so every state needs a
		/// row there.
		/// </summary>
		private const int		STATE_MENU = 0;
		private const int		STATE_SAVESLOT = 1;

		/// <summary>
		/// Row indices for selMenu_. MENU_RANKING and MENU_RELEASE share 1; Update and Draw use
		/// Config.TRIAL_VERSION to decide which meaning row 1 has.
		/// </summary>
		private const int		MENU_START = 0;		//! スタート
		private const int		MENU_RANKING = 1;	//! ハイスコア
		private const int		MENU_RELEASE = 1;	//! 正式版へ

		/// <summary>
		/// Used as MENU_END, the number of menu rows the selection wraps over, so selMenu_ stays in
		/// 0..1.
		/// </summary>
		private const int		MENU_REMOVEAD = 2;	//! 付费解锁广告

		private const int		MENU_SITE = -1;		//! もっと面白アプリ

		/// <summary>
		/// One pair per state, each entry an index into AppData.softLabels_. Row 0 ({5,1}) fits the
		/// IsPushSoftLabel(5) and (1) checks in the menu, and row 1 ({0,2}) fits the
		/// IsPushSoftLabel(2) back action in the save-slot picker.
		/// </summary>
		private static readonly int[][]	softLabels_ = { new int[] { 5, 1 }, new int[] { 0, 2 } };

		// ダイアログフォーム
		private SubForm		dialog_;

		/// <summary>
		/// Indices into resTitle_.img. Draw uses 0 for the background, 3 and 4 for the menu
		/// window's edges and corners, and RESTITLE_IMG_LOGO for the logo.
		/// </summary>
		private const int		RESTITLE_IMG_TITLE00 = 0;
		private const int		RESTITLE_IMG_TITLE01 = 1;
		private const int		RESTITLE_IMG_LOGO = 2;
		private const int		RESTITLE_IMG_WINDOW1 = 3;
		private const int		RESTITLE_IMG_WINDOW2 = 4;
		private const int		RESTITLE_IMG_WINDOW1_1 = 5;

		/// <summary>
		/// There are HOBJ_MAX walker slots, each with HOBJ_PMAX ints in hObj_data: an existence
		/// flag (0 means the slot is free) and a guest type.
		/// </summary>
		private const int		HOBJ_MAX = 20;
		private const int		HOBJP_EXIST = 0;
		private const int		HOBJP_GUEST = 1;
		private const int		HOBJ_PMAX = 2;

		// **************************************************
		//! アニメ
		// **************************************************

		private static readonly int[] title_anime = {
														 10,
														 53,
														 78,
													 };

		/// <summary>
		/// Guest types a newly spawned walker draws from at random; the chosen value is passed to
		/// HumanManager.Draw_human.
		/// </summary>
		private static readonly int[] TITLE_GUEST = {
														   0, 1, 2, 3, 4, 8, 9, 10, 11, 12, 16, 18, 19, 20
		                                           };

		//! リソース

		public kairo.unity.ui.ResourceManager resTitle_ = null;

		private int state_;
		private int selMenu_;
		/// <summary>
		/// selectSave_ is the slot (0 or 1), starting from sysSave_.ints[8]. selectSaveType_ picks
		/// the row: 0 reads sysSave_.ints[11 + slot] and 1 reads ints[6 + slot], where -1 marks an
		/// empty entry.
		/// </summary>
		public int selectSave_;
		public int selectSaveType_;

		private int POUND_PRESS_CNT;

		/// <summary>
		/// Free-running counter that wraps at int.MaxValue; the save-slot arrows wobble with it.
		/// </summary>
		internal int frame_;

		/// <summary>
		/// Reassigned to MENU_REMOVEAD on every menu Update before the wrap arithmetic uses it.
		/// </summary>
		private int MENU_END = 2;

		/// <summary>
		/// Each row is {dx, dy, srcX, srcY, w, h} for the icon in resCom_.img[203]. Row 1 is used
		/// for the suspend row and row 0 for the save row (index 1 - i in the filled case).
		/// </summary>
		public static readonly int[][] IMG_SL = {
													new int[] { 0, 0, 6, 3, 16, 16 },
													new int[] { -4, -2, 2, 23, 25, 20 },
												};

		/// <summary>
		/// Frames since Init, compared against title_anime to sequence the intro.
		/// </summary>
		private int titleFrame_;

		private Human[] h_obj = new Human[HOBJ_MAX];
		/// <summary>
		/// zsort_mhobj is scratch space for Draw_titleAnime, holding [slot index, y] pairs that are
		/// re-sorted on every draw.
		/// </summary>
		private int[][] hObj_data = JTool.MakeArray<int[][]>(HOBJ_MAX, HOBJ_PMAX);
		private int[][] zsort_mhobj = JTool.MakeArray<int[][]>(HOBJ_MAX, HOBJ_PMAX);

		/// <summary>
		/// A walker spawns each time apeear_cnt reaches APPEAR_TIME, after which both are reset.
		/// </summary>
		private int APPEAR_TIME;
		private int apeear_cnt;

		private bool STAR = false;

		/// <summary>
		/// Init sets newGameName_ to the localized default name.
		/// </summary>
		public string newGameName_;
		public SubForm		newGame_form;

		public TitleForm() : base(1)
		{

		}

		public override string ToString()
		{
			// デバッグ文字
			return "TitleForm:" + state_;
		}

		/// <summary>
		/// The order matters. Resources load before anything draws, ChangeState sets the soft
		/// labels before the selections are reset, and Init_titleAnime runs only after the walker
		/// arrays have been reallocated.
		/// </summary>
		public override bool Init()
		{
			// 親を初期化
			base.Init();

			canvas_.SetBackground(Graphics.GetColorOfRGB(255, 255, 255));
			canvas_.DecideKeyState();

			// The resource set is reached through apdat_.frmTitle_ and disposed before it is
			// reloaded, so coming back to the title does not leave the previous one loaded. Draw
			// and Finish use this instance's resTitle_, which is the same object when this form is
			// apdat_.frmTitle_.
			if (apdat_.frmTitle_.resTitle_ != null) {
				apdat_.frmTitle_.resTitle_.Dispose();
			}
			apdat_.frmTitle_.resTitle_ = new kairo.unity.ui.ResourceManager(null, null, null, null, null, null, null);
			apdat_.frmTitle_.resTitle_.Load(RecordStore.ReadRecord(1, 6), 3);


			newGameName_ = LT("まんぷく食堂");

			// タイトルから開始時のメニュー選択
			data.PlayerData.GetInstance().initMenuSelect_ = 0;

			ChangeState(STATE_MENU);
			selMenu_ = 0;
			selectSave_ = apdat_.sysSave_.ints[8];
			selectSaveType_ = 1;

			SoundPlayer player = SoundPlayer.GetInstance();
			// Saved levels are scaled by 51, so a level of 3 gives a volume of 153 and 5 gives
			// 255; a level of 0 also mutes the channel.
			player.SetVolume(0, apdat_.sysSave_.ints[3] * 51);
			player.SetMute(0, apdat_.sysSave_.ints[3] == 0);
			player.SetVolume(1, apdat_.sysSave_.ints[4] * 51);
			player.SetMute(1, apdat_.sysSave_.ints[4] == 0);

			apdat_.PlayBgm(0);

			POUND_PRESS_CNT = 0;
			STAR = false;
			// アニメ描画
			titleFrame_ = 0;

			// These are fresh arrays, so walkers from an earlier visit to the title are dropped
			// before Init_titleAnime refills them.
			h_obj = new Human[HOBJ_MAX];
			hObj_data = JTool.MakeArray<int[][]>(HOBJ_MAX, HOBJ_PMAX);
			zsort_mhobj = JTool.MakeArray<int[][]>(HOBJ_MAX, HOBJ_PMAX);

			APPEAR_TIME = 0;
			apeear_cnt = 0;

			app_.ResetOrientation();
			Init_titleAnime();

			// Runs only while USERCH_LIMIT_PARSENT is still 160. The block sets it to 80, so later
			// Inits skip it. It also rewrites the static appear rates and refreshes the appear
			// data for indices 0..2.
			if (game.HumanManager.USERCH_LIMIT_PARSENT == 160) {
				game.HumanManager.USERCH_LIMIT_PARSENT = 80;

				data.PlayerData.APPEAR_RATE_MIN = 150;
				data.PlayerData.APPEAR_RATE_MAX = 30;
				data.PlayerData playerData = data.PlayerData.GetInstance();
				for (int n = 0; n < 3; ++n) {
					playerData.SetHumanAppearData(n);
				}
			}

			// Linear filtering is turned on when either screen dimension is 480 or less.
			int SEB_X0 = 0;
			kairo.unity.ui.IApplication appMain = kairo.unity.ui.IApplication.GetCurrentApp();
			if (appMain.GetWidth() <= 480 || appMain.GetHeight() <= 480) {
				SEB_X0 = 1;
			}
			canvas_.SetLinearFilterEnable(SEB_X0 == 1);

			return true;
		}
		public override bool Update()
		{
			base.Update();

			// Runs before the intro check, so the purchase flow advances even while the title
			// animation is playing.
			PayForRemoveAD();

			// フレーム更新
			titleFrame_ = AppData.ClampMax(titleFrame_ + 1, int.MaxValue - 1);
			// titleFrame_ is clamped just above at int.MaxValue - 1 so it can never overflow,
			// while frame_ wraps back to 0.
			frame_ = (frame_ + 1) % int.MaxValue;

			// アニメーション中
			if (titleFrame_ < title_anime[title_anime.Length - 1]) {
				// アニメーションスキップ
				if (canvas_.CheckKeyPulse(1048576) || apdat_.IsPushSoftLabel(5)) {
					// Jumping to the last threshold (78) ends both the fade and the logo slide on
					// the next Draw.
					titleFrame_ = title_anime[title_anime.Length - 1];
				}

				// While the intro plays, menu input and walker updates are skipped.
				return true;
			}
			// Walkers are only updated once the intro is over, so the first spawn comes at least
			// 10 frames (the APPEAR_TIME set in Init_titleAnime) after frame 78.
			Update_titleAnime();

			int input_cnt = POUND_PRESS_CNT;
			if (state_ == STATE_MENU) {
				if (Config.DEBUG_CMD_DEV) {
					if (POUND_PRESS_CNT == 0 && (0 < input_cnt && input_cnt < 20)) {
						// Debug reset: clears bit 1 of sysSave_.ints[1], zeroes ints[2], deletes
						// every record in store 1, saves the system data and restarts from the
						// boot form.
						if (!Config.PTW) {
							// resetAllFlag
							apdat_.sysSave_.ints[1] = BitUtil.Off(apdat_.sysSave_.ints[1], 1);
							apdat_.sysSave_.ints[2] = 0;

							// resetSaveDataAll
							RecordStore store = null;
							// The store is closed in finally even if removing the records throws;
							// errors are only logged when Config.PRINT is set.
							try {
								store = RecordStore.OpenRecordStore(1);
								store.RemoveAllRecord();
								apdat_.SaveSystem();
							} catch (Exception e) {
								if (Config.PRINT) {
									Log.Info(e);
								}
							} finally {
								if (store != null) {
									try {
										store.CloseRecordStore();
									} catch (Exception e) {
									}
								}
								store = null;
							}

							return formMan_.ChangeCurrentForm(apdat_.frmBoot_, false);
						}
					}
				}

				// Advances the cursor sprite's animation; Draw renders the same seb[30] beside the
				// selected row.
				apdat_.resCom_.seb[30].Frame();

				//メニュー移動
				MENU_END = MENU_REMOVEAD;
				if (canvas_.CheckKeyRepeat(131072)) {
					// Adding MENU_END before the modulo keeps the operand non-negative. With
					// MENU_END = 2, moving back from 0 gives (0+2-1)%2 = 1, and moving forward
					// from 1 gives (1+1+2)%2 = 0.
					selMenu_ = (selMenu_ + MENU_END - 1) % MENU_END;
				}
				if (canvas_.CheckKeyRepeat(524288)) {
					selMenu_ = (selMenu_ + 1 + MENU_END) % MENU_END;
				}

				// ダイアログ処理
				if (dialog_ != null) {
					// value1_ identifies which dialog came back (0 is the quit prompt) and result_
					// 0 is its first option. dialog_ is cleared on every path, so each result is
					// handled once.
					if (dialog_.value1_ == 0 && dialog_.result_ == 0) {
						dialog_ = null;
						return formMan_.RemoveAllForms();
					} else if (dialog_.value1_ == 1 && dialog_.result_ == 0) {
						dialog_ = null;
						Canvas.OpenBrowser(GameDefines.URL_SITE);
					}

					dialog_ = null;
				}

				// Quit prompt with the options はい and いいえ; choosing the first one ends the app
				// through RemoveAllForms on a later Update.
				if (apdat_.IsPushSoftLabel(1)) {
					String opt = "はい\tいいえ";
					dialog_ = SubForm.MakeDialog("ゲームを終了します", opt, 1);
					dialog_.value1_ = 0;
					return formMan_.Push(dialog_);
				} else if (apdat_.IsPushSoftLabel(5)) {
					// The site label is the title's "more apps" entry (MENU_SITE): the lineup list,
					// whose site row opens URL_SITE.
					return Push(new LineupForm());


				} else if (canvas_.CheckKeyPulse(1048576) && GameDefines.ISGONEXT == 0) {
					// 正式ダウンロード準備ができていない時
					if (!Config.TRIAL_VERSION) {
						// Confirm is only accepted while ISGONEXT is 0, meaning no purchase step
						// is in progress. Outside the trial build, START opens the save-slot
						// picker and row 1 opens the ranking form.
						if (selMenu_ == MENU_START) {
							ChangeState(STATE_SAVESLOT);
						} else if (selMenu_ == MENU_RANKING) {
							return Push(new RankForm());
						}
					}
					// 正式ダウンロード準備ができた時
					else {
						if (selMenu_ == MENU_START) {
							// 遊び方(スタート)
							ChangeState(STATE_SAVESLOT);
						} else if (selMenu_ == MENU_RELEASE) {
							String packageName = kairo.unity.ui.IApplication.GetCurrentApp().GetPackageName();
							packageName = packageName.SubstringJ(0, packageName.Length() - 1);	// 最終文字はlite版に自動的に付いてしまうので削除
							Canvas.OpenBrowser("market://details?id=" + packageName);
						}
					}
				}
			} else if (state_ == STATE_SAVESLOT) {
				// Save-slot picker. Two inputs cycle the slot and two cycle the row, each wrapping
				// over 0..1 with the same non-negative modulo used by the menu.
				apdat_.resCom_.seb[30].Frame();

				// 移動
				if (canvas_.CheckKeyRepeat(65536)) {
					selectSave_ = (selectSave_ + 2 - 1) % 2;
				} if (canvas_.CheckKeyRepeat(262144)) {
					selectSave_ = (selectSave_ + 1 + 2) % 2;
				} if (canvas_.CheckKeyRepeat(131072)) {
					selectSaveType_ = (selectSaveType_ + 2 - 1) % 2;
				} if (canvas_.CheckKeyRepeat(524288)) {
					selectSaveType_ = (selectSaveType_ + 1 + 2) % 2;
				}

				// 空スロットから読込はできないので、読込可能な段に誘導
				if (selectSaveType_ == 0 && apdat_.sysSave_.ints[11 + selectSave_] == -1) {
					selectSaveType_ = 1;
				}

				// ダイアログ処理
				if (dialog_ != null) {
					// Result of the slot dialog: 0 continues, 1 starts a new game, and 2 writes -1
					// into the selected entry (ints[11 + slot] for the suspend row, ints[6 + slot]
					// for the save row) and saves, ignoring any save failure. Returning false ends
					// this frame's processing.
					if (dialog_.result_ == 0) {
						// 続きから
						ContinueGame();
					} else if (dialog_.result_ == 1) {
						// 新たに
						NewGame();
					} else if (dialog_.result_ == 2) {
						// 消去
						apdat_.sysSave_.ints[(selectSaveType_ == 0 ? 11 : 6) + selectSave_] = -1;
						try {
							apdat_.SaveSystem();
						} catch (System.Exception e) {
						}
					}

					dialog_ = null;
					return false;
				}

				// 決定
				if (canvas_.CheckKeyPulse(1048576)) {
					// A filled suspend row loads at once. A filled save row opens a SubForm (97 +
					// 47 = 144 for type 1) that carries the slot in value1_. An empty entry starts
					// a new game, and because of the redirect above that can only happen on the
					// save row.
					if (apdat_.sysSave_.ints[(selectSaveType_ == 0 ? 11 : 6) + selectSave_] != -1) {
						// 代入先選択
						if (selectSaveType_ == 0) {
							ContinueGame();
							return true;
						} else {
							// The dialog's answer is read through dialog_.result_ by the branch
							// above on a later Update.
							dialog_ = new SubForm(20, 136, 97 + selectSaveType_ * 47);
							dialog_.value1_ = selectSave_;
							return Push(dialog_);
						}
					} else {
						NewGame();
					}
				} else if (apdat_.IsPushSoftLabel(2)) {
					// Soft label 2 goes back to the menu; ChangeState also restores the menu's
					// soft labels.
					ChangeState(STATE_MENU);
				}
			}
			return true;
		}

		/// <summary>
		/// Checks the entry again before loading. If LoadGame or the form switch throws, save_ is
		/// reset to null and an error dialog is pushed instead of leaving the title screen.
		/// </summary>
		private void ContinueGame()
		{
			if (apdat_.sysSave_.ints[(selectSaveType_ == 0 ? 11 : 6) + selectSave_] != -1) {
				try {
					canvas_.SetSoftLabel(string.Empty, string.Empty, null, null);
					canvas_.UpdateSoftLabel();
					apdat_.LoadGame(selectSave_, selectSaveType_ == 0);
					formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
				} catch (Exception e) {
					apdat_.save_ = null;
					if (Config.PRINT) {
						Log.Info(e);
					}
					formMan_.Push(SubForm.MakeDialog("ロードに失敗しました"));
				}
			} else {
				formMan_.Push(SubForm.MakeDialog("セーブデータがありません"));
			}
		}

		/// <summary>
		/// Fills the whole view with black and shifts the origin so the 240-wide layout is centred
		/// horizontally; a 320-wide view, for example, gets an origin x of 40. Draw resets the
		/// origin at its end.
		/// </summary>
		public void SmartBeginPaint(Graphics g)
		{
			g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
			g.FillRect(0, 0, view_.GetGameWidth(), view_.GetGameHeight());
			g.SetOrigin((view_.GetGameWidth() - 240) / 2, 0);
		}
		public override void Draw(Graphics g)
		{
			surface.GameView gameView = surface.GameView.GetInstance();
			SmartBeginPaint(g);

			//--------{背景}
			kairo.unity.ui.Image resImg;
			// A background at least as tall as the view is bottom-aligned, cropping its top. A
			// shorter one is stretched to the full view height at its original width.
			if (resTitle_.img[0].GetHeight() >= gameView.GetGameHeight()) {
				g.DrawImage(resTitle_.img[0], 0, gameView.GetGameHeight() - resTitle_.img[0].GetHeight());
			} else {
				resImg = resTitle_.img[0];
				g.DrawScaledImage(resImg, 0, 0, resImg.GetWidth(), gameView.GetGameHeight(), 0, 0, resImg.GetWidth(), resImg.GetHeight());
			}

			// sysSave_.ints[10] holds the trophy number plus one, with 0 meaning no trophy. The
			// shine effect only starts after the intro.
			if (apdat_.sysSave_.ints[10] > 0) {
				int trophyY = gameView.GetGameHeight() - 102;
				apdat_.DrawSeb(g, 118, trophyY, apdat_.resCom_.seb[72], apdat_.resCom_.img[114], apdat_.sysSave_.ints[10] - 1);
				if (titleFrame_ >= title_anime[title_anime.Length - 1]) {
					DrawTrophyEffect(g, apdat_.sysSave_.ints[10] - 1, titleFrame_, trophyY);
				}
			}

			int y, x, yy, swing, jh, v;
			//--------{アニメーションによる描画}
			if (titleFrame_ >= title_anime[0]) {
				const int LOGO_ADDH = 60;
				// The base y is height - 432 (480 gives 48). From frame 10 to 52 yy slides from 0
				// to 181. English moves the logo 38 px higher.
				y = gameView.GetGameHeight() - 372 - LOGO_ADDH;
				yy = GameUtil.RateConvert(titleFrame_, title_anime[0], title_anime[1] - 1, 0, 121 + LOGO_ADDH, true);
				if (MyFormBase.En()) {
					y -= 38;
				}

				int k = y;
				// Keeps y at -171 or above, so once yy reaches 181 the logo's top is no higher
				// than y = 10.
				if (k + (121 + LOGO_ADDH) - 10 < 0) {
					y += -(k + (121 + LOGO_ADDH) - 10);
				}

				// The bounce repeats every 44 frames. x rises 0..5 over frames 0-5, falls from 6
				// to 1 over frames 6-11, and stays 0 for the rest of the cycle. v is a fixed-point
				// offset in thousandths, divided by 1000 when drawn. Before the intro ends swing
				// is negative, which leaves x at 0 or below and v at 0.
				swing = (titleFrame_ - title_anime[title_anime.Length - 1]);

				jh = swing % 44;
				x = 0;
				if (jh < 6) {
					x = jh;
				} else if (jh < 12) {
					x = 12 - jh;
				}

				v = 0;
				if (x > 0) {
					int v0 = (int)GameUtil.SetVStop(-6000, 6);
					int accel = (int)GameUtil.SetAStop(-6000, 6);
					v = v0 * x + accel * x * (x + 1) / 2;
				}

				// Japanese draws the logo at its own size. Other languages scale a 1024x512 source
				// down to 220x110 and draw it 30 px higher.
				if (MyFormBase.Jp()) {
					g.DrawImage(resTitle_.img[RESTITLE_IMG_LOGO], 5, y + yy + (v / 1000));
				} else {
					g.DrawScaledImage(resTitle_.img[RESTITLE_IMG_LOGO], 16, y + yy + (v / 1000) - 30, 220, 110, 0, 0, 1024, 512);
				}
				surface.GameView.AddTouch(2, kairo.unity.surface.TouchOption.Create(2));
			}

			int bar_height;
			if (titleFrame_ < title_anime[title_anime.Length - 1]) {
				// White veil whose alpha falls from 255 at frame 0 to 0 at frame 78 (about 128 at
				// frame 39). Returning here keeps walkers and menus hidden during the intro.
				bar_height = GameUtil.RateConvert(titleFrame_, 0, title_anime[title_anime.Length - 1], 0xFF, 0x00, true);
				g.SetColor(Graphics.GetColorOfRGB(0xFF, 0xFF, 0xFF, bar_height));
				g.FillRect(0, 0, gameView.GetGameWidth(), gameView.GetGameHeight());
				return;
			}

			// Walkers are drawn over the background and logo but under the menu windows.
			Draw_titleAnime(g);

			// While ISGONEXT is above 0 and BEGINLOGIN is set, the connection indicator replaces
			// the menu, save-slot window and trial label.
			if (GameDefines.ISGONEXT > 0 && GameDefines.BEGINLOGIN) {
				system.form.ConnectForm.DrawConnect(g);
				return;
			} else {

				// offX is the view height minus 240, used as a vertical offset for the menu
				// window.
				int offX = gameView.GetGameHeight() - 240;

				//--------{メニューウィンドウ}
				if (state_ == STATE_MENU) {
					String[] menu = null;
					// 正式ダウンロード準備ができていない時
					if (!Config.TRIAL_VERSION) {
						menu = new string[2]{ "スタート", "ハイスコア" };
					}
					// 正式ダウンロード準備ができた時
					else {
						menu = new string[2]{ "スタート", "正式版へ" };
					}

					if (state_ == STATE_MENU) {
						// An 88x56 window built from 4x4 corner pieces taken from img[4], edges
						// taken from img[3], and a centre blended at 128.
						const int x0 = 3, width = 88, height = 21;
						int y0 = 178 + offX - 10 - 3 - 1;
						x = x0;
						y = y0 - 4;
						int w = width, h = 56;
						g.DrawImage(resTitle_.img[4], x, y, 0, 0, 4, 4);
						g.DrawImage(resTitle_.img[4], x + w - 4, y, 4, 0, 4, 4);
						g.DrawImage(resTitle_.img[4], x, y + h - 4, 0, 4, 4, 4);
						g.DrawImage(resTitle_.img[4], x + w - 4, y + h - 4, 4, 4, 4, 4);

						g.DrawImage(resTitle_.img[3], x, y + 4, 0, 4, 4, h - 8);
						g.DrawImage(resTitle_.img[3], x + w - 4, y + 4, w - 4, 4, 4, h - 8);

						g.DrawImage(resTitle_.img[3], x + 4, y, 4, 0, w - 8, 4);
						g.DrawImage(resTitle_.img[3], x + 4, y + h - 4, 4, 57, w - 8, 4);

						g.SetRenderMode(RenderModes.BLEND, 128, 128);
						g.DrawImage(resTitle_.img[3], x + 4, y + 4, 4, 4, w - 8, h - 8);
						g.SetRenderMode(RenderModes.NORMAL, 255, 0);

						for (int i = 0; i < menu.Length; ++i) {
							int xx = 18;
							if (i == selMenu_) {
								g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(236, 247, 255));
							} else {
								g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(227, 252, 254));
							}

							if (MyFormBase.Jp()) {
								// Japanese draws at x = 18 with alignment 1; other languages draw
								// centred in the window with alignment 2 and use a 10-pt font for
								// the trial build's second row.
								g.DrawString(menu[i], xx, (y0 + height * i + 8), 1);
							} else {
								if (Config.TRIAL_VERSION && i == 1) {
									PushFontSize(g, 10);
								}
								g.DrawString(menu[i], (x + width / 2), (y0 + height * i + 8), 2);
								if (Config.TRIAL_VERSION && i == 1) {
									BackFontSize(g);
								}
							}
							// 選択中のメニュー
							if (state_ == STATE_MENU && i == selMenu_) {
								apdat_.resCom_.seb[30].Draw(g, xx + 72, y0 + (height * i) + (height / 2) + (4), apdat_.resCom_.img, -1);
							}
							surface.GameView.AddTouch(g, 0, xx - 50, y0 + height * i + 1, 120, height, i);
						}
					}
				}
				if (STAR) {
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 0));
					g.DrawString("☆", 2, 2);
				}
				//--------{セーブスロット}
				if (state_ == STATE_SAVESLOT) {
					// offYY centres the 240-tall save-slot layout vertically.
					int offYY = (gameView.GetGameHeight() - 240) /2;
					apdat_.DrawWindow(g, 198, 146, offYY, LT("セーブスロット <0>/2", (long)(selectSave_ + 1)), -12);

					// カーソル
					if (Active()) {
						// The arrows move outward by frame_ % 20 / 5, which is 0..3 px, then snap
						// back. They are only added while the form is active.
						surface.GameView.AddTouch(g, 1, 34 - frame_ % HOBJ_MAX / 5, 54 + offYY, apdat_.resCom_.seb[28], 3, 16);
						surface.GameView.AddTouch(g, 1, 203 + frame_ % HOBJ_MAX / 5, 54 + offYY, apdat_.resCom_.seb[28], 0, 18);
					}

					yy = offYY + 54 + 20 + 6;

					g.SetColor(60, 100, 200);
					const int y0 = 93;
					int clipY0 = y0 + offYY;
					g.ClipRect(0, clipY0 - 28, 240, 20, true);
					g.PopClip();
					if (selectSaveType_ == 0) {
						g.DrawString("中断データから再開", 120, yy - 11, 2);
					} else {
						g.DrawString("セーブデータを読込", 120, yy - 11, 2);
					}

					int sx, sz, sy;
					sx = 29;
					sz = 181;
					sy = 41;
					yy += 4;
					for (int i = 0; i < 2; ++i)
					{
						apdat_.DrawBox(g, sx, yy - 12, sx + sz, yy - 12 + sy);
						// A filled entry packs the date as year*10000 + week*100 + day.
						int num = apdat_.sysSave_.ints[(i == 0 ? 11 : 6) + selectSave_]; // -1:空き
						// An empty suspend row is dimmed at half alpha and gets no touch area.
						// Update also moves the cursor off it.
						if (num == -1 && i == 0) {
							g.DrawImage(apdat_.resCom_.img[203], sx + 10 + IMG_SL[1][0], yy + 15 + IMG_SL[1][1], IMG_SL[1][2], IMG_SL[1][3], IMG_SL[1][4], IMG_SL[1][5]);
							g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
							g.DrawString("中断データなし", 7 + sx + sz / 2, yy + 15, 2);
							// 空きスロットは選択できない、暗くする
							g.SetRenderMode(RenderModes.BLEND, 128);
							g.SetColor(0, 0, 0);
							g.FillRect(sx, yy, sz, sy);
							g.SetRenderMode();

							if (selectSaveType_ == i && apdat_.IsTopForm(this)) {
								// カーソルの位置
								apdat_.resCom_.seb[30].Draw(g, 7 + sx + sz - 40, yy + 21, apdat_.resCom_.img, -1);
							}
						} else if (num == -1 && i == 1) {
							// The empty save row still takes a full-width touch area with the
							// value 131072 | i, because a new game starts from it.
							if (selectSaveType_ == i) {
								g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(200, 200, 255));
								g.FillRect(7 + sx + sz / 2 - 36 - 5, yy + 15 - 1, 82, 14);
							}

							surface.GameView.AddTouch(g, 3, 0, yy - 5, 240, sy + 10, 131072 | i);

							g.DrawImage(apdat_.resCom_.img[203], sx + 10 + IMG_SL[0][0], yy + 15 + IMG_SL[0][1], IMG_SL[0][2], IMG_SL[0][3], IMG_SL[0][4], IMG_SL[0][5]);
							g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
							g.DrawString("空きスロット", 7 + sx + sz / 2, yy + 15, 2);
							if (selectSaveType_ == i && apdat_.IsTopForm(this)) {
								// カーソルの位置
								apdat_.resCom_.seb[30].Draw(g, 7 + sx + sz - 40, yy + 21, apdat_.resCom_.img, -1);
							}
						} else {
							// 選択中
							if (selectSaveType_ == i) {
								g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(200, 200, 255));
								g.FillRect(7 + sx + 90 - 42 - 5, yy + 7 - 1, 94, 14);
							}

							surface.GameView.AddTouch(g, 3, 0, yy - 5, 240, sy + 10, 131072 | i);

							// The suspend row (i = 0) uses IMG_SL[1] and the save row uses
							// IMG_SL[0].
							g.DrawImage(apdat_.resCom_.img[203], sx + 10 + IMG_SL[1 - i][0], yy + 6 + IMG_SL[1 - i][1], IMG_SL[1 - i][2], IMG_SL[1 - i][3], IMG_SL[1 - i][4], IMG_SL[1 - i][5]);
							g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
							// The name comes from strs[6 + slot] for the suspend row or strs[2 +
							// slot] for the save row; the money comes from strs[8 + slot] or
							// strs[4 + slot], parsed as a long.
							g.DrawString(apdat_.sysSave_.strs[(i == 0 ? 6 : 2) + selectSave_], 7 + sx + 90, yy + 7, 2);

							// For example, num 10305 gives year 1, week 3 and day 5, which are
							// shown plus one as 2, 4 and 6.
							int year = num / 10000;
							int week = (num % 10000) / 100;
							int day = num % 100;

							g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
							g.DrawString(LF("10,,+2"), LT("<0>年<1>月<2>週", StringUtil.FormatString(JString.ValueOf(year + 1), 2, ' ') + "\t" + StringUtil.FormatString(JString.ValueOf(week + 1), 2, ' ', false) + "\t" + JString.ValueOf(day + 1)), 7 + sx + 70 - 72, yy + 24);
							g.DrawString(YEN("円", java.lang.JLong.ParseLong(apdat_.sysSave_.strs[(i == 0 ? 8 : 4) + selectSave_])), sx + sz - 9, yy + 24, 4);
							if (selectSaveType_ == i && apdat_.IsTopForm(this)) {
								// カーソルの位置
								apdat_.resCom_.seb[30].Draw(g, 7 + sx + sz - 36, yy + 12, apdat_.resCom_.img, -1);
							}
						}

						// Rows are sy + 6 = 47 px apart.
						yy += sy + 6;
					}
					yy -= 2;
					g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(125, 158, 116));
					g.DrawString("データを選択してください", 120, yy, 2);
				}
			}

			// Drawn at the top right with alignment 4, outside the state checks, so it appears in
			// both states.
			if (kairo.common.cfg.Config.TRIAL_VERSION) {
				g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(255, 255, 255));
				g.DrawStringBold("Lite Version", 235, 5, kairo.unity.ui.Graphics.GetColorOfRGB(0, 0, 0), 4);
			}

			g.SetOrigin(0, 0);
		}

		public override bool Resume()
		{
			return true;
		}

		/// <summary>
		/// Disposes the title resources; Init loads them again on the next visit.
		/// </summary>
		public override bool Finish()
		{
			base.Finish();

			if (resTitle_ != null) {
				resTitle_.Dispose();
			}
			resTitle_ = null;

			return true;
		}

		/// <summary>
		/// Applies the state's soft labels before switching state_.
		/// </summary>
		private void ChangeState(int state)
		{
			int[] label = softLabels_[state];
			if (label != null) {
				SetSoftLabel(AppData.softLabels_[label[0]], AppData.softLabels_[label[1]], null, null);
			}
			state_ = state;
		}

		// ************************************************************
		//!	タイトルアニメの更新
		// ************************************************************
		public void Update_titleAnime()
		{
			// Only occupied slots advance their frame and run their script.
			for (int i = 0; i < h_obj.Length; i++) {
				if (hObj_data[i][HOBJP_EXIST] == 0) {
					continue;
				}
				h_obj[i].frame = (h_obj[i].frame + 1) % int.MaxValue;
				h_obj[i].Script();
			}
			// Spawns into the first free slot and rolls a new interval. When all 20 slots are in
			// use nothing spawns, and the counter still restarts.
			apeear_cnt++;
			if (apeear_cnt >= APPEAR_TIME) {
				apeear_cnt = 0;
				SetAppearCnt();
				int setno = -1;
				for (int i = 0; i < hObj_data.Length; i++) {
					if (hObj_data[i][HOBJP_EXIST] == 0) {
						setno = i;
						break;
					}
				}
				if (setno != -1) {
					hObj_data[setno][HOBJP_EXIST] = 1;
					hObj_data[setno][HOBJP_GUEST] = TITLE_GUEST[GameUtil.Random(TITLE_GUEST.Length)];
					Init_hobj(h_obj[setno], setno);
				}
			}
		}

		private void SetAppearCnt()
		{
			// Random(100) gives 0..99, which is mapped to 30..100 frames; a roll of 50 gives about
			// 65.
			APPEAR_TIME = GameUtil.RateConvert(GameUtil.Random(100), 0, 99, 30, 100, true);
		}

		/// <summary>
		/// Frees a walker slot so that Update_titleAnime can reuse it. Init_hobj passes each slot's
		/// index to AddCommandTitleHObjAnimeReset.
		/// </summary>
		public void ResetHobjExist(int id)
		{
			hObj_data[id][HOBJP_EXIST] = 0;
		}

		// ************************************************************
		//!	タイトルアニメの初期化
		//!	 * タイトル画面を再度戻って来た時はこの初期化を通ります
		// ************************************************************
		private void Init_titleAnime()
		{
			// Every slot starts free even though each one gets a scripted Human. Walkers only
			// appear through the spawner in Update_titleAnime.
			for (int i = 0; i < hObj_data.Length; i++) {
				for (int j = 0; j < hObj_data[i].Length; j++) {
					hObj_data[i][j] = 0;
				}
			}

			for (int i = 0; i < h_obj.Length; i++) {
				h_obj[i] = new Human();
				Init_hobj(h_obj[i], i);
			}

			// The first spawn comes 10 frames after walkers start updating.
			APPEAR_TIME = 10;
		}

		/// <summary>
		/// Positions are fixed point with 1000 units per pixel. A walker starts at x = -10 or x =
		/// 250 px and walks to the other side with a step of ±1000, facing direction 1 or 2. The
		/// reset command comes last so that the slot is freed once the walk is over.
		/// </summary>
		private void Init_hobj(Human h_obj, int data_id)
		{
			int h = GameUtil.Random(2);
			if (h == 0) {
				h_obj.pos.x_ = -10 * 1000;
			} else {
				h_obj.pos.x_ = 25 * 10 * 1000;
			}
			// The row y is random between 195 and 205 px.
			h_obj.pos.y_ = GameUtil.RateConvert(GameUtil.Random(100), 0, 99, 195 * 1000, 205 * 1000, true);

			h_obj.ClearScript();
			h_obj.AddCommandChangeSeb(0);
			if (h == 0) {
				h_obj.AddCommandChangeDirect(1);
				h_obj.AddCommandMGMoveX(25 * 10 * 1000, 1 * 1000);
			} else {
				h_obj.AddCommandChangeDirect(2);
				h_obj.AddCommandMGMoveX(-10 * 1000, -1 * 1000);
			}
			h_obj.AddCommandTitleHObjAnimeReset(data_id);
		}

		// ************************************************************
		//!	タイトルアニメの描画
		// ************************************************************
		public void Draw_titleAnime(Graphics g)
		{
			// Pairs each slot with its y, then bubble-sorts the pairs by ascending y. Lower
			// walkers are drawn later and so overlap higher ones. Free slots are sorted too and
			// skipped when drawing.
			int i;
			// Zソート準備
			for (i = 0; i < h_obj.Length; i++) {
				zsort_mhobj[i][0] = i;
				zsort_mhobj[i][1] = (int)(h_obj[i].pos.y_);
			}

			// Zソート
			for (int j = 0; j < zsort_mhobj.Length - 1; j++) {
				for (int k = zsort_mhobj.Length - 1; k > j; k--) {
					if (zsort_mhobj[j][1] > zsort_mhobj[k][1]) {
						int tmp = zsort_mhobj[k][1];
						zsort_mhobj[k][1] = zsort_mhobj[j][1];
						zsort_mhobj[j][1] = tmp;

						tmp = zsort_mhobj[k][0];
						zsort_mhobj[k][0] = zsort_mhobj[j][0];
						zsort_mhobj[j][0] = tmp;
					}
				}
			}

			// ★NPC
			int offy = view_.GetGameHeight() - 240;
			// 顧客
			for (i = 0; i < zsort_mhobj.Length; i++) {
				// Fixed-point coordinates are divided by 1000, and view height - 240 is added to y
				// so the crowd sits at the bottom of taller views.
				int id = zsort_mhobj[i][0];
				if (hObj_data[id][HOBJP_EXIST] == 0) {
					continue;
				}
				HumanManager.Draw_human(g, h_obj[id], (int)h_obj[id].pos.x_ / 1000, (int)h_obj[id].pos.y_ / 1000 + offy, hObj_data[id][HOBJP_GUEST], h_obj[id].GetSeb(), h_obj[id].direct, true, null, 0);
			}
		}
		/// <summary>
		/// dialog_ keeps a reference to this form, so the save-slot branch of Update reads its
		/// result_ on a later frame.
		/// </summary>
		private void NewGame()
		{
			dialog_ = new SubForm(88); 
			//ここで1つ目の画面をPUSHしている
			Push(dialog_);	
		}

		/// <summary>
		/// Sweeps a shine strip across the trophy sprite. cells[1] is the image, cells[2..3] the
		/// source origin, cells[4..5] its size and cells[6..7] its draw offset.
		/// </summary>
		public void DrawTrophyEffect(Graphics g, int trophy_id, int subform_frame, int y)
		{
			const int x = 120 - 2;
			// The sweep repeats every 66 frames; the -20 and -2 shift where the cycle starts. d =
			// fm * 4 is the strip's x within the sprite, so frame 100 gives fm 12 and d 48.
			int fm = (subform_frame - 20) % 66;
			int[] cells = null;
			cells = apdat_.resCom_.seb[72].GetSprite(trophy_id, 0);
			int h = cells[5];
			// Each pass is {start width, peak width, draw count, alpha}. The strip eases out to
			// its peak by half the sprite width and back afterwards. The first pass is drawn once
			// at alpha 128; the second is drawn 5 times at 255.
			int[][] dess = new int[][] {
										   new int[] { 1, 4, 1, 128 },
										   new int[] { 1, 2, 5, 0xFF },
									   };
			fm = fm - 2;
			for (int i = 0; i < dess.Length; ++i) {
				int[] des = dess[i];
				// When d equals exactly half the width, both easing branches run and the second
				// one decides s.
				int d = fm * 4;
				int s = 0;
				if (d <= cells[4] / 2) {
					s = Graph.Easing(des[0], des[1], cells[4] / 2, d, 0);
				}
				if (d >= cells[4] / 2) {
					s = Graph.Easing(des[1], des[0], cells[4] / 2, d - cells[4] / 2, 0);
				}
				int dx = x + cells[6] + d - s / 2;
				int dy = y + cells[7];
				int sx = cells[2] + d - s / 2;
				int sy = cells[3];

				int sw = s;
				int sh = h;
				// Clips the strip to the sprite's source rectangle and moves the destination by
				// the same amount, so nothing is drawn when the clipped width drops to 0 or below.
				if (sx < cells[2]) {
					int off_x = cells[2] - sx;
					sx += off_x;
					sw -= off_x;
					dx += off_x;
				}
				if (sx + sw > cells[2] + cells[4]) {
					sw = cells[2] + cells[4] - sx;
				}
				if (sw > 0) {
					g.SetRenderMode(RenderModes.BLEND, des[3], 0xFF);
					for (int k = 0; k < des[2]; ++k) {
						g.DrawImage(apdat_.resCom_.img[cells[1]], dx, dy, sx, sy, sw, sh);
					}
					g.SetRenderMode(RenderModes.NORMAL, 0xFF, 0xFF);
				}
			}
		}

		/// <summary>
		/// Only the high 16 bits of type select the case. 196608 sets the menu row, 131072 sets the
		/// save-slot row type, and anything else goes to the base form.
		/// </summary>
		public override void SetTouchValue(int type, int value)
		{
			type = (int)(type & 0xFFFF0000L);
			switch (type) {
				case 196608:
					selMenu_ = value;
					break;
				case 131072:
					selectSaveType_ = value;
					break;
				default:
					base.SetTouchValue(type, value);
					break;
			}
		}

		/// <summary>
		/// The result comes from LanguageForm; when it returns false, false is passed on.
		/// </summary>
		public override bool OnTouchEvent(kairo.unity.surface.TouchEvent e)
		{
			if (system.form.LanguageForm.OnTouchEvent(e) == false) { return false; }

			return true;
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		// ****************************************
		//!　付费解锁广告
		// ****************************************
		#region RemoveAD
		public bool PayForRemoveAD()
		{
			
			// ISGONEXT steps are: 1 waits for login and a price, then offers the purchase; 2 sends
			// the order; 3 waits for an order id; 4 waits for payment confirmation; 5 removes ads;
			// 0 is idle.
			if(GameDefines.ISGONEXT == 1)
			{
				if(GameDefines.USERLOGINISFINISH)
				{
					// The offer is shown only when the reported price is not the string 0.00 and
					// the removal has not already been paid for.
					if(!"0.00".Equals(Assets.MonkeyScript.MonkeyGameLog.OfflineGamePrice))
					{
						if(!GameDefines.PaySuccess_removeAD)
						{
							Debug.LogWarning("从服务器返回的价格是："+Assets.MonkeyScript.MonkeyGameLog.OfflineGamePrice+"----QX");

							// 点击付费去除广告
							kairo.unity.ui.Dialog dialog = new kairo.unity.ui.Dialog(3, "付费解锁广告");
							dialog.SetText ("只需" + Assets.MonkeyScript.MonkeyGameLog.OfflineGamePrice + "元 ,即可去除广告，畅享美食！");
							dialog.SetButtons(new string[] { "前往购买", "取消"});
							// A return of 4 moves to the order step. 8 or 2 cancels, resetting the
							// flow and b_isClickToPurchase. Any other value leaves the state at 1,
							// so the dialog is shown again on the next Update.
							int ret = dialog.Show();
							if(ret == 4)  //按下确定按钮
							{
								Debug.LogWarning("点击了是按钮");
								GameDefines.ISGONEXT = 2;
								return true;
							}
							else if(ret == 8 || ret == 2) //按下取消按钮
							{
								Debug.LogWarning("点击了否或者取消按钮");
								GameDefines.ISGONEXT = 0;
								main.AppData.b_isClickToPurchase =false;
								return false;
							}

						}
						
					}
					
				}
				return true;
			}
			else if(GameDefines.ISGONEXT == 2)
			{
				// The order is sent once, and the state then moves on so it is not sent again on
				// the next frame.
				NetSender.Instance.RequestPayAddOrder(GameDefines.GoodsId, ThirdPartyPlatform.PayChannelID,ThirdPartyPlatform.ChannelId);
				Debug.LogWarning("向服务器发送了订单信息的包----QX");
				GameDefines.ISGONEXT = 3;
				return true;
			}
			else if(GameDefines.ISGONEXT == 3)
			{
				// On success the order id is written into AppData.BuyGameorderID, which step 4
				// checks.
				if(Singleton<Globals>.Instance.MCYReceiver.IfGetOrderFinish(GameDefines.GoodsId, out main.AppData.BuyGameorderID))	 //是否购买成功了
				{
					
					GameDefines.ISGONEXT = 4;
					Debug.LogWarning("GameDefines.ISGONEXT = "+GameDefines.ISGONEXT);
				}else
				{
					// A failure offers a retry that resends the order but stays in step 3;
					// cancelling resets the flow.
					if(CYReceiver.PayFailed == true)   //购买失败
					{
						Debug.LogWarning("购买失败----QX");
						CYReceiver.PayFailed = false;
						kairo.unity.ui.Dialog dialogFailed = new kairo.unity.ui.Dialog(3, "购买失败");
						dialogFailed.SetText ("购买失败，请重新购买");
						dialogFailed.SetButtons(new string[] { "购买", "取消"});
						int ret = dialogFailed.Show();
						
						if(ret == 4)  //按下确定按钮
						{
							Debug.LogWarning("点击了是按钮");
							NetSender.Instance.RequestPayAddOrder(GameDefines.GoodsId, ThirdPartyPlatform.PayChannelID,ThirdPartyPlatform.ChannelId);
							Debug.LogWarning("再次向服务器发送了订单信息的包----QX");
							return true;
							
						}
						else if(ret == 8 || ret == 2) //按下取消按钮
						{
							GameDefines.ISGONEXT = 0;
							main.AppData.b_isClickToPurchase = false;
							return false;
						}
						
					}
				}
				return true;
			}else if(GameDefines.ISGONEXT == 4)
			{
				// On success this only asks for the paid state on each call and does not change
				// ISGONEXT itself.
				if(Singleton<Globals>.Instance.MCYReceiver.IfPayOrderFinish(main.AppData.BuyGameorderID))
				{

					Debug.LogWarning("IfPayOrderFinish包验证的结果是："+Singleton<Globals>.Instance.MCYReceiver.IfPayOrderFinish(main.AppData.BuyGameorderID).ToString()+"----QX");
					NetSender.Instance.SendGetPayIsBuy();
					Debug.LogWarning("GameDefines.ISGONEXT = "+GameDefines.ISGONEXT+"----QX");
				}else
				{
					//再次发包去服务器获取订单信息
					//如果再次发包后依然没有收到金豆，提示用户

					if(CYReceiver.PayFailed == true)
					{
						// After a failure, SENDPACKAGAIN allows one extra query. IsBuy 0 keeps
						// waiting, and IsBuy 2 shows the retry dialog after clearing PayFailed and
						// IsBuy.
						if(GameDefines.SENDPACKAGAIN == true)
						{
							NetSender.Instance.SendGetPayIsBuy();
							GameDefines.SENDPACKAGAIN = false;
						}

						if(GameDefines.IsBuy == 0)
						{
							return false;
						}

						if(GameDefines.IsBuy == 2)
						{
							CYReceiver.PayFailed = false;
							GameDefines.IsBuy = 0;
							Debug.LogWarning("购买失败----QX");
							kairo.unity.ui.Dialog dialogFailed = new kairo.unity.ui.Dialog(3, "购买失败");
							dialogFailed.SetText ("购买失败，请重新购买");
							dialogFailed.SetButtons(new string[] { "购买", "取消"});
							int ret = dialogFailed.Show();
							
							if(ret == 4)  //按下确定按钮
							{
								Debug.LogWarning("点击了是按钮");
								NetSender.Instance.RequestPayAddOrder(GameDefines.GoodsId, ThirdPartyPlatform.PayChannelID,ThirdPartyPlatform.ChannelId);
								Debug.LogWarning("再次向服务器发送了订单信息的包----QX");
								return true;
								
							}
							else if(ret == 8 || ret == 2) //按下取消按钮
							{
								GameDefines.ISGONEXT = 0;
								main.AppData.b_isClickToPurchase = false;
								return false;
							}
							
						}

					}

				}
				return true;
				
			}else if(GameDefines.ISGONEXT == 5)   //购买成功,关闭广告
			{
				//closeAD
				Debug.LogWarning("GameDefines.ISGONEXT =" + GameDefines.ISGONEXT+"----QX");
				Debug.LogWarning("支付完成---QX");
				Debug.LogWarning("开始关闭广告---QX");
				// Ads are switched off and the flag is saved before the flow resets to 0 and the
				// success message is shown.
				CloseAD_Success();
				Debug.LogWarning("关闭广告成功---QX");
				GameDefines.ISGONEXT = 0;
				main.AppData.b_isClickToPurchase = false;
				kairo.unity.ui.Dialog dialog = new kairo.unity.ui.Dialog(0, "解锁广告成功");
				dialog.SetText("恭喜解锁广告成功！！");
				dialog.Show();
				return true;
			}
			
			return true;
		}

		/// <summary>
		/// Turns off ADMOB_ENABLE and writes 1 to sysSave_.ints[18], then saves the system data so
		/// the removal persists.
		/// </summary>
		public void CloseAD_Success()
		{
			Debug.LogWarning("通知TalkingDataGA调取AndroidADClose()方法----QX");
			TalkingDataGA.AndroidADClose();
			Debug.LogWarning("TalkingDataGA调取AndroidADClose()方法完毕----QX");
			GameDefines.ADMOB_ENABLE = false;
			apdat_.sysSave_.ints[18] = 1;
			apdat_.SaveSystem();
		}
		#endregion


		public void ClickButton()
		{
			// Starts the purchase flow at state 1; a login is triggered first if the user is not
			// yet logged in, and PayForRemoveAD waits for USERLOGINISFINISH and the price.
			GameDefines.GoodsId = "offline_ad_off_case0";
			// GoodsId is set first because steps 2 to 4 send and check that id.
			GameDefines.ISGONEXT = 1;
			CYReceiver.PayFailed = false;
			main.AppData.b_isClickToPurchase = true;
			UnityEngine.Debug.LogWarning("即将拉起游戏登录模块");
			// Logged in already (at start): the price and paid state the login would ask for are asked for now.
			if (GameDefines.USERLOGINISFINISH)
			{
				NetSender.Instance.SendGetPayIsBuy();
			}
			if (GameDefines.sdkHasTellUseMScript && !GameDefines.USERLOGINISFINISH)
			{
				TalkingDataGA.Login();
				UnityEngine.Debug.LogWarning("拉起游戏登录模块完成");
			}
			else
			{
				// When there is no SDK login and the user is not logged in, the platform's own
				// login is started instead.
				if (!ThirdPartyPlatform.useSDKLogin && !GameDefines.USERLOGINISFINISH)
				{
					Debug.LogWarning("QX-----4444444444444444444");
					ThirdPartyPlatform.AtlanticLogin();
					UnityEngine.Debug.LogWarning("即将开始执行和JAVA服务器的通讯---QX");
				}

			}
		}

	}
}
