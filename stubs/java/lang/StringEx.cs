// Stand-in for the Java emulation layer's String methods, as extension methods on System.String.
using System.Text;

namespace java.lang
{
	public static class StringEx
	{
		public static int Length(this string s)
		{
			return s.Length;
		}

		public static char CharAt(this string s, int index)
		{
			return s[index];
		}

		/// <summary>Java substring(begin, end): end is exclusive.</summary>
		public static string SubstringJ(this string s, int begin, int end)
		{
			return s.Substring(begin, end - begin);
		}

		/// <summary>getBytes(): encodes as UTF-8, the same charset JString.New decodes.</summary>
		public static byte[] GetBytes(this string s)
		{
			return Encoding.UTF8.GetBytes(s);
		}
	}
}
