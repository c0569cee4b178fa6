// Stores opened, moved, extended and switched through the plans and the game screen, the skills after a
// job change, menu development after its event, and the money check of a plan and a store.
using System.Reflection;
using data;
using form;
using java.util;
using kairo.unity.ui;
using main;
using Xunit;

namespace Game.Tests
{
	public class StoreTests
	{
		private const int RIGHT = 1 << 18, DOWN = 1 << 19, SELECT = 1 << 20, SOFT2 = 1 << 22;

		private static AppData Ap { get { return AppData.GetInstance(); } }
		private static PlayerData Pd { get { return PlayerData.GetInstance(); } }
		private static SubForm Top { get { return GameRun.Top() as SubForm; } }

		private static void Key(int key, int times = 1)
		{
			for (int i = 0; i < times; i++)
			{
				Canvas.GetInstance().KeyClick(key);
				GameRun.Frame();
				GameRun.Frame();
			}
		}

		/// <summary>Answers the talks, messages and waits the game puts up.</summary>
		private static void Settle()
		{
			for (int i = 0; i < 300 && Top != null && System.Array.IndexOf(new[] { 0, 1, 11, 15, 16, 19, 21 }, Top.type_) >= 0; i++)
				Key(SELECT);
		}

		/// <summary>A new game in the given month (0-based), run until the events of that month have started.</summary>
		private static void NewGameIn(int month)
		{
			GameRun.NewGame();
			Ap.save_.ints[AppData.SAVEI_MONTH] = month;
			GameRun.RunUntil(() => { Settle(); return false; }, 20);
			FormManager.GetInstance().ChangeCurrentForm(Ap.frmGame_, false);
		}

		/// <summary>The plan list (ﾒﾆｭｰ, 経営計画) with the cursor on the plan of the given task.</summary>
		private static ManagePlan OpenPlan(int task)
		{
			Soft("ﾒﾆｭｰ");
			Key(DOWN);
			Key(SELECT);
			Settle();
			Vector list = (Vector)typeof(SubForm).GetField("ary1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Top);
			int row = 0;
			while (((ManagePlan)list.ElementAt(row)).task_ != task)
				row++;
			Key(DOWN, row);
			return (ManagePlan)list.ElementAt(row);
		}

		/// <summary>The area screen a store plan opens, then select on the store right steps further.</summary>
		private static ManagePlan BuyInArea(int task, int right)
		{
			ManagePlan plan = OpenPlan(task);
			Key(SELECT);
			Settle();
			Assert.Equal(SubForm.TYPE_AREA_INFO, Top.type_);
			Key(RIGHT, right);
			GameRun.RunUntil(() => Pd.AREA_MOVE_CNT == 0, 100);
			Key(SELECT);
			return plan;
		}

		private static void Soft(string text)
		{
			Assert.True(GameRun.RunUntil(() =>
			{
				for (int i = 0; i < 4; i++)
					if (Canvas.GetInstance().GetSoftLabel(i) == text)
					{
						Key(1 << (21 + i));
						return GameRun.Top() != Ap.frmGame_;
					}
				return false;
			}, 2000));
		}

		/// <summary>Runs the game, answering its talks, until the condition holds.</summary>
		private static bool Play(System.Func<bool> done)
		{
			return GameRun.RunUntil(() => { Settle(); return done(); }, 8000);
		}

		[Fact]
		public void ASecondStoreOpensAndTheGameScreenSwitchesToIt()
		{
			NewGameIn(5);
			Assert.Equal(ManagePlan.STATE_FREE, Ap.mplan_[2].state_);
			long money = Ap.save_.lngs[0];
			BuyInArea(ManagePlan.TASK_NEWOPEN, 1);
			Assert.Equal(money - Ap.store_[1].cost_[0], Ap.save_.lngs[0]);

			Assert.True(Play(() => Pd.nowStoreNum == 2 && Top != null && Top.type_ == SubForm.TYPE_CLERK_MANAGER));
			Assert.Equal(1, Pd.now_store[1].id_);
			Assert.Equal(1, Ap.GetNowStoreIndex());
			FormManager.GetInstance().ChangeCurrentForm(Ap.frmGame_, false);
			Soft("切替");
			Assert.Equal(SubForm.TYPE_MAPCHANGE, Top.type_);
			Key(RIGHT);
			Key(SELECT);
			Assert.Same(Ap.frmGame_, GameRun.Top());
			Assert.Equal(0, Ap.GetNowStoreIndex());
			// Store info (84) on store 2's page: a touch there shows that store on the game screen.
			Ap.frmGame_.Push(new SubForm(SubForm.TYPE_STORE_INFO_TOP));
			Settle();
			Key(RIGHT, 2);
			Canvas.GetInstance().OnTouch(kairo.unity.surface.MotionEvent.ACTION_DOWN, 120, 120);
			Canvas.GetInstance().OnTouch(kairo.unity.surface.MotionEvent.ACTION_UP, 120, 120);
			GameRun.Frame();
			GameRun.Frame();
			Assert.Same(Ap.frmGame_, GameRun.Top());
			Assert.Equal(1, Ap.GetNowStoreIndex());
		}

		[Fact]
		public void AStoreIsExtended()
		{
			NewGameIn(6);
			Assert.Equal(1, Pd.extendable_num_);
			long money = Ap.save_.lngs[0];
			BuyInArea(ManagePlan.TASK_EXTEND, 0);
			Assert.Equal(money - Ap.store_[0].cost_[1], Ap.save_.lngs[0]);
			Assert.True(Play(() => Pd.now_store[0].extend_num == 1));
		}

		[Fact]
		public void AStoreMovesToAnotherArea()
		{
			NewGameIn(0);
			long money = Ap.save_.lngs[0];
			ManagePlan plan = BuyInArea(ManagePlan.TASK_MOVE, 1);
			Assert.Equal(money - Ap.store_[1].cost_[0] / 2, Ap.save_.lngs[0]);
			// The plan ends in the day and is prepared (明日のこと): the move waits for the day to turn.
			Assert.True(Play(() => plan.state_ == ManagePlan.STATE_PRIPARE));
			int week = Ap.save_.ints[AppData.SAVEI_WEEK];
			Assert.True(Play(() => Pd.now_store[0].id_ == 1 && Top != null && Top.type_ == SubForm.TYPE_CLERK_MANAGER));
			Assert.NotEqual(week, Ap.save_.ints[AppData.SAVEI_WEEK]);
			Assert.Equal(1, Pd.nowStoreNum);
		}

		/// <summary>The staff list's clerk, 転職, a job the clerk's levels open, yes: the job change (66),
		/// then the skills (67) for that clerk.</summary>
		[Fact]
		public void AJobChangeIsFollowedByTheSkills()
		{
			GameRun.NewGame();
			ClerkData clerk = Ap.clerkData_[((java.lang.JInteger)Pd.clerks.ElementAt(0)).IntValue()];
			Ap.frmGame_.Push(new SubForm(SubForm.TYPE_CLERK_ALL));
			Settle();
			Key(SELECT);
			Settle();
			Soft("転職");
			Assert.Equal(SubForm.TYPE_CLERK_JOBSELECT, Top.type_);
			Vector jobs = (Vector)typeof(SubForm).GetField("ary1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Top);
			int page = 0;
			while (!(((Job)jobs.ElementAt(page)).temp_possibleJobChange && ((Job)jobs.ElementAt(page)).id_ != clerk.job_.id_))
				page++;
			Key(RIGHT, page);
			Key(SELECT);
			Key(SELECT);
			Assert.Equal(SubForm.TYPE_JOB_CHANGE, Top.type_);
			SubForm change = Top;
			GameRun.RunUntil(() => { Key(SELECT); return GameRun.Top() != change; }, 300);
			Assert.True(Play(() => Top != null && Top.type_ == SubForm.TYPE_JOB_CHANGE_SETSKILL));
			Assert.Equal(clerk.id_, Top.clerkData_index);
		}

		[Fact]
		public void MenuDevelopmentOpensAfterItsEvent()
		{
			NewGameIn(4);
			Assert.True(Ap.CheckAlreadyEvent(198));
			Soft("ﾒﾆｭｰ");
			Key(SELECT);
			Settle();
			Key(SELECT);
			Settle();
			Assert.Equal(SubForm.TYPE_MENU_DEVELOP, Top.type_);
		}

		[Fact]
		public void NotEnoughMoneyForAPlanOrAStoreIsRefused()
		{
			NewGameIn(5);
			Ap.save_.lngs[0] = 1000;
			ManagePlan plan = OpenPlan(ManagePlan.TASK_ADVERTISE);
			Key(SELECT);
			Assert.Equal(SubForm.TYPE_DIALOG, Top.type_);
			Assert.NotEqual(ManagePlan.STATE_ACTING, plan.state_);
			Key(SELECT);
			Key(SOFT2);
			FormManager.GetInstance().ChangeCurrentForm(Ap.frmGame_, false);
			BuyInArea(ManagePlan.TASK_NEWOPEN, 1);
			Assert.Equal(SubForm.TYPE_DIALOG, Top.type_);
			Assert.Equal(1000, Ap.save_.lngs[0]);
			Assert.Equal(1, Pd.nowStoreNum);
		}
	}
}
