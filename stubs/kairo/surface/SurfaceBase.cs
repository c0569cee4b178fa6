// Stand-in for the kairo framework's surface: a scaled screen area whose hit areas are registered
// while it draws, and which turns pointer presses, moves and releases into TouchEvents.
using System.Collections.Generic;
using kairo.unity.ui;

namespace kairo.unity.surface
{
	public class SurfaceBase
	{
		private int x_;
		private int y_;
		private int width_;
		private int height_;
		private float scaleRatio_ = 100;
		private readonly List<TouchComponent> components_ = new List<TouchComponent>();
		private readonly List<TouchEvent> events_ = new List<TouchEvent>();
		private bool touching_;
		private readonly List<TouchComponent> first_ = new List<TouchComponent>();
		private readonly List<long> firstKeys_ = new List<long>();
		private readonly List<long> heldKeys_ = new List<long>();
		private float anchorY_;

		/// <summary>The surface registering its hit areas now (drawing), or null.</summary>
		internal static SurfaceBase registering_;

		/// <summary>True between BeginTouchRegist and EndTouchRegist.</summary>
		protected bool registTouch;
		/// <summary>Last touch position in game units of this surface.</summary>
		protected int lastTouchX;
		protected int lastTouchY;

		public int GetX()
		{
			return x_;
		}

		public int GetY()
		{
			return y_;
		}

		public void SetLocation(int x, int y)
		{
			x_ = x;
			y_ = y;
		}

		public int GetWidth()
		{
			return width_;
		}

		public int GetHeight()
		{
			return height_;
		}

		public void SetSize(int width, int height)
		{
			width_ = width;
			height_ = height;
		}

		public void SetHeight(int height)
		{
			height_ = height;
		}

		/// <summary>Percent: 200 draws one game unit as two pixels.</summary>
		public float GetScaleRatio()
		{
			return scaleRatio_;
		}

		public void SetScaleRatio(float ratio)
		{
			scaleRatio_ = ratio;
		}

		public bool Contains(float screenX, float screenY)
		{
			return screenX >= x_ && screenY >= y_ && screenX < x_ + width_ && screenY < y_ + height_;
		}

		// ---- hit areas ----

		public TouchComponent AddTouchComponent(int id, int x, int y, int w, int h, int value, TouchOption opt)
		{
			TouchComponent c = new TouchComponent(id, x, y, w, h, value, opt);
			components_.Add(c);
			return c;
		}

		public void ClearTouchComponent()
		{
			components_.Clear();
		}

		public int GetComponentLength()
		{
			return components_.Count;
		}

		public TouchComponent GetComponent(int index)
		{
			return components_[index];
		}

		/// <summary>The first registered component with the id, or null.</summary>
		public TouchComponent GetComponentId(int id)
		{
			foreach (TouchComponent c in components_)
				if (c.id == id)
					return c;
			return null;
		}

		private TouchComponent GetComponentKey(long key)
		{
			foreach (TouchComponent c in components_)
				if (c.GetKey() == key)
					return c;
			return null;
		}

		/// <summary>The component the event goes to: the last registered one of the highest priority, plus every FLAG_THROUGH one hit.</summary>
		private List<TouchComponent> HitComponents(float x, float y)
		{
			List<TouchComponent> hit = new List<TouchComponent>();
			TouchComponent best = null;
			foreach (TouchComponent c in components_)
			{
				if (!c.Contains(x, y))
					continue;
				if (c.Check(TouchOption.FLAG_THROUGH))
					hit.Add(c);
				else if (best == null || c.GetPriority() >= best.GetPriority())
					best = c;
			}
			if (best != null)
				hit.Insert(0, best);
			return hit;
		}

		public bool HasComponentAt(float screenX, float screenY)
		{
			return Contains(screenX, screenY) && HitComponents(ToGameX(screenX), ToGameY(screenY)).Count > 0;
		}

		private float ToGameX(float screenX)
		{
			return (screenX - x_) * 100 / scaleRatio_;
		}

		private float ToGameY(float screenY)
		{
			return (screenY - y_) * 100 / scaleRatio_;
		}

		// ---- touch state ----

		public bool IsTouch()
		{
			return touching_;
		}

		/// <summary>Whether the finger is on the component now.</summary>
		public bool CheckTouch(int id, int value)
		{
			return touching_ && heldKeys_.Contains(TouchComponent.GetKey(id, value));
		}

		/// <summary>Whether the current press began on the component.</summary>
		public bool CheckFirstTouch(int id, int value)
		{
			return touching_ && firstKeys_.Contains(TouchComponent.GetKey(id, value));
		}

		/// <summary>The event of the type sent to a component with the id in the batch being handled, or null.</summary>
		public TouchEvent GetTouchEventId(int id, int type)
		{
			foreach (TouchEvent e in events_)
				if (e.component.id == id && e.type == type)
					return e;
			return null;
		}

		public TouchEvent GetTouchEventKey(long key, int type)
		{
			foreach (TouchEvent e in events_)
				if (e.component.GetKey() == key && e.type == type)
					return e;
			return null;
		}

		/// <summary>Turns a pointer event (screen pixels) into TouchEvents on the components, then handles them.</summary>
		public virtual void OnReceiveTouchEvent(MotionEvent evt)
		{
			float x = ToGameX(evt.GetX());
			float y = ToGameY(evt.GetY());
			lastTouchX = (int)x;
			lastTouchY = (int)y;
			List<TouchComponent> hit = HitComponents(x, y);
			bool end = false;
			events_.Clear();
			switch (evt.GetAction())
			{
				case MotionEvent.ACTION_DOWN:
					touching_ = true;
					first_.Clear();
					first_.AddRange(hit);
					firstKeys_.Clear();
					heldKeys_.Clear();
					foreach (TouchComponent c in hit)
					{
						firstKeys_.Add(c.GetKey());
						heldKeys_.Add(c.GetKey());
						Add(c, TouchEvent.DOWN);
						Add(c, TouchEvent.OVER);
						Add(c, TouchEvent.HOLD);
						AddDragCell(c, x, y);
					}
					anchorY_ = y;
					break;
				case MotionEvent.ACTION_MOVE:
					if (!touching_)
						return;
					foreach (TouchComponent c in Current(first_))
						if (heldKeys_.Contains(c.GetKey()) && !hit.Exists(h => h.GetKey() == c.GetKey()))
							Add(c, TouchEvent.CANCEL);
					heldKeys_.Clear();
					foreach (TouchComponent c in hit)
					{
						heldKeys_.Add(c.GetKey());
						Add(c, TouchEvent.MOVE);
						Add(c, TouchEvent.OVER);
						Add(c, TouchEvent.HOLD);
					}
					foreach (TouchComponent c in Current(first_))
					{
						if (c.option != null && c.option.dragGridH > 0)
						{
							int steps = (int)((y - anchorY_) / c.option.dragGridH);
							if (steps != 0)
							{
								events_.Add(new TouchEvent(c, TouchEvent.DRAG_STEP, 0, steps));
								anchorY_ += steps * c.option.dragGridH;
							}
						}
						AddDragCell(c, x, y);
					}
					break;
				case MotionEvent.ACTION_UP:
					if (!touching_)
						return;
					foreach (TouchComponent c in hit)
					{
						Add(c, TouchEvent.UP);
						if (firstKeys_.Contains(c.GetKey()))
							Add(c, TouchEvent.CLICK);
					}
					foreach (TouchComponent c in Current(first_))
						Add(c, TouchEvent.RELEASE);
					end = true;
					break;
				default:
					if (!touching_)
						return;
					foreach (TouchComponent c in Current(first_))
						Add(c, TouchEvent.CANCEL);
					end = true;
					break;
			}
			// A release is handled while the press still counts as touching.
			try
			{
				foreach (TouchEvent e in events_.ToArray())
					OnTouchEvent(e);
			}
			finally
			{
				if (end)
					EndTouch();
			}
		}

		private void EndTouch()
		{
			touching_ = false;
			first_.Clear();
			firstKeys_.Clear();
			heldKeys_.Clear();
		}

		/// <summary>The components the press began on, as registered in the latest frame when they still are.</summary>
		private List<TouchComponent> Current(List<TouchComponent> pressed)
		{
			List<TouchComponent> list = new List<TouchComponent>();
			foreach (TouchComponent c in pressed)
				list.Add(GetComponentKey(c.GetKey()) ?? c);
			return list;
		}

		private void Add(TouchComponent c, int type)
		{
			events_.Add(new TouchEvent(c, type, 0, 0));
		}

		private void AddDragCell(TouchComponent c, float x, float y)
		{
			int[] cell = c.option == null ? null : c.option.dragCell;
			if (cell == null || cell.Length < 5)
				return;
			int cols = cell[4];
			int rows = cell.Length > 5 ? cell[5] : 0;
			events_.Add(new TouchEvent(c, TouchEvent.DRAG_CELL, Cell(x - cell[0], cell[2], cols), Cell(y - cell[1], cell[3], rows)));
		}

		private static int Cell(float offset, int size, int count)
		{
			if (count <= 0 || size <= 0)
				return 0;
			int n = (int)(offset * count / size);
			return n < 0 ? 0 : (n >= count ? count - 1 : n);
		}

		// ---- hooks ----

		/// <summary>Starts a frame's registration: the hit areas are registered again while drawing.</summary>
		public virtual void BeginTouchRegist(Graphics g)
		{
			components_.Clear();
			registTouch = true;
			registering_ = this;
		}

		public virtual void EndTouchRegist(Graphics g)
		{
			registTouch = false;
			registering_ = null;
		}

		public virtual void Draw(Graphics g)
		{
		}

		/// <summary>Handles one event on one component.</summary>
		protected virtual void OnTouchEvent(TouchEvent e)
		{
		}

		public virtual void OnKeyDown(int key)
		{
		}

		/// <summary>Called when the screen turns: drops the touch in progress.</summary>
		public virtual void RotateClear()
		{
			EndTouch();
		}

		/// <summary>Called when the application ends.</summary>
		public virtual void DoEnd()
		{
			EndTouch();
			components_.Clear();
		}

		public virtual bool IsGameSurface()
		{
			return false;
		}
	}
}
