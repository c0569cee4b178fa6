// Stand-in for the kairo framework's Image: no pixels are kept, only the size (read from a PNG
// header when the data is a PNG; other or blank data gives a blank 0 x 0 placeholder).
namespace kairo.unity.ui
{
	public class Image
	{
		public enum Format
		{
			DEFAULT = 0,
			RGBA8888,
			ARGB444_PACKED,
		}

		public enum Filter
		{
			DEFAULT = 0,
			Nearest,
		}

		private readonly int width_;
		private readonly int height_;
		private int transparentColor_;
		private bool transparent_;

		private Image(int width, int height)
		{
			width_ = width;
			height_ = height;
		}

		public static Image CreateImage(int width, int height, Format format, Filter filter)
		{
			return new Image(width, height);
		}

		public static Image Load(byte[] data)
		{
			return Load(data, Format.DEFAULT, Filter.DEFAULT);
		}

		public static Image Load(byte[] data, Format format, Filter filter)
		{
			// PNG: 8-byte signature, then the IHDR chunk whose data starts with big-endian width, height.
			if (data != null && data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
				return new Image(BigEndian(data, 16), BigEndian(data, 20));
			return new Image(0, 0);
		}

		private static int BigEndian(byte[] b, int off)
		{
			return b[off] << 24 | b[off + 1] << 16 | b[off + 2] << 8 | b[off + 3];
		}

		public int GetWidth()
		{
			return width_;
		}

		public int GetHeight()
		{
			return height_;
		}

		/// <summary>A Graphics that draws into this image.</summary>
		public Graphics GetGraphics()
		{
			Graphics g = new Graphics();
			g.Screen(width_, height_);
			return g;
		}

		public void SetTransparentColor(int color)
		{
			transparentColor_ = color;
		}

		public void SetTransparentEnabled(bool enabled)
		{
			transparent_ = enabled;
		}

		public void Dispose()
		{
		}
	}
}
