// The main menu's screens (form.SubForm) as the game opens them, driven by keys.
using System.Reflection;
using data;
using form;
using java.lang;
using java.util;
using kairo.unity.ui;
using main;
using Xunit;

namespace Game.Tests
{
	public class SubFormTests
	{
		/// <summary>
		/// The soft keys follow these bits from 1 &lt;&lt; 21 upward, as Soft uses them.
		/// </summary>
		private const int LEFT = 1 << 16, UP = 1 << 17, RIGHT = 1 << 18, DOWN = 1 << 19, SELECT = 1 << 20;

		private static AppData Ap { get { return AppData.GetInstance(); } }
		private static PlayerData Pd { get { return PlayerData.GetInstance(); } }
		/// <summary>
		/// Null when the top form is not a SubForm, which is how the helpers below detect leaving
		/// the menus.
		/// </summary>
		private static SubForm Top { get { return GameRun.Top() as SubForm; } }

		private static void Frames(int n)
		{
			for (int i = 0; i < n; i++)
				GameRun.Frame();
		}

		/// <summary>
		/// Each click is followed by two frames, so the form reacts before the next key or
		/// assertion.
		/// </summary>
		private static void Key(int key, int times = 1)
		{
			for (int i = 0; i < times; i++)
			{
				Canvas.GetInstance().KeyClick(key);
				Frames(2);
			}
		}

		/// <summary>Presses the soft key now labelled text.</summary>
		private static void Soft(string text)
		{
			// Scans the four soft-key labels and presses the bit 1 << (21 + i) of the first match.
			// It fails the test when none matches.
			for (int i = 0; i < 4; i++)
				if (Canvas.GetInstance().GetSoftLabel(i) == text)
				{
					Key(1 << (21 + i));
					return;
				}
			Assert.Fail("no soft key " + text);
		}

		/// <summary>Answers the talks, messages and waits the game puts up (first choice).</summary>
		private static void Settle()
		{
			// SELECT is pressed at most 300 times. Any SubForm type outside the list, or no
			// SubForm on top, stops it at once.
			for (int i = 0; i < 300 && Top != null; i++)
			{
				int t = Top.type_;
				if (t != 0 && t != 1 && t != 11 && t != 15 && t != 16 && t != 19 && t != 21)
					return;
				Key(SELECT);
			}
		}

		private static T Field<T>(object o, string name)
		{
			// GetField returns null for an unknown name, so a wrong name fails here with a
			// NullReferenceException.
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		/// <summary>A new game from the title (SubForm 88, first menu, start), on its main screen.</summary>
		private static void NewGame()
		{
			GameRun.Start();
			FormManager fm = FormManager.GetInstance();
			// The boot may end on the title, on a SubForm or already in the game, so the wait
			// accepts any of these.
			Assert.True(GameRun.RunUntil(() => fm.GetFormsNum() > 0 && (GameRun.Top() == Ap.frmTitle_ || GameRun.Top() is SubForm || GameRun.Top() == Ap.frmGame_)));
			if (GameRun.Top() != Ap.frmTitle_)
				fm.ChangeCurrentForm(Ap.frmTitle_, false);
			// SELECT is pressed until the new-game SubForm shows, at most 20 times. On the save
			// menu it steps DOWN first.
			for (int i = 0; i < 20 && !(Top != null && Top.type_ == SubForm.TYPE_NEWGAME); i++)
			{
				if (Top != null && Top.type_ == SubForm.TYPE_SAVE_MENU)
					Key(DOWN);
				Key(SELECT);
				Frames(5);
			}
			Key(DOWN, 2);
			Key(SELECT);
			// The game form must end up at the bottom of the stack, not merely on top.
			Assert.True(GameRun.RunUntil(() => fm.GetFormsNum() > 0 && fm.GetForm(0) == Ap.frmGame_, 200));
			InGame();
		}

		/// <summary>Back to the game's main screen, closing whatever the game put up meanwhile.</summary>
		private static bool InGame()
		{
			// The result is used as a condition inside RunUntil calls, so the game screen is
			// restored on every poll.
			return FormManager.GetInstance().ChangeCurrentForm(Ap.frmGame_, false);
		}

		/// <summary>Main menu (ﾒﾆｭｰ), then the rows given by how many steps down at each level.</summary>
		private static SubForm Open(params int[] rows)
		{
			// The soft key opens the main menu. Each entry of rows then moves DOWN that many times
			// and selects, settling any talk that follows.
			Soft("ﾒﾆｭｰ");
			Assert.Equal(SubForm.TYPE_MAIN_MENU, Top.type_);
			foreach (int r in rows)
			{
				Key(DOWN, r);
				Key(SELECT);
				Settle();
			}
			return Top;
		}

		/// <summary>
		/// After event 125 an extra row sits at index 2, so items from 2 up shift by one. For
		/// example, item 2 maps to row 3.
		/// </summary>
		private static int MainRow(int item)
		{
			// 料理, 計画, [食材 after event 125], 店員, 情報, ｼｽﾃﾑ
			return item >= 2 && Ap.CheckAlreadyEvent(125) ? item + 1 : item;
		}

		/// <summary>The job-offer plan refuses with too little money, then, paid, brings an applicant who can be hired.</summary>
		[Fact]
		public void HiringAClerkAddsThemAndTakesTheCost()
		{
			NewGame();
			SubForm plans = Open(MainRow(1));
			Assert.Equal(SubForm.TYPE_LEADER_STUDY2, plans.type_);
			Vector list = Field<Vector>(plans, "ary1");
			int row = 0;
			// The job-offer plan is found by scanning the plan list, not by a fixed row.
			while (((ManagePlan)list.ElementAt(row)).task_ != ManagePlan.TASK_JOBOFFER)
				row++;
			ManagePlan plan = (ManagePlan)list.ElementAt(row);
			long money = Ap.save_.lngs[0];
			// Money one below the cost must be refused: a dialog shows, and neither the money nor
			// the acting plan changes.
			Ap.save_.lngs[0] = plan.cost_ - 1;
			Key(DOWN, row);
			Key(SELECT);
			Assert.Equal(SubForm.TYPE_DIALOG, Top.type_);
			Assert.Contains("資金が足りません", Graphics.FrameStrings);
			Assert.Equal(plan.cost_ - 1, Ap.save_.lngs[0]);
			Assert.Equal(-1, Pd.now_store[0].acting_leaderInstructId_);
			Key(SELECT);
			Assert.Same(plans, Top);
			// With the money restored, SELECT on the same row is accepted. The cost is taken, and
			// the plan becomes the store's acting plan.
			Ap.save_.lngs[0] = money;
			Key(SELECT);
			Assert.Equal(money - plan.cost_, Ap.save_.lngs[0]);
			Assert.Equal(plan.id_, Pd.now_store[0].acting_leaderInstructId_);

			// The plan is ended directly rather than by running frames, and Settle then reaches
			// the applicant screen.
			plan.EndLeaderInstruct();
			Settle();
			Assert.Equal(SubForm.TYPE_CLERK_JOBOFFER, Top.type_);
			ClerkData applicant = (ClerkData)Field<Vector>(Top, "ary2").ElementAt(0);
			Key(SELECT);
			Key(SELECT);
			// The hired applicant's id must appear both in clerks and in clerks_stock.
			Assert.NotEqual(-1, Pd.clerks.IndexOf(new JInteger(applicant.id_)));
			Assert.NotEqual(-1, Pd.clerks_stock.IndexOf(new JInteger(applicant.id_)));
		}

		[Fact]
		public void PlacingAClerkInTheKitchenChangesWhoCooks()
		{
			NewGame();
			// The first clerk with state_ 0 is added, so one is available in stock.
			ClerkData clerk = System.Array.Find(Ap.clerkData_, c => c.state_ == 0);
			Pd.AddNewClerk(clerk.id_);
			SubForm manager = Open(MainRow(2));
			Assert.Equal(SubForm.TYPE_CLERK_MANAGER, manager.type_);
			Store store = Pd.now_store[0];
			// This is the first empty kitchen slot, or 0 when all are filled, since IndexOf
			// returns -1 and Max turns that into 0.
			int slot = System.Math.Max(0, System.Array.IndexOf(store.clerk_kitchen, -1));
			int before = store.clerk_kitchen[slot];
			int stockIndex = Pd.clerks_stock.IndexOf(new JInteger(clerk.id_));

			Key(DOWN);                      // waiting room row
			Key(SELECT);
			// The stock grid is five wide, so index 7 means RIGHT twice and DOWN once.
			Key(RIGHT, stockIndex % 5);
			Key(DOWN, stockIndex / 5);
			Key(SELECT);                    // pick him: swap / info / back
			Key(SELECT);                    // swap
			Key(UP, stockIndex / 5 + 1);    // back to the rows
			Key(UP);                        // store 1
			Key(SELECT);                    // its kitchen
			Key(RIGHT, slot);
			Key(SELECT);

			Assert.Equal(clerk.id_, store.clerk_kitchen[slot]);
			Assert.Equal(2, clerk.jobInfo_);
			Assert.NotNull(Ap.hm.GetClerkFromClerkId(0, clerk.id_));
			// Whoever held the slot before must have left store 0's staff.
			if (before != -1)
				Assert.Null(Ap.hm.GetClerkFromClerkId(0, before));
		}

		[Fact]
		public void DevelopingAMenuGivesTheNewMenuOrItsFailureAndUsesUpTheFoods()
		{
			NewGame();
			Ap.ExecEvent(198);              // menu development opens
			Settle();
			// Food counts are snapshotted by id to check that the two chosen foods each drop by
			// one.
			int[] have = System.Array.ConvertAll(Ap.food_, f => f.haveNum_);
			SubForm dev = Open(0, 0);
			Assert.Equal(SubForm.TYPE_MENU_DEVELOP, dev.type_);
			Food f0 = PlayerData.menuDev_selectFood[0], f1 = PlayerData.menuDev_selectFood[1];
			data.Menu menu = PlayerData.menuDev_selectMenu;
			// A rise in devel_num_ is the signal that development has ended.
			int devels = menu.devel_num_;
			Key(DOWN, 4);                   // start
			Key(SELECT);
			Key(SELECT);                    // yes
			Assert.Equal(1, PlayerData.study_state);
			Assert.Equal(have[f0.id_] - 1, f0.haveNum_);
			Assert.Equal(have[f1.id_] - 1, f1.haveNum_);

			// At most 40000 frames are run. Anything the game opens meanwhile is closed so time
			// keeps passing on the game screen.
			for (int i = 0; i < 40000 && menu.devel_num_ == devels; i++)
			{
				if (GameRun.Top() != Ap.frmGame_)
					InGame();
				GameRun.Frame();
			}
			Assert.True(menu.devel_num_ > devels);
			Recipe found = Recipe.GetNewRecipe(menu, f0, f1);
			// A matching recipe must unlock its new menu. Otherwise the finish screen shows, the
			// study taste points are stored on the menu and study_state returns to 0.
			if (found != null)
			{
				Assert.NotEqual(0, Ap.menu_[found.new_menu_].state_);
				return;
			}
			Assert.True(GameRun.RunUntil(() => { Settle(); return Top != null && Top.type_ == SubForm.TYPE_MENU_DEVELOP_FINISH; }, 100));
			Key(SELECT, 2);
			Assert.Equal(Pd.study_pt_taste, menu.menu_taste_);
			Assert.Equal(0, PlayerData.study_state);
		}

		[Fact]
		public void SettingAMenuChangesWhatGuestsOrder()
		{
			NewGame();
			Store store = Pd.now_store[0];
			// This is the first menu not yet set in store 0, passed to FindMenu before the screen
			// opens.
			data.Menu spare = System.Array.Find(Ap.menu_, m => System.Array.IndexOf(store.menu_set, m.id_) == -1);
			data.Menu.FindMenu(spare);
			// The second-level row depends on whether event 198 has run.
			SubForm set = Open(0, Ap.CheckAlreadyEvent(198) ? 1 : 0);
			Assert.Equal(SubForm.TYPE_MENU_SET, set.type_);
			int old = store.menu_set[0];
			Key(DOWN);                      // slot 1
			Key(SELECT);
			// A set slot holds MENU_MAX when empty. Any other value brings up an extra choice, and
			// the test picks replace.
			if (old != data.Menu.MENU_MAX)
			{
				Key(DOWN);                  // replace
				Key(SELECT);
			}
			Assert.Equal(SubForm.TYPE_MENU_SELECT, Top.type_);
			Key(SELECT);                    // the only dish on hand

			Assert.Equal(spare.id_, store.menu_set[0]);
			// The test waits, up to 6000, for some guest to order the dish.
			Assert.True(GameRun.RunUntil(() => InGame() && Ordered(spare.id_), 6000));
		}

		/// <summary>Some guest in store 1 has ordered the dish.</summary>
		private static bool Ordered(int menuId)
		{
			Vector guests = Ap.hm.GetHumans_s(0);
			for (int i = 0; i < guests.Size(); i++)
			{
				Vector orders = ((game.Human)guests.ElementAt(i)).older_menu;
				for (int k = 0; orders != null && k < orders.Size(); k++)
					if (((int[])orders.ElementAt(k))[0] == menuId)
						return true;
			}
			return false;
		}

		[Fact]
		public void BuyingAndChangingATableChangesTheSetMath()
		{
			NewGame();
			game.Map map = Ap.GetMaps()[0];
			// The spot is the first table spot without furniture whose state is not 11.
			int index = System.Array.FindIndex(map.setmath_node, s => s != null && s.furniture_set == null && s.state != 11);
			game.SetMath spot = map.setmath_node[index];
			SubForm buy = new SubForm(SubForm.TYPE_TABLE_CHANGE);
			// The form is pushed directly, with setMath_index telling it which spot to fill.
			buy.setMath_index = index;
			Ap.frmGame_.Push(buy);
			Settle();
			// The first entry of ary1 is an index into furnitureSet_.
			FurnitureSet set = Ap.furnitureSet_[((JInteger)Field<Vector>(Top, "ary1").ElementAt(0)).IntValue()];
			long money = Ap.save_.lngs[0];
			int have = set.haveNum_;
			Soft("購入");
			Key(SELECT);                    // yes
			Settle();
			// Buying takes the set's cost and adds one to its stock before it is placed.
			Assert.Equal(money - set.cost_, Ap.save_.lngs[0]);
			Assert.Equal(have + 1, set.haveNum_);
			Key(SELECT);                    // place it
			Settle();
			Assert.True(GameRun.RunUntil(() => InGame() && spot.furniture_set == set, 2000));

			SubForm change = new SubForm(SubForm.TYPE_TABLE_CHANGE);
			change.setMath_index = index;
			Ap.frmGame_.Push(change);
			Settle();
			Assert.Equal(SubForm.TYPE_TABLE_CHANGE, Top.type_);
			// Moving UP by select_ reaches row 0, the "none" choice.
			Key(UP, Top.select_);           // from the table placed to "none": store it away
			Key(SELECT);
			Key(SELECT);                    // yes
			Assert.Null(spot.furniture_set);
		}

		[Fact]
		public void APlanStartsAndFinishesWithItsEffect()
		{
			NewGame();
			SubForm plans = Open(MainRow(1));
			Vector list = Field<Vector>(plans, "ary1");
			int row = 0;
			// The advertise plan is found by scanning the list.
			while (((ManagePlan)list.ElementAt(row)).task_ != ManagePlan.TASK_ADVERTISE)
				row++;
			ManagePlan plan = (ManagePlan)list.ElementAt(row);
			Key(DOWN, row);
			Key(SELECT);
			Assert.Equal(ManagePlan.STATE_ACTING, plan.state_);

			// The plan's end clears the acting plan and records event 34.
			Assert.True(GameRun.RunUntil(() => InGame() && plan.state_ != ManagePlan.STATE_ACTING, 6000));
			Assert.Equal(-1, Pd.now_store[0].acting_leaderInstructId_);
			Assert.True(Ap.CheckAlreadyEvent(34));
		}

		[Fact]
		public void FoodSearchReturnsItems()
		{
			NewGame();
			long money = Ap.save_.lngs[0];
			Ap.frmGame_.Push(new SubForm(SubForm.TYPE_FOODSEARCH_PLACE));
			Settle();
			Assert.Equal(SubForm.TYPE_FOODSEARCH_PLACE, Top.type_);
			// The first search place, whose cost must be charged once it is chosen.
			FoodSeach place = (FoodSeach)Field<Vector>(Top, "ary1").ElementAt(0);
			Key(SELECT);
			Settle();
			Assert.Equal(money - place.cost_, Ap.save_.lngs[0]);
			// fs_end reaching 2 marks the search as finished and its results ready.
			Assert.True(GameRun.RunUntil(() => Pd.fs_end == 2, 5000));
			int[] before = System.Array.ConvertAll(Ap.food_, f => f.haveNum_);
			Key(SELECT);
			// At least one food count must rise after the results are taken.
			Assert.Contains(System.Linq.Enumerable.Range(0, before.Length), i => Ap.food_[i].haveNum_ > before[i]);
		}
	}
}
