// Stand-in for Unity engine statics used by the game: Debug (prints to the console), Time, Mathf,
// Application, RuntimePlatform, SystemInfo and Camera.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("[W] " + message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("[E] " + message);
		}
	}

	public static class Time
	{
		/// <summary>Seconds of the last frame; set by MonoBehaviour.TickAll.</summary>
		public static float deltaTime = 1f / 30f;
		public static float time;
		public static int frameCount;
	}

	public static class Mathf
	{
		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		public static int Abs(int value)
		{
			return Math.Abs(value);
		}
	}

	public enum RuntimePlatform
	{
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		LinuxPlayer = 13,
	}

	public static class Application
	{
		public static int targetFrameRate = 30;

		/// <summary>Set by Quit; the host ends its loop when it sees it.</summary>
		public static bool quitRequested;

		public static RuntimePlatform platform
		{
			get
			{
				if (OperatingSystem.IsWindows())
					return RuntimePlatform.WindowsPlayer;
				if (OperatingSystem.IsMacOS())
					return RuntimePlatform.OSXPlayer;
				return RuntimePlatform.LinuxPlayer;
			}
		}

		/// <summary>The app version, from setting GAME_VERSION (default "1.0").</summary>
		public static string version
		{
			get { return Environment.GetEnvironmentVariable("GAME_VERSION") ?? "1.0"; }
		}

		public static void Quit()
		{
			quitRequested = true;
		}
	}

	public static class SystemInfo
	{
		/// <summary>Stable id of this machine, or setting GAME_DEVICE_ID.</summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				string id = Environment.GetEnvironmentVariable("GAME_DEVICE_ID");
				if (!string.IsNullOrEmpty(id))
					return id;
				byte[] hash = System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName));
				return Convert.ToHexString(hash).ToLowerInvariant();
			}
		}
	}

	public class Camera : Behaviour
	{
		private static Camera main_;

		public static Camera main
		{
			get
			{
				if (main_ == null)
					main_ = new Camera();
				return main_;
			}
		}

		/// <summary>Nothing is drawn in this stand-in.</summary>
		public void Render()
		{
		}
	}
}
