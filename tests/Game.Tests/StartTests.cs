using main;
using Xunit;

namespace Game.Tests
{
	public class StartTests
	{
		[Fact]
		public void BootReachesTitle()
		{
			GameRun.Start();
			AppData apdat = AppData.GetInstance();
			Assert.True(GameRun.RunUntil(() => GameRun.Top() == apdat.frmTitle_));
			Assert.NotNull(apdat.sysSave_);
		}
	}
}
