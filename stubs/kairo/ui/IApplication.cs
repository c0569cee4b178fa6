// Stand-in for the kairo framework's application object: screen size and scale, orientation,
// focus, running actions on the frame thread, and termination. kairo.unity.app.CanvasApp is the
// concrete application.
using System.Collections.Generic;
using System.Threading;

namespace kairo.unity.ui
{
	public abstract class IApplication
	{
		private static IApplication current_;

		private readonly Queue<ThreadStart> uiActions_ = new Queue<ThreadStart>();
		protected Thread frameThread_;
		private volatile bool terminated_;
		protected bool focus_ = true;
		// Screen in pixels; scale in percent of a game unit.
		protected int width_ = 240;
		protected int height_ = 240;
		protected float scaleRatio_ = 100;
		protected bool side_;
		protected string packageName_ = "kairo.unity.app";
		private int orientation_;
		private int defaultOrientation_;

		protected IApplication()
		{
			current_ = this;
			frameThread_ = Thread.CurrentThread;
		}

		public static IApplication GetCurrentApp()
		{
			return current_;
		}

		/// <summary>
		/// Runs the action on the frame thread: at once when called there with wait set, otherwise at
		/// the start of the next frame (the caller then waits for it when wait is set).
		/// </summary>
		public void RunOnUiThread(ThreadStart action, bool wait)
		{
			if (wait && Thread.CurrentThread == frameThread_)
			{
				action();
				return;
			}
			if (!wait)
			{
				lock (uiActions_)
					uiActions_.Enqueue(action);
				return;
			}
			using (ManualResetEventSlim done = new ManualResetEventSlim())
			{
				lock (uiActions_)
					uiActions_.Enqueue(() =>
					{
						try
						{
							action();
						}
						finally
						{
							done.Set();
						}
					});
				done.Wait();
			}
		}

		/// <summary>Runs the queued actions; called by the frame loop.</summary>
		protected void RunUiActions()
		{
			while (true)
			{
				ThreadStart action;
				lock (uiActions_)
				{
					if (uiActions_.Count == 0)
						return;
					action = uiActions_.Dequeue();
				}
				action();
			}
		}

		public int GetWidth()
		{
			return width_;
		}

		public int GetHeight()
		{
			return height_;
		}

		/// <summary>Whether the device's natural orientation is landscape.</summary>
		public bool IsSide()
		{
			return side_;
		}

		/// <summary>Scale in percent for the game view (false) or the pad (true).</summary>
		public float GetScaleRatio(bool pad)
		{
			return scaleRatio_;
		}

		/// <summary>Visible area in game units {width, height}.</summary>
		public int[] GetViewport()
		{
			return new int[] {(int)(width_ * 100 / scaleRatio_), (int)(height_ * 100 / scaleRatio_)};
		}

		public string GetPackageName()
		{
			return packageName_;
		}

		public bool Focus()
		{
			return focus_;
		}

		/// <summary>0 portrait, 1 landscape, 2 and 3 the upside-down ones.</summary>
		public int GetOrientation()
		{
			return orientation_;
		}

		/// <summary>Turns the screen; -1 leaves it free to follow the device, which stays as it is.</summary>
		public void SetOrientation(int orientation)
		{
			if (orientation < 0)
				return;
			if ((orientation & 1) != (orientation_ & 1))
			{
				int w = width_;
				width_ = height_;
				height_ = w;
			}
			orientation_ = orientation;
		}

		public void ResetOrientation()
		{
			SetOrientation(defaultOrientation_);
		}

		/// <summary>Asks the application to end; the host stops running frames.</summary>
		public virtual void Terminate()
		{
			terminated_ = true;
		}

		public bool IsTerminated()
		{
			return terminated_;
		}
	}
}
