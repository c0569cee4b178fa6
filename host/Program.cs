// The console host: does Unity's part. Creates main.Main, calls Awake and Start, then runs one
// Update per frame while it reads the input script:
//   tap X Y    press and release at screen pixel (X, Y), then one frame
//   key NAME   hold a key (SELECT UP DOWN LEFT RIGHT SOFT1 SOFT2 SOFT3 SOFT4 SELECT1 SELECT2 0-9 ASTERISK POUND) one frame
//   wait N     run N frames
//   dump       print the strings drawn in the last frame
//   answer N   the next OS dialog answers button N (1 OK, 2 cancel, 4 yes, 8 no)
//   removead   press the title's remove-ads button (the engine UI button calling TitleForm.ClickButton)
//   text NAME  the device keyboard: the open keyboard ends with NAME typed; `text` alone cancels it
//   pause      the engine's pause message (the app goes to the background): forms stop, everything is saved
//   resume     the engine's resume message: the forms run on
//   quit       stop
// Usage: dotnet run --project host -- <script> [--debug]   (--debug turns Config.DEBUG_CMD on)
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using kairo.unity.form;
using kairo.unity.surface;
using kairo.unity.ui;

internal static class Program
{
	private static readonly Dictionary<string, int> KEYS = new Dictionary<string, int>
	{
		{"LEFT", 16}, {"UP", 17}, {"RIGHT", 18}, {"DOWN", 19}, {"SELECT", 20},
		{"SOFT1", 21}, {"SOFT2", 22}, {"SOFT3", 23}, {"SOFT4", 24}, {"SELECT1", 25}, {"SELECT2", 26},
		{"ASTERISK", 10}, {"POUND", 11},
	};

	private static main.Main app_;
	private static int frame_;

	private static int Main(string[] args)
	{
		string script = null;
		foreach (string a in args)
		{
			if (a == "--debug")
				kairo.common.cfg.Config.DEBUG_CMD = true;
			else
				script = a;
		}
		if (script == null)
		{
			Console.WriteLine("usage: dotnet run --project host -- <script> [--debug]");
			return 1;
		}
		CgiServer.Start();
		app_ = new main.Main();
		Run("Awake", app_.Awake);
		Run("Start", app_.Start);
		foreach (string raw in File.ReadLines(script))
		{
			string[] w = raw.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#"))
				continue;
			if (Ended())
				break;
			Console.WriteLine("> " + raw.Trim());
			switch (w[0])
			{
				case "tap":
					Canvas.GetInstance().OnTouch(MotionEvent.ACTION_DOWN, float.Parse(w[1]), float.Parse(w[2]));
					Canvas.GetInstance().OnTouch(MotionEvent.ACTION_UP, float.Parse(w[1]), float.Parse(w[2]));
					Frame();
					break;
				case "key":
					string name = w[1].ToUpperInvariant();
					int id;
					if (!KEYS.TryGetValue(name, out id) && !(int.TryParse(name, out id) && id >= 0 && id <= 9))
					{
						Console.WriteLine("unknown key " + name);
						break;
					}
					Canvas.GetInstance().KeyDown(1 << id, true);
					Frame();
					Canvas.GetInstance().KeyUp(1 << id);
					break;
				case "wait":
					for (int n = int.Parse(w[1]); n > 0 && !Ended(); n--)
						Frame();
					break;
				case "dump":
					foreach (string s in Graphics.FrameStrings)
						Console.WriteLine("[frame " + frame_ + "] " + s);
					break;
				case "answer":
					Dialog.AddAnswer(int.Parse(w[1]));
					break;
				case "removead":
					Run("removead", main.AppData.GetInstance().frmTitle_.ClickButton);
					break;
				case "text":
					system.form.KeyboardForm.Input(w.Length > 1 ? raw.Trim().Substring(4).Trim() : null);
					break;
				case "pause":
				case "resume":
					Run(w[0], () => app_.OnApplicationPause(w[0] == "pause"));
					break;
				case "quit":
					return 0;
				default:
					Console.WriteLine("unknown command " + w[0]);
					break;
			}
		}
		if (Ended())
			Console.WriteLine("terminated at frame " + frame_);
		return 0;
	}

	private static bool Ended()
	{
		return app_.IsTerminated() || UnityEngine.Application.quitRequested;
	}

	/// <summary>One frame, paced to the form manager's frame rate; an exception is printed and the run goes on.</summary>
	private static void Frame()
	{
		Stopwatch sw = Stopwatch.StartNew();
		FormManagerBase fm = form.FormManager.GetInstance();
		int ms = 1000 / Math.Max(1, fm.GetTargetFps());
		frame_++;
		Run("Update", app_.Update);
		Run("UnityEngine", () => UnityEngine.MonoBehaviour.TickAll(ms / 1000f));
		int left = ms - (int)sw.ElapsedMilliseconds;
		if (left > 0)
			System.Threading.Thread.Sleep(left);
	}

	private static void Run(string what, Action action)
	{
		try
		{
			action();
		}
		catch (Exception e)
		{
			Console.WriteLine("Exception in " + what + " (frame " + frame_ + "): " + e);
		}
	}
}
