/*
 * Routes SubForm's per-frame drawing and key handling by type_, and handles the touch values of
 * this form. _draw sends a fixed group of types to _draw3 and all others to _draw1_1, which passes
 * what it does not draw to _draw1_2 and then _draw2. Update runs base.Update first, then calls
 * Update3 for the job offer or Update2 otherwise. Update3 handles talk, dialogs, event, news,
 * wait, save, config, manual, clear point, new game and job offer, then falls to Update_menu for
 * AddMenu forms or to Update4. A touch value holds a kind in its high 16 bits and an argument in
 * its low bits, and GetTouchValue/SetTouchValue read and write select_, page_, page2_,
 * scrollValue_ and udArrowCnt through it. A child dialog opened with Push is kept in dialog_, and
 * its result_ is read on a later update.
 */
using System;
using kairo.common.cfg;
using kairo.unity.ui;
using kairo.unity.util;
using kairo.unity.surface;
using data;
using surface;
using game;

namespace form
{
	/// <summary>
	/// The dispatchers (_draw, Update) that route each type_ to its draw and key code, the generic
	/// screens (talk, dialog, menus, event, news, wait, save, new game) and the small helpers the
	/// other pieces call.
	/// </summary>
	public partial class SubForm : MyFormBase
	{
		/// <summary>DrawConfig_jp's window arguments and Draw_storePopularBar's lower box top.</summary>
		public const int BASE_X = 0;
		public const int BASE_Y = 98;

		/// <summary>Touch value kinds (high 16 bits) of this form, beside MyFormBase's 0x10000-0x130000.</summary>
		public const int TP_SELECT = 0x20000;
		/// <summary>
		/// TP_SCROLL maps to scrollValue_ and TP_PAGE to page_ in both GetTouchValue and
		/// SetTouchValue, so a touch with one of these kinds moves the same state the keys move.
		/// </summary>
		public const int TP_SCROLL = 0x40000;
		public const int TP_PAGE = 0xD0000;
		/// <summary>Clerk manager: a cell (100+ kitchen, 200+ hall, 500+ waiting room) and a row.</summary>
		public const int TP_CM_VALUE = 0x100000;
		/// <summary>
		/// Writing TP_CM_PAGE selects a row of the clerk manager's left list and also sets page2_
		/// and select_ to 0, so no cell stays selected after a page change.
		/// </summary>
		public const int TP_CM_PAGE = 0x110000;
		/// <summary>
		/// Maps straight to udArrowCnt, which _draw1_1's skill list reads to choose between plain
		/// touch strips and arrow sprites.
		/// </summary>
		public const int TP_UDARROWCNT = 0x150000;
		/// <summary>China map pages 1-5: the mark shown while save_.ints[118 + page - 1] is 0.</summary>
		public const int TP_CHINAMAP_MARK1 = 0x1E0000;
		/// <summary>
		/// MARK1 to MARK5 are five kinds 0x10000 apart: 0x1E0000, 0x1F0000, 0x200000, 0x210000,
		/// 0x220000. The touch-value code relies on that spacing to turn a kind into a page offset.
		/// </summary>
		public const int TP_CHINAMAP_MARK5 = 0x220000;
		public const int TP_MENUSET_INDEX = 0xE0000;
		public const int TP_MENUSET_STORE = 0x140000;
		public const int TP_FOODCOLLECT_HELP = 0x1A0000;
		public const int TP_CHINAMAP_HELP = 0x1D0000;
		/// <summary>
		/// TP_ON_CONFIG shares select_ with TP_SELECT, so touching a config row moves the same
		/// cursor the up and down keys move.
		/// </summary>
		public const int TP_ON_CONFIG = 0x230000;
		/// <summary>
		/// Setting DEC or INC ignores the value and steps the config row currently under select_
		/// through ChangeConfig.
		/// </summary>
		public const int TPOPT_CONFIG_DEC = 0x240000;
		public const int TPOPT_CONFIG_INC = 0x250000;
		/// <summary>
		/// Setting either kind pushes an explanation SubForm; the touch carries the menu or food id
		/// in its low bits, as built in DrawEnExplainNotes.
		/// </summary>
		public const int TP_ENEXPLAIN_MENU = 0x260000;
		public const int TP_ENEXPLAIN_FOOD = 0x270000;

		/// <summary>Column of CONFIG_VALUE_NAMES[CONFIG_SPEED] locked until the game is cleared ("高速").</summary>
		internal const int CONFIG_SPEED_LIMIT = 0;
		internal const int CONFIG_ORIENTATION_PORTRAIT = 0;
		internal const int CONFIG_ORIENTATION_LANDSCAPE = 1;

		/// <summary>
		/// Each key is a single bit (0x10000, 0x20000, 0x40000, 0x80000, 0x100000), tested through
		/// canvas_'s CheckKeyPulse, CheckKeyRepeat and CheckKeyState.
		/// </summary>
		private const int KEY_LEFT = 65536;
		private const int KEY_UP = 131072;
		private const int KEY_RIGHT = 262144;
		private const int KEY_DOWN = 524288;
		private const int KEY_SELECT = 1048576;

		//----------------------------------------
		// menus
		//----------------------------------------

		/// <summary>Appends a row {MENU_* id, flag} to menus_.</summary>
		private void AddMenu(int id, int flag)
		{
			// menus_ is null before the first call, so the first row starts a one-row array.
			int n = menus_ == null ? 0 : menus_.Length;
			// Each call copies all rows into a new array one row longer. The order of the calls is
			// the order on screen and the index that select_ uses.
			int[][] m = new int[n + 1][];
			if (n > 0)
			{
				System.Array.Copy(menus_, m, n);
			}
			// Row[0] indexes MENU_STR and selects the case in Update_menu. Row[1] non-zero means
			// the row is drawn active and accepts decide; zero shows it greyed and ignores decide.
			m[n] = new int[] { id, flag };
			menus_ = m;
		}

		/// <summary>A form built with AddMenu rows (types 3, 4, 9, 10, 20).</summary>
		public bool IsMenu()
		{
			// Only the presence of menus_ matters, so one AddMenu call is enough. _draw1_2 and
			// Update3 test this only after their type-specific branches.
			return menus_ != null;
		}

		/// <summary>The 3-argument form SubForm.Draw2 uses: the three menus come in one array.</summary>
		public void CollcetOKIder(int appdata, int collcetok, int[] menus)
		{
			// Reads only menus[0] to menus[2], so the array must hold at least three entries.
			CollcetOKIder(appdata, collcetok, menus[0], menus[1], menus[2]);
		}

		//----------------------------------------
		// touch values
		//----------------------------------------

		public int GetTouchValue(int type)
		{
			return GetTouchValue(type, 0);
		}

		public override int GetTouchValue(int type, int index)
		{
			// 0xFFFF0000 is wider than int.MaxValue, so it needs an unchecked cast. The mask keeps
			// only the kind and drops the argument in the low 16 bits.
			int kind = type & unchecked((int)0xFFFF0000);
			if (kind >= TP_CHINAMAP_MARK1 && kind <= TP_CHINAMAP_MARK5)
			{
				// Turns the kind into a page offset. For example, 0x200000 gives (0x200000 -
				// 0x1E0000) >> 16 = 2, which reads save_.ints[120], the flag for page 3.
				return apdat_.save_.ints[118 + ((kind - TP_CHINAMAP_MARK1) >> 16)];
			}
			switch (kind)
			{
				case TP_SELECT:
				case TP_ON_CONFIG:
					return select_;
				case TP_SCROLL:
					return scrollValue_;
				case TP_PAGE:
					return page_;
				case TP_CM_VALUE:
					// Builds a cell value from page2_ and select_. For example, page2_ 2 with
					// select_ 3 gives 203. Any page2_ other than 1 or 2, including 0 and 3, uses
					// the 500 base.
					return (page2_ == 1 ? 100 : page2_ == 2 ? 200 : 500) + select_;
				case TP_CM_PAGE:
					return page_;
				case TP_UDARROWCNT:
					return udArrowCnt;
				case TP_MENUSET_INDEX:
					return data.Menu.menuSet_index;
				case TP_MENUSET_STORE:
					return data.Menu.menuSet_storeIndex;
			}
			// Kinds not handled here, such as MyFormBase's own 0x10000-0x130000 range, are
			// answered by the base class.
			return base.GetTouchValue(type, index);
		}

		public override void SetTouchValue(int type, int value)
		{
			int kind = type & unchecked((int)0xFFFF0000);
			if (kind >= TP_CHINAMAP_MARK1 && kind <= TP_CHINAMAP_MARK5)
			{
				// Ignores value and always stores 1. After a touch, GetTouchValue for the same
				// page reads 1, and the mark that shows while the flag is 0 stops.
				apdat_.save_.ints[118 + ((kind - TP_CHINAMAP_MARK1) >> 16)] = 1;
				return;
			}
			switch (kind)
			{
				case TP_SELECT:
				case TP_ON_CONFIG:
					select_ = value;
					return;
				case TP_SCROLL:
					scrollValue_ = value;
					return;
				case TP_PAGE:
					page_ = value;
					return;
				case TP_CM_VALUE:
					// Reverses the TP_CM_VALUE encoding of GetTouchValue. For example, 203 gives
					// page2_ 2 and select_ 3, and 512 gives page2_ 5 and select_ 12.
					page2_ = value < 200 ? 1 : value < 500 ? 2 : 5;
					select_ = value - (page2_ == 1 ? 100 : page2_ == 2 ? 200 : 500);
					return;
				case TP_CM_PAGE:
					page_ = value;
					page2_ = 0;
					select_ = 0;
					return;
				case TP_UDARROWCNT:
					udArrowCnt = value;
					return;
				case TP_MENUSET_INDEX:
					data.Menu.menuSet_index = value;
					return;
				case TP_MENUSET_STORE:
					data.Menu.menuSet_storeIndex = value;
					return;
				case TPOPT_CONFIG_DEC:
					ChangeConfig(-1);
					return;
				case TPOPT_CONFIG_INC:
					ChangeConfig(1);
					return;
				case TP_ENEXPLAIN_MENU:
				case TP_ENEXPLAIN_FOOD:
					// The explanation form gets TYPE_MENU_EXPLAIN or TYPE_FOOD_EXPLAIN by kind,
					// with value as its second argument.
					SubForm f = new SubForm((type & unchecked((int)0xFFFF0000)) == TP_ENEXPLAIN_MENU ? TYPE_MENU_EXPLAIN : TYPE_FOOD_EXPLAIN, value);
					// The explanation state and its counter are reset before the push, so each
					// opening starts from ENEXPLAINSTATE_UPDATE at count 0.
					enExplainState_ = ENEXPLAINSTATE_UPDATE;
					enExplainStateCnt_ = 0;
					Push(f);
					return;
				case TP_FOODCOLLECT_HELP:
					Push(new SubForm(TYPE_EXPLAIN));
					return;
				case TP_CHINAMAP_HELP:
					Push(new SubForm(TYPE_EXPLAIN2));
					return;
			}
			// Kinds not handled here are passed to MyFormBase unchanged.
			base.SetTouchValue(type, value);
		}

		//----------------------------------------
		// small drawing helpers
		//----------------------------------------

		/// <summary>Draws rank stars from x, step px apart.</summary>
		public void Draw_star(Graphics g, int x, int y, int rank, int step)
		{
			g.SetColor(Graphics.GetColorOfRGB(255, 187, 0));
			// Draws one star per rank, so a rank of 0 or less draws nothing. For example, rank 3
			// with step 6 from x 189 puts stars at 189, 195 and 201.
			for (int i = 0; i < rank; i++)
			{
				g.DrawString("★", x + i * step, y);
			}
		}

		/// <summary>Draws a heart mark (population colour when pop, popularity colour otherwise)
		/// followed by n as the level.</summary>
		public static void Draw_heart(Graphics g, int x, int y, int n, bool pop)
		{
			g.SetColor(pop ? Graphics.GetColorOfRGB(170, 239, 170) : Graphics.GetColorOfRGB(255, 154, 255));
			g.DrawString("♥", x, y - 2);
			// The number is drawn only for levels above 2, so levels 1 and 2 show the mark alone.
			if (n > 2)
			{
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("" + n, x + 8, y - 2);
			}
		}

		public static void Draw_heart(Graphics g, int x, int y, int n)
		{
			Draw_heart(g, x, y, n, false);
		}

		/// <summary>The bottom button of a window; with touch it answers like the select key.</summary>
		public void Draw_btmMsg(Graphics g, string text, int y, bool active, bool touch)
		{
			// The bar is the text width plus 16 px of padding, centred on x 120, the middle of the
			// 240 px screen.
			int w = g.GetFont().StringWidth(text) + 16;
			g.SetColor(active ? SC_WINDOW_SELECT : SC_WINDOW_GRAY);
			g.FillRect(120 - w / 2, y, w, 16);
			g.SetColor(SC_WINDOW_TITLE);
			g.DrawString(text, 120, y + 2, Graphics.HCENTER);
			if (touch)
			{
				// The touch area extends 10 px past each side and 8 px above the bar, is 32 px
				// tall, and sends ID_KEYCLICK with value 0.
				GameView.AddTouch(g, GameView.ID_KEYCLICK, 120 - w / 2 - 10, y - 8, w + 20, 32, 0);
			}
		}

		/// <summary>Draws the furniture set's name and its floor size at x, y.</summary>
		public void Draw_furnitureSet(Graphics g, int x, int y, FurnitureSet set, SetMath setMath)
		{
			g.SetColor(SC_WINDOW_BLACK);
			g.DrawString(set.name_, x, y);
			// The size line is drawn only when setMath is non-null; setMath is not read otherwise.
			if (setMath != null)
			{
				g.DrawString("x" + set.setSize_, x, y + 14);
			}
		}

		/// <summary>A note button opening the English explanation of a menu or a food, when it has one.</summary>
		public void DrawEnExplainNotes(Graphics g, data.Menu menu, Food food)
		{
			// A menu takes precedence over a food. With both null, text is null and nothing is
			// drawn.
			string text = menu != null ? menu.en_explain_ : (food != null ? food.en_explain_ : null);
			// With no English text there is no "?" mark and no touch area, so the explanation
			// cannot be opened.
			if (text == null || text.Length == 0)
			{
				return;
			}
			int x = ENEXPLAIN_POS[0] + ENEXPLAIN_POS[2] - 20;
			int y = ENEXPLAIN_POS[1] - 20;
			g.SetColor(SC_WINDOW_BLUE);
			g.DrawString("?", x, y);
			// The id is ORed into the low bits under the kind. An id must stay below 0x10000, or
			// it would change the kind that SetTouchValue reads after masking.
			int value = menu != null ? (TP_ENEXPLAIN_MENU | menu.id_) : (TP_ENEXPLAIN_FOOD | food.id_);
			GameView.AddTouch(g, GameView.ID_KEYCLICK, x - 6, y - 6, 24, 24, value);
		}

		public void SetFontSize(Graphics g, int size)
		{
			// Same as PushFontSize, so each call needs a matching BackFontSize, as in _draw1_1's
			// popup labels.
			PushFontSize(g, size);
		}

		//----------------------------------------
		// draw dispatch
		//----------------------------------------

		private void _draw(Graphics g)
		{
			// err_method names the current phase, so an error reported later can tell draw from
			// update.
			err_method = "draw()";
			// The modulo wraps the counter to 0 before it reaches int.MaxValue, so the increment
			// never overflows.
			loopCounter_ = (loopCounter_ + 1) % int.MaxValue;
			switch (type_)
			{
				case TYPE_CONFIG:
					DrawConfig_jp(g);
					return;
				case TYPE_CLEARPOINT:
					Draw_clearPoint(g);
					return;
				case TYPE_AREA_INFO:
				case TYPE_AREA_INFO_FROM_M:
					p_data.Area_draw(g, this);
					return;
				case TYPE_CLERK_ALL:
				case TYPE_RECIPE_DICTIONARY:
				case TYPE_STORE_REPORT:
				case TYPE_STORE_INFO_TOP:
				case TYPE_GUEST_STOREEVA:
				case TYPE_STORE_POPULAR:
				case TYPE_NEWGAME:
				case TYPE_MENUPROVIDE_MAIN:
				case TYPE_MENU_EXPLAIN:
				case TYPE_FOOD_EXPLAIN:
				case TYPE_FOOD_COLLECT:
				case TYPE_MENU_OK:
				case TYPE_GIVE:
				case TYPE_CHINAMAP:
				case TYPE_EXPLAIN:
				case TYPE_EXPLAIN2:
					_draw3(g);
					return;
			}
			// _draw1_1 draws the clerk manager, job select, skill select and menu info screens,
			// and passes every other type to _draw1_2.
			_draw1_1(g);
		}

		/// <summary>The generic screens; everything else goes on to _draw2.</summary>
		private void _draw1_2(Graphics g)
		{
			if (type_ == TYPE_TALK)
			{
				g.SetColor(SC_WINDOW_WHITE);
				// The talk box spans x 22-218 and y 160-232. Text is laid out 12 px in and 6 px
				// down.
				g.FillRect(22, 160, 196, 72);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawRect(22, 160, 196, 72);
				if (textLay_ != null)
				{
					textLay_.Draw(g, 34, 166);
				}
				// The whole 240x240 screen is one key-click touch, so a tap anywhere acts like the
				// select key that Update_talk waits for.
				GameView.AddTouch(g, GameView.ID_KEYCLICK, 0, 0, 240, 240, 0);
			}
			else if (type_ == TYPE_DIALOG || type_ == TYPE_NO_MYMENU || type_ == TYPE_DIALOG_SYSTEM || type_ == TYPE_SAVE)
			{
				// The save form shares the dialog window and text, but its buttons are never
				// drawn, because saving needs no choice.
				string[] buttons = GetButtons();
				apdat_.DrawWindow(g, 210, 120, 0, string.Empty);
				DrawTextBlock(g, text_, 30, 80, 180, 60);
				if (type_ != TYPE_SAVE)
				{
					DrawChoices(g, buttons, 150, true);
				}
			}
			else if (type_ == TYPE_EVENT)
			{
				// The window grows 20 px per choice, and the list is centred on y 120. For
				// example, 3 choices give a window 100 px tall with rows at y 90, 110 and 130.
				apdat_.DrawWindow(g, 210, 40 + eventTexts_.Length * 20, 0, string.Empty);
				DrawChoices(g, eventTexts_, 120 - eventTexts_.Length * 10, false);
			}
			else if (type_ == TYPE_NEWS)
			{
				apdat_.DrawWindow(g, 200, 170, 0, name_);
				// The clip shows one 108 px page. Drawing the text 108 px higher per page_ brings
				// the next block into the window, so page 2 starts drawing at y -166.
				g.ClipRect(40, 50, 160, 108, true);
				textLay_.Draw(g, 40, 50 - page_ * 108);
				g.PopClip();
				g.SetColor(SC_WINDOW_BLACK);
				// Max(pagesNum_, 1) keeps the counter at "1/1" when pagesNum_ is 0.
				g.DrawString((page_ + 1) + "/" + System.Math.Max(pagesNum_, 1), 120, 164, Graphics.HCENTER);
				GameView.AddTouch(g, GameView.ID_KEYCLICK, 0, 0, 240, 240, 0);
			}
			else if (type_ == TYPE_WAIT)
			{
				// 何も描かない
			}
			else if (IsMenu())
			{
				// An x_ or y_ of 0 means the default. The rows are centred on x 120, and on y 120
				// as a block: 4 rows start at y 80.
				int x = x_ != 0 ? x_ : 120;
				int y = y_ != 0 ? y_ : 120 - menus_.Length * 10;
				string[] names = new string[menus_.Length];
				for (int i = 0; i < menus_.Length; i++)
				{
					names[i] = MENU_STR[menus_[i][0]];
				}
				apdat_.DrawWindow(g, 120, 24 + menus_.Length * 20, 0, string.Empty);
				for (int i = 0; i < names.Length; i++)
				{
					// Row[1] decides whether the command is drawn active, and select_ decides the
					// highlight.
					DrawCommand(g, LT(names[i]), x, y + i * 20, Graphics.HCENTER, menus_[i][1] != 0, select_ == i);
					// The main menu registers ID_MAINMENU and other menus ID_SUBMENU. Each row's
					// value is TP_SELECT | row index, which sets select_.
					GameView.AddTouch(g, type_ == TYPE_MAIN_MENU ? GameView.ID_MAINMENU : GameView.ID_SUBMENU, x - 50, y + i * 20 - 2, 100, 18, TP_SELECT | i);
				}
			}
			else if (type_ == TYPE_MANUAL)
			{
				apdat_.DrawWindow(g, 210, 200, 0, "遊び方");
				p_data.Draw_manual(g);
				textLay_.Draw(g, 20, 40);
				// The two corner areas send KEYID_LEFT and KEYID_RIGHT, which Update3 uses to turn
				// manual pages.
				GameView.AddTouch(g, GameView.ID_DLGPAGE, 10, 200, 30, 30, GameView.KEYID_LEFT);
				GameView.AddTouch(g, GameView.ID_DLGPAGE, 200, 200, 30, 30, GameView.KEYID_RIGHT);
			}
			else
			{
				_draw2(g);
			}
		}

		/// <summary>Types without a draw piece of their own: their window and the back key.</summary>
		private void _draw2_1(Graphics g)
		{
			// DrawPlain runs first. The applicant pager is drawn only when DrawPlain returns false
			// and the job offer has at least one applicant in ary2.
			if (!DrawPlain(g) && type_ == TYPE_CLERK_JOBOFFER && ary2 != null && ary2.Size() > 0)
			{
				// select_ modulo the count keeps the index inside ary2 even when select_ went past
				// the end.
				ClerkData cd = (ClerkData)ary2.ElementAt(select_ % ary2.Size());
				apdat_.DrawWindow(g, 210, 120, 0, LT("採用"));
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(cd.name_, 120, 80, Graphics.HCENTER);
				g.DrawString((select_ + 1) + "/" + ary2.Size(), 120, 100, Graphics.HCENTER);
				GameView.AddTouch(g, GameView.ID_DLGPAGE, 20, 90, 30, 30, GameView.KEYID_LEFT);
				GameView.AddTouch(g, GameView.ID_DLGPAGE, 190, 90, 30, 30, GameView.KEYID_RIGHT);
				Draw_btmMsg(g, "決定", 140, true, true);
			}
			// Added for every type that reaches here, whether or not anything above was drawn.
			GameView.AddTouch(2, TouchOption.Create(2));
		}

		private string[] GetButtons()
		{
			// A dialog created without buttons gets a single default button. With one button the
			// back key cannot close it, because Update3 requires more than one.
			if (selectButtons_ == null)
			{
				selectButtons_ = new string[] { "了解" };
			}
			return selectButtons_;
		}

		private void DrawTextBlock(Graphics g, string text, int x, int y, int w, int h)
		{
			// A null text draws nothing and leaves textLay_ untouched.
			if (text == null)
			{
				return;
			}
			// Lays out only on the first call. Later calls draw the existing layout and ignore
			// text, w and h, so changing text_ afterwards shows nothing new while textLay_ exists.
			if (textLay_ == null)
			{
				textLay_ = new TextLayout(false, true);
				textLay_.SetSize((float)w, (float)h);
				textLay_.SetColor(SC_WINDOW_BLACK);
				textLay_.SetLineSpace(4);
				textLay_.SetText(text);
				textLay_.Flush();
			}
			textLay_.Draw(g, x, y);
		}

		/// <summary>One row per choice, or side by side when across; each row is a touch that selects it.</summary>
		private void DrawChoices(Graphics g, string[] items, int y, bool across)
		{
			for (int i = 0; i < items.Length; i++)
			{
				// In a row, the buttons are 80 px apart and centred on 120. Two buttons sit at x
				// 80 and 160; three sit at 40, 120 and 200.
				int x = across ? 120 + (i * 2 + 1 - items.Length) * 40 : 120;
				int yy = across ? y : y + i * 20;
				DrawCommand(g, items[i], x, yy, Graphics.HCENTER, true, select_ == i);
				// Each choice gets an 80x18 touch area sending TP_SELECT | index, the same index
				// that select_ and PopResult use.
				GameView.AddTouch(g, GameView.ID_DLGSEL, x - 40, yy - 2, 80, 18, TP_SELECT | i);
			}
		}

		//----------------------------------------
		// update dispatch
		//----------------------------------------

		public override bool Update()
		{
			err_method = "update()";
			// The base update runs before the type logic on every frame.
			base.Update();
			try
			{
				// Update2 hands every type but the job offer on to Update3.
				if (type_ == TYPE_CLERK_JOBOFFER)
				{
					return Update3();
				}
				return Update2();
			}
			catch (Exception e)
			{
				// The error is logged only in DEBUG_CMD builds and is always rethrown, so callers
				// still see the failure.
				if (Config.DEBUG_CMD)
				{
					Log.Info("■SubForm.java update()でエラー発生 type_ = " + type_ + ", toString() = " + ToString(), e);
				}
				throw;
			}
		}

		private bool IsDecide()
		{
			// In DEBUG_CMD builds, holding the key bits of TYPE_GET_GUEST also counts as a decide.
			return canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST));
		}

		private bool IsBack()
		{
			// Soft label 2 is the back key for every screen in this file.
			return apdat_.IsPushSoftLabel(2);
		}

		/// <summary>Closes this form with an answer that both SubForm.result_ and MyFormBase.result_ carry.</summary>
		private bool PopResult(int result)
		{
			// result_ is set before Pop, so the form that reads this one's result_ afterwards sees
			// the answer.
			result_ = result;
			return Pop(result);
		}

		private int MoveCursor(int count, int prevKey, int nextKey)
		{
			// With nothing to move over, select_ stays as it is and 0 is returned.
			if (count <= 0)
			{
				return 0;
			}
			if (canvas_.CheckKeyRepeat(prevKey))
			{
				// Adding count before the modulo keeps the result non-negative. With count 3 and
				// select_ 0, the previous key gives 2. Pressing both keys in one frame leaves
				// select_ unchanged.
				select_ = (select_ - 1 + count) % count;
			}
			if (canvas_.CheckKeyRepeat(nextKey))
			{
				select_ = (select_ + 1) % count;
			}
			return select_;
		}

		/// <summary>Key handling of the types Update2 does not take.</summary>
		private bool Update3()
		{
			// frame_ counts updates of this form; TYPE_SAVE depends on its exact value.
			frame_++;
			// While wait_ is above 0, every type except TYPE_WAIT ignores input for that update.
			// TYPE_WAIT goes on so it can pop when the count runs out.
			if (wait_ > 0)
			{
				wait_--;
				if (type_ != TYPE_WAIT)
				{
					return true;
				}
			}
			switch (type_)
			{
				case TYPE_TALK:
					return Update_talk();
				case TYPE_DIALOG:
				case TYPE_NO_MYMENU:
				case TYPE_DIALOG_SYSTEM:
				{
					string[] buttons = GetButtons();
					// The cursor is moved on both axes, so the buttons work whether they are laid
					// out across or down.
					MoveCursor(buttons.Length, KEY_LEFT, KEY_RIGHT);
					MoveCursor(buttons.Length, KEY_UP, KEY_DOWN);
					if (IsDecide())
					{
						return PopResult(select_);
					}
					// Back answers the last button, but only when there is more than one.
					if (IsBack() && buttons.Length > 1)
					{
						return PopResult(buttons.Length - 1);
					}
					return true;
				}
				case TYPE_EVENT:
					MoveCursor(eventIds_.Length, KEY_UP, KEY_DOWN);
					if (IsDecide())
					{
						// The id is read before the pop, and the event runs after it with
						// talkArg_. eventIds_ and eventTexts_ must be the same length and in the
						// same order.
						int id = eventIds_[select_];
						PopResult(select_);
						apdat_.ExecEvent(id, talkArg_, null);
					}
					return true;
				case TYPE_NEWS:
					if (canvas_.CheckKeyRepeat(KEY_LEFT) && page_ > 0)
					{
						page_--;
					}
					if (canvas_.CheckKeyRepeat(KEY_RIGHT) && page_ < pagesNum_ - 1)
					{
						page_++;
					}
					// Decide moves to the next page, and closes the form with 0 only on the last
					// page.
					if (IsDecide())
					{
						if (page_ < pagesNum_ - 1)
						{
							page_++;
						}
						else
						{
							return PopResult(0);
						}
					}
					return true;
				case TYPE_WAIT:
					if (wait_ <= 0)
					{
						return PopResult(0);
					}
					return true;
				case TYPE_SAVE:
					// The save runs once, when frame_ equals 2, so the save window has at least
					// one earlier update on screen before the save starts.
					if (frame_ == 2)
					{
						try
						{
							apdat_.SaveGame(false);
						}
						catch (Exception e)
						{
							if (Config.PRINT)
							{
								Log.Info(e);
							}
							// On failure the form closes without a result and an error dialog is
							// pushed in its place.
							Pop();
							return formMan_.Push(MakeDialog("セーブに失敗しました"));
						}
						return PopResult(0);
					}
					return true;
				case TYPE_CONFIG:
					MoveCursor(CONFIG_NAMES.Length, KEY_UP, KEY_DOWN);
					if (canvas_.CheckKeyRepeat(KEY_LEFT))
					{
						ChangeConfig(-1);
					}
					if (canvas_.CheckKeyRepeat(KEY_RIGHT))
					{
						ChangeConfig(1);
					}
					// Back and decide both save the system data before closing, so config changes
					// are kept either way.
					if (IsBack() || IsDecide())
					{
						apdat_.SaveSystem();
						return PopResult(0);
					}
					return true;
				case TYPE_MANUAL:
					// The manual's own state advances every update, whether or not a key was
					// pressed.
					p_data.Updat_manual();
					if (canvas_.CheckKeyRepeat(KEY_LEFT) || canvas_.CheckKeyRepeat(KEY_RIGHT))
					{
						int n = apdat_.manualTexts_.Length;
						// Pages wrap in both directions. With 5 texts on page 0, left adds 4 and
						// gives page 4. When left and right fire together, left wins.
						page_ = (page_ + (canvas_.CheckKeyRepeat(KEY_LEFT) ? n - 1 : 1)) % n;
						// The new page is laid out and flushed at once, so it shows fully with no
						// typing effect.
						textLay_.SetText(apdat_.manualTexts_[page_]);
						textLay_.Flush();
					}
					if (IsBack() || IsDecide())
					{
						return PopResult(0);
					}
					return true;
				case TYPE_CLEARPOINT:
					Update_clearPoint();
					return true;
				case TYPE_NEWGAME:
					return Update_newGame();
				case TYPE_CLERK_JOBOFFER:
					return Update_jobOffer();
			}
			// Types with no case above reach AddMenu handling, and Update4 takes any type that is
			// not a menu.
			if (IsMenu())
			{
				return Update_menu();
			}
			return Update4();
		}

		private bool Update_talk()
		{
			// Advances the text layout's display every update, whether or not a key was pressed.
			textLay_.Frame();
			if (!IsDecide())
			{
				return true;
			}
			// The first decide on an unfinished message completes it with Flush. Only a decide on
			// finished text moves on.
			if (!textLay_.IsEnd())
			{
				textLay_.Flush();
				return true;
			}
			if (textIdx_ + 1 < textAry_.Length)
			{
				textIdx_++;
				// The next string is set without Flush, so it appears gradually through Frame.
				textLay_.SetText(textAry_[textIdx_]);
				return true;
			}
			// The form closes first, and only then is the follow-up talk pushed on apdat_, so the
			// new talk replaces this one.
			PopResult(0);
			// A message with a follow-up id opens it with the same argument.
			if (nextIndex_ >= 0)
			{
				apdat_.Push(MakeTalkForm(nextIndex_, talkArg_));
			}
			return true;
		}

		private bool Update_menu()
		{
			// A non-null dialog_ is the quit question pushed below. It is read on the first update
			// after it was pushed and then cleared.
			if (dialog_ != null)
			{
				// Only the quit question is asked from a menu.
				bool yes = dialog_.result_ == 0;
				dialog_ = null;
				if (yes)
				{
					// Result 0, the first button, leaves for the title form. Any other answer
					// falls through to normal menu handling in the same update.
					return formMan_.ChangeCurrentForm(apdat_.frmTitle_, false);
				}
			}
			MoveCursor(menus_.Length, KEY_UP, KEY_DOWN);
			// On the main menu, soft label 3 opens the save form directly, whichever row is
			// selected.
			if (type_ == TYPE_MAIN_MENU && apdat_.IsPushSoftLabel(3))
			{
				return Push(new SubForm(TYPE_SAVE));
			}
			if (type_ == TYPE_SYSTEM_MENU && apdat_.IsPushSoftLabel(5))
			{
				Canvas.OpenBrowser(GameDefines.URL_SITE);
				return true;
			}
			if (IsBack())
			{
				return PopResult(-1);
			}
			// A decide on a row whose flag is 0 is ignored.
			if (!IsDecide() || menus_[select_][1] == 0)
			{
				return true;
			}
			switch (menus_[select_][0])
			{
				case MENU_MENU: return Push(new SubForm(TYPE_MENU_MENU));
				case MENU_LEADER: return Push(new SubForm(TYPE_LEADER_STUDY));
				case MENU_PUMPKIN: return Push(new SubForm(TYPE_PUMPKIN));
				case MENU_CLERKMANAGER: return Push(new SubForm(TYPE_CLERK_MANAGER));
				case MENU_INFO: return Push(new SubForm(TYPE_INFO_MENU));
				case MENU_SYSTEM: return Push(new SubForm(TYPE_SYSTEM_MENU));
				case MENU_MENUDVELOP: return Push(new SubForm(TYPE_MENU_DEVELOP));
				case MENU_MENUSET: return Push(new SubForm(TYPE_MENU_SET));
				case MENU_STOREINFO: return Push(new SubForm(TYPE_STORE_INFO_TOP));
				case MENU_AREA: return Push(new SubForm(TYPE_AREA_INFO_FROM_M));
				case MENU_DICTONARY: return Push(new SubForm(TYPE_RECIPE_DICTIONARY));
				case MENU_TARGET: return Push(new SubForm(TYPE_GUEST_INFOALL));
				case MENU_CLEARK_ALLINFO: return Push(new SubForm(TYPE_CLERK_ALL));
				case MENU_SAVE: return Push(new SubForm(TYPE_SAVE));
				case MENU_CONFIG: return Push(new SubForm(TYPE_CONFIG));
				case MENU_TUTORIAL: return Push(new SubForm(TYPE_MANUAL));
				case MENU_RANKING: return Push(new RankForm());
				case MENU_EXIT:
					// The dialog is also kept in dialog_ so that the answer is checked at the top
					// of this method.
					dialog_ = MakeDialog("ゲームを終了します", BUTTONSTR_HAI_IIE, 1);
					return Push(dialog_);
				case MENU_FOODSEARCH: return Push(new SubForm(TYPE_FOODSEARCH_PLACE));
				case MENU_COLLECT: return Push(new SubForm(TYPE_FOOD_COLLECT));
				case MENU_CHINAMAP: return Push(new SubForm(TYPE_CHINAMAP));
				case MENU_CONTINUE:
				case MENU_NEWGAME:
				case MENU_DELETE:
					// The save menu answers the title: 0 continue, 1 new, 2 delete.
					return PopResult(menus_[select_][0] - MENU_CONTINUE);
				case MENU_TITLE:
					return formMan_.ChangeCurrentForm(apdat_.frmTitle_, false);
			}
			return true;
		}

		/// <summary>Rows: 0 store name (the keyboard), 1 first menu (left/right), 2 start.</summary>
		private bool Update_newGame()
		{
			// While keyboard_ exists, every other key is ignored. When it ends, the text becomes
			// the new game's name and keyboard_ is cleared.
			if (keyboard_ != null)
			{
				if (keyboard_.IsEnd())
				{
					apdat_.frmTitle_.newGameName_ = keyboard_.GetText();
					keyboard_ = null;
				}
				return true;
			}
			MoveCursor(3, KEY_UP, KEY_DOWN);
			int kinds = NEWGAME_BFORM_STR.Length;
			if (select_ == 1 && canvas_.CheckKeyRepeat(KEY_LEFT))
			{
				// Left and right change the first-menu choice only on row 1, and wrap through
				// NEWGAME_BFORM_STR. For example, with 3 kinds, left from 0 gives 2.
				p_data.initMenuSelect_ = (p_data.initMenuSelect_ + kinds - 1) % kinds;
			}
			if (select_ == 1 && canvas_.CheckKeyRepeat(KEY_RIGHT))
			{
				p_data.initMenuSelect_ = (p_data.initMenuSelect_ + 1) % kinds;
			}
			if (IsBack())
			{
				return PopResult(-1);
			}
			if (IsDecide() && select_ == 0)
			{
				keyboard_ = new system.form.KeyboardForm(KEYBOARDINPUT_ID_STORENAME, apdat_.frmTitle_.newGameName_);
			}
			if (IsDecide() && select_ == 2)
			{
				// The choice is saved before apdat_.NewGame and written back after it, so Setting
				// uses the player's pick whatever NewGame does to p_data.
				int menuSelect = p_data.initMenuSelect_;
				apdat_.NewGame(apdat_.frmTitle_.selectSave_, apdat_.frmTitle_.newGameName_);
				p_data.initMenuSelect_ = menuSelect;
				p_data.Setting();
				return formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
			}
			return true;
		}

		/// <summary>Pages through the applicants in ary2; select asks, yes hires through AddNewClerk.</summary>
		private bool Update_jobOffer()
		{
			if (dialog_ != null)
			{
				// Only result 0 hires. Any other answer falls through to paging and keys in the
				// same update.
				bool yes = dialog_.result_ == 0;
				dialog_ = null;
				if (yes)
				{
					// select_ still points at the applicant that was asked about, because the
					// cursor does not move while the dialog is open.
					ClerkData hired = (ClerkData)ary2.ElementAt(select_);
					p_data.AddNewClerk(hired.id_);
					return PopResult(0);
				}
			}
			// Left and right page through ary2 and wrap at both ends.
			MoveCursor(ary2.Size(), KEY_LEFT, KEY_RIGHT);
			if (IsDecide())
			{
				ClerkData cd = (ClerkData)ary2.ElementAt(select_);
				dialog_ = MakeDialog(LT("<0>を採用しますか", cd.name_), BUTTONSTR_HAI_IIE);
				return Push(dialog_);
			}
			if (IsBack())
			{
				return PopResult(-1);
			}
			return true;
		}

		/// <summary>Steps the selected config row's value by d within CONFIG_VALUE_MAX; the speed
		/// limit stays locked until the game is cleared (sysSave_.ints[9]).</summary>
		private void ChangeConfig(int d)
		{
			int i = select_;
			// A select_ outside CONFIG_VALUES, for example on a row with no value, leaves every
			// setting unchanged.
			if (i < 0 || i >= CONFIG_VALUES.Length)
			{
				return;
			}
			// The base methods are used because this class's overrides would answer kinds that
			// collide with its own.
			int v = base.GetTouchValue(CONFIG_VALUES[i], 0);
			if (i == CONFIG_ORIENTATION)
			{
				// The orientation row ignores the step size: decrease stores -1, and increase
				// stores app_'s current orientation.
				v = d < 0 ? -1 : app_.GetOrientation();
			}
			else
			{
				// Rows marked in CONFIG_VALUE_REVERSE store the opposite of the shown column, so
				// stored 0 shows as 1. The step is applied to the shown value.
				int shown = CONFIG_VALUE_REVERSE[i] ? (v + 1) % 2 : v;
				// The clamp keeps the value inside the row. With CONFIG_VALUE_MAX 3 and shown 2, a
				// +1 step stays at 2.
				shown = GameUtil.Clamp(shown + d, 0, CONFIG_VALUE_MAX[i] - 1);
				// Moving the speed row onto column CONFIG_SPEED_LIMIT while sysSave_.ints[9] is 0
				// returns before writing, so the old value stays.
				if (i == CONFIG_SPEED && shown == CONFIG_SPEED_LIMIT && apdat_.sysSave_.ints[9] == 0)
				{
					return;
				}
				// The flip is applied again on the way back, so reversed rows are stored in their
				// own encoding.
				v = CONFIG_VALUE_REVERSE[i] ? (shown + 1) % 2 : shown;
			}
			base.SetTouchValue(CONFIG_VALUES[i], v);
		}
	}
}
