/*
 * Checks that a boot ends on the title form and leaves record 0,0 readable.
 */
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
			Assert.Same(apdat.frmTitle_, GameRun.FirstScreen);
			Assert.NotNull(kairo.unity.io.RecordStore.ReadRecord(0, 0));
		}
	}
}
