// Stand-in for the kairo framework's StringUtil: splitting, `<n>` placeholder filling, fixed-width
// formatting and reading text tables out of a jar.
using System;
using System.Collections.Generic;
using System.Text;

namespace kairo.unity.util
{
	public static class StringUtil
	{
		/// <summary>Splits at every occurrence of sep; empty tokens are kept ("a,,b" gives 3).</summary>
		public static string[] Split(string s, string sep)
		{
			return Split(s, sep, false, false, false);
		}

		/// <summary>
		/// trim: tokens are trimmed; removeEmpty: empty tokens are dropped; quoted: a sep inside
		/// double quotes does not split.
		/// </summary>
		public static string[] Split(string s, string sep, bool trim, bool removeEmpty, bool quoted)
		{
			List<string> list = new List<string>();
			int start = 0;
			bool inQuote = false;
			for (int i = 0; i <= s.Length; i++)
			{
				if (i < s.Length)
				{
					if (quoted && s[i] == '"')
						inQuote = !inQuote;
					if (inQuote || string.CompareOrdinal(s, i, sep, 0, sep.Length) != 0)
						continue;
				}
				string token = s.Substring(start, i - start);
				if (trim)
					token = token.Trim();
				if (!removeEmpty || token.Length > 0)
					list.Add(token);
				start = i + sep.Length;
				i = start - 1;
			}
			return list.ToArray();
		}

		/// <summary>"1, 2,3" gives {1, 2, 3}; empty tokens are skipped.</summary>
		public static int[] SplitIntegers(string s, string sep)
		{
			string[] tokens = Split(s, sep, true, true, false);
			int[] result = new int[tokens.Length];
			for (int i = 0; i < tokens.Length; i++)
				result[i] = int.Parse(tokens[i]);
			return result;
		}

		/// <summary>Fills each `&lt;n&gt;` with the n-th tab-separated field of args.</summary>
		public static string Replace(string s, string args)
		{
			if (s == null || args == null)
				return s;
			string[] a = args.Split('\t');
			StringBuilder sb = new StringBuilder();
			int i = 0;
			while (i < s.Length)
			{
				int close;
				int n;
				if (s[i] == '<' && (close = s.IndexOf('>', i + 1)) > i + 1
					&& int.TryParse(s.Substring(i + 1, close - i - 1), out n) && n >= 0 && n < a.Length)
				{
					sb.Append(a[n]);
					i = close + 1;
				}
				else
					sb.Append(s[i++]);
			}
			return sb.ToString();
		}

		public static string Replace(string s, string oldStr, string newStr)
		{
			return oldStr.Length == 0 ? s : s.Replace(oldStr, newStr ?? string.Empty);
		}

		public static string FormatString(string s, int len)
		{
			return FormatString(s, len, ' ', true);
		}

		public static string FormatString(string s, int len, char padding)
		{
			return FormatString(s, len, padding, true);
		}

		/// <summary>Pads s to len chars: on the left when alignRight, else on the right.</summary>
		public static string FormatString(string s, int len, char padding, bool alignRight)
		{
			return alignRight ? s.PadLeft(len, padding) : s.PadRight(len, padding);
		}

		/// <summary>The non-empty lines of a UTF-8 text entry of the jar (none when it is missing).</summary>
		public static string[] LoadStringArray(JarInflater jar, string name)
		{
			byte[] data = jar.GetData(name);
			if (data == null)
			{
				Log.Info("StringUtil.LoadStringArray: no " + name + " in the archive");
				return new string[0];
			}
			string text = Encoding.UTF8.GetString(data);
			if (text.Length > 0 && text[0] == '\uFEFF')
				text = text.Substring(1);
			return Split(text.Replace("\r", ""), "\n", false, true, false);
		}
	}
}
