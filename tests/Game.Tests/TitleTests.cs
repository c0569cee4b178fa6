using data;
using form;
using kairo.unity.ui;
using main;
using Xunit;

namespace Game.Tests
{
	public class TitleTests
	{
		private const int LEFT = 1 << 16, DOWN = 1 << 19, SELECT = 1 << 20, SOFT1 = 1 << 21;

		private static void Key(int bit)
		{
			Canvas.GetInstance().KeyClick(bit);
			GameRun.Frame();
		}

		/// <summary>From any state: the title as the in-game "タイトルへ" opens it (intro skipped, Start chosen), slot 1 shown.</summary>
		private static AppData ToSlot1()
		{
			GameRun.Start();
			AppData apdat = AppData.GetInstance();
			Assert.True(GameRun.RunUntil(() => GameRun.Top() != apdat.frmBoot_));
			FormManager.GetInstance().ChangeCurrentForm(apdat.frmTitle_, false);
			GameRun.Frame();
			for (int i = 0; i < 2 && GameRun.Top().ToString() != "TitleForm:1"; i++)
				Key(SELECT);
			Assert.Equal("TitleForm:1", GameRun.Top().ToString());
			while (apdat.frmTitle_.selectSave_ != 0)
				Key(LEFT);
			return apdat;
		}

		/// <summary>From any state: the title's top menu, its intro over (back from the slots).</summary>
		private static AppData ToMenu()
		{
			AppData apdat = ToSlot1();
			Key(1 << 22);
			Assert.Equal("TitleForm:0", GameRun.Top().ToString());
			return apdat;
		}

		private static int Type()
		{
			return GameRun.Top() is SubForm s ? s.type_ : -1;
		}

		/// <summary>A tap on the title's Start row goes Canvas -> SurfaceManager -> GameView's touch component -> the title.</summary>
		[Fact]
		public void TapOnStartRowOpensTheSlots()
		{
			AppData apdat = ToMenu();
			surface.GameView view = surface.GameView.GetInstance();
			kairo.unity.surface.TouchComponent row = null;
			Assert.True(GameRun.RunUntil(() =>
			{
				for (int i = 0; i < view.GetComponentLength(); i++)
					if (view.GetComponent(i).id == 0 && view.GetComponent(i).value == 0)
						return (row = view.GetComponent(i)) != null;
				return false;
			}, 300));
			Canvas.GetInstance().OnTouch(kairo.unity.surface.MotionEvent.ACTION_DOWN, row.x + row.width / 2, row.y + row.height / 2);
			Canvas.GetInstance().OnTouch(kairo.unity.surface.MotionEvent.ACTION_UP, row.x + row.width / 2, row.y + row.height / 2);
			GameRun.Frame();
			GameRun.Frame();
			Assert.Equal("TitleForm:1", GameRun.Top().ToString());
		}

		/// <summary>New game on slot 1 through the title with a typed store name, save from the game menu, back to the
		/// title, continue.</summary>
		[Fact]
		public void NewGameSaveContinueRoundTrip()
		{
			AppData apdat = ToSlot1();
			Key(SELECT);
			if (Type() == 20)
			{
				Key(DOWN);
				Key(SELECT);
				GameRun.Frame();
			}
			Assert.Equal(SubForm.TYPE_NEWGAME, Type());
			// SELECT on the name row opens the keyboard: a typed name replaces the name, a cancelled one keeps it.
			Key(SELECT);
			system.form.KeyboardForm.Input("山田食堂");
			GameRun.Frame();
			Key(SELECT);
			Key(DOWN);	// held by the open keyboard: the cursor stays on the name row
			system.form.KeyboardForm.Input(null);
			GameRun.Frame();
			Key(DOWN);
			Key(DOWN);
			Key(SELECT);
			Assert.Same(apdat.frmGame_, GameRun.Top());
			PlayerData p = PlayerData.GetInstance();
			Assert.Equal(AppData.INIT_MONEY, apdat.save_.lngs[AppData.SAVEL_MONEY]);
			Assert.Equal("山田食堂", apdat.save_.strs[AppData.SAVES_NAME]);
			Assert.NotNull(p.now_store[0]);

			apdat.save_.lngs[AppData.SAVEL_MONEY] = 1234567L;
			apdat.save_.ints[AppData.SAVEI_MONTH] = 7;
			int[] kitchen = (int[])p.now_store[0].clerk_kitchen.Clone(), hall = (int[])p.now_store[0].clerk_hall.Clone();
			int stock = p.clerks_stock.Size();
			Key(SOFT1);
			Assert.Equal(SubForm.TYPE_MAIN_MENU, Type());
			Key(SOFT1);
			Assert.True(GameRun.RunUntil(() => Type() == SubForm.TYPE_MAIN_MENU, 20));
			Assert.NotEqual(-1, apdat.sysSave_.ints[AppData.SYSSAVEI_SAVE1_DATE]);

			ToSlot1();
			Key(SELECT);
			Assert.Equal(20, Type());
			Key(SELECT);
			Assert.True(GameRun.RunUntil(() => GameRun.Top() == apdat.frmGame_, 5));
			p = PlayerData.GetInstance();
			Assert.Equal(1234567L, apdat.save_.lngs[AppData.SAVEL_MONEY]);
			Assert.Equal(7, apdat.save_.ints[AppData.SAVEI_MONTH]);
			Assert.Equal(kitchen, p.now_store[0].clerk_kitchen);
			Assert.Equal(hall, p.now_store[0].clerk_hall);
			Assert.Equal(stock, p.clerks_stock.Size());
		}

		/// <summary>The slot menu's delete empties slot 1: it shows as free and select starts a new game.</summary>
		[Fact]
		public void DeleteEmptiesSlot()
		{
			GameRun.NewGame();
			AppData apdat = AppData.GetInstance();
			apdat.SaveGame(0, false);
			ToSlot1();
			Key(SELECT);
			Assert.Equal(20, Type());
			Key(DOWN);
			Key(DOWN);
			Key(SELECT);
			GameRun.Frame();
			Assert.Contains("空きスロット", Graphics.FrameStrings);
			Assert.True(apdat.LoadSystem());
			Assert.Equal(-1, apdat.sysSave_.ints[AppData.SYSSAVEI_SAVE1_DATE]);
			Key(SELECT);
			Assert.Equal(SubForm.TYPE_NEWGAME, Type());
		}

		/// <summary>A save slot whose record is empty (cut off while written) fails to load: the title says so and stays.</summary>
		[Fact]
		public void LoadingADamagedSlotFails()
		{
			GameRun.NewGame();
			AppData apdat = AppData.GetInstance();
			apdat.SaveGame(0, false);
			System.IO.File.WriteAllBytes(System.IO.Path.Combine(System.Environment.GetEnvironmentVariable("GAME_SAVE_DIR"), "rs0_1.bin"), new byte[0]);
			ToSlot1();
			Key(SELECT);
			Assert.Equal(20, Type());
			Key(SELECT);                    // continue
			GameRun.Frame();
			Assert.Equal(SubForm.TYPE_DIALOG, Type());
			Assert.Contains("ロードに失敗しました", Graphics.FrameStrings);
			Key(SELECT);
			Assert.Same(apdat.frmTitle_, GameRun.Top());
		}

		/// <summary>The quit dialog (soft key "終了") answered no, or closed with the back soft key, leaves the title running.</summary>
		[Fact]
		public void QuitDialogAnsweredNoOrCancelledStaysOnTheTitle()
		{
			AppData apdat = ToMenu();
			foreach (string answer in new[] { null, "戻る" })
			{
				Assert.True(GameRun.RunUntil(() => SoftKey("終了") != 0, 300));
				Key(SoftKey("終了"));
				GameRun.Frame();
				Assert.Equal(SubForm.TYPE_DIALOG, Type());
				Assert.Contains("ゲームを終了します", Graphics.FrameStrings);
				Key(answer == null ? SELECT : SoftKey(answer));
				Assert.Same(apdat.frmTitle_, GameRun.Top());
			}
		}

		/// <summary>The site soft key (its label the site name the SDK's options give) opens the lineup list; its back soft key returns to the title.</summary>
		[Fact]
		public void SiteKeyOpensTheLineupList()
		{
			AppData apdat = ToMenu();
			Assert.True(GameRun.RunUntil(() => SoftKey(AppData.softLabels_[5]) != 0, 300));
			Key(SoftKey(AppData.softLabels_[5]));
			GameRun.Frame();
			Assert.IsType<LineupForm>(GameRun.Top());
			Key(SoftKey("戻る"));
			Assert.Same(apdat.frmTitle_, GameRun.Top());
		}

		/// <summary>The key bit of the soft key now labelled text; 0 if none is.</summary>
		private static int SoftKey(string text)
		{
			for (int i = 0; i < 4; i++)
				if (Canvas.GetInstance().GetSoftLabel(i) == text)
					return 1 << (21 + i);
			return 0;
		}

		/// <summary>A BGM volume set on the config screen is read back by the next start's LoadSystem.</summary>
		[Fact]
		public void VolumeSurvivesRestart()
		{
			GameRun.NewGame();
			AppData apdat = AppData.GetInstance();
			int level = apdat.sysSave_.ints[AppData.SYSSAVEI_BGM_LEVEL];
			int want = level > 0 ? level - 1 : level + 1;
			FormManager.GetInstance().Push(new SubForm(SubForm.TYPE_CONFIG));
			for (int i = 0; i < 3; i++)
				Key(DOWN);
			Key(level > 0 ? LEFT : 1 << 18);
			Key(SELECT);
			Assert.Same(apdat.frmGame_, GameRun.Top());
			apdat.InitSystemSaveData();
			Assert.True(apdat.LoadSystem());
			Assert.Equal(want, apdat.sysSave_.ints[AppData.SYSSAVEI_BGM_LEVEL]);
		}
	}
}
