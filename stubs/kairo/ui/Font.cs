// Stand-in for the kairo framework's Font: only its metrics. A full-width character is size
// pixels wide, a half-width one (ASCII, half-width kana) size / 2.
namespace kairo.unity.ui
{
	public class Font
	{
		public const int DEFAULT_SIZE = 12;
		private int size_ = DEFAULT_SIZE;

		public int GetSize()
		{
			return size_;
		}

		/// <summary>0 or less sets the default size.</summary>
		public void SetSize(int size)
		{
			size_ = size > 0 ? size : DEFAULT_SIZE;
		}

		/// <summary>apply: make it the font size used from now on (every Font here is one face).</summary>
		public void SetSize(int size, bool apply)
		{
			SetSize(size);
		}

		public int GetHeight()
		{
			return size_;
		}

		internal int CharWidth(char c)
		{
			bool half = c < 0x1100 || (c >= 0xFF61 && c <= 0xFF9F);
			return half ? size_ / 2 : size_;
		}

		public float StringWidthF(string s)
		{
			return StringWidth(s);
		}

		public int StringWidth(string s)
		{
			int w = 0;
			if (s != null)
				foreach (char c in s)
					w += CharWidth(c);
			return w;
		}
	}
}
