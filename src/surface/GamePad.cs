using System;
using kairo.unity.surface;
using kairo.unity.ui;
using kairo.unity.util;

namespace surface
{
	/// <summary>
	/// The on-screen pad: soft keys and, in the full mode, a cross key with select. Mode 0 is the
	/// full pad under the view, mode 1 the plain soft-key row, mode 2 fullscreen with the soft keys
	/// at the sides (82 units wide). Touches are sent to the Canvas key state as key down/up.
	/// Sizes are in pad units (the pad is laid out 320 units wide).
	/// </summary>
	public class GamePad : SurfaceBase
	{
		public const int SIZE_FULL = 200;
		public const int SIZE_PLAIN = 64;
		public const int SIZE_PLAIN_MIN = 40;
		internal const int ID_KEY = 0;
		internal const int SIDE_W = 82;

		internal static GamePad instance_;

		public bool hide_;
		public bool visibleTouchRange_;
		internal int mode_ = 1;

		private GamePad() : base()
		{
		}

		/// <summary>The pad draws its keys as plain shapes: it has no art to load.</summary>
		public static void Load(JarInflater jar)
		{
		}

		public static GamePad GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new GamePad();
			}
			return instance_;
		}

		public int GetMode()
		{
			return mode_;
		}

		public void SetMode(int mode)
		{
			mode_ = mode;
		}

		/// <summary>The keys of the current mode: {key id, x, y, w, h} in pad units.</summary>
		internal int[][] GetKeys()
		{
			int w = (int)(GetWidth() * 100 / GetScaleRatio());
			int h = (int)(GetHeight() * 100 / GetScaleRatio());
			if (mode_ == 2)
			{
				return new int[][] { new int[] {GameView.KEYID_SOFT1, 0, h - 60, SIDE_W, 60}, new int[] {GameView.KEYID_SOFT2, w - SIDE_W, h - 60, SIDE_W, 60} };
			}
			int top = h - ((mode_ == 0) ? SIZE_FULL : SIZE_PLAIN);
			int row = (mode_ == 0) ? 40 : SIZE_PLAIN;
			int[][] soft = new int[][] { new int[] {GameView.KEYID_SOFT1, 0, top, w / 2, row}, new int[] {GameView.KEYID_SOFT2, w / 2, top, w - w / 2, row} };
			if (mode_ != 0)
			{
				return soft;
			}
			int cx = w / 2 - 24;
			int cy = top + row + (SIZE_FULL - row) / 2 - 24;
			return new int[][] { soft[0], soft[1],
				new int[] {GameView.KEYID_SELECT, cx, cy, 48, 48}, new int[] {GameView.KEYID_UP, cx, cy - 52, 48, 48},
				new int[] {GameView.KEYID_DOWN, cx, cy + 52, 48, 48}, new int[] {GameView.KEYID_LEFT, cx - 52, cy, 48, 48},
				new int[] {GameView.KEYID_RIGHT, cx + 52, cy, 48, 48} };
		}

		/// <summary>Registers each key as a touch area and draws it; the soft keys show the labels
		/// the Canvas holds.</summary>
		public override void Draw(Graphics g)
		{
			if (hide_)
			{
				return;
			}
			Canvas canvas = Canvas.GetInstance();
			g.SetRenderRect(GetX(), GetY(), GetWidth(), GetHeight());
			g.Scale(GetScaleRatio());
			try
			{
				foreach (int[] k in GetKeys())
				{
					AddTouchComponent(ID_KEY, k[1], k[2], k[3], k[4], k[0], null);
					g.SetColor(Graphics.GetColorOfRGB(70, 50, 40));
					g.FillRect(k[1] + 1, k[2] + 1, k[3] - 2, k[4] - 2);
					string label = (k[0] >= GameView.KEYID_SOFT1) ? canvas.GetSoftLabel(k[0] - GameView.KEYID_SOFT1) : null;
					if (!string.IsNullOrEmpty(label))
					{
						g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
						g.DrawString(label, k[1] + 4, k[2] + 4);
					}
				}
			}
			finally
			{
				g.Scale(100);
				g.ClearRenderRect();
			}
		}

		/// <summary>Touch down presses the key, release or cancel lets it go.</summary>
		protected override void OnTouchEvent(TouchEvent e)
		{
			int key = 1 << e.component.value;
			Canvas canvas = Canvas.GetInstance();
			if (e.type == 0)
			{
				canvas.KeyDown(key, false);
			}
			else if (e.type == 6 || e.type == 10)
			{
				canvas.KeyUp(key);
			}
		}
	}
}
