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
			public const int BACK = 2;
		}

		/// <summary>
		/// Runs one frame of the page-based debug menu. state_ is the page (0..3) and select_ the
		/// row on it. Returns the result of Push or formMan_.Pop when an entry is confirmed or BACK
		/// is pressed, otherwise true.
		/// </summary>
		public bool Update_window()
		{
			// Number of pages. Every page's row 0 changes state_ modulo this value, so adding a
			// page means raising it and adding a matching else-if branch.
			int num = 4;
			if (state_ == 0)
			{
				if (canvas_.CheckKeyRepeat(131072))
				{
					// Adding the row count before the modulo keeps the result non-negative. From
					// row 0 this gives (0 - 1 + 16) % 16 = 15, which wraps to the last row.
					select_ = ((select_ - 1 + 16) % 16);
				}
				if (canvas_.CheckKeyRepeat(524288))
				{
					select_ = ((select_ + 1 + 16) % 16);
				}
				// Row 0 is the page selector on every page. Left and right step through the pages
				// with wrap-around, and confirm moves forward one page. select_ is not reset here,
				// so the new page starts with the same row index. A page with fewer rows then
				// needs an up or down press before its own modulo brings the row back into range.
				if (select_ == 0)
				{
					if (canvas_.CheckKeyRepeat(65536))
					{
						state_ = ((state_ - 1 + num) % num);
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						state_ = ((state_ + 1) % num);
					}
					if (canvas_.CheckKeyPulse(1048576))
					{
						state_ = ((state_ + 1) % num);
					}
				}
				if (select_ == 1)
				{
					if (canvas_.CheckKeyRepeat(65536))
					{
						// The staff index wraps over clerkData_.Length. An empty clerkData_ makes
						// this modulo divide by zero.
						WIN_CLERKINDEX = ((WIN_CLERKINDEX - 1 + apdat_.clerkData_.Length) % apdat_.clerkData_.Length);
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						WIN_CLERKINDEX = ((WIN_CLERKINDEX + 1) % apdat_.clerkData_.Length);
					}
					if (canvas_.CheckKeyPulse(1048576))
					{
						// The debug form is popped before the test screen is pushed, so leaving
						// the test screen does not return to this menu.
						formMan_.Pop();
						// The chosen staff index is handed to the sub-screen, which reads it
						// through clerkData_index.
						SubForm result = new SubForm(26)
						{
							clerkData_index = WIN_CLERKINDEX
						};
						return Push(result);
					}
				}
				if (select_ == 2 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result2 = new SubForm(29);
					return Push(result2);
				}
				if (select_ == 3 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result3 = new SubForm(34);
					return Push(result3);
				}
				if (select_ == 4 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result4 = new SubForm(35);
					return Push(result4);
				}
				if (select_ == 5 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result5 = new SubForm(36);
					return Push(result5);
				}
				if (select_ == 6 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result6 = new SubForm(37);
					return Push(result6);
				}
				if (select_ == 7 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result7 = new SubForm(38);
					return Push(result7);
				}
				if (select_ == 8 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result8 = new SubForm(39);
					return Push(result8);
				}
				if (select_ == 9 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result9 = new SubForm(41);
					return Push(result9);
				}
				if (select_ == 10 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result10 = new SubForm(56);
					return Push(result10);
				}
				if (select_ == 11 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result11 = new SubForm(57);
					return Push(result11);
				}
				if (select_ == 12 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result12 = new SubForm(59);
					return Push(result12);
				}
				if (select_ == 13 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result13 = new SubForm(60);
					return Push(result13);
				}
				if (select_ == 14 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result14 = new SubForm(61);
					return Push(result14);
				}
				if (select_ == 15 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result15 = new SubForm(62);
					return Push(result15);
				}
				// BACK is checked only after every row handler, so a confirm on the same frame
				// takes precedence.
				if (apdat_.IsPushSoftLabel(SoftLabel.BACK))
				{
					return formMan_.Pop();
				}
			}
			else if (state_ == 1)
			{
				// Page 1 has 13 rows, so the wrap here uses 13 rather than 16.
				if (canvas_.CheckKeyRepeat(131072))
				{
					select_ = ((select_ - 1 + 13) % 13);
				}
				if (canvas_.CheckKeyRepeat(524288))
				{
					select_ = ((select_ + 1 + 13) % 13);
				}
				if (select_ == 0)
				{
					if (canvas_.CheckKeyRepeat(65536))
					{
						state_ = ((state_ - 1 + num) % num);
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						state_ = ((state_ + 1) % num);
					}
					if (canvas_.CheckKeyPulse(1048576))
					{
						state_ = ((state_ + 1) % num);
					}
				}
				if (select_ == 1 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result16 = new SubForm(52);
					return Push(result16);
				}
				if (select_ == 2 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result17 = new SubForm(45);
					return Push(result17);
				}
				if (select_ == 3 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result18 = new SubForm(46);
					return Push(result18);
				}
				if (select_ == 4 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result19 = new SubForm(47);
					return Push(result19);
				}
				if (select_ == 5 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result20 = new SubForm(48);
					return Push(result20);
				}
				if (select_ == 6 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result21 = new SubForm(49);
					return Push(result21);
				}
				if (select_ == 7 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result22 = new SubForm(50);
					return Push(result22);
				}
				if (select_ == 8 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result23 = new SubForm(51);
					return Push(result23);
				}
				if (select_ == 9 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result24 = new SubForm(54);
					return Push(result24);
				}
				if (select_ == 10 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result25 = new SubForm(55);
					return Push(result25);
				}
				if (select_ == 11 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result26 = new SubForm(31);
					return Push(result26);
				}
				if (select_ == 12 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result27 = new SubForm(32);
					return Push(result27);
				}
				if (apdat_.IsPushSoftLabel(SoftLabel.BACK))
				{
					return formMan_.Pop();
				}
			}
			else if (state_ == 2)
			{
				if (canvas_.CheckKeyRepeat(131072))
				{
					select_ = ((select_ - 1 + 16) % 16);
				}
				if (canvas_.CheckKeyRepeat(524288))
				{
					select_ = ((select_ + 1 + 16) % 16);
				}
				if (select_ == 0)
				{
					if (canvas_.CheckKeyRepeat(65536))
					{
						state_ = ((state_ - 1 + num) % num);
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						state_ = ((state_ + 1) % num);
					}
					if (canvas_.CheckKeyPulse(1048576))
					{
						state_ = ((state_ + 1) % num);
					}
				}
				if (select_ == 1)
				{
					// The row count is read every frame, so the index wraps over the furniture
					// sets present now. An empty set makes the modulo divide by zero.
					int num2 = apdat_.furnitureSet_.Length;
					if (canvas_.CheckKeyRepeat(65536))
					{
						WIN_TABLE_INDEX = ((WIN_TABLE_INDEX - 1 + num2) % num2);
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						WIN_TABLE_INDEX = ((WIN_TABLE_INDEX + 1 + num2) % num2);
					}
					if (canvas_.CheckKeyPulse(1048576))
					{
						formMan_.Pop();
						SubForm result28 = new SubForm(63)
						{
							furnitureSet_index = WIN_TABLE_INDEX
						};
						return Push(result28);
					}
				}
				if (select_ == 2)
				{
					// The guest index wraps the same way over guest_.Length, with the same
					// divide-by-zero when the array is empty.
					int num3 = apdat_.guest_.Length;
					if (canvas_.CheckKeyRepeat(65536))
					{
						WIN_GUEST_INDEX = ((WIN_GUEST_INDEX - 1 + num3) % num3);
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						WIN_GUEST_INDEX = ((WIN_GUEST_INDEX + 1 + num3) % num3);
					}
					if (canvas_.CheckKeyPulse(1048576))
					{
						formMan_.Pop();
						SubForm result29 = new SubForm(64)
						{
							guest_index = WIN_GUEST_INDEX
						};
						return Push(result29);
					}
				}
				if (select_ == 3 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result30 = new SubForm(68);
					return Push(result30);
				}
				if (select_ == 4 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					// A direct event fires instead of a screen. No return follows, so execution
					// continues into the remaining checks and BACK on this frame, then returns
					// true.
					apdat_.ExecEvent(17, null, null);
				}
				if (select_ == 5 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					apdat_.ExecEvent(18, null, null);
				}
				if (select_ == 6 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result31 = new SubForm(71);
					return Push(result31);
				}
				if (select_ == 7 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					// Sub-form 17 is also reachable from page 3, row 5.
					SubForm result32 = new SubForm(17);
					return Push(result32);
				}
				if (select_ == 8 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result33 = new SubForm(76);
					return Push(result33);
				}
				if (select_ == 9 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result34 = new SubForm(77);
					return Push(result34);
				}
				if (select_ == 10 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result35 = new SubForm(78);
					return Push(result35);
				}
				if (select_ == 11 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result36 = new SubForm(73);
					return Push(result36);
				}
				if (select_ == 12 && canvas_.CheckKeyPulse(1048576))
				{
					// The menu and the two foods are preset in PlayerData before screen 69 opens.
					// This needs menu_ to have at least 6 entries and food_ at least 33.
					PlayerData.menuDev_selectMenu = apdat_.menu_[5];
					PlayerData.menuDev_selectFood[0] = apdat_.food_[32];
					PlayerData.menuDev_selectFood[1] = apdat_.food_[18];
					formMan_.Pop();
					SubForm result37 = new SubForm(69);
					return Push(result37);
				}
				if (select_ == 13 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result38 = new SubForm(66);
					return Push(result38);
				}
				if (select_ == 14 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result39 = new SubForm(80);
					return Push(result39);
				}
				if (select_ == 15 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result40 = new SubForm(82);
					return Push(result40);
				}
				if (apdat_.IsPushSoftLabel(SoftLabel.BACK))
				{
					return formMan_.Pop();
				}
			}
			else if (state_ == 3)
			{
				// Page 3 has 7 rows.
				if (canvas_.CheckKeyRepeat(131072))
				{
					select_ = ((select_ - 1 + 7) % 7);
				}
				if (canvas_.CheckKeyRepeat(524288))
				{
					select_ = ((select_ + 1 + 7) % 7);
				}
				if (select_ == 0)
				{
					if (canvas_.CheckKeyRepeat(65536))
					{
						state_ = ((state_ - 1 + num) % num);
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						state_ = ((state_ + 1) % num);
					}
					if (canvas_.CheckKeyPulse(1048576))
					{
						state_ = ((state_ + 1) % num);
					}
				}
				if (select_ == 1 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result41 = new SubForm(83);
					return Push(result41);
				}
				if (select_ == 2 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result42 = new SubForm(33);
					return Push(result42);
				}
				if (select_ == 3 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result43 = new SubForm(24);
					return Push(result43);
				}
				if (select_ == 4 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result44 = new SubForm(84);
					return Push(result44);
				}
				if (select_ == 5 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result45 = new SubForm(17);
					return Push(result45);
				}
				if (select_ == 6 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm result46 = new SubForm(88);
					return Push(result46);
				}
				if (apdat_.IsPushSoftLabel(SoftLabel.BACK))
				{
					return formMan_.Pop();
				}
			}
			return true;
		}

		/// <summary>
		/// Draws the panel for the current mode, then the touch arrows and confirm button on top.
		/// This order keeps the touch controls above the panel.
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
			// The touch controls sit 20 units above the bottom of the game area. For example, a
			// height of 320 gives a baseline of 300.
			int num = GameView.GetInstance().GetGameHeight() - 20;
			// These four touch arrows share the seb[28] image and differ in frame and key id. The
			// margins enlarge each hit area beyond the image.
			GameView.AddTouch(g, 18, 20, num, apdat_.resCom_.seb[28], 3, 16, TouchOption.Create().Margin(20, 5, 10, 10));
			GameView.AddTouch(g, 33, 60, num, apdat_.resCom_.seb[28], 0, 17, TouchOption.Create().Margin(20, 20, 20, 24));
			GameView.AddTouch(g, 33, 100, num - 10, apdat_.resCom_.seb[28], 1, 19, TouchOption.Create().Margin(20, 20, 24, 20));
			GameView.AddTouch(g, 18, 140, num, apdat_.resCom_.seb[28], 0, 18, TouchOption.Create().Margin(-23, 20, 10, 10));
			g.SetColor(SubForm.SC_WINDOW_GRAY);
			// The confirm box is 60×30 at the right edge, with its top 20 units above the
			// baseline. The label is centered at width - 30, half the box width.
			g.FillRect(GameView.GetInstance().GetGameWidth() - 60, num - 20, 60f, 30f);
			g.SetColor(SubForm.SC_WINDOW_WHITE);
			g.DrawString(MyFormBase.LT("決定"), GameView.GetInstance().GetGameWidth() - 30, num + 9 - 20, 2);
			// The hit area uses the same rectangle as the filled box, so the two must change
			// together.
			GameView.AddTouch(g, 4, GameView.GetInstance().GetGameWidth() - 60, num - 20, 60, 30);
		}
	}
}
