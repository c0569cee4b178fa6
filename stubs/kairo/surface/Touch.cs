// Stand-in for the kairo framework's touch model: the form values touches read and write
// (TouchValueAccessor), hit areas (TouchComponent) with options,
// the events a surface sends them (TouchEvent), and the raw pointer event (MotionEvent).

namespace kairo.unity.surface
{
	/// <summary>Lets a touch component read and write a value of the form it belongs to.</summary>
	public interface TouchValueAccessor
	{
		int GetTouchValue(int type, int index);

		void SetTouchValue(int type, int value);
	}

	public class TouchOption
	{
		/// <summary>The component gets events wherever it is hit, beside the chosen one.</summary>
		public const int FLAG_THROUGH = 1;
		/// <summary>Low priority: chosen only when no normal component is hit.</summary>
		public const int FLAG_LOW = 2;

		public int flag;
		public int[] args;
		/// <summary>Left, right, top and bottom margins of the hit area.</summary>
		public int[] margin;
		/// <summary>Drag grid {x, y, w, h, columns, rows}: a drag sends the cell under the finger (type 9).</summary>
		public int[] dragCell;
		/// <summary>Height of one step of a vertical drag (type 8).</summary>
		public float dragGridH;
		public int collisionBits;
		public int[] extendValues;
		public int[] keys;

		public static TouchOption Create()
		{
			return new TouchOption();
		}

		public static TouchOption Create(int flag)
		{
			TouchOption o = new TouchOption();
			o.flag = flag;
			return o;
		}

		public static TouchOption Create(int[] args)
		{
			TouchOption o = new TouchOption();
			o.args = args;
			return o;
		}

		/// <summary>An option whose drags report the cell under the finger in a columns x rows grid over the rectangle.</summary>
		public static TouchOption Drag(int x, int y, int w, int h, int columns, int rows)
		{
			TouchOption o = new TouchOption();
			o.dragCell = new int[] {x, y, w, h, columns, rows};
			return o;
		}

		public TouchOption Flag(int flag)
		{
			this.flag = flag;
			return this;
		}

		public TouchOption Margin(int left, int right, int top, int bottom)
		{
			margin = new int[] {left, right, top, bottom};
			return this;
		}

		public TouchOption ExtendValues(params int[] values)
		{
			extendValues = values;
			return this;
		}
	}

	public class TouchComponent
	{
		public int id;
		public int value;
		public int x;
		public int y;
		public int width;
		public int height;
		public TouchOption option;
		public int paintX;
		public int paintY;
		public int paintFrame;

		public TouchComponent(int id, int x, int y, int width, int height, int value, TouchOption option)
		{
			this.id = id;
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
			this.value = value;
			this.option = option;
		}

		/// <summary>Id in the high 32 bits, value in the low 32 bits.</summary>
		public static long GetKey(int id, int value)
		{
			return ((long)id << 32) | (uint)value;
		}

		public static int GetId(long key)
		{
			return (int)(key >> 32);
		}

		public long GetKey()
		{
			return GetKey(id, value);
		}

		/// <summary>Tests option flag bits.</summary>
		public bool Check(int flag)
		{
			return option != null && (option.flag & flag) != 0;
		}

		public int GetPriority()
		{
			return Check(TouchOption.FLAG_LOW) ? 0 : 1;
		}

		public void SetPaint(int x, int y)
		{
			paintX = x;
			paintY = y;
		}

		public void SetPaint(int x, int y, int frame)
		{
			paintX = x;
			paintY = y;
			paintFrame = frame;
		}

		public bool Contains(float px, float py)
		{
			return px >= x && py >= y && px < x + width && py < y + height;
		}
	}

	public class TouchEvent
	{
		/// <summary>Pressed on the component.</summary>
		public const int DOWN = 0;
		/// <summary>Released over the component.</summary>
		public const int UP = 1;
		/// <summary>The finger is over the component (press or move).</summary>
		public const int OVER = 2;
		/// <summary>Released over the component the press began on.</summary>
		public const int CLICK = 5;
		/// <summary>The press that began on the component has ended.</summary>
		public const int RELEASE = 6;
		/// <summary>The finger moved over the component.</summary>
		public const int MOVE = 7;
		/// <summary>Vertical drag by dy steps of option.dragGridH.</summary>
		public const int DRAG_STEP = 8;
		/// <summary>Drag to cell (dx, dy) of option.dragCell.</summary>
		public const int DRAG_CELL = 9;
		/// <summary>The finger left the component the press began on, or the press was cancelled.</summary>
		public const int CANCEL = 10;
		/// <summary>Pressed or held over the component.</summary>
		public const int HOLD = 13;

		public TouchComponent component;
		public int type;
		public int dx;
		public int dy;

		public TouchEvent(TouchComponent component, int type, int dx, int dy)
		{
			this.component = component;
			this.type = type;
			this.dx = dx;
			this.dy = dy;
		}
	}

	public class MotionEvent
	{
		public const int ACTION_DOWN = 0;
		public const int ACTION_UP = 1;
		public const int ACTION_MOVE = 2;
		public const int ACTION_CANCEL = 3;

		private readonly int action_;
		private readonly float x_;
		private readonly float y_;

		/// <summary>x and y are screen pixels.</summary>
		public MotionEvent(int action, float x, float y)
		{
			action_ = action;
			x_ = x;
			y_ = y;
		}

		public int GetAction()
		{
			return action_;
		}

		public float GetX()
		{
			return x_;
		}

		public float GetY()
		{
			return y_;
		}
	}
}
