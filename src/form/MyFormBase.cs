/*
 * Provides the shared base for this program's forms. Init pulls the application, app data, canvas,
 * form manager, game view and pad singletons into fields that the other instance members then rely
 * on, so a subclass must call base.Init before using them. Update and Draw only advance wrapping
 * frame counters, and Finish detaches the view from the touch-effect manager. Static helpers
 * format money and units, translate text and swap font sizes. GetTouchValue and SetTouchValue map
 * type codes onto saved settings in apdat_, Tv packs a value into the low 16 bits of such a code,
 * and DrawWindow2 draws a centred window and returns its edge coordinates.
 */
using System;
using kairo.unity.ui;
using kairo.unity.surface;

using main;

namespace form
{


	//--------------------------------------------------------------------------------
	/// <summary>
	/// 個人用フォームのベースクラス.
	/// </summary>
	//
	public class MyFormBase : kairo.unity.form.FormBase
	{
		//================================================================================
		// 定数
		//================================================================================

		// 汎用ウィンドウ
		internal static readonly int WNDFLAG_LEFT_ARW = 1;
		internal static readonly int WNDFLAG_RIGHT_ARW = 2;
		internal static readonly int WNDFLAG_BOX = 4;

		/// <summary>汎用ウィンドウ : 右辺位置</summary>
		internal static readonly int WNDRET_RIGHT = 1;
		/// <summary>汎用ウィンドウ : 下辺位置</summary>
		internal static readonly int WNDRET_BOTTOM = 2;
		/// <summary>汎用ウィンドウ : 左辺位置</summary>
		internal static readonly int WNDRET_LEFT = 3;
		/// <summary>汎用ウィンドウ : 中身上辺位置</summary>
		internal static readonly int WNDRET_BOX_TOP = 4;
		/// <summary>汎用ウィンドウ : 中身右辺位置</summary>
		internal static readonly int WNDRET_BOX_RIGHT = 5;
		/// <summary>汎用ウィンドウ : 中身下辺位置</summary>
		internal static readonly int WNDRET_BOX_BOTTOM = 6;
		/// <summary>汎用ウィンドウ : 中身左辺位置</summary>
		internal static readonly int WNDRET_BOX_LEFT = 7;
		/// <summary>汎用ウィンドウ : ラストカウンタ</summary>
		internal static readonly int WNDRET_BOX_END = 8;
		/// <summary>汎用ウィンドウ : 上辺位置</summary>
		internal static readonly int WNDRET_TOP = 0;



		//================================================================================
		// 変数
		//================================================================================

		// システムが持っているオブジェクト
		/// <summary>システムオブジェクト.</summary>
		internal kairo.unity.ui.IApplication app_;
		/// <summary>システムデータ.</summary>
		internal AppData apdat_;
		/// <summary>キャンバスオブジェクト.</summary>
		internal Canvas canvas_;
		/// <summary>フォーム管理オブジェクト.</summary>
		internal FormManager formMan_;
		/// <summary>ゲーム画面オブジェクト.</summary>
		internal surface.GameView view_;
		/// <summary>ゲームパッドオブジェクト.</summary>
		internal surface.GamePad pad_;

		// 汎用
		/// <summary>updateの通算呼び出し回数.</summary>
		internal int update_;
		/// <summary>drawの通算呼び出し回数.</summary>
		internal int draw_;
		/// <summary>子フォーム.</summary>
		internal SubForm dialog_;
		/// <summary>子フォームからの戻り値.</summary>
		internal int result_;
		/// <summary>汎用ウィンドウ用フレームカウンタ.</summary>
		internal int arwFrame_;
		/// <summary>汎用ウィンドウ実装テンポラリ.</summary>
		private int[] drawWindow_tmp;


		/// <summary>
		/// MyFormBase コンストラクタ.
		/// </summary>
		/// <param name="id">フォームID</param>
		//
		internal MyFormBase(int id)
			: base(id)
		{
		}



		//================================================================================
		// メソッド(継承)
		//================================================================================

		//----------------------------------------
		// メソッド(CanvasApp, FormManager から呼ばれることを想定したもの)
		//----------------------------------------

		/// <summary>
		/// 初期化処理.
		/// </summary>
		/// <returns>初期化に失敗した場合は false</returns>
		//
		public override bool Init()
		{
			// These fields are filled from global singletons here and nowhere else in this class,
			// so Active, the touch-value methods and DrawWindow2 need Init to have run first.
			app_ = IApplication.GetCurrentApp();
			apdat_ = AppData.GetInstance();
			canvas_ = kairo.unity.ui.Canvas.GetInstance();
			formMan_ = FormManager.GetInstance();
			view_ = surface.SurfaceManager.view_;
			pad_ = surface.SurfaceManager.gpad_;

			// -1 marks that no child-form result has been stored yet; Pop(int) overwrites it.
			result_ = -1;

			canvas_.DecideKeyState();

			// The game view is detached from the touch-effect manager both when a form starts and
			// again in Finish.
			surface.TouchEffectManager.GetInstance().RemoveSurface(view_);

			return true;
		}

		/// <summary>
		/// 更新フレーム処理.
		/// </summary>
		/// <returns>メソッドを抜ける場合は false</returns>
		//
		public override bool Update()
		{
			// Taking the remainder by int.MaxValue wraps the count back to 0 when it reaches
			// int.MaxValue instead of overflowing to a negative value.
			update_ = (update_ + 1) % int.MaxValue;

			return true;
		}

		/// <summary>
		/// 描画フレーム処理.
		/// </summary>
		/// <param name="g">描画対象オブジェクト</param>
		//
		public override void Draw(kairo.unity.ui.Graphics g)
		{
			// Same wrap as update_, counted once per Draw call; a subclass that overrides Draw
			// keeps this count only if it calls base.Draw.
			draw_ = (draw_ + 1) % int.MaxValue;
		}

		/// <summary>
		/// この画面が最前面に移った時に行う処理.
		/// </summary>
		/// <returns>なんでもいいです。</returns>
		//
		public override bool Resume()
		{
			return true;
		}

		/// <summary>
		/// この画面が解放される時に行う処理.
		/// </summary>
		/// <returns>なんでもいいです。</returns>
		//
		public override bool Finish()
		{
			surface.TouchEffectManager.GetInstance().RemoveSurface(view_);

			return true;
		}



		//----------------------------------------
		// メソッド(ユーティリティ)
		//----------------------------------------


		/// <summary>
		/// 指定された値を円単位にして返す
		/// </summary>
		/// <param name="value">値</param>
		/// <returns>換算した値</returns>
		//
		public static string Yen(long value)
		{
			return Yen(value, true);
		}


		/// <summary>
		/// 指定された値を円単位にして返す
		/// </summary>
		/// <param name="value">値</param>
		/// <param name="cs">コンマを追加する</param>
		/// <returns>換算した値</returns>
		//
		public static string Yen(long value, bool cs)
		{
			// Example: Yen(1234567) gives 1,234,567 followed by 円.
			return Unit(value, cs) + "円";
		}


		/// <summary>
		/// 指定された値を万円単位にして返す
		/// </summary>
		/// <param name="value">値</param>
		/// <returns>換算した値</returns>
		//
		public static string Manyen(long value)
		{
			// Defaults to keeping the 万円 suffix; commas are switched on by the three-argument
			// overload.
			return Manyen(value, false);
		}


		/// <summary>
		/// 指定された値を万円単位にして返す
		/// </summary>
		/// <param name="value">値</param>
		/// <param name="omit">数字の後ろの「円」または「万円」を省略する</param>
		/// <returns>換算した値</returns>
		//
		public static string Manyen(long value, bool omit)
		{
			return Manyen(value, omit, true);
		}


		/// <summary>
		/// 指定された値を万円単位にして返す
		/// </summary>
		/// <param name="value">値</param>
		/// <param name="omit">数字の後ろの「円」または「万円」を省略する</param>
		/// <param name="cs">コンマを追加する</param>
		/// <returns>換算した値</returns>
		//
		public static string Manyen(long value, bool omit, bool cs)
		{
			// omit drops only the trailing 円 and keeps 万, so Manyen(250, true) yields 250万.
			if (omit)
				return Unit(value, cs) + "万";
			else
				return Unit(value, cs) + "万円";
		}


		/// <summary>
		/// 指定された値を文字列にして返す
		/// </summary>
		/// <param name="value">値</param>
		/// <param name="cs">コンマを追加する</param>
		/// <returns>換算した値</returns>
		//
		public static string Unit(long value, bool cs)
		{
			// The sign is saved and the digits are built from the absolute value, so the comma
			// grouping never counts the minus sign.
			bool flag = value < 0;
			string text = java.lang.JString.ValueOf(java.lang.JMath.Abs(value));

			if (cs)
			{
				string t2 = text;
				text = string.Empty;

				int i = 0;
				// Walks the digits from the right, prepending each one and putting a comma in
				// front of every third completed digit. Example: -1234567 gives digits 1234567,
				// commas before the 4th and 7th digits from the right, 1,234,567, then -1,234,567.
				for (int n = java.lang.StringEx.Length(t2) - 1; n >= 0; --n)
				{
					if (i > 0 && i % 3 == 0) text = ',' + text;

					text = java.lang.StringEx.CharAt(t2, n) + text;

					++i;
				}
			}

			if (flag) text = "-" + text;

			return text;
		}

		/// <summary>
		/// 数値にカンマを加える
		/// </summary>
		internal static string Comma(long value)
		{
			return Unit(value, true);
		}


		/// <summary>
		/// 指定された文字列を指定された文字数に固定した文字列を返す
		/// </summary>
		/// <param name="str">文字列</param>
		/// <param name="len">指定の文字数</param>
		/// <returns>固定された文字列</returns>
		//
		internal string Format(string str, int len)
		{
			return kairo.unity.util.StringUtil.FormatString(str, len);
		}


		/// <summary>
		/// 指定された文字列を指定された文字数に固定した文字列を返す
		/// </summary>
		/// <param name="str">文字列</param>
		/// <param name="len">指定の文字数</param>
		/// <param name="padding">固定文字</param>
		/// <returns>固定された文字列</returns>
		//
		internal string Format(string str, int len, char padding)
		{
			return kairo.unity.util.StringUtil.FormatString(str, len, padding);
		}


		/// <summary>
		/// 指定された値を指定された文字数に固定した文字列を返す
		/// </summary>
		/// <param name="v">値</param>
		/// <param name="len">指定の文字数</param>
		/// <returns>固定された文字列</returns>
		//
		internal string Format(int v, int len)
		{
			return kairo.unity.util.StringUtil.FormatString(java.lang.JString.ValueOf(v), len);
		}


		/// <summary>
		/// 指定された値を指定された文字数に固定した文字列を返す
		/// </summary>
		/// <param name="v">値</param>
		/// <param name="len">指定の文字数</param>
		/// <param name="padding">固定文字</param>
		/// <returns>固定された文字列</returns>
		//
		internal string Format(int v, int len, char padding)
		{
			return kairo.unity.util.StringUtil.FormatString(java.lang.JString.ValueOf(v), len, padding);
		}


		/// <summary>
		/// 指定された値を指定された文字数に固定した文字列を返す
		/// </summary>
		/// <param name="v">値</param>
		/// <param name="len">指定の文字数</param>
		/// <returns>固定された文字列</returns>
		//
		internal string Format(long v, int len)
		{
			return kairo.unity.util.StringUtil.FormatString(java.lang.JString.ValueOf(v), len);
		}


		/// <summary>
		/// 指定された値を指定された文字数に固定した文字列を返す
		/// </summary>
		/// <param name="v">値</param>
		/// <param name="len">指定の文字数</param>
		/// <param name="padding">固定文字</param>
		/// <returns>固定された文字列</returns>
		//
		internal string Format(long v, int len, char padding)
		{
			return kairo.unity.util.StringUtil.FormatString(java.lang.JString.ValueOf(v), len, padding);
		}


		/// <summary>
		/// 指定された文字列から値を取り出して、指定された値に置換する
		/// </summary>
		/// <param name="text">文字列</param>
		/// <param name="arg">値</param>
		/// <returns>置換された文字列</returns>
		//
		public static string Replace(string text, string arg)
		{
			// Placeholder substitution is left to StringUtil; the LT overloads use this to insert
			// one argument into translated text.
			return kairo.unity.util.StringUtil.Replace(text, arg);
		}


		/// <summary>
		/// 指定された文字列から値を取り出して、指定された値に置換する
		/// </summary>
		/// <param name="text">文字列</param>
		/// <param name="oldStr">置換したい文字列</param>
		/// <param name="newStr">置換後の文字列</param>
		/// <returns>置換された文字列</returns>
		//
		public string Replace(string text, string oldStr, string newStr)
		{
			return kairo.unity.util.StringUtil.Replace(text, oldStr, newStr);
		}


		//----------------------------------------
		// メソッド(汎用パーツ)
		//----------------------------------------

		/// <summary>
		/// アクティブを判定して true/false を返す
		/// </summary>
		/// <returns>アクティブの場合は true。アクティブでない場合は false</returns>
		//
		internal bool Active()
		{
			FormManager formMan = FormManager.GetInstance();

			// A form counts as active only while it is the manager's top form and the application
			// has focus; either one alone is not enough.
			return (this == formMan.GetTopForm() && app_.Focus());
		}



		//----------------------------------------
		// メソッド(子フォーム)
		//----------------------------------------

		/// <summary>
		/// 子画面を起動するメソッド. (引数:メッセージ)
		/// 画面上にメッセージが表示されます.
		/// </summary>
		//
		internal bool Push(string text)
		{
			// Unlike the two overloads below, this one does not store the new dialog in dialog_.
			return Push(SubForm.MakeDialog(text));
		}

		/// <summary>
		/// 子画面を起動するメソッド. (引数:メッセージ, 選択肢)
		/// 画面上にメッセージと選択肢が表示されます.
		/// </summary>
		/// <param name="text"></param>
		/// <param name="cmds"></param>
		//
		internal bool Push(string text, string cmds)
		{
			dialog_ = SubForm.MakeDialog(text, cmds);
			return Push(dialog_);
		}

		/// <summary>
		/// 子画面を起動するメソッド. (引数:メッセージ, 選択肢, 初期選択)
		/// 画面上にメッセージと選択肢が表示され、指定された選択肢にカーソルが置かれます.
		/// </summary>
		/// <param name="text"></param>
		/// <param name="cmds"></param>
		/// <param name="defaultSelect"></param>
		//
		internal bool Push(string text, string cmds, int defaultSelect)
		{
			dialog_ = SubForm.MakeDialog(text, cmds, defaultSelect);

			return Push(dialog_);
		}



		/// <summary>
		/// この画面を終了するメソッド. (引数あり)
		/// </summary>
		/// <param name="result">子画面に立つ選択肢番号</param>
		/// <returns>なんでもいいです。</returns>
		//
		internal bool Pop(int result)
		{
			// The result is stored on this form before the base Pop runs.
			result_ = result;
			return Pop();
		}



		//----------------------------------------
		// メソッド(ビット配置)
		//----------------------------------------

		/// <summary>
		/// 指定されたフラグにビットが立っているか
		/// </summary>
		/// <returns>指定ビットが立っていれば true、立っていなければ false</returns>
		//
		internal bool Check(int flag, int bit)
		{
			// True when any bit of the mask is set: Check(5, 4) is true, Check(5, 2) is false.
			return ((flag & bit) != 0);
		}



		//----------------------------------------
		// メソッド(言語判定)
		//----------------------------------------

		/// <summary>
		/// 現在設定されている言語を日本語か判定する.
		/// </summary>
		/// <returns>日本語と判定した場合は true。</returns>
		//
		internal static bool Jp()
		{
			return kairo.unity.util.Language.Japanese();
		}

		/// <summary>
		/// Counterpart of Jp; PushFontSize and BackFontSize act only when this returns true.
		/// </summary>
		internal static bool En()
		{
			return kairo.unity.util.Language.English();
		}



		//----------------------------------------
		// メソッド(システムの値定義)
		//----------------------------------------

		/// <summary>
		/// システムで定義している特殊なタッチ入力値を取得する
		/// </summary>
		/// <param name="type">定義するタッチ値の入力値</param>
		/// <returns>入力値</returns>
		//
		public override int GetTouchValue(int type, int index)
		{
			// Only the upper 16 bits select the setting, so a code built with Tv that carries a
			// value in its low 16 bits still matches its case. Example: 0x00090003 masks to
			// 0x00090000, the BGM volume case.
			type = (int)(type & 0xFFFF0000L);

			switch (type)
			{
				case 0x00010000:
					return 0;

				case 0x00060000:
					// Codes 0x00060000 to 0x00080000 read slots 11 to 13 of the game save, while
					// the cases below read the system save; SetTouchValue writes the same slots.
					return apdat_.save_.ints[11];
				case 0x00070000:
					return apdat_.save_.ints[12];
				case 0x00080000:
					return apdat_.save_.ints[13];

				// BGM音量
				case 0x00090000:
					return apdat_.sysSave_.ints[3];
				// SE音量
				case 0x000A0000:
					return apdat_.sysSave_.ints[4];

				case 0x000B0000:
					return apdat_.sysSave_.ints[14];
				// 画面の向き
				case 0x000C0000:
					return apdat_.sysSave_.ints[13];

				case 0x00130000:
					return 0;
			}

			// An unknown code throws only when Config.PRINT is set; otherwise it reads as 0.
			if (kairo.common.cfg.Config.PRINT)
				throw new System.ArgumentException("getTouchValue() : not found value type (" + type + ")");

			return 0;
		}



		/// <summary>
		/// システムで定義している特殊なタッチ入力値を設定する
		/// </summary>
		/// <param name="type">定義するタッチ値の入力値</param>
		/// <param name="value">設定する値</param>
		//
		public override void SetTouchValue(int type, int value)
		{
			kairo.unity.ui.SoundPlayer sp = SoundPlayer.GetInstance();

			type = (int)(type & 0xFFFF0000L);

			switch (type)
			{
				// 仮想キー入力
				case 0x00010000:
					// value is a bit position, so value 3 clicks the key mask 8.
					canvas_.KeyClick(1 << value);
					break;

				case 0x00060000:
					apdat_.save_.ints[11] = value;
					break;

				// フィルタ
				case 0x00070000:
					apdat_.save_.ints[12] = value;
					// Only value 1 turns linear filtering on; every form is redrawn so the change
					// shows at once.
					canvas_.SetLinearFilterEnable(value == 1);
					formMan_.DrawAllForms();
					break;

				case 0x00080000:
					apdat_.save_.ints[13] = value;
					break;

				// BGM音量
				case 0x00090000:
					// Returning early when the level is unchanged skips the player calls; for SE
					// it also keeps the sample from being replayed.
					if (apdat_.sysSave_.ints[3] == value)
						break;
					apdat_.sysSave_.ints[3] = value;
					// Volume steps scale by 51 (255 / 5 in integer math), so step 5 gives 255 and
					// step 0 also mutes channel 0.
					sp.SetVolume(0, apdat_.sysSave_.ints[3] * (255 / 5));
					sp.SetMute(0, apdat_.sysSave_.ints[3] == 0);
					sp.ReflectVolumeAndMute();
					break;

				// SE音量
				case 0x000A0000:
					if (apdat_.sysSave_.ints[4] == value)
						break;
					apdat_.sysSave_.ints[4] = value;
					sp.SetVolume(1, apdat_.sysSave_.ints[4] * (255 / 5));
					sp.SetMute(1, apdat_.sysSave_.ints[4] == 0);
					sp.ReflectVolumeAndMute();
					// A sample is played after the change so the new SE level is heard.
					sp.Play(apdat_.resSound_.sound[15]);
					break;

				case 0x000B0000:
					// YEN reads this slot, with value 1, as decimal mode; after it changes, the
					// frmGame_ off values are set to -1 and every form is redrawn.
					apdat_.sysSave_.ints[14] = value;

					apdat_.frmGame_.offYear_ = -1;
					apdat_.frmGame_.offMonth_ = -1;
					apdat_.frmGame_.offHour_ = -1;
					apdat_.frmGame_.offMoney_ = -1;
					apdat_.frmGame_.offSeason_ = -1;

					formMan_.DrawAllForms();
					apdat_.frmGame_.SetAllDraw();
					break;

				// 画面の向き
				case 0x000C0000:
					apdat_.sysSave_.ints[13] = value;
					// -1 is passed straight to SetOrientation; any other value reapplies the
					// orientation the application currently reports.
					if (value == -1)
					{
						app_.SetOrientation(-1);
					}
					else
					{
						app_.SetOrientation(app_.GetOrientation());
					}
					formMan_.DrawAllForms();
					// The surface manager may be null, so the rotation check runs only when one
					// exists.
					if (canvas_.GetSurfaceManager() != null) canvas_.GetSurfaceManager().CheckScreenRotation(true);
					break;

				case 0x00130000:
					break;

				default:
					if (kairo.common.cfg.Config.PRINT)
						throw new System.ArgumentException("setTouchValue() : not found value type (" + type + ")");
					break;
			}
		}


		/// <summary>
		/// タッチイベントを処理します.
		/// </summary>
		/// <param name="e">タッチイベント</param>
		/// <returns>処理された場合は true, 処理されなかった場合は false</returns>
		//
		public virtual bool OnTouchEvent(kairo.unity.surface.TouchEvent e)
		{
			// The default handler claims every event; subclasses override it to act on touches.
			return true;
		}

		//================================================================================
		// メソッド(拡張)
		//================================================================================
		/// <summary>
		/// int 値を FO_INPUT_*** 値として編集する.
		/// </summary>
		/// <param name="type">タッチ入力基本値</param>
		/// <param name="value">入力値</param>
		/// <returns>編集後の値</returns>
		//
		public int Tv(int type, int value)
		{
			// Keeps type's bits and ORs the low 16 bits of value below them; the short cast keeps
			// negatives as two's complement: Tv(0x00090000, 3) is 0x00090003 and Tv(0x00090000,
			// -1) is 0x0009FFFF.
			return type | (((short)value) & 0xFFFF);
		}



		internal int[] DrawWindow(Graphics g, int width, int height, String title, int sideSpace, int topSpace, int bottomSpace, int barArwSpace, int flag)
		{
			// Same as DrawWindow2 with a vertical correction of 0.
			return DrawWindow2(g, width, height, title, sideSpace, topSpace, bottomSpace, barArwSpace, flag, 0);
		}

		/// <summary>
		/// 汎用ウィンドウの描画
		/// </summary>
		/// <param name="g">描画対象オブジェクト</param>
		/// <param name="width">横幅</param>
		/// <param name="height">縦幅</param>
		/// <param name="title">ウィンドウタイトル</param>
		/// <param name="sideSpace">中身の左右の余白</param>
		/// <param name="topSpace">中身の上の余白</param>
		/// <param name="bottomSpace">中身の下の余白</param>
		/// <param name="flag">WNDFLAG_***</param>
		/// <param name="ay">縦方向の補正値</param>
		/// <returns>汎用ウィンドウ定義 [WNDRET_***]</returns>
		//
		internal int[] DrawWindow2(Graphics g, int width, int height, String title, int sideSpace, int topSpace, int bottomSpace, int barArwSpace, int flag, int ay)
		{
			// One array is allocated per form and reused, so each call overwrites the coordinates
			// returned by the previous call; callers must copy them to keep them.
			if (drawWindow_tmp == null) drawWindow_tmp = new int[WNDRET_BOX_END];

			// The frame is drawn 12 pixels above the computed coordinates plus ay; the inner box
			// below gets the same shift.
			apdat_.DrawWindow(g, width, height, 0, title, -12 + ay);

			// arwFrame_ advances only while this form is the top form.
			if (apdat_.IsTopForm(this)) arwFrame_ = (arwFrame_ + 1) % int.MaxValue;

			// Positions are centred on x = 120, and 16 pixels of title bar are taken from the top.
			// Example: width 200 and height 170 give left 20, right 220, top 51 and bottom 205.
			drawWindow_tmp[WNDRET_TOP] = (int)(120 - height / 2 + 16);
			drawWindow_tmp[WNDRET_LEFT] = (int)(120 - width / 2);

			drawWindow_tmp[WNDRET_RIGHT] = (int)(drawWindow_tmp[WNDRET_LEFT] + width);
			drawWindow_tmp[WNDRET_BOTTOM] = (int)(drawWindow_tmp[WNDRET_TOP] + height - 16);

			// Continuing the example with sideSpace 8, topSpace 20 and bottomSpace 10, the inner
			// box spans x 28 to 212 and y 71 to 195.
			drawWindow_tmp[WNDRET_BOX_LEFT] = (int)(drawWindow_tmp[WNDRET_LEFT] + sideSpace);
			drawWindow_tmp[WNDRET_BOX_RIGHT] = (int)(drawWindow_tmp[WNDRET_RIGHT] - sideSpace);

			drawWindow_tmp[WNDRET_BOX_TOP] = (int)(drawWindow_tmp[WNDRET_TOP] + topSpace);
			drawWindow_tmp[WNDRET_BOX_BOTTOM] = (int)(drawWindow_tmp[WNDRET_BOTTOM] - bottomSpace);

			// The inner box is drawn only when WNDFLAG_BOX is set; the returned coordinates are
			// filled either way.
			if (kairo.unity.util.BitUtil.Check(flag, WNDFLAG_BOX))
				apdat_.DrawBox(g, drawWindow_tmp[WNDRET_BOX_LEFT], drawWindow_tmp[WNDRET_BOX_TOP] - 12 + ay, drawWindow_tmp[WNDRET_BOX_RIGHT], drawWindow_tmp[WNDRET_BOX_BOTTOM] - 12 + ay);

			return drawWindow_tmp;
		}


		/// <summary>
		/// 汎用ウィンドウで描画した時のヘッダー部のY座標を取得する
		/// </summary>
		public static int GetBoxHeaderY(int boxTop)
		{
			// Header text sits 16 pixels above the box top, and GetBoxFooterY places footer text 4
			// pixels below the box bottom.
			return boxTop - 16;
		}

		/// <summary>
		/// 汎用ウィンドウで描画した時のフッター部のY座標を取得する
		/// </summary>
		public static int GetBoxFooterY(int boxBottom)
		{
			return boxBottom + 4;
		}

		// 言語設定によりLanguage.translateText()を呼び出す
		public static string LT(string text)
		{
			return kairo.unity.util.Language.TranslateText(text, true);
		}

		// 言語設定によりLanguage.translateText()を呼び出し、第２引数を文字列として置き換える
		public static string LT(string text, string arg)
		{
			// The argument is substituted after translation, so the translated text must still
			// hold the placeholder that Replace looks for.
			return Replace(kairo.unity.util.Language.TranslateText(text, true), arg);
		}

		// 言語設定によりLanguage.translateText()を呼び出し、第２引数を文字列として置き換える
		public static string LT(string text, long arg)
		{
			// The long is turned into plain digits with no comma grouping.
			return Replace(kairo.unity.util.Language.TranslateText(text, true), java.lang.JString.ValueOf(arg));
		}

		// TextFormat.Create()を呼び出す
		public TextFormat LF(string format)
		{
			return TextFormat.Create(format);
		}

		// 金額に単位(通貨記号)を付ける
		public static string YEN(string text, long value)
		{
			return YEN(text, value, true);
		}

		public static string YEN(string text, long value, bool comma)
		{
			// Decimal mode is on when system save slot 14 is 1, the slot written by SetTouchValue
			// code 0x000B0000.
			bool isDecimal = AppData.GetInstance().sysSave_.ints[14] == 1;
			// Languages other than ja-JP and en-US get KG and 币 suffixes here; any text other than
			// 万円, 万, 円 or a backslash falls through to the block below.
			if (kairo.unity.util.Language.GetLanguageCode() != "ja-JP" && kairo.unity.util.Language.GetLanguageCode() != "en-US")
			{
				// 「万円」は「KG」に変換
				if (text.Equals("万円") || text.Equals("万"))
				{
					// Decimal 万 values are shown in tenths: 1234 gives 123.4KG. Otherwise the
					// value is multiplied by 10: 1234 gives 12,340KG.
					if (isDecimal)
					{
						return (comma ? Comma(value / 10) : string.Empty + (value / 10)) + "." + (java.lang.JMath.Abs(value) % 10) + "KG";
					}
					else
					{
						return (comma ? Comma(value * 10) : string.Empty + (value * 10)) + "KG";
					}
				}
				else if (text.Equals("円") || text.Equals("\\"))
				{
					if (isDecimal)
					{
						// Decimal mode divides by 100 and drops the remainder: 1234 gives 12币.
						return (comma ? Comma(value / 100) : string.Empty + (value / 100)) + "币";
					}
					else
					{
						return (comma ? Comma(value) : string.Empty + value) + "币";
					}
				}
			}
			{
				// This block serves ja-JP, en-US and unmatched texts; under Japanese in
				// non-decimal mode the 万 and 円 branches return nothing, so the value falls to the
				// plain number-plus-text form at the end.
				string unit = "K";
				if (text.Equals("万円") || text.Equals("万"))	// 「万円」は「K」単位に変換
				{
					if (isDecimal)
					{
						// Example: 1234 with 万 gives $123.4K in decimal mode, or ¥12,340K in
						// non-decimal mode outside Japanese.
						return "$" + (comma ? Comma(value / 10) : string.Empty + (value / 10)) + "." + (java.lang.JMath.Abs(value) % 10) + unit;
					}
					else if (!Jp())
					{
						return "¥" + (comma ? Comma(value * 10) : string.Empty + (value * 10)) + unit;
					}
				}
				else if (text.Equals("円"))		// 「円」を単位に変換
				{
					if (isDecimal)
					{
						return "$" + (comma ? Comma(value / 100) : string.Empty + (value / 100));
					}
					else if (!Jp())
					{
						return "¥" + (comma ? Comma(value) : string.Empty + value);
					}
				}
				else if (text.Equals("\\"))
				{
					if (isDecimal)
					{
						return "$" + (comma ? Comma(value / 100) : string.Empty + (value / 100));
					}
					else if (!Jp())
					{
						return "¥" + (comma ? Comma(value) : string.Empty + value);
					}
					else
					{
						// Japanese keeps a leading backslash: 1234 gives a backslash followed by
						// 1,234.
						return "\\" + (comma ? Comma(value) : string.Empty + value);
					}
				}
				// Remaining cases append the text unchanged, dividing by 100 in decimal mode: 1234
				// with 万円 under Japanese gives 1,234万円, and 1234 with P in decimal mode gives 12P.
				if (isDecimal)
				{
					return (comma ? Comma(value / 100) : string.Empty + (value / 100)) + text;
				}
				return (comma ? Comma(value) : string.Empty + value) + text;
			}
		}

		// 単位(通貨記号以外)を付ける
		public static string UNI(string text, long value)
		{
			return UNI(text, value, true);
		}

		public static string UNI(string text, long value, bool comma)
		{
			// Japanese appends the text as given; other languages turn any text containing 万 into
			// thousands with a k suffix (25 gives 250k) and otherwise drop the unit.
			if (Jp())
			{
				return java.lang.JString.ValueOf(comma ? Comma(value) : string.Empty + value) + text;
			}
			else if (text.Contains("万"))
			{
				return (comma ? Comma(value * 10) : string.Empty + (value * 10)) + "k";
			}
			else
			{
				return java.lang.JString.ValueOf(comma ? Comma(value) : string.Empty + value);
			}
		}

		/// <summary>説明ウィンドウの強調エフェクトを出している時間 (フレーム).</summary>
		private const int ENEXPLAIN_EF_TIME = 10;

		/// <summary>
		/// 説明ウィンドウ (SubForm.enExplainState_ が UPDATE の間) の強調エフェクトを出す.
		/// 最初のフレームでエフェクトを登録し, ENEXPLAIN_EF_TIME 後に状態を戻す.
		/// </summary>
		internal void DrawEnExplainEf(Graphics g)
		{
			// Runs only while SubForm's shared explain state is UPDATE; the counter is static as
			// well, so the timing is shared by all forms that call this.
			if (SubForm.enExplainState_ != SubForm.ENEXPLAINSTATE_UPDATE)
				return;

			// The effect is added once, at count 0; the count then rises on each call, and after
			// 11 calls (count above ENEXPLAIN_EF_TIME) state and count are reset.
			if (SubForm.enExplainStateCnt_ == 0)
				surface.TouchEffectManager.GetInstance().AddEffect(view_, surface.TouchEffect.ID_ENEXPLAIN, SubForm.ENEXPLAIN_POS[0], SubForm.ENEXPLAIN_POS[1], null);

			SubForm.enExplainStateCnt_++;
			if (SubForm.enExplainStateCnt_ > ENEXPLAIN_EF_TIME)
			{
				SubForm.enExplainState_ = SubForm.ENEXPLAINSTATE_NONE;
				SubForm.enExplainStateCnt_ = 0;
			}
		}

		/// <summary>
		/// A single static slot holds the saved size, so pushes cannot nest: a second PushFontSize
		/// overwrites the size saved by the first.
		/// </summary>
		private static int fontSize_;

		public static void PushFontSize(Graphics g, int size)
		{
			// Sizes change only under English; in other languages both push and back do nothing,
			// so paired calls leave the font as it was.
			if (En())
			{
				Font font = g.GetFont(null);
				fontSize_ = font.GetSize();
				font.SetSize(size, true);
				g.SetFont(font);
			}
		}

		public static void BackFontSize(Graphics g)
		{
			if (En())
			{
				Font font = g.GetFont(null);
				font.SetSize(fontSize_, true);
				g.SetFont(font);
			}
		}


	}
}
