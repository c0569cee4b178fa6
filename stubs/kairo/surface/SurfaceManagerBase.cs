// Stand-in for the kairo framework's surface manager: lays out, draws and routes touches to the
// surfaces on the Canvas.
using System.Collections.Generic;
using kairo.unity.ui;

namespace kairo.unity.surface
{
	public class SurfaceManagerBase
	{
		/// <summary>Surfaces in drawing order; the last one is on top.</summary>
		protected List<SurfaceBase> surfaceList_ = new List<SurfaceBase>();
		private SurfaceBase touchTarget_;
		private int layoutWidth_ = -1;
		private int layoutHeight_ = -1;

		/// <summary>Places the surfaces on the canvas; the default gives each the whole canvas.</summary>
		public virtual void AdjustSurfaceLayout()
		{
			Canvas canvas = Canvas.GetInstance();
			foreach (SurfaceBase s in surfaceList_)
			{
				s.SetLocation(0, 0);
				s.SetSize(canvas.GetWidth2(), canvas.GetHeight2());
			}
		}

		/// <summary>Lays the surfaces out again when the application size changed, or when forced.</summary>
		public void CheckScreenRotation(bool force)
		{
			IApplication app = IApplication.GetCurrentApp();
			if (app == null)
				return;
			int w = app.GetWidth();
			int h = app.GetHeight();
			if (!force && w == layoutWidth_ && h == layoutHeight_)
				return;
			bool rotated = layoutWidth_ != -1 && (w > h) != (layoutWidth_ > layoutHeight_);
			layoutWidth_ = w;
			layoutHeight_ = h;
			if (rotated)
			{
				touchTarget_ = null;
				foreach (SurfaceBase s in surfaceList_)
					s.RotateClear();
			}
			AdjustSurfaceLayout();
		}

		/// <summary>Draws each surface while it registers its hit areas, then the debug view of the areas.</summary>
		public virtual void Draw(Graphics g)
		{
			foreach (SurfaceBase s in surfaceList_.ToArray())
			{
				s.BeginTouchRegist(g);
				try
				{
					s.Draw(g);
				}
				finally
				{
					s.EndTouchRegist(g);
				}
			}
			DrawComponents(g);
		}

		/// <summary>Outlines every registered hit area.</summary>
		public virtual void DrawComponents(Graphics g)
		{
			g.SetColor(255, 0, 0);
			foreach (SurfaceBase s in surfaceList_)
			{
				float k = s.GetScaleRatio() / 100;
				for (int i = 0; i < s.GetComponentLength(); i++)
				{
					TouchComponent c = s.GetComponent(i);
					g.DrawRect((int)(s.GetX() + c.x * k), (int)(s.GetY() + c.y * k), (int)(c.width * k), (int)(c.height * k));
				}
			}
		}

		/// <summary>
		/// Sends a pointer event (screen pixels) to a surface. A press goes to the top surface with a hit
		/// area under it (else the top surface under it); the moves and release follow the press.
		/// </summary>
		public void DispatchTouchEvent(MotionEvent e)
		{
			if (e.GetAction() == MotionEvent.ACTION_DOWN)
			{
				touchTarget_ = null;
				for (int i = surfaceList_.Count - 1; i >= 0 && touchTarget_ == null; i--)
					if (surfaceList_[i].HasComponentAt(e.GetX(), e.GetY()))
						touchTarget_ = surfaceList_[i];
				for (int i = surfaceList_.Count - 1; i >= 0 && touchTarget_ == null; i--)
					if (surfaceList_[i].Contains(e.GetX(), e.GetY()))
						touchTarget_ = surfaceList_[i];
			}
			SurfaceBase target = touchTarget_;
			if (target == null)
				return;
			if (e.GetAction() == MotionEvent.ACTION_UP || e.GetAction() == MotionEvent.ACTION_CANCEL)
				touchTarget_ = null;
			target.OnReceiveTouchEvent(e);
		}

		/// <summary>Tells the game surfaces a key was pressed.</summary>
		public void OnKeyDown(int key)
		{
			foreach (SurfaceBase s in surfaceList_)
				if (s.IsGameSurface())
					s.OnKeyDown(key);
		}

		/// <summary>Ends every surface when the application ends.</summary>
		public void DoEnd()
		{
			foreach (SurfaceBase s in surfaceList_)
				s.DoEnd();
		}
	}
}
