// Stand-in for the kairo framework's SecureString / SecureInt: values kept masked in memory so
// they are not found by scanning it. Here a simple XOR mask.
using System.Text;

namespace kairo.unity.util
{
	public class SecureString
	{
		private readonly char[] data_;
		private readonly char mask_;

		public SecureString(string s)
		{
			s = s ?? string.Empty;
			mask_ = (char)(System.Environment.TickCount & 0x7fff | 1);
			data_ = new char[s.Length];
			for (int i = 0; i < s.Length; i++)
				data_[i] = (char)(s[i] ^ mask_);
		}

		public string Get()
		{
			StringBuilder sb = new StringBuilder(data_.Length);
			foreach (char c in data_)
				sb.Append((char)(c ^ mask_));
			return sb.ToString();
		}

		public int Length()
		{
			return data_.Length;
		}

		public int IndexOf(char c)
		{
			return Get().IndexOf(c);
		}

		public bool StartsWith(string s)
		{
			return Get().StartsWith(s, System.StringComparison.Ordinal);
		}

		public override string ToString()
		{
			return Get();
		}

		/// <summary>Equal to a SecureString or a string with the same text.</summary>
		public override bool Equals(object o)
		{
			SecureString other = o as SecureString;
			return other != null ? Get() == other.Get() : o is string && Get() == (string)o;
		}

		public override int GetHashCode()
		{
			return Get().GetHashCode();
		}

		/// <summary>The text, or null for a null SecureString.</summary>
		public static string ToString(SecureString s)
		{
			return s == null ? null : s.Get();
		}
	}

	public class SecureInt
	{
		private readonly int value_;
		private readonly int mask_;

		public SecureInt() : this(0)
		{
		}

		public SecureInt(int v)
		{
			mask_ = System.Environment.TickCount | 1;
			value_ = v ^ mask_;
		}

		public int Get()
		{
			return value_ ^ mask_;
		}
	}
}
