/*
 * Handles per-frame input for the window page of the debug form and draws the form's shared
 * overlay. Update_window treats state_ as the current page (0–3) and select_ as the highlighted
 * row. Up and down wrap select_ within each page's row count, and row 0 on every page changes the
 * page. On the other rows, X pops this form and pushes a SubForm built with a fixed number,
 * sometimes carrying an index chosen with left and right. Two rows run apdat_.ExecEvent instead.
 * Draw calls the drawer for the current mode, then adds the touch controls and a confirm box.
 */
using data;
using kairo;
using kairo.unity.form;
using kairo.unity.surface;
using kairo.unity.ui;
using surface;

namespace form
{
	public partial class DebugForm : MyFormBase
	{
		/// <summary>AppData.softLabels_ の番号 (2 = 戻る).</summary>
		static class SoftLabel
		{
			/// <summary>
			/// Every page checks this label after its row actions, so the label closes the form
			/// only when no row action has already returned.
			/// </summary>
			public const int BACK = 2;
		}

		/// <summary>
		/// Returns the result of Push or formMan_.Pop when the form stack changes, and true
		/// otherwise. Because the branches are chained with else-if, only one page's input is read
		/// per frame, and a page change takes effect on the next frame. Pages only change from row
		/// 0, so select_ is still 0 after a switch and is always in range for the new page's row
		/// count.
		/// </summary>
		public bool Update_window()
		{
			// Must match the number of state_ branches below. For example, left from page 0 gives
			// (0 - 1 + 4) % 4 = 3, so paging wraps from the first page to the last.
			int pageCount = 4;
			if (state_ == 0)
			{
				if (canvas_.CheckKeyRepeat(DebugKey.UP))
				{
					// C# % keeps the sign of the dividend, so the count is added before taking the
					// modulo. For example, up from row 0 gives (-1 + 16) % 16 = 15. On DOWN the
					// added 16 changes nothing.
					select_ = ((select_ - 1 + 16) % 16);
				}
				if (canvas_.CheckKeyRepeat(DebugKey.DOWN))
				{
					select_ = ((select_ + 1 + 16) % 16);
				}
				// Row 0 is the page selector, and X advances the page just like RIGHT. If RIGHT
				// and X both fire in the same frame, state_ advances by two.
				if (select_ == 0)
				{
					if (canvas_.CheckKeyRepeat(DebugKey.LEFT))
					{
						state_ = ((state_ - 1 + pageCount) % pageCount);
					}
					if (canvas_.CheckKeyRepeat(DebugKey.RIGHT))
					{
						state_ = ((state_ + 1) % pageCount);
					}
					if (canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
					{
						state_ = ((state_ + 1) % pageCount);
					}
				}
				if (select_ == 1)
				{
					if (canvas_.CheckKeyRepeat(DebugKey.LEFT))
					{
						// Cycles over apdat_.clerkData_. With a length of 5, left from 0 gives 4.
						// The array must be non-empty, because a modulo by zero throws
						// DivideByZeroException.
						WIN_CLERKINDEX = ((WIN_CLERKINDEX - 1 + apdat_.clerkData_.Length) % apdat_.clerkData_.Length);
					}
					if (canvas_.CheckKeyRepeat(DebugKey.RIGHT))
					{
						WIN_CLERKINDEX = ((WIN_CLERKINDEX + 1) % apdat_.clerkData_.Length);
					}
					if (canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
					{
						// Pops the debug form before pushing, so the new SubForm takes its place
						// on formMan_, and the method returns Push's result.
						formMan_.Pop();
						// The chosen clerk index travels to SubForm 26 through clerkData_index.
						SubForm result = new SubForm(26)
						{
							clerkData_index = WIN_CLERKINDEX
						};
						return Push(result);
					}
				}
				// Rows 2–15 each map X to one fixed SubForm number. These numbers do not follow
				// the row order, so any edit must keep each row paired with its number.
				if (select_ == 2 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(29));
				}
				if (select_ == 3 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(34));
				}
				if (select_ == 4 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(35));
				}
				if (select_ == 5 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(36));
				}
				if (select_ == 6 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(37));
				}
				if (select_ == 7 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(38));
				}
				if (select_ == 8 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(39));
				}
				if (select_ == 9 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(41));
				}
				if (select_ == 10 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(56));
				}
				if (select_ == 11 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(57));
				}
				if (select_ == 12 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(59));
				}
				if (select_ == 13 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(60));
				}
				if (select_ == 14 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(61));
				}
				if (select_ == 15 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(62));
				}
				// Reached only when no row action has returned this frame; the back label pops the
				// form and ends the update.
				if (apdat_.IsPushSoftLabel(SoftLabel.BACK))
				{
					return formMan_.Pop();
				}
			}
			else if (state_ == 1)
			{
				// Page 1 has 13 rows, so the wrap uses 13: up from row 0 gives 12.
				if (canvas_.CheckKeyRepeat(DebugKey.UP))
				{
					select_ = ((select_ - 1 + 13) % 13);
				}
				if (canvas_.CheckKeyRepeat(DebugKey.DOWN))
				{
					select_ = ((select_ + 1 + 13) % 13);
				}
				if (select_ == 0)
				{
					if (canvas_.CheckKeyRepeat(DebugKey.LEFT))
					{
						state_ = ((state_ - 1 + pageCount) % pageCount);
					}
					if (canvas_.CheckKeyRepeat(DebugKey.RIGHT))
					{
						state_ = ((state_ + 1) % pageCount);
					}
					if (canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
					{
						state_ = ((state_ + 1) % pageCount);
					}
				}
				// Row 1 opens SubForm 52. Rows 11 and 12 open the lower numbers 31 and 32, so the
				// mapping is not ascending.
				if (select_ == 1 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(52));
				}
				if (select_ == 2 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(45));
				}
				if (select_ == 3 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(46));
				}
				if (select_ == 4 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(47));
				}
				if (select_ == 5 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(48));
				}
				if (select_ == 6 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(49));
				}
				if (select_ == 7 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(50));
				}
				if (select_ == 8 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(51));
				}
				if (select_ == 9 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(54));
				}
				if (select_ == 10 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(55));
				}
				if (select_ == 11 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(31));
				}
				if (select_ == 12 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(32));
				}
				if (apdat_.IsPushSoftLabel(SoftLabel.BACK))
				{
					return formMan_.Pop();
				}
			}
			else if (state_ == 2)
			{
				if (canvas_.CheckKeyRepeat(DebugKey.UP))
				{
					select_ = ((select_ - 1 + 16) % 16);
				}
				if (canvas_.CheckKeyRepeat(DebugKey.DOWN))
				{
					select_ = ((select_ + 1 + 16) % 16);
				}
				if (select_ == 0)
				{
					if (canvas_.CheckKeyRepeat(DebugKey.LEFT))
					{
						state_ = ((state_ - 1 + pageCount) % pageCount);
					}
					if (canvas_.CheckKeyRepeat(DebugKey.RIGHT))
					{
						state_ = ((state_ + 1) % pageCount);
					}
					if (canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
					{
						state_ = ((state_ + 1) % pageCount);
					}
				}
				if (select_ == 1)
				{
					// The length is read every frame, so WIN_TABLE_INDEX wraps over the current
					// size of furnitureSet_. This array must be non-empty for the same modulo
					// reason as above.
					int setCount = apdat_.furnitureSet_.Length;
					if (canvas_.CheckKeyRepeat(DebugKey.LEFT))
					{
						WIN_TABLE_INDEX = ((WIN_TABLE_INDEX - 1 + setCount) % setCount);
					}
					if (canvas_.CheckKeyRepeat(DebugKey.RIGHT))
					{
						WIN_TABLE_INDEX = ((WIN_TABLE_INDEX + 1 + setCount) % setCount);
					}
					if (canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
					{
						formMan_.Pop();
						// Passes the chosen furniture set index to SubForm 63.
						SubForm result = new SubForm(63)
						{
							furnitureSet_index = WIN_TABLE_INDEX
						};
						return Push(result);
					}
				}
				if (select_ == 2)
				{
					// Same cycling as row 1, but over apdat_.guest_ and WIN_GUEST_INDEX. For
					// example, with 3 guests, right from 2 gives (2 + 1 + 3) % 3 = 0.
					int guestCount = apdat_.guest_.Length;
					if (canvas_.CheckKeyRepeat(DebugKey.LEFT))
					{
						WIN_GUEST_INDEX = ((WIN_GUEST_INDEX - 1 + guestCount) % guestCount);
					}
					if (canvas_.CheckKeyRepeat(DebugKey.RIGHT))
					{
						WIN_GUEST_INDEX = ((WIN_GUEST_INDEX + 1 + guestCount) % guestCount);
					}
					if (canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
					{
						formMan_.Pop();
						SubForm result = new SubForm(64)
						{
							guest_index = WIN_GUEST_INDEX
						};
						return Push(result);
					}
				}
				if (select_ == 3 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(68));
				}
				if (select_ == 4 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					// Unlike the other rows, rows 4 and 5 do not return after popping. The method
					// goes on to the back-label check and then falls through to return true.
					apdat_.ExecEvent(17, null, null);
				}
				if (select_ == 5 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					apdat_.ExecEvent(18, null, null);
				}
				if (select_ == 6 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(71));
				}
				if (select_ == 7 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(17));
				}
				if (select_ == 8 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(76));
				}
				if (select_ == 9 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(77));
				}
				if (select_ == 10 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(78));
				}
				if (select_ == 11 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(73));
				}
				if (select_ == 12 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					// Before opening SubForm 69, this fills PlayerData's static menu-development
					// selection with fixed entries. That needs apdat_.menu_ to hold at least 6
					// items and apdat_.food_ at least 33, or the indexing throws.
					PlayerData.menuDev_selectMenu = apdat_.menu_[5];
					PlayerData.menuDev_selectFood[0] = apdat_.food_[32];
					PlayerData.menuDev_selectFood[1] = apdat_.food_[18];
					formMan_.Pop();
					return Push(new SubForm(69));
				}
				if (select_ == 13 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(66));
				}
				if (select_ == 14 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(80));
				}
				if (select_ == 15 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(82));
				}
				if (apdat_.IsPushSoftLabel(SoftLabel.BACK))
				{
					return formMan_.Pop();
				}
			}
			else if (state_ == 3)
			{
				// Page 3 has 7 rows, so up from row 0 wraps to row 6.
				if (canvas_.CheckKeyRepeat(DebugKey.UP))
				{
					select_ = ((select_ - 1 + 7) % 7);
				}
				if (canvas_.CheckKeyRepeat(DebugKey.DOWN))
				{
					select_ = ((select_ + 1 + 7) % 7);
				}
				if (select_ == 0)
				{
					if (canvas_.CheckKeyRepeat(DebugKey.LEFT))
					{
						state_ = ((state_ - 1 + pageCount) % pageCount);
					}
					if (canvas_.CheckKeyRepeat(DebugKey.RIGHT))
					{
						state_ = ((state_ + 1) % pageCount);
					}
					if (canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
					{
						state_ = ((state_ + 1) % pageCount);
					}
				}
				if (select_ == 1 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(83));
				}
				if (select_ == 2 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(33));
				}
				if (select_ == 3 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(24));
				}
				if (select_ == 4 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(84));
				}
				if (select_ == 5 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					// SubForm 17 is also reachable from page 2, row 7.
					return Push(new SubForm(17));
				}
				if (select_ == 6 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON))
				{
					formMan_.Pop();
					return Push(new SubForm(88));
				}
				if (apdat_.IsPushSoftLabel(SoftLabel.BACK))
				{
					return formMan_.Pop();
				}
			}
			// Returned whenever no form was pushed or popped, including after an ExecEvent row or
			// a page or index change.
			return true;
		}

		/// <summary>
		/// Mode 0, 1 or 2 picks the content drawer, and any other value draws only the overlay. The
		/// overlay below is drawn after the content, so it sits on top.
		/// </summary>
		public override void Draw(Graphics g)
		{
			if (mode == 0)
			{
				Draw_param(g);
			}
			else if (mode == 1)
			{
				Draw_gameParam(g);
			}
			else if (mode == 2)
			{
				Draw_window(g);
			}
			// Anchors the overlay 20 px above the bottom of the game area. For example, a height
			// of 480 gives 460.
			int baselineY = GameView.GetInstance().GetGameHeight() - 20;
			// Four controls share the image seb[28] and sit at x 20, 60, 100 and 140 on baselineY.
			// The third is raised 10 px, and each has its own margins.
			GameView.AddTouch(g, 18, 20, baselineY, apdat_.resCom_.seb[28], 3, 16, TouchOption.Create().Margin(20, 5, 10, 10));
			GameView.AddTouch(g, 33, 60, baselineY, apdat_.resCom_.seb[28], 0, 17, TouchOption.Create().Margin(20, 20, 20, 24));
			GameView.AddTouch(g, 33, 100, baselineY - 10, apdat_.resCom_.seb[28], 1, 19, TouchOption.Create().Margin(20, 20, 24, 20));
			GameView.AddTouch(g, 18, 140, baselineY, apdat_.resCom_.seb[28], 0, 18, TouchOption.Create().Margin(-23, 20, 10, 10));
			g.SetColor(SubForm.SC_WINDOW_GRAY);
			// Fills a 60×30 gray box flush with the right edge, with its top at baselineY - 20.
			g.FillRect(GameView.GetInstance().GetGameWidth() - 60, baselineY - 20, 60f, 30f);
			g.SetColor(SubForm.SC_WINDOW_WHITE);
			// Draws the label at x = width - 30, the box's horizontal centre, and at y = baselineY
			// - 11, inside the box.
			g.DrawString(MyFormBase.LT("決定"), GameView.GetInstance().GetGameWidth() - 30, baselineY + 9 - 20, 2);
			// Registers touch id 4 on exactly the same rectangle as the gray box, so the label's
			// visible area and its hit area stay aligned.
			GameView.AddTouch(g, 4, GameView.GetInstance().GetGameWidth() - 60, baselineY - 20, 60, 30);
		}
	}
}
