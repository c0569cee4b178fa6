// Stand-in for the Java emulation layer's java.lang.Long (parsing with Java semantics).
using System;
using System.Globalization;

namespace java.lang
{
	public static class JLong
	{
		/// <summary>Java Long.parseLong: optional sign then decimal digits only; anything else throws.</summary>
		public static long ParseLong(string s)
		{
			return ParseSigned(s, long.MinValue, long.MaxValue);
		}

		internal static long ParseSigned(string s, long min, long max)
		{
			if (s == null || s.Length == 0)
				throw new FormatException("For input string: \"" + s + "\"");
			int i = 0;
			bool negative = false;
			if (s[0] == '-' || s[0] == '+')
			{
				negative = s[0] == '-';
				i = 1;
				if (s.Length == 1)
					throw new FormatException("For input string: \"" + s + "\"");
			}
			// Java's loop: accumulates negatively so that the minimum value parses without overflow.
			long limit = negative ? min : -max;
			long multmin = limit / 10;
			long result = 0;
			for (; i < s.Length; i++)
			{
				// Like Character.digit, any Unicode decimal digit counts (e.g. full-width ones).
				int digit = CharUnicodeInfo.GetDecimalDigitValue(s[i]);
				if (digit < 0 || result < multmin)
					throw new FormatException("For input string: \"" + s + "\"");
				result *= 10;
				if (result < limit + digit)
					throw new FormatException("For input string: \"" + s + "\"");
				result -= digit;
			}
			return negative ? result : -result;
		}
	}
}
