// Stand-in for the Java emulation layer's java.lang.Integer (a boxed int that compares by value).
using System;

namespace java.lang
{
	public class JInteger
	{
		private readonly int value_;

		public JInteger(int value)
		{
			value_ = value;
		}

		public int IntValue()
		{
			return value_;
		}

		/// <summary>Java Integer.parseInt: optional sign then decimal digits only; anything else throws.</summary>
		public static int ParseInt(string s)
		{
			return (int)JLong.ParseSigned(s, int.MinValue, int.MaxValue);
		}

		public override bool Equals(object obj)
		{
			return obj is JInteger other && other.value_ == value_;
		}

		public override int GetHashCode()
		{
			return value_;
		}

		public override string ToString()
		{
			return value_.ToString();
		}
	}
}
