// Stand-in for Unity's PlayerPrefs: string/int/float values kept in memory and written through to
// the file "playerprefs.dat" in the save folder (setting GAME_SAVE_DIR, default "save").
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static Dictionary<string, string> values_;

		private static string FilePath()
		{
			string dir = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
			if (string.IsNullOrEmpty(dir))
				dir = "save";
			return Path.Combine(dir, "playerprefs.dat");
		}

		private static Dictionary<string, string> Values()
		{
			if (values_ != null)
				return values_;
			values_ = new Dictionary<string, string>();
			string path = FilePath();
			if (File.Exists(path))
			{
				using (BinaryReader r = new BinaryReader(File.OpenRead(path)))
				{
					int n = r.ReadInt32();
					for (int i = 0; i < n; i++)
					{
						string k = r.ReadString();
						values_[k] = r.ReadString();
					}
				}
			}
			return values_;
		}

		private static void Set(string key, string value)
		{
			lock (typeof(PlayerPrefs))
			{
				Values()[key] = value;
				// Every set rewrites the whole file immediately, whereas Unity keeps changes in
				// memory and writes them to disk only on Save or when the application quits.
				Save();
			}
		}

		private static string Get(string key)
		{
			lock (typeof(PlayerPrefs))
			{
				string v;
				return Values().TryGetValue(key, out v) ? v : null;
			}
		}

		public static void Save()
		{
			string path = FilePath();
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			using (BinaryWriter w = new BinaryWriter(File.Create(path)))
			{
				w.Write(Values().Count);
				foreach (KeyValuePair<string, string> kv in Values())
				{
					w.Write(kv.Key);
					w.Write(kv.Value);
				}
			}
		}

		public static void SetString(string key, string value)
		{
			Set(key, value ?? string.Empty);
		}

		public static string GetString(string key)
		{
			return Get(key) ?? string.Empty;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value.ToString());
		}

		public static int GetInt(string key, int defaultValue)
		{
			int v;
			return int.TryParse(Get(key), out v) ? v : defaultValue;
		}
	}
}
