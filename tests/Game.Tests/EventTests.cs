using form;
using kairo.unity.ui;
using main;
using Xunit;

namespace Game.Tests
{
	public class EventTests
	{
		/// <summary>Event 3 (the supplier's food bought) pays 50,000 and shows its talk, which the decide key closes.</summary>
		[Fact]
		public void EventChangesMoneyAndShowsTalk()
		{
			GameRun.NewGame();
			AppData apdat = AppData.GetInstance();
			long money = apdat.save_.lngs[AppData.SAVEL_MONEY];
			form.SubForm talk = apdat.ExecEvent(3);
			Assert.Equal(money - 50000, apdat.save_.lngs[AppData.SAVEL_MONEY]);
			Assert.Same(talk, GameRun.Top());
			Assert.True(GameRun.RunUntil(() => Graphics.FrameStrings.Exists(s => s.Contains("supplier leaves")), 100));
			Assert.True(GameRun.RunUntil(() => { Canvas.GetInstance().KeyClick(1 << 20); return GameRun.Top() != talk; }, 100));
			Assert.True(apdat.CheckAlreadyEvent(3));
		}

		/// <summary>
		/// The game screen starts the events whose start terms hold: the opening (year 1, month 4) on the first frame,
		/// the month-5 gift (event 2, 100,000) only once the month is 5. The opening's wait of 60 game ten-minutes
		/// queues the rest of its script, whose talk comes up once the clock has run that long.
		/// </summary>
		[Fact]
		public void EventsStartWhenTheirTermsHoldAndADelayedTalkComesLater()
		{
			GameRun.NewGame();
			AppData apdat = AppData.GetInstance();
			GameRun.Frame();
			Assert.True(apdat.CheckAlreadyEvent(0));
			Assert.Equal(1, apdat.delayEvents_.Size());
			int sec = apdat.frmGame_.game_sec, n = 0;
			bool Answering(System.Func<bool> done, int frames) => GameRun.RunUntil(() =>
			{
				if (GameRun.Top() is SubForm && ++n % 5 == 0)
					Canvas.GetInstance().KeyClick(1 << 20);
				return done();
			}, frames);
			Assert.True(Answering(() => Graphics.FrameStrings.Exists(s => s.StartsWith("Later that day")), 3000));
			Assert.Equal(0, apdat.delayEvents_.Size());
			Assert.True((apdat.frmGame_.game_sec - sec + GameForm.DAY_SEC) % GameForm.DAY_SEC >= 60);
			Assert.False(apdat.CheckAlreadyEvent(2));

			long money = apdat.save_.lngs[AppData.SAVEL_MONEY];
			apdat.save_.ints[AppData.SAVEI_MONTH] = 4;
			Assert.True(Answering(() => apdat.CheckAlreadyEvent(2), 300));
			Assert.True(apdat.save_.lngs[AppData.SAVEL_MONEY] >= money + 100000);
		}
	}
}
