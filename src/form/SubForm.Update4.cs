/*
 * Reads the keys each frame for staff, menu-development, dish-picking, strengthening, buying and
 * store-info sub-screens, and draws a plain window of rows for screen types that have no draw
 * routine of their own. Update4 switches on type_ to one handler per screen. A handler returns
 * true to stay open, or returns what PopResult, Push or ChangeCurrentForm gives back when it
 * closes or replaces this form. Cursor state is kept in page_, page2_, select_ and scrollValue_. A
 * yes/no question is stored in dialog_, and its result_ is read on the first update after it
 * closes. Many handlers rely on choices that earlier screens left in static fields of PlayerData
 * and Menu.
 */
using java.lang;
using java.util;
using kairo.unity.form;
using kairo.unity.ui;
using data;
using surface;
using game;

namespace form
{
	/// <summary>
	/// Key handling of the staff, menu-development, menu-picking, purchase, book and info screens
	/// that neither Update2 nor the generic screens of Update3 take, and a plain window for the
	/// types no draw piece covers.
	/// </summary>
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// Values of page2_ in the clerk manager, telling which part holds the cursor; the
		/// store-row list is 0 and has no constant.
		/// </summary>
		private const int CLERKM_KITCHEN = 1;
		private const int CLERKM_HALL = 2;
		private const int CLERKM_POPUP = 3;
		private const int CLERKM_STOCK = 5;

		/// <summary>
		/// Types whose case ends in break drop through to the shared select/back check at the
		/// bottom. Types whose case returns handle every key themselves.
		/// </summary>
		private bool Update4()
		{
			switch (type_)
			{
				case TYPE_MAPCHANGE:
					// Each frame page_ is replaced by what p_data.SelectMoveStoreIndex returns for
					// it. Select shows that store before closing with 0.
					page_ = p_data.SelectMoveStoreIndex(page_);
					if (IsDecide())
					{
						ShowStore(page_);
						return PopResult(0);
					}
					if (IsBack())
					{
						return PopResult(-1);
					}
					break;
				case TYPE_CLERK_INFO:
				case TYPE_CLERK_INFO_FROM_MAIN:
				case TYPE_CLERK_INFO_FROM_ALL:
					return Update_clerkInfo();
				case TYPE_CLERK_MANAGER:
					return Update_clerkManager();
				case TYPE_CLERK_JOBSELECT:
					return Update_jobSelect();
				case TYPE_CLERK_SKILL_SELECT:
					return Update_skillSelect();
				case TYPE_CLERK_ALL:
					// Four pages wrap with left/right. The clerk list scrolls eight rows, and its
					// entries are boxed indexes into apdat_.clerkData_.
					MovePage(4);
					MoveList(p_data.clerks.Size(), 8);
					// The size test keeps ElementAt off an empty list.
					if (IsDecide() && p_data.clerks.Size() > 0)
					{
						SubForm f = new SubForm(TYPE_CLERK_INFO_FROM_ALL);
						f.clerkData_index = ((JInteger)p_data.clerks.ElementAt(select_)).IntValue();
						return Push(f);
					}
					break;
				case TYPE_MENU_INFO:
					return Update_menuInfo();
				case TYPE_MENU_DEVELOP:
					return Update_menuDevelop();
				case TYPE_MENU_DEVELOP_FINISH:
					return Update_developFinish();
				case TYPE_MDEV_MENU_SELECT:
				case TYPE_MDEV_FOOD_SELECT:
				case TYPE_MDEV_CLERK_SELECT:
				case TYPE_MENU_SELECT:
				case TYPE_MENUSTREN_FOODSELECT:
				case TYPE_MENUPROVIDE:
					return Update_picker();
				case TYPE_MENUSTREN_UP:
					return Update_strenUp();
				case TYPE_PUMPKIN:
					return Update_pumpkin();
				case TYPE_RECIPE_DICTIONARY:
				case TYPE_FOOD_COLLECT:
				case TYPE_GIVE:
				case TYPE_CHINAMAP:
				{
					// A null ary1 counts as an empty list, so the keys do nothing.
					int n = ary1 == null ? 0 : ary1.Size();
					if (n > 0 && (canvas_.CheckKeyRepeat(KEY_LEFT) || canvas_.CheckKeyRepeat(KEY_RIGHT)))
					{
						// Adding n - 1 and taking it modulo n steps back one with wrap. With n =
						// 3, left from 0 gives (0 + 2) % 3 = 2. When both keys are held, left wins
						// and only one step is taken.
						p_data.subWindow_recipeSelect_ = (p_data.subWindow_recipeSelect_ + (canvas_.CheckKeyRepeat(KEY_LEFT) ? n - 1 : 1)) % n;
					}
					break;
				}
				case TYPE_STORE_INFO_TOP:
				{
					// Page 0 is every store, page k the store in slot k - 1.
					int page = page_;
					if (canvas_.CheckKeyRepeat(KEY_LEFT) || canvas_.CheckKeyRepeat(KEY_RIGHT))
					{
						// Adding Length modulo Length + 1 is a step back. With 3 slots (pages
						// 0..3), left from 0 gives (0 + 3) % 4 = 3. If slot 2 is empty it goes on
						// to (3 + 3) % 4 = 2. The loop always stops at page 0 at the latest.
						int d = canvas_.CheckKeyRepeat(KEY_LEFT) ? p_data.now_store.Length : 1;
						do
						{
							page = (page + d) % (p_data.now_store.Length + 1);
						}
						while (page != 0 && p_data.now_store[page - 1] == null);
					}
					// select_ is reset, and popularity is set up for the newly shown store, only
					// when the page really changed.
					if (page != page_)
					{
						page_ = page;
						select_ = 0;
						if (page_ != 0)
						{
							Store.SetPopularEvaFromSubForm(page_ - 1);
						}
					}
					// The all-stores page has four rows and a store page two. Up/down stop at the
					// ends instead of wrapping.
					int points = page_ == 0 ? 4 : 2;
					if (canvas_.CheckKeyRepeat(KEY_UP) && select_ > 0)
					{
						select_--;
					}
					if (canvas_.CheckKeyRepeat(KEY_DOWN) && select_ < points - 1)
					{
						select_++;
					}
					// A touch on a store's page (タッチで<n>号店へ移動) shows that store on the game screen, as 23 does.
					if (page_ != 0 && IsDecide())
					{
						ShowStore(page_ - 1);
						return formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
					}
					break;
				}
				case TYPE_MENUPROVIDE_MAIN:
				{
					// The last entry of anime_menuProvide is the frame where the animation ends.
					// The first select jumps there and the second one closes. Back is never
					// checked, because this case returns before the shared check.
					int end = anime_menuProvide[anime_menuProvide.Length - 1];
					if (IsDecide())
					{
						if (frame_ >= end)
						{
							return PopResult(0);
						}
						frame_ = end;
					}
					return true;
				}
			}
			// Screens that only show: select or back closes them.
			if (IsDecide() || IsBack())
			{
				return PopResult(IsDecide() ? 0 : -1);
			}
			return true;
		}

		/// <summary>Up/down through count rows (wrapping); the scroll keeps select_ among the rows shown.</summary>
		private void MoveList(int count, int rows)
		{
			// MoveCursor does the wrapping. The two checks below then pull the scroll so select_
			// stays in the window. With rows = 6, select_ = 7 and scrollValue_ = 0, the test 0 + 6
			// <= 7 sets scrollValue_ to 2, which shows rows 2..7.
			MoveCursor(count, KEY_UP, KEY_DOWN);
			if (scrollValue_ > select_)
			{
				scrollValue_ = select_;
			}
			if (scrollValue_ + rows <= select_)
			{
				scrollValue_ = select_ - rows + 1;
			}
		}

		/// <summary>
		/// Left adds count - 1 modulo count, so with count 4 page 0 becomes 3. Pressing left and
		/// right in the same frame cancels out. count must be above zero.
		/// </summary>
		private void MovePage(int count)
		{
			if (canvas_.CheckKeyRepeat(KEY_LEFT))
			{
				page_ = (page_ + count - 1) % count;
			}
			if (canvas_.CheckKeyRepeat(KEY_RIGHT))
			{
				page_ = (page_ + 1) % count;
			}
		}

		//----------------------------------------
		// staff
		//----------------------------------------

		/// <summary>The clerk an info screen shows: the page2_-th of its list (26 applicants or
		/// the same post) or clerkData_index (27, 28).</summary>
		private ClerkData ShownClerk()
		{
			// Only TYPE_CLERK_INFO pages through ary2. The other info types show one fixed clerk.
			if (type_ == TYPE_CLERK_INFO)
			{
				return (ClerkData)ary2.ElementAt(page2_);
			}
			return apdat_.clerkData_[clerkData_index];
		}

		/// <summary>Left/right pages the list; 転職 opens the job change for the clerk's post;
		/// select serves a dish to the clerk.</summary>
		private bool Update_clerkInfo()
		{
			// The from-main and from-all types always show one clerk, so paging is off for them.
			int n = type_ == TYPE_CLERK_INFO ? ary2.Size() : 1;
			if (n > 1 && (canvas_.CheckKeyRepeat(KEY_LEFT) || canvas_.CheckKeyRepeat(KEY_RIGHT)))
			{
				page2_ = (page2_ + (canvas_.CheckKeyRepeat(KEY_LEFT) ? n - 1 : 1)) % n;
				// The window data is rebuilt for the new page2_ before ShownClerk reads it below.
				SetClerkWindowData(type_);
			}
			ClerkData clerk = ShownClerk();
			if (IsBack())
			{
				return PopResult(-1);
			}
			// Back is tested before this, so it wins when both are pressed. The job picker gets 1
			// as its second argument only when the clerk's jobInfo_ is 1.
			if (apdat_.IsPushSoftLabel(17))
			{
				SubForm f = new SubForm(TYPE_CLERK_JOBSELECT, clerk.jobInfo_ == 1 ? 1 : 0);
				f.clerkData_index = clerk.id_;
				return Push(f);
			}
			if (IsDecide())
			{
				// Select opens the dish picker to serve this clerk. Its decision is handled in
				// Update_picker under TYPE_MENUPROVIDE.
				SubForm f = new SubForm(TYPE_MENUPROVIDE);
				f.clerkData_index = clerk.id_;
				return Push(f);
			}
			return true;
		}

		/// <summary>The clerk id in a manager cell: kitchen or hall slot of the row's store, or the
		/// waiting-room list; -1 for an empty one.</summary>
		private int ClerkManagerCell(Store store, int part, int index)
		{
			if (part == CLERKM_KITCHEN)
			{
				return store.clerk_kitchen[index];
			}
			if (part == CLERKM_HALL)
			{
				return store.clerk_hall[index];
			}
			// Kitchen and hall arrays are indexed without a bounds check. The waiting-room list
			// gives -1 past its end. Any part other than kitchen or hall is read as the waiting
			// room.
			return index < p_data.clerks_stock.Size() ? ((JInteger)p_data.clerks_stock.ElementAt(index)).IntValue() : -1;
		}

		/// <summary>
		/// page_ is the row of clerkM_menu (a store or the waiting room), page2_ the part the cursor
		/// is in (0 the rows, 1 kitchen, 2 hall, 5 waiting room, 3 the popup of a picked clerk).
		/// Select on a clerk picks him (p_data.s1_*) and opens the popup: swap, his info, or to the
		/// waiting room; select on a cell while a clerk is held swaps the two through Proc_clerkChange.
		/// </summary>
		private bool Update_clerkManager()
		{
			// A row whose first value is 0 is a store, with its slot in row[1]. Any other row is
			// the waiting room, with a null store and page -1. Both come from page_ as it was
			// before this frame's keys.
			int[] row = (int[])p_data.clerkM_menu.ElementAt(page_);
			Store store = row[0] == 0 ? p_data.now_store[row[1]] : null;
			int page = row[0] == 0 ? row[1] : -1;
			if (page2_ == CLERKM_POPUP)
			{
				// The popup has three choices (swap, info, to waiting room). It has only two when
				// the clerk was picked from the waiting room.
				MoveCursor(p_data.s1_page2 == CLERKM_STOCK ? 2 : 3, KEY_UP, KEY_DOWN);
				bool back = IsBack();
				if (!back && !IsDecide())
				{
					return true;
				}
				int clerkId = p_data.s1_clerkId;
				int choice = select_;
				// Leaving the popup puts the cursor back on the picked clerk's cell. Choice 0
				// keeps the clerk held, so the next select on a cell swaps into it.
				page2_ = p_data.s1_page2;
				select_ = p_data.s1_aryIndex;
				if (back)
				{
					p_data.ClearCatchClerk();
				}
				else if (choice == 1)
				{
					p_data.ClearCatchClerk();
					SubForm f = new SubForm(TYPE_CLERK_INFO);
					f.clerkData_index = clerkId;
					return Push(f);
				}
				else if (choice == 2)
				{
					// The source page, part and index of the held clerk tell Proc_clerkChange's
					// sibling where he leaves from.
					p_data.Proc_clerkStock(p_data.s1_page, p_data.s1_page2, p_data.s1_aryIndex, clerkId);
					p_data.ClearCatchClerk();
				}
				return true;
			}
			if (page2_ == 0)
			{
				int rows = p_data.clerkM_menu.Size();
				if (canvas_.CheckKeyRepeat(KEY_UP))
				{
					page_ = (page_ + rows - 1) % rows;
				}
				if (canvas_.CheckKeyRepeat(KEY_DOWN))
				{
					page_ = (page_ + 1) % rows;
				}
				if (IsDecide())
				{
					// A store row goes into its kitchen part and the waiting room into the stock
					// grid, both from the first cell and top scroll.
					page2_ = row[0] == 0 ? CLERKM_KITCHEN : CLERKM_STOCK;
					select_ = 0;
					scrollValue_ = 0;
					return true;
				}
			}
			else
			{
				MoveClerkManagerCursor(store);
			}
			// In the row list there is no cell, so -1 keeps the info key and the pick below
			// inactive.
			int cell = page2_ == 0 ? -1 : ClerkManagerCell(store, page2_, select_);
			if (apdat_.IsPushSoftLabel(14) && cell != -1)
			{
				SubForm f = new SubForm(TYPE_CLERK_INFO);
				f.clerkData_index = cell;
				return Push(f);
			}
			// Back unwinds one level at a time: first drop a held clerk, then leave the part, and
			// only then close with 0.
			if (IsBack())
			{
				if (p_data.s1_clerkId != -1)
				{
					p_data.ClearCatchClerk();
				}
				else if (page2_ != 0)
				{
					page2_ = 0;
				}
				else
				{
					return PopResult(0);
				}
				return true;
			}
			if (page2_ == 0 || !IsDecide())
			{
				return true;
			}
			if (p_data.s1_clerkId != -1)
			{
				// Selecting the same cell the clerk came from only drops him. Otherwise the swap
				// is made, even when the target cell is empty (-1).
				if (page != p_data.s1_page || page2_ != p_data.s1_page2 || select_ != p_data.s1_aryIndex)
				{
					p_data.Proc_clerkChange(page, page2_, select_, cell);
				}
				p_data.ClearCatchClerk();
			}
			else if (cell != -1)
			{
				// Picking records where the clerk sits, so the popup can come back to him and the
				// swap can find its source.
				p_data.s1_page = page;
				p_data.s1_page2 = page2_;
				p_data.s1_aryIndex = select_;
				p_data.s1_clerkId = cell;
				page2_ = CLERKM_POPUP;
				select_ = 0;
			}
			return true;
		}

		/// <summary>Kitchen slots in one row, hall and waiting room five a row; up from the first
		/// row goes to the part above (kitchen, then the rows).</summary>
		private void MoveClerkManagerCursor(Store store)
		{
			// In the kitchen every slot sits in one row. Max with 1 keeps the modulo below from
			// dividing by zero.
			int count = page2_ == CLERKM_KITCHEN ? store.clerk_kitchen.Length : page2_ == CLERKM_HALL ? store.clerk_hall.Length : p_data.clerks_stock.Size();
			int across = page2_ == CLERKM_KITCHEN ? System.Math.Max(count, 1) : 5;
			// Left and right never leave the current row of the grid. With across = 5, select_ 7
			// (column 2) moves left to 6, but 5 (column 0) stays.
			if (canvas_.CheckKeyRepeat(KEY_LEFT) && select_ % across > 0)
			{
				select_--;
			}
			if (canvas_.CheckKeyRepeat(KEY_RIGHT) && select_ % across < across - 1 && select_ + 1 < count)
			{
				select_++;
			}
			if (canvas_.CheckKeyRepeat(KEY_UP))
			{
				if (select_ >= across)
				{
					select_ -= across;
				}
				else
				{
					// Up from the hall's first row goes to the kitchen, with the column clamped to
					// the kitchen's last slot. Up from the kitchen or the waiting room goes back
					// to the store rows.
					page2_ = page2_ == CLERKM_HALL ? CLERKM_KITCHEN : 0;
					select_ = page2_ == CLERKM_KITCHEN ? System.Math.Min(select_, store.clerk_kitchen.Length - 1) : 0;
				}
			}
			else if (canvas_.CheckKeyRepeat(KEY_DOWN))
			{
				// Down goes to the next grid row only if a cell exists there. From the kitchen's
				// last row it enters the hall when the store has hall slots.
				if (select_ + across < count)
				{
					select_ += across;
				}
				else if (page2_ == CLERKM_KITCHEN && store.clerk_hall.Length > 0)
				{
					page2_ = CLERKM_HALL;
					select_ = System.Math.Min(select_, store.clerk_hall.Length - 1);
				}
			}
			// Here the scroll counts grid rows of five, with four shown. select_ 23 is in row 4,
			// and with scrollValue_ 0 the test 0 + 4 <= 4 sets the scroll to 1.
			if (page2_ == CLERKM_STOCK)
			{
				if (scrollValue_ > select_ / 5)
				{
					scrollValue_ = select_ / 5;
				}
				if (scrollValue_ + 4 <= select_ / 5)
				{
					scrollValue_ = select_ / 5 - 3;
				}
			}
		}

		/// <summary>page_ picks a job of ary1; select (after yes) changes to it through the job
		/// change screen, answering 1; 説明 explains the job's own skill.</summary>
		private bool Update_jobSelect()
		{
			ClerkData clerk = apdat_.clerkData_[clerkData_index];
			int n = ary1.Size();
			if (dialog_ != null)
			{
				// result_ 0 is the first button of the yes/no pair. The dialog is cleared before
				// acting, so its answer is read only once.
				bool yes = dialog_.result_ == 0;
				dialog_ = null;
				if (yes)
				{
					Job job = (Job)ary1.ElementAt(page_);
					// This screen closes with 1 before the job change screen is pushed, so the
					// change screen takes its place on the stack.
					PopResult(1);
					SubForm f = new SubForm(TYPE_JOB_CHANGE);
					f.clerkData_index = clerk.id_;
					f.job_index = job.id_;
					return formMan_.Push(f);
				}
			}
			// An empty job list closes at once, as back does, which also keeps MovePage away from
			// a count of 0.
			if (IsBack() || n == 0)
			{
				return PopResult(-1);
			}
			MovePage(n);
			Job sel = (Job)ary1.ElementAt(page_);
			// The explanation is shown only when the job has a first skill to learn, not -1.
			if (apdat_.IsPushSoftLabel(9) && sel.learn_skillId[0] != -1)
			{
				return Push(MakeDialog(apdat_.skill_[sel.learn_skillId[0]].explain_));
			}
			// Only jobs marked temp_possibleJobChange, and other than the clerk's current one, ask
			// the question.
			if (IsDecide() && sel.temp_possibleJobChange && sel.id_ != clerk.job_.id_)
			{
				dialog_ = MakeDialog(LT("<0>に転職しますか", sel.name_), BUTTONSTR_HAI_IIE);
				return Push(dialog_);
			}
			return true;
		}

		/// <summary>Select equips the skill in the slot p_data.clerk_skillSet_index.</summary>
		private bool Update_skillSelect()
		{
			// The earlier cursor is kept so the skill explanation is laid out again only when the
			// cursor moves.
			int before = select_;
			MoveList(ary1.Size(), 6);
			Skill skill = apdat_.skill_[((JInteger)ary1.ElementAt(select_)).IntValue()];
			if (before != select_)
			{
				textLay_.SetText(skill.explain_);
				textLay_.Flush();
			}
			if (IsDecide())
			{
				ClerkData clerk = apdat_.clerkData_[clerkData_index];
				// The slot comes from p_data.clerk_skillSet_index, set by the screen that opened
				// this one. SetDispValue then runs on the clerk after the change.
				clerk.skill_equipId[p_data.clerk_skillSet_index] = skill.id_;
				clerk.SetDispValue();
				return PopResult(0);
			}
			if (IsBack())
			{
				return PopResult(-1);
			}
			return true;
		}

		//----------------------------------------
		// menus
		//----------------------------------------

		/// <summary>Left/right pages the store's menu slots, up/down the three views; select on a
		/// view opened from the menu set replaces the dish.</summary>
		private bool Update_menuInfo()
		{
			// Menu.menuSet_storeIndex and Menu.menuSet_index are static and shared with the menu
			// set screen and the dish picker, so paging here moves their slot too.
			int[] set = p_data.now_store[Menu.menuSet_storeIndex].menu_set;
			int index = Menu.menuSet_index;
			if (canvas_.CheckKeyRepeat(KEY_LEFT))
			{
				index = (index + set.Length - 1) % set.Length;
			}
			if (canvas_.CheckKeyRepeat(KEY_RIGHT))
			{
				index = (index + 1) % set.Length;
			}
			if (index != Menu.menuSet_index)
			{
				Menu.menuSet_index = index;
				// A slot holding Menu.MENU_MAX is empty, and the graph keeps its old values for
				// it.
				if (set[index] != Menu.MENU_MAX)
				{
					p_data.SetMDevGraphParam(apdat_.menu_[set[index]], apdat_.menu_[set[index]]);
				}
			}
			MoveCursor(3, KEY_UP, KEY_DOWN);
			if (IsBack())
			{
				return PopResult(-1);
			}
			if (IsDecide())
			{
				// The form below is read before PopResult removes this one. After the pop, the
				// dish picker is pushed on top of the menu set screen, but only when that is where
				// this screen came from.
				int n = formMan_.GetFormsNum();
				FormBase below = n > 1 ? formMan_.GetForm(n - 2) : null;
				PopResult(0);
				if (below is SubForm && ((SubForm)below).type_ == TYPE_MENU_SET)
				{
					return formMan_.Push(new SubForm(TYPE_MENU_SELECT));
				}
			}
			return true;
		}

		/// <summary>Rows: 0 chef, 1 base menu, 2 and 3 the foods (their pickers), 4 start. The foods
		/// held back by Init go back to stock when the screen is left without starting.</summary>
		private bool Update_menuDevelop()
		{
			if (dialog_ != null)
			{
				bool yes = dialog_.result_ == 0;
				dialog_ = null;
				if (yes)
				{
					// The foods held back by the picker go into the development. They are not
					// returned to stock on this path.
					p_data.Start_developMenu(PlayerData.menuDev_selectMenu, PlayerData.menuDev_selectFood[0], PlayerData.menuDev_selectFood[1]);
					result_ = 0;
					return formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
				}
			}
			MoveCursor(5, KEY_UP, KEY_DOWN);
			if (apdat_.IsPushSoftLabel(19))
			{
				return Push(new SubForm(TYPE_RECIPE_DICTIONARY));
			}
			if (IsBack())
			{
				// Each food placed in a slot had its count lowered by the picker, so leaving
				// without starting gives one back per slot.
				for (int i = 0; i < PlayerData.menuDev_selectFood.Length; i++)
				{
					if (PlayerData.menuDev_selectFood[i] != null)
					{
						PlayerData.menuDev_selectFood[i].haveNum_++;
					}
				}
				return PopResult(-1);
			}
			if (!IsDecide())
			{
				return true;
			}
			switch (select_)
			{
				case 0:
					return Push(new SubForm(TYPE_MDEV_CLERK_SELECT));
				case 1:
					return Push(new SubForm(TYPE_MDEV_MENU_SELECT));
				case 2:
				case 3:
					// Rows 2 and 3 tell the food picker which slot it fills (slot = mdev_index -
					// 2).
					PlayerData.mdev_index = select_;
					return Push(new SubForm(TYPE_MDEV_FOOD_SELECT));
			}
			// Only row 4 (start) gets here. A nonzero study_state means a development is already
			// running, so only a message is shown.
			if (PlayerData.study_state != 0)
			{
				return Push(MakeDialog("ﾒﾆｭｰ開発中です"));
			}
			dialog_ = MakeDialog(LT("<0>の開発を始めますか", PlayerData.menuDev_selectMenu.name_), BUTTONSTR_HAI_IIE);
			return Push(dialog_);
		}

		/// <summary>The development that found no new recipe: the base menu takes the developed
		/// values (taste and charm as far as the study got) and the kitchen study ends.</summary>
		private bool Update_developFinish()
		{
			// As with the serving screen, the first select jumps the animation to its last frame
			// and the next one applies the result.
			int end = anime_develFinish[anime_develFinish.Length - 1];
			if (!IsDecide())
			{
				return true;
			}
			if (frame_ < end)
			{
				frame_ = end;
				return true;
			}
			// The developed menu takes the study points as they stand, and Menu.CookEnd_setValue
			// is called with it and the base menu. Study state 0 then ends the kitchen study.
			PlayerData.develFinsh_menu.menu_taste_ = p_data.study_pt_taste;
			PlayerData.develFinsh_menu.menu_charm_ = p_data.study_pt_charm;
			Menu.CookEnd_setValue(PlayerData.develFinsh_menu, PlayerData.menuDev_selectMenu, false);
			PlayerData.ChangeStudyState(0);
			return PopResult(0);
		}

		/// <summary>The tabbed pickers of Menu.subwin_disp (page_ the tab): development chef, base
		/// menu and foods; the dish for a menu slot; the food to strengthen with; the dish to serve.</summary>
		private bool Update_picker()
		{
			int tabs = Menu.subwin_disp.Length;
			if (canvas_.CheckKeyRepeat(KEY_LEFT) || canvas_.CheckKeyRepeat(KEY_RIGHT))
			{
				// Tabs wrap and empty ones are skipped. The loop stops on coming back to page_, so
				// it ends even when every tab is empty. From tab 0 with three tabs and tab 1
				// empty, right lands on tab 2.
				int d = canvas_.CheckKeyRepeat(KEY_LEFT) ? tabs - 1 : 1;
				int p = page_;
				do
				{
					p = (p + d) % tabs;
				}
				while (Menu.subwin_disp[p].Size() == 0 && p != page_);
				page_ = p;
				select_ = 0;
				scrollValue_ = 0;
			}
			Vector list = Menu.subwin_disp[page_];
			MoveList(list.Size(), 6);
			if (IsBack())
			{
				return PopResult(-1);
			}
			// Select on an empty tab does nothing, which keeps ElementAt in range.
			if (!IsDecide() || list.Size() == 0)
			{
				return true;
			}
			object item = list.ElementAt(select_);
			switch (type_)
			{
				case TYPE_MDEV_MENU_SELECT:
					PlayerData.menuDev_selectMenu = (Menu)item;
					// The scroll is saved per development row, so reopening a picker can start
					// where it was left.
					p_data.menuDev_scrollValue[1] = scrollValue_;
					break;
				case TYPE_MDEV_CLERK_SELECT:
					PlayerData.menuDev_selectClerk = apdat_.clerkData_[((JInteger)item).IntValue()];
					p_data.menuDev_scrollValue[0] = scrollValue_;
					break;
				case TYPE_MDEV_FOOD_SELECT:
				{
					// The food in the slot goes back to stock, the new one is held back instead.
					int slot = PlayerData.mdev_index - 2;
					int id = ((JInteger)item).IntValue();
					if (PlayerData.menuDev_selectFood[slot] != null)
					{
						PlayerData.menuDev_selectFood[slot].haveNum_++;
					}
					// Entry -1 clears the slot. Counts stay balanced: the old food gets 1 back and
					// the new one loses 1 while it is held.
					PlayerData.menuDev_selectFood[slot] = id == -1 ? null : apdat_.food_[id];
					if (id != -1)
					{
						apdat_.food_[id].haveNum_--;
					}
					p_data.menuDev_scrollValue[PlayerData.mdev_index] = scrollValue_;
					break;
				}
				case TYPE_MENU_SELECT:
					Menu.SetMenuSet(p_data.now_store[Menu.menuSet_storeIndex], Menu.menuSet_index, (Menu)item);
					break;
				case TYPE_MENUSTREN_FOODSELECT:
					Menu.menuStren_foodId = ((JInteger)item).IntValue();
					// This picker closes with 0 and the strengthening screen takes its place.
					PopResult(0);
					return formMan_.Push(new SubForm(TYPE_MENUSTREN_UP));
				case TYPE_MENUPROVIDE:
				{
					Menu menu = (Menu)item;
					// The served dish's count is lowered but never below 0. The serve screen
					// replaces the picker and carries the clerk and the dish id.
					menu.haveNum_ = GameUtil.ClampMin(menu.haveNum_ - 1, 0);
					PopResult(0);
					SubForm f = new SubForm(TYPE_MENUPROVIDE_MAIN);
					f.clerkData_index = clerkData_index;
					f.menu_index = menu.id_;
					return formMan_.Push(f);
				}
			}
			return PopResult(0);
		}

		/// <summary>Left/right flips the result and the graph; select, once the animation is over,
		/// gives the menu its strengthened values and uses up the food.</summary>
		private bool Update_strenUp()
		{
			// The plate is the menu in the slot chosen on the menu set screen, read through the
			// shared static indexes.
			Menu plate = apdat_.menu_[p_data.now_store[Menu.menuSet_storeIndex].menu_set[Menu.menuSet_index]];
			// frame2_ counts frames since the view last flipped to page 1, where it is reset.
			frame2_++;
			if (canvas_.CheckKeyRepeat(KEY_LEFT))
			{
				page_ = 0;
			}
			if (canvas_.CheckKeyRepeat(KEY_RIGHT) && page_ == 0)
			{
				page_ = 1;
				frame2_ = 0;
			}
			if (page_ == 1)
			{
				// On page 1 the graph is set again every frame to compare the plate with
				// PlayerData.menu_stren.
				p_data.SetMDevGraphParam(plate, PlayerData.menu_stren);
			}
			if (!IsDecide())
			{
				return true;
			}
			// Select before frame anime_strenFinish[6] only skips the animation to that frame.
			if (frame_ < anime_strenFinish[6])
			{
				frame_ = anime_strenFinish[6];
				return true;
			}
			Food food = apdat_.food_[Menu.menuStren_foodId];
			Menu.MstrenEnd_setValue(PlayerData.menu_stren, plate, false, food);
			// The food used is lowered by one and never below 0.
			food.haveNum_ = GameUtil.ClampMin(food.haveNum_ - 1, 0);
			return PopResult(0);
		}

		/// <summary>Pumpkin & Co.'s goods (food, count): select buys one at the food's price.</summary>
		private bool Update_pumpkin()
		{
			Vector items = p_data.pumpkin_sellItem;
			if (dialog_ != null)
			{
				bool yes = dialog_.result_ == 0;
				dialog_ = null;
				if (yes)
				{
					// Each item is {food index, count left}, and select_ still points at the item
					// the question was asked about.
					int[] item = (int[])items.ElementAt(select_);
					Food food = apdat_.food_[item[0]];
					// apdat_.save_.lngs[0] is compared with the price. When it is lower, only a
					// message is shown and nothing changes.
					if (food.price_ > apdat_.save_.lngs[0])
					{
						return Push(MakeDialog("資金が足りません"));
					}
					apdat_.SubMoney(food.price_, 4);
					Food.FindFood(food);
					item[1]--;
					// result_ 0 records that something was bought. Back then closes with Pop,
					// keeping that result.
					result_ = 0;
				}
			}
			MoveList(items.Size(), 6);
			if (IsBack())
			{
				return Pop();
			}
			// Sold-out items (count 0) ask nothing.
			if (IsDecide() && items.Size() > 0 && ((int[])items.ElementAt(select_))[1] > 0)
			{
				Food food = apdat_.food_[((int[])items.ElementAt(select_))[0]];
				dialog_ = MakeDialog(LT("<0>を購入しますか<br>購入費：<1>", food.name_ + "\t" + YEN("円", food.price_)), BUTTONSTR_HAI_IIE);
				return Push(dialog_);
			}
			return true;
		}

		/// <summary>The game screen shows the store in slot index (23's select, 84's touch on a store's page).</summary>
		private void ShowStore(int index)
		{
			// The map changes first, then the camera moves, then the game form is told to draw
			// everything again.
			apdat_.ChangeMap(index);
			apdat_.camera.Update_move();
			apdat_.frmGame_.SetAllDraw();
		}

		//----------------------------------------
		// plain windows of the types without a draw piece
		//----------------------------------------

		/// <summary>A window with a title and rows (the cursor on select_ when it is a list);
		/// touching a row selects it.</summary>
		private void DrawRows(Graphics g, string title, string[] rows, bool list)
		{
			DrawRows(g, title, rows, list ? TP_SELECT : 0, select_);
		}

		/// <summary>The same with the cursor on cursor, whose touches set the value touch (none when 0).</summary>
		private void DrawRows(Graphics g, string title, string[] rows, int touch, int cursor)
		{
			bool list = touch != 0;
			// At most nine rows are drawn, 16 pixels each, under a 40-pixel frame, centered on y
			// 120. With 4 rows h is 104, and the first row sits at 120 - 52 + 24 = 92.
			int h = 40 + System.Math.Min(rows.Length, 9) * 16;
			apdat_.DrawWindow(g, 216, h, 0, LT(title));
			int y = 120 - h / 2 + 24;
			// Lists start at scrollValue_, while plain rows always start at the top.
			int top = list ? scrollValue_ : 0;
			for (int i = top; i < rows.Length && i < top + 9; i++)
			{
				int yy = y + (i - top) * 16;
				if (list)
				{
					DrawCommand(g, rows[i], 120, yy, Graphics.HCENTER, true, cursor == i);
					// The touch value is the touch flag ORed with the row's index. The band covers
					// x 20..220 and starts 2 pixels above the text.
					GameView.AddTouch(g, GameView.ID_SLIST, 20, yy - 2, 200, 16, touch | i);
				}
				else
				{
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(rows[i], 120, yy, Graphics.HCENTER);
				}
			}
		}

		private static string MenuName(Menu m)
		{
			return m == null ? "-" : m.name_;
		}

		private static string FoodName(Food f)
		{
			return f == null ? "-" : f.name_;
		}

		private string[] ClerkRows(ClerkData c)
		{
			// The level is looked up by the current job's id. The four parameters go two to a row.
			// The job change window replaces row 1.
			return new string[] { c.name_, c.job_.name_ + " Lv" + c.job_lv_[c.job_.id_],
				ClerkData.PARAM_STR[0] + " " + c.disp_v[0] + "  " + ClerkData.PARAM_STR[1] + " " + c.disp_v[1],
				ClerkData.PARAM_STR[2] + " " + c.disp_v[2] + "  " + ClerkData.PARAM_STR[3] + " " + c.disp_v[3] };
		}

		private static string[] MenuRows(Menu m)
		{
			// Taste and charm are shown divided by 1000 as integers, so 12345 shows as 12.
			return new string[] { m.name_, LT("販売価格") + " " + YEN("円", m.menu_param_[Menu.MENUPARAM_PRICE]),
				LT("味") + " " + m.menu_taste_ / 1000, LT("魅力") + " " + m.menu_charm_ / 1000 };
		}

		/// <summary>The store a plan opens, moves to or extends, with its scale.</summary>
		private string[] PlanStoreRows(bool extend)
		{
			ManagePlan plan = apdat_.mplan_[mplan_index];
			// An extension names a store the player already has, taken from now_store by slot. An
			// opening or a move names one from apdat_.store_ by the plan's first data value. The
			// scale text is picked by the store's extend_num.
			Store store = extend ? p_data.now_store[plan.taskOpt_storeNumber_] : apdat_.store_[plan.acting_dataAry[0]];
			return new string[] { store.name_, store.scale_explain_[store.extend_num] };
		}

		/// <summary>Window and rows of the types no draw piece covers; false when the type has none.</summary>
		private bool DrawPlain(Graphics g)
		{
			switch (type_)
			{
				case TYPE_GUEST_INFO:
				case TYPE_GUEST_INFO_FROM_G:
				{
					Guest guest = null;
					if (type_ == TYPE_GUEST_INFO_FROM_G)
					{
						guest = apdat_.guest_[guest_index];
					}
					else
					{
						// Without a direct guest index, human_index counts through the people of
						// the current store. An index out of range draws an empty window.
						Vector humans = apdat_.hm.GetHumans_s(apdat_.GetNowStoreIndex());
						if (human_index >= 0 && human_index < humans.Size())
						{
							guest = apdat_.guest_[((Human)humans.ElementAt(human_index)).data_index];
						}
					}
					DrawRows(g, "お客様情報", guest == null ? new string[0] : new string[] { guest.name_, LT(GetGuestMessage(guest)), LT(GetGuestEatMem(guest)), LT(GetGuestFriendMem(guest)) }, false);
					return true;
				}
				case TYPE_CLERK_INFO:
				case TYPE_CLERK_INFO_FROM_MAIN:
				case TYPE_CLERK_INFO_FROM_ALL:
					DrawRows(g, "店員情報", ClerkRows(ShownClerk()), false);
					return true;
				case TYPE_MENU_DEVELOP:
					// The rows are in the same order Update_menuDevelop's cursor uses: chef, base
					// menu, two foods, start.
					DrawRows(g, "ﾒﾆｭｰ開発", new string[] {
						PlayerData.menuDev_selectClerk == null ? "-" : PlayerData.menuDev_selectClerk.name_,
						MenuName(PlayerData.menuDev_selectMenu), FoodName(PlayerData.menuDev_selectFood[0]),
						FoodName(PlayerData.menuDev_selectFood[1]), LT("開発開始") }, true);
					return true;
				case TYPE_MENU_DEVELOP_FINISH:
				{
					Menu m = PlayerData.menuDev_selectMenu;
					// Each value is shown old → new, both divided by 1000 like MenuRows.
					DrawRows(g, "ﾒﾆｭｰ開発", new string[] { MenuName(m),
						LT("味") + " " + m.menu_taste_ / 1000 + " → " + p_data.study_pt_taste / 1000,
						LT("魅力") + " " + m.menu_charm_ / 1000 + " → " + p_data.study_pt_charm / 1000 }, false);
					Draw_btmMsg(g, "了解", 180, true, true);
					return true;
				}
				case TYPE_MDEV_MENU_SELECT:
				case TYPE_MENU_SELECT:
				case TYPE_MENUPROVIDE:
				{
					// Only the open tab is drawn, each dish with the count held.
					Vector list = Menu.subwin_disp[page_];
					string[] rows = new string[list.Size()];
					for (int i = 0; i < rows.Length; i++)
					{
						Menu m = (Menu)list.ElementAt(i);
						rows[i] = m.name_ + " x" + m.haveNum_;
					}
					DrawRows(g, "ﾒﾆｭｰ", rows, true);
					return true;
				}
				case TYPE_PUMPKIN:
				{
					Vector items = p_data.pumpkin_sellItem;
					string[] rows = new string[items.Size()];
					for (int i = 0; i < rows.Length; i++)
					{
						int[] item = (int[])items.ElementAt(i);
						rows[i] = apdat_.food_[item[0]].name_ + " x" + item[1] + " " + YEN("円", apdat_.food_[item[0]].price_);
					}
					DrawRows(g, PUMPKIN_NAME, rows, true);
					return true;
				}
				case TYPE_TABLE_CHANGE:
				{
					string[] rows = new string[ary1.Size()];
					for (int i = 0; i < rows.Length; i++)
					{
						int id = ((JInteger)ary1.ElementAt(i)).IntValue();
						// An id of -1 is the no-table choice.
						rows[i] = id == -1 ? LT("なし") : apdat_.furnitureSet_[id].name_ + " " + YEN("円", apdat_.furnitureSet_[id].cost_);
					}
					DrawRows(g, "テーブル", rows, true);
					return true;
				}
				case TYPE_FOODSEARCH_PLACE:
				{
					string[] rows = new string[ary1.Size()];
					for (int i = 0; i < rows.Length; i++)
					{
						FoodSeach fs = (FoodSeach)ary1.ElementAt(i);
						rows[i] = fs.name_ + " " + YEN("円", fs.cost_);
					}
					DrawRows(g, "食材探し", rows, true);
					return true;
				}
				case TYPE_PAYSALARY:
					DrawRows(g, "人件費", new string[] { LT("支払う") + " " + YEN("円", p_data.GetSalaryPay()), LT("店員一覧") }, true);
					return true;
				case TYPE_PAYSALARY_LIST:
				{
					string[] rows = new string[p_data.clerks.Size()];
					for (int i = 0; i < rows.Length; i++)
					{
						ClerkData c = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt(i)).IntValue()];
						rows[i] = c.name_ + " " + YEN("円", c.totalSalary_);
					}
					DrawRows(g, "人件費", rows, false);
					return true;
				}
				case TYPE_STORE_START:
					DrawRows(g, "営業開始に失敗", new string[0], false);
					return true;
				case TYPE_AREA_START:
					DrawRows(g, "地域営業に失敗", new string[0], false);
					return true;
				case TYPE_TVNEWS:
					DrawRows(g, "TVニュース", new string[0], false);
					return true;
				case TYPE_FOODSEARCH_MAIN:
				{
					int[] found = p_data.getFsItem_now;
					DrawRows(g, apdat_.fs_[p_data.selectFs_index].name_, new string[] { p_data.fs_str[0], p_data.fs_str[1],
						LT("食材") + " " + found[0] + "  " + LT("ﾒﾆｭｰ") + " " + found[1] + "  " + YEN("円", found[2]) }, false);
					p_data.Draw_fs(g);
					return true;
				}
				case TYPE_MAPCHANGE:
				case TYPE_STORE_INFO:
					apdat_.DrawWindow(g, 221, 176, 0, "店舗情報");
					Draw_storePopularBar(g, page_);
					return true;
				case TYPE_GUEST_INFOALL:
				{
					Generation gen = apdat_.generation_[page_];
					string[] rows = new string[8];
					for (int i = 0; i < rows.Length; i++)
					{
						// Each generation owns eight guests, at 8 * gen.id_ + i. A guest with
						// state_ 0 shows as "-".
						Guest guest = apdat_.guest_[8 * gen.id_ + i];
						rows[i] = guest.state_ == 0 ? "-" : guest.name_;
					}
					DrawRows(g, gen.name_, rows, true);
					return true;
				}
				case TYPE_SETLAYOUT:
				{
					string[] rows = new string[4];
					int total = 0;
					for (int part = 0; part < 3; part++)
					{
						// ary1 holds three layout lists. reform_index picks one layout from each,
						// and their costs add up to the last row. Here the cursor follows page_
						// with TP_PAGE touches, instead of select_.
						Layout layout = (Layout)((Vector)ary1.ElementAt(part)).ElementAt(p_data.reform_index[part]);
						rows[part] = layout.name_ + " " + YEN("円", layout.cost_);
						total += layout.cost_;
					}
					rows[3] = LT("費用") + " " + YEN("円", total);
					DrawRows(g, "改築", rows, TP_PAGE, page_);
					return true;
				}
				case TYPE_GET_TABLE:
					DrawRows(g, "テーブル獲得", new string[] { apdat_.furnitureSet_[furnitureSet_index].name_ }, false);
					return true;
				case TYPE_GET_GUEST:
					DrawRows(g, "新しいお客様", new string[] { apdat_.guest_[guest_index].name_ }, false);
					return true;
				case TYPE_GET_NEWMENU:
					DrawRows(g, "新しい料理", MenuRows(apdat_.menu_[menu_index]), false);
					return true;
				case TYPE_JOB_CHANGE:
				{
					ClerkData c = apdat_.clerkData_[clerkData_index];
					string[] rows = ClerkRows(c);
					rows[1] = apdat_.job_[job_index].name_;
					DrawRows(g, "転職", rows, false);
					return true;
				}
				case TYPE_JOB_CHANGE_SETSKILL:
				{
					int[] equip = apdat_.clerkData_[clerkData_index].skill_equipId;
					string[] rows = new string[3];
					for (int i = 0; i < rows.Length; i++)
					{
						rows[i] = equip[i] == -1 ? "-" : (string)apdat_.skill_[equip[i]].name_;
					}
					DrawRows(g, "ｽｷﾙ設定", rows, true);
					return true;
				}
				case TYPE_JOB_MASTER:
				case TYPE_NEW_DISH:
					apdat_.DrawWindow(g, 210, 150, 0, string.Empty);
					textLay_.Draw(g, 24, 60);
					// The question and its two choices appear only on page 2 of the job-master
					// screen.
					if (type_ == TYPE_JOB_MASTER && page_ == 2)
					{
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(LT("転職しますか"), 120, 150, Graphics.HCENTER);
						DrawChoices(g, BUTTONSTR_HAI_IIE.Split('\t'), 170, true);
					}
					return true;
				case TYPE_NEW_DISH_INFO:
				{
					// The recipe is found again from the base menu and the two foods picked for
					// the development. The graph shows only on page 1.
					Recipe recipe = Recipe.GetNewRecipe(PlayerData.menuDev_selectMenu, PlayerData.menuDev_selectFood[0], PlayerData.menuDev_selectFood[1]);
					DrawRows(g, "新しい料理", MenuRows(apdat_.menu_[recipe.new_menu_]), false);
					if (page_ == 1)
					{
						DrawGraph_menuElement(g, -2, 11, PlayerData.mdev_graphParam1, PlayerData.mdev_graphParam2, frame2_);
					}
					return true;
				}
				case TYPE_REFORM:
				{
					int[] ids = apdat_.mplan_[mplan_index].acting_dataAry;
					// A plan with no data draws an empty window.
					DrawRows(g, "改築", ids == null ? new string[0] : new string[] { apdat_.layout_[ids[0]].name_, apdat_.layout_[ids[1]].name_, apdat_.layout_[ids[2]].name_ }, false);
					return true;
				}
				case TYPE_STORE_NEWOPEN:
					DrawRows(g, "新規出店", PlanStoreRows(false), false);
					return true;
				case TYPE_STORE_MOVE:
					DrawRows(g, "移転", PlanStoreRows(false), false);
					return true;
				case TYPE_STORE_EXTEND:
					DrawRows(g, "増築", PlanStoreRows(true), false);
					return true;
			}
			// Types not listed here draw nothing from this method, and the caller learns that from
			// false.
			return false;
		}
	}
}
