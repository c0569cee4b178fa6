// Stand-in for the kairo framework's Seb (sprite sheet: frames of sprites cut from images). The art
// is not shipped, so a Seb is a blank placeholder: every frame holds one empty sprite.
// A sprite is {flags, image index, u, v, width, height, offset x, offset y}.
namespace kairo.unity.ui
{
	public class Seb
	{
		private int frame_;

		/// <summary>Advances the animation by one tick.</summary>
		public void Frame()
		{
			frame_++;
		}

		public int[][] GetSprites(int frame)
		{
			return new int[][] { new int[8] };
		}

		public int[] GetSprite(int frame, int index)
		{
			return GetSprites(frame)[index];
		}

		/// <summary>left, top, right, bottom of all frames' sprites.</summary>
		public int[] GetBoundingRect()
		{
			return new int[4];
		}

		/// <summary>x, y, width, height of one frame's sprites.</summary>
		public short[] GetBoundingRect(int frame)
		{
			return new short[4];
		}

		/// <summary>Draws the frame the animation is at.</summary>
		public void Draw(Graphics g, float x, float y, Image[] images)
		{
			Draw(g, x, y, images, -1);
		}

		/// <summary>Draws the animation at the given time (-1: its own tick count).</summary>
		public void Draw(Graphics g, float x, float y, Image[] images, int time)
		{
			DrawFrame(g, x, y, images, time < 0 ? frame_ : time, -1);
		}

		public void DrawFrame(Graphics g, float x, float y, Image[] images, int frame)
		{
			DrawFrame(g, x, y, images, frame, -1);
		}

		public void DrawFrame(Graphics g, float x, float y, Image[] images, int frame, int flags)
		{
			foreach (int[] s in GetSprites(frame))
				g.DrawImage(images[s[1]], x + s[6], y + s[7], s[2], s[3], s[4], s[5]);
		}
	}
}
