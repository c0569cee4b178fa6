// Runs the real program the way the host does: main.Main, then one Update a frame.
using System;
using System.IO;
using kairo.unity.form;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	public static class GameRun
	{
		/// <summary>The app as the host runs it (Awake, Start, Update, and the engine's pause message).</summary>
		internal static main.Main app_;

		/// <summary>The first form after the boot screen.</summary>
		public static FormBase FirstScreen;

		/// <summary>Gives the test run its own save folder and server port before any setting is read.</summary>
		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void Settings()
		{
			string save = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
			if (Directory.Exists(save))
				Directory.Delete(save, true);
			Environment.SetEnvironmentVariable("GAME_SAVE_DIR", save);
			Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + (18000 + Environment.ProcessId % 1000) + "/");
		}

		/// <summary>Starts the program once per test run.</summary>
		public static void Start()
		{
			if (app_ != null)
				return;
			CgiServer.Start();
			app_ = new main.Main();
			app_.Awake();
			app_.Start();
			main.AppData apdat = main.AppData.GetInstance();
			Assert.True(RunUntil(() => Top() != null && Top() != apdat.frmBoot_));
			FirstScreen = Top();
		}

		public static void Frame()
		{
			app_.Update();
			UnityEngine.MonoBehaviour.TickAll(0.05f);
		}

		/// <summary>Runs frames until the condition holds; false if it never did.</summary>
		public static bool RunUntil(Func<bool> done, int maxFrames = 3000)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (done())
					return true;
				Frame();
				System.Threading.Thread.Sleep(2);
			}
			return done();
		}

		/// <summary>
		/// Waits out the boot, then, from an empty form stack as on the title, starts a new game on slot 0
		/// as the new-game screen (SubForm 88) does, and runs until the game form is on top.
		/// </summary>
		public static void NewGame()
		{
			Start();
			main.AppData apdat = main.AppData.GetInstance();
			form.FormManager.GetInstance().RemoveAllForms();
			apdat.NewGame(0, "Test");
			data.PlayerData.GetInstance().Setting();
			form.FormManager.GetInstance().ChangeCurrentForm(apdat.frmGame_, false);
			Assert.True(RunUntil(() => Top() == apdat.frmGame_));
		}

		public static FormBase Top()
		{
			return form.FormManager.GetInstance().GetTopForm();
		}
	}
}
