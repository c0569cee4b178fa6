// The restaurant day on the game screen (form.GameForm): guests are served and pay, the month ends, the salary is taken
// and the auto save written.
using data;
using form;
using kairo.unity.ui;
using main;
using Xunit;

namespace Game.Tests
{
	public class GameDayTests
	{
		private static AppData Ap { get { return AppData.GetInstance(); } }
		private static PlayerData Pd { get { return PlayerData.GetInstance(); } }
		private static long Money { get { return Ap.save_.lngs[AppData.SAVEL_MONEY]; } }
		private static int Month { get { return Ap.save_.ints[AppData.SAVEI_MONTH]; } }
		private static int Week { get { return Ap.save_.ints[AppData.SAVEI_WEEK]; } }
		private static int Time { get { return Ap.save_.ints[AppData.SAVEI_TIME]; } }
		private static int frame_;

		/// <summary>
		/// One frame. Every 10th frame a screen the day put up is answered as a player would: SELECT for
		/// talks, messages, events and news, the back soft key for the rest; the salary screen is left open.
		/// </summary>
		private static void Step()
		{
			SubForm sf = GameRun.Top() as SubForm;
			if (sf != null && ++frame_ % 10 == 0 && sf.type_ != SubForm.TYPE_PAYSALARY)
			{
				int key = 1 << 20;
				if (System.Array.IndexOf(new int[] { 0, 1, 2, 11, 15, 16, 19, 21 }, sf.type_) < 0)
					for (int i = 0; i < 4; i++)
						if (Canvas.GetInstance().GetSoftLabel(i) == "戻る" || Canvas.GetInstance().GetSoftLabel(i) == "ｷｬﾝｾﾙ")
							key = 1 << (21 + i);
				Canvas.GetInstance().KeyClick(key);
			}
			GameRun.Frame();
		}

		[Fact]
		public void OneDayServesGuestsAndBooksWhatTheyPay()
		{
			GameRun.NewGame();
			int store = Ap.GetNowStoreIndex(), month = Month, week = Week, income = 0;
			long money = Money;
			// Guests come at random: a first day can end with nobody served, so the days run on (within
			// the month) until one has paid.
			for (int f = 0; f < 24000 && (Week == week || income == 0) && Week < week + 3; f++)
			{
				Step();
				int inc = Pd.player_income[store][0][month][0];
				if (inc != income)
					Assert.Equal(inc - income, Money - money);
				income = inc;
				money = Money;
			}
			Assert.NotEqual(week, Week);
			Assert.True(Pd.player_restComeNum[store][month] > 0);
			Assert.True(income > 0);
		}

		/// <summary>The salary screen takes the salary; the month-end auto save, written once the game screen is
		/// back on top, holds the money after it: a game continued from it has the salary taken.</summary>
		[Fact]
		public void MonthEndTakesTheSalaryOfTheClerksWhoWorkedBeforeTheAutoSave()
		{
			GameRun.NewGame();
			int month = Month;
			Assert.True(GameRun.RunUntil(() => { Step(); return GameRun.Top() is SubForm sf && sf.type_ == SubForm.TYPE_PAYSALARY; }, 12000));
			Assert.NotEqual(month, Month);
			int salary = 0;
			for (int i = 0; i < Pd.clerks.Size(); i++)
				salary += Ap.clerkData_[((java.lang.JInteger)Pd.clerks.ElementAt(i)).IntValue()].salary_;
			salary -= salary % 100;
			Assert.True(salary > 0);
			Assert.Equal(salary, Pd.GetSalaryPay());
			long money = Money;
			Canvas.GetInstance().KeyClick(1 << 20);
			GameRun.Frame();
			Assert.Equal(money - salary, Money);
			Assert.Equal(0, Pd.GetSalaryPay());
			Assert.True(GameRun.RunUntil(() => { Step(); return GameRun.Top() == Ap.frmGame_; }));
			GameRun.Frame();
			month = Month;
			Ap.LoadGame(0, true);
			Assert.Equal(month, Month);
			Assert.Equal(money - salary, Money);
		}

		/// <summary>The engine's pause message, as the host sends it, holds the clock and saves the game; resume
		/// runs the clock on, and a game continued from the save is the one paused.</summary>
		[Fact]
		public void PauseHoldsTheClockAndSavesTheGameAndResumeRunsItOn()
		{
			GameRun.NewGame();
			Ap.save_.lngs[AppData.SAVEL_MONEY] = 1234567L;
			GameRun.app_.OnApplicationPause(true);
			int time = Time;
			for (int i = 0; i < 100; i++)
				Step();
			Assert.Equal(time, Time);
			GameRun.app_.OnApplicationPause(false);
			Assert.True(GameRun.RunUntil(() => { Step(); return Time != time; }, 2000));
			Ap.LoadGame(0, true);
			Assert.Equal(time, Time);
			Assert.Equal(1234567L, Money);
		}

		/// <summary>A dish that finishes cooking is the one set to done: another dish of its table, already carried, keeps its state.</summary>
		[Fact]
		public void AFinishedDishChangesItsOwnStateNotTheFirstOfItsTable()
		{
			GameRun.NewGame();
			java.util.Vector dishs = Ap.hm.GetDishs(Ap.GetNowStoreIndex());
			dishs.RemoveAllElements();
			int[] carried = { 0, game.HumanManager.DISH_STATE_CARRY, 0, 1 }, cooking = { 0, game.HumanManager.DISH_STATE_COOKING, 1, 1 };
			dishs.AddElement(carried);
			dishs.AddElement(cooking);
			GameRun.Frame();
			Assert.Equal(game.HumanManager.DISH_STATE_CARRY, carried[1]);
			Assert.Equal(game.HumanManager.DISH_STATE_COOKFINISH_INKITCHEN, cooking[1]);
		}

		/// <summary>A performer whose customer's side of the table has no way in goes round to the other side.</summary>
		[Fact]
		public void APerformerTakesTheOtherSideOfTheTableWhenTheCustomersSideHasNoWayIn()
		{
			GameRun.NewGame();
			int store = Ap.GetNowStoreIndex();
			game.Map map = Ap.GetMaps()[store];
			int index = System.Array.FindIndex(map.setmath_node, s => s != null && s.furniture_set != null);
			game.SetMath sm = map.setmath_node[index];
			game.Human customer = new game.Human(), clerk = (game.Human)Ap.hm.GetClerks_s(store).ElementAt(0);
			customer.use_tableSetMath = sm;
			customer.use_tableEntranceDirect = 0;
			sm.using_customer = customer;
			sm.state = game.SetMath.STATE_PERFORMANCE_WAITCLERK;
			clerk.clerk_targetSmIndex.RemoveAllElements();
			clerk.clerk_targetSmIndex.AddElement(new java.lang.JInteger(index));
			clerk.state = game.Human.STATE_REST_C_MOVE_PERFORMANCE;
			java.util.Vector edges = sm.toTable_node[0].edges_to;
			sm.toTable_node[0].edges_to = new java.util.Vector();
			try
			{
				clerk.ProcNextStateInit();
			}
			finally
			{
				sm.toTable_node[0].edges_to = edges;
			}
			Assert.Equal(1, clerk.use_tableEntranceDirect);
			Assert.Same(sm.toTable_node[1], clerk.use_tableEntranceNode);
		}

		/// <summary>A party's leader slows for the widest gap behind it, between two followers too: half speed at twice CHASE_SPACE.</summary>
		[Fact]
		public void AGroupLeaderSlowsForTheWidestGapBehindIt()
		{
			GameRun.Start();
			game.Group group = new game.Group();
			group.leader = new game.Human();
			group.sub = new game.Human[] { new game.Human(), new game.Human(), new game.Human() };
			group.sub[2].pos.x_ = game.Human.CHASE_SPACE * 2;
			group.SetPosV(4, group.leader.pos);
			group.Update();
			Assert.Equal(0.5f, group.leader_speedRate);
		}
	}
}
