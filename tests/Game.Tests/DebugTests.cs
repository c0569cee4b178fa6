using data;
using form;
using kairo.common.cfg;
using kairo.unity.ui;
using main;
using Xunit;

namespace Game.Tests
{
	public class DebugTests
	{
		private static void Key(int bit)
		{
			Canvas.GetInstance().KeyClick(bit);
			GameRun.Frame();
		}

		/// <summary>Debug key (bit 1) on the game form, mode 1: confirm on the money row, then on the new-store row with store 1.</summary>
		[Fact]
		public void DebugMenuAddsMoneyAndStore()
		{
			Config.DEBUG_CMD = true;
			try
			{
				GameRun.NewGame();
				AppData apdat = AppData.GetInstance();
				PlayerData p = PlayerData.GetInstance();
				Key(1);
				Assert.IsType<DebugForm>(GameRun.Top());
				long money = apdat.save_.lngs[0];
				Key(1);
				for (int i = 0; i < 4; i++) Key(1 << 19);
				Key(1 << 20);
				Assert.Equal(money + 1000000L, apdat.save_.lngs[0]);
				for (int i = 0; i < 6; i++) Key(1 << 19);
				Key(1 << 18);
				Key(1 << 20);
				Assert.Same(apdat.frmGame_, GameRun.Top());
				Assert.Equal(2, p.nowStoreNum);
				Assert.Equal(1, p.now_store[1].id_);
				Assert.NotNull(apdat.GetMaps()[1]);
			}
			finally
			{
				Config.DEBUG_CMD = false;
			}
		}
	}
}
