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

		/// <summary>Runs test on a new game with the debug menus on, as the host's --debug does.</summary>
		private static void WithDebug(System.Action test)
		{
			Config.DEBUG_CMD = true;
			try
			{
				GameRun.NewGame();
				test();
			}
			finally
			{
				Config.DEBUG_CMD = false;
			}
		}

		/// <summary>Debug key (bit 1) on the game form, mode 1: confirm on the money row, then on the new-store row with store 1.</summary>
		[Fact]
		public void DebugMenuAddsMoneyAndStore()
		{
			WithDebug(() =>
			{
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
			});
		}

		/// <summary>
		/// The debug menu's minigame page (mode 1, left from page 0) starts the minigame on select. Select while the
		/// guest faces the player raises the favour to the goal: a win; no select until the time runs out: a loss.
		/// Either end shows its result, and select goes back to the game.
		/// </summary>
		[Fact]
		public void MinigameFromTheDebugMenuIsWonOrLost()
		{
			WithDebug(() =>
			{
				AppData apdat = AppData.GetInstance();
				MiniGameForm mg = apdat.frmMiniGame_;
				var target = typeof(MiniGameForm).GetField("target_", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
				foreach (bool play in new[] { true, false })
				{
					Key(1);
					Key(1);
					Key(1 << 16);
					Key(1 << 20);
					Assert.Same(mg, GameRun.Top());
					string result = play ? "成功!" : "失敗...";
					Assert.True(GameRun.RunUntil(() =>
					{
						if (play && ((game.Human)target.GetValue(mg)).direct == 1)
							Canvas.GetInstance().KeyClick(1 << 20);
						return Graphics.FrameStrings.Contains(result);
					}, play ? 300 : mg.GAME_LIMIT + 10));
					Key(1 << 20);
					Assert.Same(apdat.frmGame_, GameRun.Top());
				}
			});
		}
	}
}
