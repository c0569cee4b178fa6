// Stand-in for the kairo framework's Canvas: the screen the app draws on, its key state (bit masks,
// 1 << key id), soft key labels, the surface manager, and opening pages in a browser.
using kairo.unity.surface;

namespace kairo.unity.ui
{
	public class Canvas
	{
		public const int KEY_LEFT = 1 << 16;
		public const int KEY_UP = 1 << 17;
		public const int KEY_RIGHT = 1 << 18;
		public const int KEY_DOWN = 1 << 19;
		public const int KEY_SELECT1 = 1 << 25;
		public const int KEY_SELECT2 = 1 << 26;

		private static Canvas instance_;

		private SurfaceManagerBase surfaceManager_;
		private Graphics graphics_;
		private bool fullscreen_;
		private bool statusBarHeightRead_;
		private bool statusBarPositionRead_;
		private int statusBarHeight_;
		private readonly string[] softLabels_ = new string[4];

		// Keys: held now, pressed or clicked since the last DecideKeyState, and the decided state.
		private int held_;
		private int pressed_;
		private int clicked_;
		private int noRepeat_;
		private int state_;
		private int pulse_;
		private int repeat_;
		private readonly int[] holdFrames_ = new int[32];
		private int repeatInterval_ = 10;
		private int repeatStep_ = 2;

		public static Canvas GetInstance()
		{
			if (instance_ == null)
				instance_ = new Canvas();
			return instance_;
		}

		// ---- keys ----

		/// <summary>Presses keys; a key pressed and released between two frames still counts once.</summary>
		public void KeyDown(int keys, bool repeat)
		{
			lock (this)
			{
				held_ |= keys;
				pressed_ |= keys;
				noRepeat_ = repeat ? noRepeat_ & ~keys : noRepeat_ | keys;
			}
			if (surfaceManager_ != null)
				surfaceManager_.OnKeyDown(keys);
		}

		public void KeyUp(int keys)
		{
			lock (this)
				held_ &= ~keys;
		}

		/// <summary>A press and release seen by the next DecideKeyState.</summary>
		public void KeyClick(int keys)
		{
			lock (this)
				clicked_ |= keys;
		}

		/// <summary>
		/// Fixes the key state for the frame: state, pulse (newly pressed) and repeat (pulse, then every
		/// few frames while held past the repeat interval).
		/// </summary>
		public void DecideKeyState()
		{
			lock (this)
			{
				int prev = state_;
				state_ = held_ | pressed_ | clicked_;
				pulse_ = (state_ & ~prev) | pressed_ | clicked_;
				repeat_ = pulse_;
				for (int b = 0; b < 32; b++)
				{
					int m = 1 << b;
					if ((state_ & m) == 0 || (pulse_ & m) != 0)
					{
						holdFrames_[b] = 0;
						continue;
					}
					int n = ++holdFrames_[b];
					if ((noRepeat_ & m) == 0 && n >= repeatInterval_ && (n - repeatInterval_) % repeatStep_ == 0)
						repeat_ |= m;
				}
				pressed_ = 0;
				clicked_ = 0;
			}
		}

		public void ClearKeyBuffer()
		{
			lock (this)
			{
				pressed_ = 0;
				clicked_ = 0;
				pulse_ = 0;
				repeat_ = 0;
			}
		}

		public bool CheckKeyPulse(int keys)
		{
			return (pulse_ & keys) != 0;
		}

		public bool CheckKeyRepeat(int keys)
		{
			return (repeat_ & keys) != 0;
		}

		public bool CheckKeyState(int keys)
		{
			return (state_ & keys) != 0;
		}

		public int GetKeypadState()
		{
			return state_;
		}

		/// <summary>Frames a key is held before it repeats.</summary>
		public void SetKeyRepeatInterval(int frames)
		{
			repeatInterval_ = frames;
		}

		/// <summary>Frames between repeats after the first.</summary>
		public void SetKeyDoubleInterval(int frames)
		{
			repeatStep_ = frames < 1 ? 1 : frames;
		}

		// ---- soft keys ----

		public void SetSoftLabel(int index, string label)
		{
			softLabels_[index] = label;
		}

		public void SetSoftLabel(string soft1, string soft2, string soft3, string soft4)
		{
			softLabels_[0] = soft1;
			softLabels_[1] = soft2;
			softLabels_[2] = soft3;
			softLabels_[3] = soft4;
		}

		public string GetSoftLabel(int index)
		{
			return softLabels_[index];
		}

		/// <summary>Refreshes the soft key display; the display (GamePad) reads GetSoftLabel as it draws.</summary>
		public void UpdateSoftLabel()
		{
		}

		// ---- screen ----

		public void SetSurfaceManager(SurfaceManagerBase manager)
		{
			surfaceManager_ = manager;
		}

		public SurfaceManagerBase GetSurfaceManager()
		{
			return surfaceManager_;
		}

		/// <summary>Sends a pointer event (screen pixels) to the surfaces.</summary>
		public void OnTouch(int action, float x, float y)
		{
			if (surfaceManager_ != null)
				surfaceManager_.DispatchTouchEvent(new MotionEvent(action, x, y));
		}

		public Graphics BeginPaint()
		{
			if (graphics_ == null)
				graphics_ = new Graphics();
			return graphics_;
		}

		public void EndPaint()
		{
		}

		public int GetWidth2()
		{
			IApplication app = IApplication.GetCurrentApp();
			return app == null ? 0 : app.GetWidth();
		}

		/// <summary>The application height less the status bar when not fullscreen.</summary>
		public int GetHeight2()
		{
			IApplication app = IApplication.GetCurrentApp();
			if (app == null)
				return 0;
			return app.GetHeight() - (fullscreen_ ? 0 : statusBarHeight_);
		}

		public void Fullscreen(bool fullscreen)
		{
			fullscreen_ = fullscreen;
		}

		public bool IsFullscreen()
		{
			return fullscreen_;
		}

		/// <summary>A headless screen has no status bar.</summary>
		public int GetStatusBarHeight()
		{
			statusBarHeightRead_ = true;
			return statusBarHeight_;
		}

		public bool IsGetStatusBarHeight()
		{
			return statusBarHeightRead_;
		}

		public int GetStatusBarPosition()
		{
			statusBarPositionRead_ = true;
			return 0;
		}

		public bool IsGetStatusBarPosition()
		{
			return statusBarPositionRead_;
		}

		// Drawing settings: nothing is rendered, so they change nothing.
		public void SetBackground(int color)
		{
		}

		public void SetLinearFilterEnable(bool enable)
		{
		}

		// ---- browser ----

		/// <summary>Stands in for opening a page: logs the URL.</summary>
		public static void OpenBrowser(string url)
		{
			System.Console.WriteLine("OpenBrowser " + url);
		}

		/// <summary>Opens the page where the newer version is got.</summary>
		public static void VersionUp(string url)
		{
			System.Console.WriteLine("VersionUp");
			OpenBrowser(url);
		}
	}
}
