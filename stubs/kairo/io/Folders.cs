// Stand-in for where the kairo framework keeps files: the save folder (setting GAME_SAVE_DIR,
// default "save" under the current directory) and the resource folder (setting GAME_RES_DIR,
// default "res" next to the executing assembly).
using System;
using System.IO;

namespace kairo.unity.io
{
	internal static class Folders
	{
		public static string Save
		{
			get
			{
				string dir = Setting("GAME_SAVE_DIR", Path.Combine(Directory.GetCurrentDirectory(), "save"));
				Directory.CreateDirectory(dir);
				return dir;
			}
		}

		public static string Res
		{
			get { return Setting("GAME_RES_DIR", Path.Combine(AppContext.BaseDirectory, "res")); }
		}

		private static string Setting(string name, string fallback)
		{
			string v = Environment.GetEnvironmentVariable(name);
			return string.IsNullOrEmpty(v) ? fallback : v;
		}

		/// <summary>Writes through a temporary file so a crash never leaves half a file.</summary>
		public static void WriteAtomic(string path, byte[] data)
		{
			string tmp = path + ".tmp";
			File.WriteAllBytes(tmp, data);
			File.Move(tmp, path, true);
		}
	}
}
