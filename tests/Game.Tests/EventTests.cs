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
	}
}
