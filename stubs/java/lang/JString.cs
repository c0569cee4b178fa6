// Stand-in for the Java emulation layer's java.lang.String statics (bytes are UTF-8).
using System.Text;

namespace java.lang
{
	public static class JString
	{
		/// <summary>new String(bytes): decodes the bytes as UTF-8.</summary>
		public static string New(byte[] bytes)
		{
			return Encoding.UTF8.GetString(bytes);
		}

		public static string ValueOf(int v)
		{
			return v.ToString();
		}

		public static string ValueOf(long v)
		{
			return v.ToString();
		}

		public static string ValueOf(object v)
		{
			return v == null ? "null" : v.ToString();
		}
	}
}
