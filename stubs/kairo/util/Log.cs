// Stand-in for the kairo framework's Log: writes to the console.
using System;

namespace kairo.unity.util
{
	public static class Log
	{
		public static void Info(string message)
		{
			Console.WriteLine("[Info] " + message);
		}

		public static void Info(string message, Exception e)
		{
			Console.WriteLine("[Info] " + message + (e == null ? "" : " : " + e));
		}

		public static void Info(Exception e)
		{
			Console.WriteLine("[Info] " + e);
		}
	}
}
