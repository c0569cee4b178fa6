/*
 * Acts as the single game surface: it draws the form stack, registers touch regions while forms
 * paint, and turns touch events into key presses or stored touch values on the top form. Forms
 * call the static AddTouch overloads during drawing. These draw any built-in widget art (arrows,
 * plus/minus, track bar, scroll bars), grow the hit box by per-id margins, clamp it to the screen
 * and split overlaps with colliding neighbours. EndTouchRegist then adds derived scroll buttons
 * and a full-screen unmarker, paints queued selection markers and hands off to the base class.
 * OnTouchEvent routes each event by component id to a handler that writes packed values through
 * Set/Get or fires Canvas key events.
 */
using System;
using System.Collections.Generic;

using kairo.unity.ui;
using kairo.unity.util;
using kairo.unity.surface;
using form;

namespace surface
{
	/// <summary>
	/// All widget state lives on the one instance_ that GetInstance creates, and the static helpers
	/// reach it through that field, so GetInstance must have run before any static AddTouch call.
	/// </summary>
	public class GameView : SurfaceBase
	{
		/// <summary>
		/// Indexes into TEXTURES; the _L variants are the lit versions drawn while the matching
		/// control is touched.
		/// </summary>
		public const int TEX_LEFT_ARW = 0;

		public const int TEX_RIGHT_ARW = 1;

		public const int TEX_LEFT_ARW_L = 2;

		public const int TEX_RIGHT_ARW_L = 3;

		public const int TEX_MINUS = 4;

		public const int TEX_PLUS = 5;

		public const int TEX_MINUS_L = 6;

		public const int TEX_PLUS_L = 7;

		/// <summary>
		/// Left cap, body and right cap of the pulsing selection marker that EndTouchRegist draws
		/// from the delay buffer.
		/// </summary>
		public const int TEX_MARKER_LEFT = 8;

		public const int TEX_MARKER_CENTER = 9;

		public const int TEX_MARKER_RIGHT = 10;

		public const int TEX_TRACK_BAR = 11;

		/// <summary>
		/// The only row in TEXTURES that reads from image 1, notes.png.
		/// </summary>
		public const int TEX_NOTES = 12;

		public const int TEX_UP_ARW = 13;

		public const int TEX_DOWN_ARW = 14;

		public const int TEX_UP_ARW_L = 15;

		public const int TEX_DOWN_ARW_L = 16;

		/// <summary>
		/// Column indexes into each TEXTURES row: source image, draw offset x and y, source u and
		/// v, and width and height in reference pixels.
		/// </summary>
		internal const int T_IMG = 0;

		internal const int T_X = 1;

		internal const int T_Y = 2;

		internal const int T_U = 3;

		internal const int T_V = 4;

		internal const int T_W = 5;

		internal const int T_H = 6;

		/// <summary>
		/// Component ids: each is both a row index into TOUCHPARAMS and the case label OnTouchEvent
		/// dispatches on, so a new id needs a row there.
		/// </summary>
		public const int ID_TITLEMENU = 0;

		public const int ID_DLGPAGE = 1;

		public const int ID_DLGCMD = 2;

		public const int ID_DLGSEL = 3;

		public const int ID_KEYCLICK = 4;

		public const int ID_KEYPRESS = 5;

		public const int ID_KEYDOWN = 6;

		public const int ID_KEYUP = 7;

		public const int ID_MAINMENU = 8;

		public const int ID_SUBMENU = 9;

		public const int ID_LIST = 10;

		public const int ID_SLIST = 11;

		public const int ID_VSCROLLBAR = 12;

		public const int ID_VSCROLLBTN = 13;

		public const int ID_VSCROLLBAR2 = 14;

		public const int ID_VSCROLLBAR3 = 15;

		public const int ID_UNMARKER = 16;

		public const int ID_CAMERA = 17;

		public const int ID_ARROW = 18;

		public const int ID_TRACKBAR = 19;

		public const int ID_PLUS = 20;

		public const int ID_MINUS = 21;

		public const int ID_OVER = 22;

		public const int ID_ARROWPRESS = 23;

		public const int ID_ARROWPRESS_L = 24;

		public const int ID_ARROWPRESS_R = 25;

		public const int ID_NOTES = 26;

		public const int ID_RECT = 27;

		public const int ID_SLIST2 = 28;

		public const int ID_VSCROLLBAR4 = 29;

		public const int ID_ARROW_LAYOUT = 30;

		public const int ID_DLGPAGE2 = 31;

		public const int ID_ARROW2 = 32;

		public const int ID_ARROW_UD = 33;

		/// <summary>
		/// Column indexes into a TOUCHPARAMS row or an option's margin array: hit-box growth on
		/// each side, whether the id takes part in overlap splitting, and whether the box is
		/// clamped to the screen.
		/// </summary>
		private const int TPARAM_LEFT = 0;

		private const int TPARAM_RIGHT = 1;

		private const int TPARAM_TOP = 2;

		private const int TPARAM_BOTTOM = 3;

		private const int TPARAM_COLLISION = 4;

		private const int TPARAM_SCREEN = 5;

		/// <summary>
		/// Touch-value slots, each n &lt;&lt; 16 (65536 = 1 &lt;&lt; 16, 131072 = 2 &lt;&lt; 16,
		/// ...), so the low 16 bits stay free: a component value such as VALUE_SELMENU | 2 = 196610
		/// names slot 196608 plus a payload.
		/// </summary>
		public const int VALUE_KEY = 65536;

		public const int VALUE_SELECT = 131072;

		public const int VALUE_SELMENU = 196608;

		public const int VALUE_SCROLL = 262144;

		public const int VALUE_BUILDCATEGORY = 327680;

		public const int VALUE_REPORT = 393216;

		public const int VALUE_QUALITY = 458752;

		public const int VALUE_GAMESPEED = 524288;

		public const int VALUE_BGM_VOLUME = 589824;

		public const int VALUE_SE_VOLUME = 655360;

		public const int VALUE_CURRENCY = 720896;

		public const int VALUE_ORIENTATION = 786432;

		public const int VALUE_PAGE = 851968;

		public const int VALUE_MENUSET_INDEX = 917504;

		public const int VALUE_MINIGAME_SELECT = 983040;

		public const int VALUE_CM_VALUE = 1048576;

		public const int VALUE_CM_PAGE = 1114112;

		public const int VALUE_LAYOUT = 1179648;

		public const int VALUE_BTMBAR = 1245184;

		public const int VALUE_MENUSET_STOREINDEX = 1310720;

		public const int VALUE_UDARROWCNT = 1376256;

		public const int VALUE_MOVIE = 1441792;

		public const int VALUE_GIVE = 1507328;

		public const int VALUE_NOMOVIE = 1572864;

		public const int VALUE_REMOVEAD = 1638400;

		public const int VALUE_EXPLAIN = 1703936;

		public const int VALUE_qrcode = 1769472;

		public const int VALUE_shop = 1835008;

		public const int VALUE_EXPLAIN2 = 1900544;

		/// <summary>
		/// These continue the same n &lt;&lt; 16 sequence as the VALUE_ slots.
		/// </summary>
		public const int MAP_AWARD2 = 1966080;

		public const int MAP_AWARD3 = 2031616;

		public const int MAP_AWARD4 = 2097152;

		public const int MAP_AWARD5 = 2162688;

		public const int MAP_AWARD6 = 2228224;

		/// <summary>
		/// Key ids; handlers send 1 &lt;&lt; id to Canvas, so KEYID_LEFT (16) becomes key bit
		/// 65536, and a component value of 0 is read as KEYID_SELECT.
		/// </summary>
		public const int KEYID_0 = 0;

		public const int KEYID_1 = 1;

		public const int KEYID_2 = 2;

		public const int KEYID_3 = 3;

		public const int KEYID_4 = 4;

		public const int KEYID_5 = 5;

		public const int KEYID_6 = 6;

		public const int KEYID_7 = 7;

		public const int KEYID_8 = 8;

		public const int KEYID_9 = 9;

		public const int KEYID_ASTERISK = 10;

		public const int KEYID_POUND = 11;

		public const int KEYID_LEFT = 16;

		public const int KEYID_UP = 17;

		public const int KEYID_RIGHT = 18;

		public const int KEYID_DOWN = 19;

		public const int KEYID_SELECT = 20;

		public const int KEYID_SOFT1 = 21;

		public const int KEYID_SOFT2 = 22;

		public const int KEYID_SOFT3 = 23;

		public const int KEYID_SOFT4 = 24;

		public const int KEYID_USER1 = 25;

		public const int KEYID_USER2 = 26;

		public const int KEYID_USER3 = 27;

		public const int KEYID_USER4 = 28;

		public const int KEYID_USER5 = 29;

		public const int KEYID_USER6 = 30;

		/// <summary>
		/// Created lazily by GetInstance and read directly by the static AddTouch, CheckMarker and
		/// ClearMarker methods.
		/// </summary>
		internal static surface.GameView instance_;

		internal IApplication app_;

		internal Canvas canvas_;

		internal TouchEffectManager effMan_;

		internal form.FormManager formMan_;

		/// <summary>
		/// Filled by Load in FILENAMES order; an entry stays null when its file was not loaded.
		/// </summary>
		internal static Image[] images_;

		internal Image render_;

		internal Graphics g_;

		internal Font font_;

		/// <summary>
		/// Key (TouchComponent.GetKey of id and value) of the component currently showing the
		/// selection marker, or -1 when none is marked.
		/// </summary>
		internal long markComponentKey_;

		/// <summary>
		/// Pulse counter of the marker; advanced only when a marker is painted and reset to 0 by
		/// ClearMarker and by a new type-0 event on the unmarker.
		/// </summary>
		private int markComponentFrame_;

		private bool capture_;

		private string captureFile_;

		private int captureScale_;

		private string toastText_;

		/// <summary>
		/// Marker paints queued by _addTouch during registration, each [kind, x, y, w, h, scale *
		/// 100]; EndTouchRegist draws kind 0 entries on top and empties the list.
		/// </summary>
		internal java.util.Vector<int[]> delayPaintBuffer_ = new java.util.Vector<int[]>();

		/// <summary>
		/// Set from option bit 512 whenever a scroll bar is registered with graphics; ID_SLIST rows
		/// registered while it is true get 120 more on the right.
		/// </summary>
		private bool addScrollMargin_;

		/// <summary>
		/// Once nonzero, Draw advances it by one per frame; zero leaves it parked.
		/// </summary>
		private int notesFrame_;

		public long notesEffect_;

		/// <summary>
		/// Frame clock for the highlight animations in _addTouch, advanced once per EndTouchRegist
		/// and wrapped to 0 before overflowing.
		/// </summary>
		private int loopFrame_;

		internal static readonly string[] FILENAMES = new string[] {"buttoneffect.png", "notes.png"};

		/// <summary>
		/// Reference widths of the two images that TEXTURES coordinates are measured in; the ratio
		/// to a loaded image's real width rescales the source rectangle.
		/// </summary>
		internal static readonly int[] IMAGE_WIDTH = new int[] {128, 63};

		/// <summary>
		/// One row per TEX_ constant (17 rows) laid out by the T_ columns; offsets and sizes are
		/// multiplied by 0.75 when drawn.
		/// </summary>
		public static readonly int[][] TEXTURES = new int[][] {new int[] {0, -5, -8, 0, 57, 15, 20}, new int[] {0, -4, -8, 15, 57, 15, 20}, new int[] {0, -9, -12, 31, 57, 20, 26}, new int[] {0, -6, -12, 52, 57, 20, 26}, new int[] {0, -11, -11, 1, 85, 22, 21}, new int[] {0, -11, -11, 24, 85, 22, 21}, new int[] {0, -14, -14, 47, 85, 28, 28}, new int[] {0, -14, -14, 76, 85, 28, 28}, new int[] {0, 0, 0, 70, 1, 7, 26}, new int[] {0, 0, 0, 78, 1, 8, 26}, new int[] {0, 0, 0, 87, 1, 7, 26}, new int[] {0, -2, -13, 73, 57, 9, 23}, new int[] {1, 0, 0, 0, 0, 63, 22}, new int[] {0, -9, -7, 0, 3, 18, 14}, new int[] {0, -9, 15, 0, 18, 18, 14}, new int[] {0, -12, -10, 22, 0, 25, 17}, new int[] {0, -12, 15, 22, 21, 25, 17}};

		/// <summary>
		/// One row per ID_ constant (34 rows, ids 0 to 33) laid out by the TPARAM_ columns; a new
		/// int[6] row means no margin, no collision and no screen clamp.
		/// </summary>
		internal static readonly int[][] TOUCHPARAMS = new int[][] {new int[] {10, 10, 10, 10, 1, 1}, new int[] {120, 120, 120, 20, 1, 1}, new int[] {31, 31, 18, 18, 1, 1}, new int[] {16, 16, 8, 8, 1, 1}, new int[] {0, 0, 0, 0, 0, 1}, new int[] {0, 0, 0, 0, 1, 1}, new int[] {0, 0, 0, 0, 1, 1}, new int[] {0, 0, 0, 0, 1, 1}, new int[] {40, 40, 10, 10, 1, 1}, new int[] {40, 40, 10, 10, 1, 1}, new int[] {240, 240, 10, 10, 1, 1}, new int[] {80, -10, 3, 3, 1, 1}, new int[] {20, 40, 0, 0, 0, 1}, new int[6], new int[] {20, 40, 0, 0, 0, 1}, new int[] {20, 40, 0, 0, 0, 1}, new int[] {0, 0, 0, 0, 0, 1}, new int[] {0, 0, 0, 0, 0, 1}, new int[] {0, 0, 0, 0, 1, 1}, new int[6], new int[] {0, 0, 0, 0, 1, 1}, new int[] {0, 0, 0, 0, 1, 1}, new int[] {0, 0, 0, 0, 1, 1}, new int[] {0, 0, 0, 0, 1, 1}, new int[] {0, 0, 0, 0, 1, 1}, new int[] {0, 0, 0, 0, 1, 1}, new int[] {0, 0, 0, 0, 1, 1}, new int[] {0, 0, 0, 0, 1, 1}, new int[] {0, 0, 0, 0, 1, 1}, new int[] {20, 20, 0, 0, 0, 1}, new int[] {0, 0, 0, 0, 1, 1}, new int[] {120, 120, 120, 20, 1, 1}, new int[] {0, 0, 0, 0, 1, 1}, new int[] {0, 0, 0, 0, 1, 1}};

		/// <summary>
		/// Shared result buffer of GetImageRect; every call overwrites it, so read the values
		/// before calling again.
		/// </summary>
		private static float[] GetImageRect_result = new float[] {0, 0, 0, 0};

		/// <summary>
		/// Decodes each file in FILENAMES from the jar into images_; a file the jar reports with
		/// size -1 is skipped and left null, and any exception ends loading quietly, leaving the
		/// remaining entries null.
		/// </summary>
		public static void Load(JarInflater jar)
		{
			try
			{
				images_ = new Image[FILENAMES.Length];
				for (int i = 0; i < images_.Length; i++)
				{
					if (jar.GetSize(FILENAMES[i]) != -1)
					{
						images_[i] = Image.Load(jar.GetData(FILENAMES[i]), (Image.Format)(-1), (Image.
							Filter)(-1));
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Creates the instance on first call; the static AddTouch overloads dereference instance_
		/// without this check.
		/// </summary>
		public static surface.GameView GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new surface.GameView();
			}
			return instance_;
		}

		/// <summary>
		/// Converts pixel width to game units with the scale ratio as a percentage: 960 pixels at
		/// ratio 150 gives 640; the 0.01 keeps a float result just under a whole number from
		/// truncating one too low.
		/// </summary>
		public int GetGameWidth()
		{
			return (int)(GetWidth() * 100 / GetScaleRatio() + 0.01f);
		}

		public int GetGameHeight()
		{
			return (int)(GetHeight() * 100 / GetScaleRatio() + 0.01f);
		}

		/// <summary>
		/// Width, in this view's units, of the side soft-key strip the game pad shows in mode 2: 82
		/// game-pad units rescaled by the two scale ratios, e.g. 82 * 150 / 100 = 123; 0 in any
		/// other mode.
		/// </summary>
		public int GetSideSoftWidth()
		{
			GamePad gp = GamePad.GetInstance();
			if (gp.GetMode() == 2)
			{
				return (int)(82 * gp.GetScaleRatio() / GetScaleRatio() + 0.01f);
			}
			return 0;
		}

		/// <summary>
		/// Caches the shared app, canvas, effect and form managers, takes the app's scale ratio and
		/// starts with no marker.
		/// </summary>
		private GameView() : base()
		{
			app_ = IApplication.GetCurrentApp();
			canvas_ = Canvas.GetInstance();
			effMan_ = TouchEffectManager.GetInstance();
			formMan_ = form.FormManager.GetInstance();
			IApplication app = IApplication.GetCurrentApp();
			SetScaleRatio(app.GetScaleRatio(false));
			font_ = new Font();
			markComponentKey_ = -1;
			markComponentFrame_ = 0;
		}

		public override bool IsGameSurface()
		{
			return true;
		}

		public override void BeginTouchRegist(Graphics g)
		{
			base.BeginTouchRegist(g);
		}

		/// <summary>
		/// Runs after every form has registered its touch components for the frame: it derives
		/// extra components from what was registered, paints queued markers, then lets the base
		/// class finish.
		/// </summary>
		public override void EndTouchRegist(Graphics g)
		{
			// First pass: remember the last scroll bar, the list rows with the smallest and
			// largest index 1 of BitUtil.Split of their value, and the last component carrying the
			// unmarker check.
			TouchComponent list1 = null;
			TouchComponent list2 = null;
			TouchComponent scroll = null;
			TouchComponent unmarker = null;
			int num = GetComponentLength();
			for (int n = 0; n < num; n++)
			{
				TouchComponent c = GetComponent(n);
				if (c.id == ID_VSCROLLBAR || c.id == ID_VSCROLLBAR3 || c.id == ID_VSCROLLBAR4)
				{
					scroll = c;
				}
				else
				{
					if (c.id == ID_SLIST || c.id == ID_SLIST2)
					{
						int[] a = BitUtil.Split(c.value);
						if (list1 == null || BitUtil.Split(list1.value)[1] > a[1])
						{
							list1 = c;
						}
						if (list2 == null || BitUtil.Split(list2.value)[1] < a[1])
						{
							list2 = c;
						}
					}
				}
				if (c.Check(ID_UNMARKER))
				{
					unmarker = c;
				}
			}
			// Second pass collects ID_SLIST rows level with the top row and those whose bottom
			// edge matches the bottom row; ID_SLIST2 rows are never stretched.
			List<TouchComponent> top1 = new List<TouchComponent>();
			List<TouchComponent> bottom1 = new List<TouchComponent>();
			for (int n = 0; n < num; n++)
			{
				TouchComponent c = GetComponent(n);
				if (c.id == ID_SLIST)
				{
					if (list1 != null && list1.y == c.y)
					{
						top1.Add(c);
					}
					if (list2 != null && list2.y + list2.height == c.y + c.height)
					{
						bottom1.Add(c);
					}
				}
			}
			// The top rows grow 10 upward and the bottom rows 10 downward so taps just past the
			// edge still land on a row.
			for (int n = 0; n < top1.Count; n++)
			{
				top1[n].y -= 10;
				top1[n].height += 10;
			}
			for (int n = 0; n < bottom1.Count; n++)
			{
				bottom1[n].height += 10;
			}
			// Horizontal span of all stretched rows; stays MaxValue and MinValue when none were
			// found.
			int smin = int.MaxValue;
			int smax = int.MinValue;
			for (int n = 0; n < top1.Count; n++)
			{
				if (top1[n].x < smin)
				{
					smin = top1[n].x;
				}
				if (top1[n].x + top1[n].width > smax)
				{
					smax = top1[n].x + top1[n].width;
				}
			}
			for (int n = 0; n < bottom1.Count; n++)
			{
				if (bottom1[n].x < smin)
				{
					smin = bottom1[n].x;
				}
				if (bottom1[n].x + bottom1[n].width > smax)
				{
					smax = bottom1[n].x + bottom1[n].width;
				}
			}
			// With both a list and a scroll bar, auto-scroll buttons are added: value | 0 above
			// the top row (y 0 to list1.y) and value | 1 below the bottom row (240 high), first
			// across the whole row span and then across list1 or list2 alone. Each appears only
			// while its edge row or the button itself is touched.
			if (list1 != null && scroll != null)
			{
				// The scroll bar's args are copied so the buttons carry max, page and the linked
				// selection slot in their own array.
				int[] args = new int[scroll.option.args.Length];
				System.Array.Copy(scroll.option.args, 0, args, 0, args.Length);
				bool htop = false;
				bool hbottom = false;
				for (int n = 0; n < top1.Count; n++)
				{
					if (CheckTouch(ID_SLIST, top1[n].value))
					{
						htop = true;
					}
				}
				for (int n = 0; n < bottom1.Count; n++)
				{
					if (CheckTouch(ID_SLIST, bottom1[n].value))
					{
						hbottom = true;
					}
				}
				TouchOption opt = TouchOption.Create(args);
				if (htop || CheckTouch(ID_VSCROLLBTN, scroll.value | 0))
				{
					AddTouchComponent(ID_VSCROLLBTN, smin, 0, smax - smin, list1.y, scroll.value | 0
						, opt);
				}
				if (hbottom || CheckTouch(ID_VSCROLLBTN, scroll.value | 1))
				{
					AddTouchComponent(ID_VSCROLLBTN, smin, list2.y + list2.height, smax - smin, 240
						, scroll.value | 1, opt);
				}
				if (htop || CheckTouch(ID_VSCROLLBTN, scroll.value | 0))
				{
					AddTouchComponent(ID_VSCROLLBTN, list1.x, 0, list1.width, list1.y, scroll.value 
						| 0, opt);
				}
				if (hbottom || CheckTouch(ID_VSCROLLBTN, scroll.value | 1))
				{
					AddTouchComponent(ID_VSCROLLBTN, list2.x, list2.y + list2.height, list2.width, 240
						, scroll.value | 1, opt);
				}
			}
			// Nothing to scroll (item count fits one page): flag bit 2 is set on the bar, the bar
			// moves 20 right and the ID_SLIST rows take those 20 pixels.
			if (scroll != null)
			{
				int max = scroll.option.args[0];
				int page = scroll.option.args[1];
				if (max <= page)
				{
					scroll.option.flag |= 2;
					scroll.x += 20;
					for (int n = 0; n < num; n++)
					{
						TouchComponent c = GetComponent(n);
						if (c.id == ID_SLIST)
						{
							c.width += 20;
						}
					}
				}
			}
			// A full-screen ID_UNMARKER lets OnTouchUnMarker see touches anywhere and drop the
			// marker when they miss the marked item.
			if (unmarker != null)
			{
				AddTouchComponent(ID_UNMARKER, 0, 0, GetGameWidth(), GetGameHeight(), 0, TouchOption
					.Create(1));
			}
			// Markers are drawn in view coordinates: origin from the view position converted to
			// game units; saved scale and origin are restored after the loop.
			int origX = g.GetOriginX();
			int origY = g.GetOriginY();
			float scale = g.GetScale();
			g.SetOrigin((int)(GetX() * 100 / app_.GetScaleRatio(false) + 0.01f), (int)(GetY() 
				* 100 / app_.GetScaleRatio(false) + 0.01f));
			g.Scale(GetScaleRatio() + 1);
			for (int i = 0; i < delayPaintBuffer_.Size(); i++)
			{
				// Each entry reapplies the scale stored as its last element, divided back by 100.
				int[] paint = (int[])delayPaintBuffer_.ElementAt(i);
				g.Scale(paint[paint.Length - 1] / 100f);
				if (paint[0] == 0)
				{
					// Frame steps 0 to 5 every FRAME_PER_TICK calls and alpha falls 255, 224, 192,
					// 160, 128, 96; e.g. counter 7 with 2 per tick gives frame 3 and alpha 160.
					int FRAMEMAX = 6;
					int FRAME_PER_TICK = 2;
					int SPACE_UNIT_X = 2;
					int SPACE_UNIT_Y = 3;
					int x = paint[1];
					int y = paint[2];
					int w = paint[3];
					int h = paint[4];
					// Rectangles larger than 30 by 30 are inset by 4 horizontally and 3 vertically
					// on each side and pulse more slowly, 3 calls per step.
					if (paint[3] > 30 && paint[4] > 30)
					{
						SPACE_UNIT_X = 2;
						SPACE_UNIT_Y = 3;
						x += 4;
						y += 3;
						w -= 8;
						h -= 6;
						FRAME_PER_TICK = 3;
					}
					int frame = (markComponentFrame_ / FRAME_PER_TICK) % FRAMEMAX;
					int a;
					if (frame == 0)
					{
						a = 255;
					}
					else
					{
						if (frame == 1)
						{
							a = 224;
						}
						else
						{
							if (frame == 2)
							{
								a = 192;
							}
							else
							{
								if (frame == 3)
								{
									a = 160;
								}
								else
								{
									if (frame == 4)
									{
										a = 128;
									}
									else
									{
										a = 96;
									}
								}
							}
						}
					}
					// The marker body is 2 narrower on each side and 3 taller above and below than
					// the box; the caps sit 5 wide just outside it.
					int mx = x + SPACE_UNIT_X;
					int my = y - SPACE_UNIT_Y;
					int mw = w - SPACE_UNIT_X * 2;
					int mh = h + SPACE_UNIT_Y * 2;
					g.SetRenderMode(1, a, 255 - a);
					DrawScaledImage(g, mx - 5, my, 5, mh, TEX_MARKER_LEFT);
					DrawScaledImage(g, mx, my, mw, mh, TEX_MARKER_CENTER);
					DrawScaledImage(g, mx + mw, my, 5, mh, TEX_MARKER_RIGHT);
					// From frame 1 on, an outer copy grows by frame pixels on every side, giving
					// the expanding ring.
					if (frame > 0)
					{
						DrawScaledImage(g, mx - 5 - frame, my - frame, 5, mh + frame * 2, TEX_MARKER_LEFT
							);
						DrawScaledImage(g, mx - frame, my - frame, mw + frame * 2, mh + frame * 2, TEX_MARKER_CENTER
							);
						DrawScaledImage(g, mx + mw + frame, my - frame, 5, mh + frame * 2, TEX_MARKER_RIGHT
							);
					}
					g.SetRenderMode(0, 255, 0);
					// Advanced only when a marker is painted, wrapping to 0 at int.MaxValue.
					markComponentFrame_ = (markComponentFrame_ + 1) % int.MaxValue;
				}
			}
			// _addTouch refills the buffer every frame, so it is cleared once drawn.
			delayPaintBuffer_.RemoveAllElements();
			loopFrame_ = (loopFrame_ + 1) % int.MaxValue;
			g.Scale(scale);
			g.SetOrigin(origX, origY);
			base.EndTouchRegist(g);
		}

		public override void DoEnd()
		{
			base.DoEnd();
		}

		/// <summary>
		/// Full-screen overloads: without graphics nothing is drawn and the box is the whole game
		/// area in game units.
		/// </summary>
		public static TouchComponent AddTouch(int id)
		{
			return instance_._addTouch(null, id, 0, 0, instance_.GetGameWidth(), instance_.GetGameHeight
				(), 0, null);
		}

		public static TouchComponent AddTouch(int id, int value)
		{
			return instance_._addTouch(null, id, 0, 0, instance_.GetGameWidth(), instance_.GetGameHeight
				(), value, null);
		}

		public static TouchComponent AddTouch(int id, TouchOption opt)
		{
			return instance_._addTouch(null, id, 0, 0, instance_.GetGameWidth(), instance_.GetGameHeight
				(), 0, opt);
		}

		public static TouchComponent AddTouch(int id, int value, TouchOption opt)
		{
			return instance_._addTouch(null, id, 0, 0, instance_.GetGameWidth(), instance_.GetGameHeight
				(), value, opt);
		}

		/// <summary>
		/// Rectangle overloads; with g given, x and y are relative to g's current origin.
		/// </summary>
		public static TouchComponent AddTouch(Graphics g, int id, int x, int y, int w, int
			 h)
		{
			return instance_._addTouch(g, id, x, y, w, h, 0, null);
		}

		public static TouchComponent AddTouch(Graphics g, int id, int x, int y, int w, int
			 h, int value)
		{
			return instance_._addTouch(g, id, x, y, w, h, value, null);
		}

		public static TouchComponent AddTouch(Graphics g, int id, int x, int y, int w, int
			 h, int value, TouchOption opt)
		{
			return instance_._addTouch(g, id, x, y, w, h, value, opt);
		}

		public static TouchComponent AddTouch(Graphics g, int id, Image img, int x, int y, 
			int u, int v, int w, int h)
		{
			return AddTouch(g, id, img, x, y, u, v, w, h, 0);
		}

		public static TouchComponent AddTouch(Graphics g, int id, Image img, int x, int y, 
			int u, int v, int w, int h, int value)
		{
			return AddTouch(g, id, img, x, y, u, v, w, h, value, (TouchOption)null);
		}

		/// <summary>
		/// Draws the image region, then registers its rectangle; the paint position stored on the
		/// component includes g's origin so effects start at the drawn spot.
		/// </summary>
		public static TouchComponent AddTouch(Graphics g, int id, Image img, int x, int y, 
			int u, int v, int w, int h, int value, TouchOption opt)
		{
			int imageX = x;
			int imageY = y;
			int imageW = w;
			int imageH = h;
			g.DrawImage(img, x, y, u, v, w, h);
			TouchComponent touch = instance_._addTouch(g, id, imageX, imageY, imageW, imageH, 
				value, opt);
			if (touch == null)
			{
				return null;
			}
			if (g == null)
			{
				touch.SetPaint(x, y);
			}
			else
			{
				touch.SetPaint(g.GetOriginX() + x, g.GetOriginY() + y);
			}
			return touch;
		}

		public static TouchComponent AddTouch(Graphics g, int id, int x, int y, Seb seb, 
			int frame)
		{
			return AddTouch(g, id, x, y, seb, frame, 0, (TouchOption)null);
		}

		public static TouchComponent AddTouch(Graphics g, int id, int x, int y, Seb seb, 
			int frame, int value)
		{
			return AddTouch(g, id, x, y, seb, frame, value, (TouchOption)null);
		}

		/// <summary>
		/// Registers a box from seb's bounding rect for frame, offset by x and y. For arrow ids
		/// with graphics it instead draws an arrow texture centred on that rect and uses the
		/// texture's rect as the hit box.
		/// </summary>
		public static TouchComponent AddTouch(Graphics g, int id, int x, int y, Seb seb, 
			int frame, int value, TouchOption opt)
		{
			short[] rect1 = seb.GetBoundingRect(frame);
			int touchx = x + rect1[0];
			int touchy = y + rect1[1];
			int touchw = rect1[2];
			int toucch = rect1[3];
			if (g != null)
			{
				switch (id)
				{
					case ID_DLGPAGE:
					case ID_ARROW:
					case ID_ARROWPRESS:
					case ID_ARROWPRESS_L:
					case ID_ARROWPRESS_R:
					case ID_ARROW_LAYOUT:
					case ID_DLGPAGE2:
					case ID_ARROW2:
					{
						// Frames 2 and 3 give left arrows (TEX_LEFT_ARW, or its _L version while
						// touched), any other frame right arrows. oldframe2 is 3 for frames 0 and
						// 3 and 1 otherwise, forced to 3 for ID_ARROWPRESS_L and 1 for
						// ID_ARROWPRESS_R.
						int oldframe = -1;
						int oldframe2 = ((frame != 0) && (frame != 3)) ? 1 : 3;
						if (id == ID_ARROWPRESS_L)
						{
							oldframe2 = 3;
						}
						else
						{
							if (id == ID_ARROWPRESS_R)
							{
								oldframe2 = 1;
							}
						}
						if (instance_.CheckTouch(id, value))
						{
							oldframe = ((frame != 3) && (frame != 2)) ? 3 : 2;
						}
						else
						{
							oldframe = ((frame == 3) || (frame == 2)) ? 0 : 1;
						}
						// x and y shift so the texture's centre lands on the seb rect's centre.
						// Example: TEX_RIGHT_ARW at 0.75 has x -3 and w 11.25, centre 2.625; a seb
						// rect with x 0 and w 20 has centre 10, so x moves by (int)7.375 = 7.
						float[] orect1 = GetImageRect(oldframe);
						x += (int)(rect1[0] + rect1[2] / 2 - (orect1[0] + orect1[2] / 2));
						y += (int)(rect1[1] + rect1[3] / 2 - (orect1[1] + orect1[3] / 2));
						touchx = (int)(x + orect1[0]);
						touchy = (int)(y + orect1[1]);
						touchw = (int)orect1[2];
						toucch = (int)orect1[3];
						switch (id)
						{
							case ID_ARROW:
							case ID_ARROWPRESS:
							case ID_ARROWPRESS_L:
							case ID_ARROWPRESS_R:
							{
								// Arrow and press ids get a box 40 wider and 10 taller on each
								// side: with oldframe2 3 it reaches 30 left and 10 right, with 1
								// the reverse.
								if (oldframe2 == 3)
								{
									touchx -= 30;
									touchy -= 10;
									touchw += 40;
									toucch += 20;
								}
								else
								{
									if (oldframe2 == 1)
									{
										touchx -= 10;
										touchy -= 10;
										touchw += 40;
										toucch += 20;
									}
								}
								break;
							}
						}
						instance_.DrawImage(g, x, y, oldframe);
						break;
					}

					// Up/down arrow: frame 0 draws the up texture, any other frame the down one,
					// lit while touched; the hit box stays the seb rect.
					case ID_ARROW_UD:
					{
						if (instance_.CheckTouch(id, value))
						{
							instance_.DrawImage(g, x, y, (frame != 0) ? TEX_DOWN_ARW_L : TEX_UP_ARW_L);
						}
						else
						{
							instance_.DrawImage(g, x, y, (frame != 0) ? TEX_DOWN_ARW : TEX_UP_ARW);
						}
						break;
					}
				}
			}
			TouchComponent touch = instance_._addTouch(g, id, touchx, touchy, touchw, toucch, 
				value, opt);
			if (touch == null)
			{
				return null;
			}
			// The frame is stored with the paint position; the arrow-press and layout handlers
			// pick their effect texture from it.
			if (g == null)
			{
				touch.SetPaint(x, y, frame);
			}
			else
			{
				touch.SetPaint(g.GetOriginX() + x, g.GetOriginY() + y, frame);
			}
			return touch;
		}

		/// <summary>
		/// Draws the built-in art for ids that have it and, only while the base is registering
		/// touches, turns the rectangle into a component with margins, clamping, scaling and
		/// overlap splitting. Returns null when nothing was registered.
		/// </summary>
		internal TouchComponent _addTouch(Graphics g, int id, int x, int y, int w, int h, 
			int value, TouchOption opt)
		{
			// Dialog commands always get flags 1024 and 2048; 2048 turns on the white press
			// overlay below.
			if (id == ID_DLGCMD)
			{
				if (opt == null)
				{
					opt = new TouchOption();
				}
				opt.Flag(opt.flag | 1024 | 2048);
			}
			if (g != null)
			{
				// Minus and plus icons sit 15 inside the right and left edges, vertically centred,
				// lit while touched.
				if (id == ID_MINUS)
				{
					if (CheckTouch(id, value))
					{
						DrawImage(g, x + w - 15, y + h / 2, TEX_MINUS_L);
					}
					else
					{
						DrawImage(g, x + w - 15, y + h / 2, TEX_MINUS);
					}
				}
				else
				{
					if (id == ID_PLUS)
					{
						if (CheckTouch(id, value))
						{
							DrawImage(g, x + 15, y + h / 2, TEX_PLUS_L);
						}
						else
						{
							DrawImage(g, x + 15, y + h / 2, TEX_PLUS);
						}
					}
					else
					{
						// Track bar: a 4 px groove (two fills give it cut corners) and a knob at
						// Get(value) * tstep. Needs opt with dragCell[4] of at least 2. Example: w
						// 202 and dragCell[4] 11 give tstep 20; value 3 puts the knob at x + 60
						// and narrows the hit box to 32 px starting at x + 45.
						if (id == ID_TRACKBAR)
						{
							int ty = y + (h - 4) / 2;
							g.SetColor(30, 30, 30);
							g.FillRect(x + 1, ty, w - 2, 4);
							g.FillRect(x, ty + 1, w, 2);
							int tstep = (w - 2) / (opt.dragCell[4] - 1);
							DrawImage(g, x + Get(value) * tstep, ty + 2, TEX_TRACK_BAR);
							x = x + Get(value) * tstep - 15;
							w = 32;
						}
						else
						{
							switch (id)
							{
								// args[0] is the item count and args[1] the visible page; the bar
								// only counts as grabbed on its first touch when there is more
								// than one page.
								case ID_VSCROLLBAR:
								case ID_VSCROLLBAR2:
								case ID_VSCROLLBAR3:
								case ID_VSCROLLBAR4:
								{
									int[] args = opt.args;
									int max = args[0];
									int page = args[1];
									bool touch = CheckFirstTouch(id, value);
									int[] rect = null;
									if (max <= page)
									{
										touch = false;
									}
									if (touch)
									{
										ClearMarker();
									}
									// Read by the list rows registered after this bar.
									addScrollMargin_ = (opt != null && (opt.flag & 512) != 0);
									// ID_VSCROLLBAR, ID_VSCROLLBAR2 and ID_VSCROLLBAR4 use this
									// class's DrawVerticalScroll with last index max - 1,
									// ID_VSCROLLBAR3 the LineupForm drawer; rect comes back as
									// [thumb y, thumb height] or null.
									if (id == ID_VSCROLLBAR || id == ID_VSCROLLBAR2)
									{
										rect = DrawVerticalScroll(g, x, y, w, h, Get(value), max - 1, page, touch, 1);
									}
									else
									{
										if (id == ID_VSCROLLBAR4)
										{
											rect = DrawVerticalScroll(g, x, y, w, h, Get(value), max - 1, page, touch, (id ==
												 ID_VSCROLLBAR) ? 0 : 1);
										}
										else
										{
											rect = form.LineupForm.DrawVerticalScroll(g, x, y, w, h, Get(value), max
												 - 1, page, touch);
										}
									}
									if (rect != null)
									{
										// While dragging, flags 4 and 32 are set (36); bit 32 also
										// stops the screen clamp further down, so the enlarged box
										// below survives.
										if ((touch) && (max - page > 0))
										{
											opt.flag |= 36;
											// ID_VSCROLLBAR3 gets an absolute drag cell [x, y, w,
											// h, 0, max, current, page], rescaled around the
											// origin when g's scale differs from the view's and
											// shifted by the render rect.
											if (id == ID_VSCROLLBAR3)
											{
												int cx = x;
												int cy = y;
												int cw = w;
												int ch = h;
												int originX = 0;
												int originY = 0;
												if (g != null)
												{
													originX = g.GetOriginX();
													originY = g.GetOriginY();
													cx = cx + originX;
													cy = cy + originY;
												}
												if (g != null && g.GetScale() != GetScaleRatio())
												{
													double d = g.GetScale() / (double)GetScaleRatio();
													cx = originX + (int)((double)(cx - originX) * d);
													cy = originY + (int)((double)(cy - originY) * d);
													cw = (int)(cw * d);
													ch = (int)(ch * d);
													cx = cx + (int)(g.GetRenderRect()[0] * 100 / GetScaleRatio() + 0.01f);
													cy = cy + (int)(g.GetRenderRect()[1] * 100 / GetScaleRatio() + 0.01f);
												}
												opt.dragCell = new int[] {cx, cy, cw, ch, 0, max, Get(value), page};
											}
											else
											{
												int sx = x;
												int sy = y;
												if (g != null)
												{
													sx += g.GetOriginX();
													sy += g.GetOriginY();
												}
												// Other bars: with a page of 1 the drag cell is the
												// bar itself; otherwise dragGridH is pixels per
												// step, e.g. h 200, thumb 50, max 20, page 5 gives
												// 150 / 15 = 10, raised to at least 1.
												if (page == 1)
												{
													opt.dragCell = new int[] {sx, sy, w, h, 0, max};
												}
												else
												{
													opt.dragGridH = (float) (h - rect[1]) / (float)(max - page);
													if (opt.dragGridH <= 0)
													{
														opt.dragGridH = 1;
													}
												}
											}
											// The grabbed bar's box becomes a tall strip (from 30
											// left, 125 wide, y -1000, 2000 high) so the drag
											// keeps reaching the bar wherever the finger moves.
											x -= 30;
											y = -1000;
											w = 125;
											h = 2000;
										}
										else
										{
											// Not dragging: the box is only the thumb, 5 wide.
											y = rect[0];
											w = 5;
											h = rect[1];
										}
									}
									break;
								}
							}
						}
					}
				}
			}
			// While another form sits above the drawing form nothing is registered, except when
			// both are menu SubForms with id 4.
			if (formMan_.GetCurrentForm() != formMan_.GetTopForm())
			{
				kairo.unity.form.FormBase topf = formMan_.GetTopForm();
				kairo.unity.form.FormBase curf = formMan_.GetCurrentForm();
				if (topf.GetId() != curf.GetId() || topf.GetId() != 4 || !((form.SubForm
					)topf).IsMenu() || !((form.SubForm)curf).IsMenu())
				{
					return null;
				}
			}
			// Option flag 64 suppresses registration; any art above has still been drawn.
			if (opt != null && (opt.flag & 64) != 0)
			{
				return null;
			}
			// With Config.PRINT a negative value shows an error dialog and terminates the app.
			if (value < 0 && kairo.common.cfg.Config.PRINT)
			{
				Dialog d = new Dialog(1, "GameTouch._addTouch");
				d.SetText("valueの値が不正です(value=" + value + ")");
				d.Show();
				app_.Terminate();
				return null;
			}
			// From here coordinates are absolute: the origin is folded into x and y and zeroed,
			// and the finally block restores it on every exit.
			int originalX = 0;
			int originalY = 0;
			if (g != null)
			{
				originalX = g.GetOriginX();
				originalY = g.GetOriginY();
				x += originalX;
				y += originalY;
				g.SetOrigin(0, 0);
			}
			int originalPX = x;
			int originalPY = y;
			try
			{
				// Flag 16 queues the selection marker for EndTouchRegist when this is the marked
				// component and IsTouch() is false.
				if (g != null && opt != null)
				{
					if ((opt.flag & 16) != 0 && CheckMarker(id, value)
						 && !IsTouch())
					{
						AddDelayPaintBuffer(g, new int[] {0, x + g.GetOriginX(), y + g.GetOriginY(), w, 
							h});
					}
					int oldColor = g.GetColor();
					int yellowColor = Graphics.GetColorOfRGB(239, 154, 22);
					// Flag 256: a yellow fill pulses over items that are not the current choice
					// (value 0, or the slot holds something other than the low 16 bits). Alpha is
					// 96 * sin(4° * (loopFrame_ % 45)), e.g. 88° at frame 22 gives about 95.
					// opt.args, when present, gives the fill rect relative to the original origin.
					if ((opt.flag & 256) != 0)
					{
						if (value == 0 || Get(value) != (int)(value & unchecked((int)(0xffff))))
						{
							g.SetColor(yellowColor);
							int vnombre = (int)(96 * java.lang.JMath.Sin(java.lang.JMath.ToRadians((loopFrame_ %
								 45) * 4)));
							g.SetRenderMode(1, vnombre, 255 - vnombre);
							if (opt.args != null)
							{
								g.FillRect(opt.args[0] + originalX, opt.args[1] + originalY, opt.args[2], opt.args
									[3]);
							}
							else
							{
								g.FillRect(x, y, w, h);
							}
							g.SetRenderMode();
						}
					}
					// Flag 128: a yellow outline that steps 1 px in and back out every 12 frames.
					if ((opt.flag & 128) != 0)
					{
						g.SetColor(yellowColor);
						int nombre = (loopFrame_ / 12) % 2;
						int vx = x + nombre;
						int vy = y + nombre;
						int vw = w - nombre * 2;
						int vh = h - nombre * 2;
						g.DrawRect(vx, vy, vw, vh);
					}
					// Flag 2048: a white overlay at alpha 64 while pressed.
					if ((opt.flag & 2048) != 0)
					{
						if (CheckTouch(id, value))
						{
							g.SetColor(255, 255, 255);
							g.PushRenderMode(1, 64, 255);
							if (opt != null && opt.args != null)
							{
								g.FillRect(opt.args[0] + originalX, opt.args[1] + originalY, opt.args[2], opt.args
									[3]);
							}
							else
							{
								g.FillRect(x, y, w, h);
							}
							g.PopRenderMode();
						}
					}
					g.SetColor(oldColor);
				}
				// Hit box = drawn rect grown by the id's TOUCHPARAMS row, or by opt.margin when
				// given.
				if (base.registTouch)
				{
					int[] param = TOUCHPARAMS[id];
					if (opt != null && opt.margin != null)
					{
						param = opt.margin;
					}
					int mleft = x - param[TPARAM_LEFT];
					int mright = x + w + param[TPARAM_RIGHT];
					int mtop = y - param[TPARAM_TOP];
					int mbottom = y + h + param[TPARAM_BOTTOM];
					switch (id)
					{
						// The main menu loses its right margin while a form is above it.
						case ID_MAINMENU:
							{
								if (formMan_.GetCurrentForm() != formMan_.GetTopForm())
								{
									mright = x + w;
								}
								break;
							}

						// A sub menu loses its left margin when a main menu component is
						// registered.
						case ID_SUBMENU:
							{
								if (GetComponentId(ID_MAINMENU) != null)
								{
									mleft = x;
								}
								break;
							}

						// Scroll buttons are cut back where they hit a dialog command or
						// selection: the up button (low 16 bits 0) starts below it, the down
						// button (1) ends at its top.
						case ID_VSCROLLBTN:
							{
								for (int n = 0, num = GetComponentLength(); n < num; n++)
								{
									TouchComponent m = GetComponent(n);
									if (m.id != ID_DLGCMD && m.id != ID_DLGSEL)
									{
										continue;
									}
									int dp = (int)(value & unchecked((int)(0xffff)));
									if (dp == 0 && CheckHitRect(mleft, mtop, mright - mleft, mbottom - mtop, m.x, m.
										y, m.width, m.height))
									{
										mtop = (int)(m.y + m.height);
									}
									if (dp == 1 && CheckHitRect(mleft, mtop, mright - mleft, mbottom - mtop, m.x, m.y
										, m.width, m.height))
									{
										mbottom = m.y;
									}
								}
								break;
							}

						// On first touch of a scroll bar flag 8 is set on its option; otherwise
						// its box grows 20 up and down.
						case ID_VSCROLLBAR:
						case ID_VSCROLLBAR2:
						case ID_VSCROLLBAR3:
						case ID_VSCROLLBAR4:
							{
								if (base.CheckFirstTouch(id, value))
								{
									if (opt == null)
									{
										opt = new TouchOption();
									}
									opt.flag |= 8;
								}
								else
								{
									mtop -= 20;
									mbottom += 20;
								}
								break;
							}

						// On first touch the track bar takes the whole game area with flag 8, so a
						// drag stays with it off the bar; opt must be non-null here.
						case ID_TRACKBAR:
							{
								if (base.CheckFirstTouch(id, value))
								{
									opt.flag |= 8;
									mleft = 0;
									mtop = 0;
									mright = GetGameWidth();
									mbottom = GetGameHeight();
								}
								break;
							}

						case ID_SLIST:
							{
								if (addScrollMargin_)
								{
									mright += 120;
								}
								break;
							}
					}
					// Ids whose row asks for it are clamped to the view size at the current scale,
					// unless option bit 32 (tested through ID_ARROW2's value) is set, as on a
					// dragged scroll bar.
					if (TOUCHPARAMS[id][TPARAM_SCREEN] == 1)
					{
						if (opt == null || (opt.flag & ID_ARROW2) == 0)
						{
							float scale = (g == null) ? GetScaleRatio() : g.GetScale();
							int w2 = (int)(GetWidth() * 100 / scale + 0.01f);
							int h2 = (int)(GetHeight() * 100 / scale + 0.01f);
							if (mleft < 0)
							{
								mleft = 0;
							}
							if (mtop < 0)
							{
								mtop = 0;
							}
							if (mright > w2)
							{
								mright = w2;
							}
							if (mbottom > h2)
							{
								mbottom = h2;
							}
						}
					}
					x = mleft;
					y = mtop;
					w = mright - mleft;
					h = mbottom - mtop;
					// When g draws at another scale than the view, the box is scaled about the
					// original origin by their ratio; a ratio of 1.5 turns origin + 20 into origin
					// + 30.
					if (g != null && g.GetScale() != GetScaleRatio())
					{
						double d = g.GetScale() / (double)GetScaleRatio();
						x = originalX + (int)((double)(x - originalX) * d);
						y = originalY + (int)((double)(y - originalY) * d);
						w = (int)(w * d);
						h = (int)(h * d);
					}
					// The paint position stays the unscaled corner without margins.
					TouchComponent component = AddTouchComponent(id, x, y, w, h, value, opt);
					component.SetPaint(originalPX, originalPY);
					// Collision bits: bit id & 31 when the id's row sets the collision column,
					// plus the option's collisionBits; a neighbour is only touched when one side's
					// bits include the other's id.
					int myCollision = 0;
					if (TOUCHPARAMS[id][TPARAM_COLLISION] == 1)
					{
						myCollision |= (1 << (id & ID_DLGPAGE2));
					}
					if (opt != null)
					{
						myCollision |= opt.collisionBits;
					}
					for (int n = 0, num = GetComponentLength(); n < num; n++)
					{
						TouchComponent tc = GetComponent(n);
						if (tc == component)
						{
							continue;
						}
						int tcHitCheck = 0;
						if (TOUCHPARAMS[tc.id][TPARAM_COLLISION] == 1)
						{
							tcHitCheck |= (1 << (tc.id & ID_DLGPAGE2));
						}
						if (tc.option != null)
						{
							tcHitCheck |= tc.option.collisionBits;
						}
						if (((tcHitCheck & (1 << component.id)) == 0) && ((myCollision & (1 << tc.id)) ==
							 0))
						{
							continue;
						}
						// Overlaps at equal priority are split along the axis with the smaller
						// overlap; a shared column forces a vertical split and a shared row a
						// horizontal one (checked last). The left or upper box gives up half
						// (rounded down) and the other moves past it. Example: A at x 0 w 50
						// against B at x 40 w 50 in one row: dx 10, A ends width 45, B starts at
						// 45 with width 45.
						if (component.GetPriority() == tc.GetPriority() && CheckHitRect(component
							.x, component.y, component.width, component.height, tc.x, tc.y, tc.width, tc.height
							))
						{
							int dx = component.width - (tc.x - component.x);
							if (tc.x < component.x)
							{
								dx = tc.width - (component.x - tc.x);
							}
							int dy = component.height - (tc.y - component.y);
							if (tc.y < component.y)
							{
								dy = tc.height - (component.y - tc.y);
							}
							bool xf = dx < dy;
							if (component.x == tc.x && component.width == tc.width)
							{
								xf = false;
							}
							if (component.y == tc.y && component.height == tc.height)
							{
								xf = true;
							}
							TouchComponent mine = component;
							TouchComponent yours = tc;
							if (xf)
							{
								if (yours.x < mine.x)
								{
									mine = tc;
									yours = component;
								}
								mine.width -= (dx / 2);
								dx -= (dx / 2);
								yours.x += dx;
								yours.width -= dx;
							}
							else
							{
								if (yours.y < mine.y)
								{
									mine = tc;
									yours = component;
								}
								mine.height -= (dy / 2);
								dy -= (dy / 2);
								yours.y += dy;
								yours.height -= dy;
							}
						}
					}
					return component;
				}
			}
			finally
			{
				if (g != null)
				{
					g.SetOrigin(originalX, originalY);
				}
			}
			// Reached only when the base is not registering touches.
			return null;
		}

		/// <summary>
		/// False before the instance exists.
		/// </summary>
		public static bool CheckMarker(long key)
		{
			if (instance_ == null)
			{
				return false;
			}
			return instance_.markComponentKey_ == key;
		}

		public static bool CheckMarker(int id, int value)
		{
			if (instance_ == null)
			{
				return false;
			}
			return instance_.markComponentKey_ == TouchComponent.GetKey(id, value);
		}

		/// <summary>
		/// Drops the marker and restarts its pulse; does nothing before the instance exists.
		/// </summary>
		public static void ClearMarker()
		{
			if (instance_ == null)
			{
				return;
			}
			instance_.markComponentKey_ = -1;
			instance_.markComponentFrame_ = 0;
		}

		/// <summary>
		/// Any key press removes the touch marker.
		/// </summary>
		public override void OnKeyDown(int key)
		{
			ClearMarker();
		}

		/// <summary>
		/// The high 16 bits of value pick the slot and index 1 of BitUtil.Split(value) is stored,
		/// so VALUE_SELMENU | 2 writes slot 196608. A value with no high bits, such as a bare key
		/// id, writes no slot and only applies extendValues.
		/// </summary>
		internal void Set(int value, TouchComponent c)
		{
			Set(GetTouchValueAccessor(), (int)(value & unchecked((int)(0xffff0000))), (int)
				BitUtil.Split(value)[1], c);
		}

		internal void Set(TouchValueAccessor va, int value, TouchComponent c)
		{
			Set(va, (int)(value & unchecked((int)(0xffff0000))), (int)BitUtil.Split(value)[1
				], c);
		}

		internal void Set(int type, int value, TouchComponent c)
		{
			Set(GetTouchValueAccessor(), type, value, c);
		}

		/// <summary>
		/// type is masked to its high 16 bits and the main write is skipped when that leaves 0;
		/// each packed entry of the component's extendValues is then written the same way.
		/// </summary>
		internal void Set(TouchValueAccessor va, int type, int value, TouchComponent c)
		{
			type = (int)(type & unchecked((int)(0xffff0000)));
			if (type != 0)
			{
				va.SetTouchValue(type, value);
			}
			if (c != null && c.option != null && c.option.extendValues != null)
			{
				int[] ev = c.option.extendValues;
				for (int n = 0; n < ev.Length; n++)
				{
					va.SetTouchValue((int)(ev[n] & unchecked((int)(0xffff0000))), (int)BitUtil.Split(
						ev[n])[1]);
				}
			}
		}

		internal int Get(int type)
		{
			return Get(GetTouchValueAccessor(), type);
		}

		/// <summary>
		/// Reads the slot named by type's high 16 bits, defaulting to 0, so Get(VALUE_SELMENU | 2)
		/// reads slot 196608.
		/// </summary>
		internal int Get(TouchValueAccessor va, int type)
		{
			type = (int)(type & unchecked((int)(0xffff0000)));
			return va.GetTouchValue(type, 0);
		}

		/// <summary>
		/// Edges are inclusive, so rectangles that only touch count as a hit: at equal y, x 0 w 10
		/// and x 10 w 10 return true.
		/// </summary>
		internal bool CheckHitRect(int x1, int y1, int w1, int h1, int x2, int y2, int w2
			, int h2)
		{
			return x1 <= (x2 + w2) && y1 <= (y2 + h2) && (x1 + w1) >= x2 && !((y1 + h1) < y2
				);
		}

		/// <summary>
		/// Accepts the slot as a small number or as a VALUE_ constant: 3 and 196608 (VALUE_SELMENU)
		/// both give high part 3; v is truncated to 16 bits.
		/// </summary>
		internal int Join(int type, int v)
		{
			short high = (short)type;
			if (type < -32768 || 32767 < type)
			{
				high = (short)(type >> 16);
			}
			return BitUtil.Join(high, (short)v);
		}

		/// <summary>
		/// Values are read and written on the top form.
		/// </summary>
		internal TouchValueAccessor GetTouchValueAccessor()
		{
			return formMan_.GetTopForm();
		}

		/// <summary>
		/// A top form that is a MyFormBase sees each event first and stops it by returning false;
		/// otherwise the component id picks the handler.
		/// </summary>
		protected override void OnTouchEvent(TouchEvent e)
		{
			TouchComponent c = e.component;
			if (formMan_.GetTopForm() is MyFormBase)
			{
				MyFormBase mf = (MyFormBase)formMan_.GetTopForm();
				if (!mf.OnTouchEvent(e))
				{
					return;
				}
			}
			switch (c.id)
			{
				case ID_TITLEMENU:
				{
					OnTouchTitleMenu(e.type, c.value, e);
					break;
				}

				case ID_DLGPAGE:
				case ID_ARROW:
				{
					OnTouchDlgPage(e.type, c.value, e);
					break;
				}

				case ID_ARROW_UD:
				{
					OnTouchDlgPage(e.type, c.value, e);
					// Up/down arrows also redraw every form right away.
					form.FormManager.GetInstance().DrawAllForms();
					break;
				}

				case ID_DLGPAGE2:
				{
					onTouchDlgPage2(e.type, c.value, e);
					break;
				}

				case ID_DLGCMD:
				{
					OnTouchDlgCmd(e.type, c.value, e);
					break;
				}

				case ID_DLGSEL:
				{
					OnTouchDlgSel(e.type, c.value, e);
					break;
				}

				case ID_KEYCLICK:
				{
					OnTouchKeyClick(e.type, c.value, e);
					break;
				}

				case ID_KEYPRESS:
				{
					OnTouchKeyPress(e.type, c.value, e);
					break;
				}

				case ID_ARROWPRESS:
				case ID_ARROWPRESS_L:
				case ID_ARROWPRESS_R:
				{
					OnTouchArrowPress(e.type, c.value, e);
					break;
				}

				case ID_KEYDOWN:
				{
					OnTouchKeyDown(e.type, c.value, e);
					break;
				}

				case ID_KEYUP:
				{
					OnTouchKeyUp(e.type, c.value, e);
					break;
				}

				case ID_MAINMENU:
				{
					OnTouchMainMenu(e.type, c.value, e);
					break;
				}

				case ID_SUBMENU:
				{
					OnTouchSubMenu(e.type, c.value, e);
					break;
				}

				case ID_LIST:
				{
					OnTouchList(e.type, c.value, e);
					break;
				}

				case ID_SLIST:
				case ID_SLIST2:
				{
					OnTouchScrollList(e.type, c.value, e);
					break;
				}

				case ID_VSCROLLBAR:
				case ID_VSCROLLBAR2:
				case ID_VSCROLLBAR3:
				case ID_VSCROLLBAR4:
				{
					OnTouchVScrollBar(e.type, c.value, e);
					break;
				}

				case ID_VSCROLLBTN:
				{
					OnTouchVScrollButton(e.type, c.value, e);
					break;
				}

				case ID_UNMARKER:
				{
					OnTouchUnMarker(e.type, c.value, e);
					break;
				}

				case ID_CAMERA:
				{
					OnTouchCamera(e.type, c.value, e);
					break;
				}

				case ID_TRACKBAR:
				{
					OnTouchTrackBar(e.type, c.value, e);
					break;
				}

				case ID_PLUS:
				{
					OnTouchKeyClick(e.type, c.value, e);
					break;
				}

				case ID_MINUS:
				{
					OnTouchKeyClick(e.type, c.value, e);
					break;
				}

				case ID_OVER:
				{
					OnTouchOver(e.type, c.value, e);
					break;
				}

				case ID_RECT:
				{
					OnTouchRect(e.type, c.value, e);
					break;
				}

				case ID_ARROW_LAYOUT:
				{
					onTouchDlgPageLayout(e.type, c.value, e);
					break;
				}

				case ID_ARROW2:
				{
					onTouchDlgPageArrow2(e.type, c.value, e);
					break;
				}
			}
		}

		/// <summary>
		/// Event type 2 stores v in VALUE_SELMENU; type 1 clicks the option's first key or
		/// VALUE_CM_VALUE.
		/// </summary>
		internal void OnTouchTitleMenu(int type, int v, TouchEvent e)
		{
			switch (type)
			{
				case 2:
				{
					Set(VALUE_SELMENU, v, e.component);
					break;
				}

				case 1:
				{
					canvas_.KeyClick(GetKey(e.component, (int)VALUE_CM_VALUE));
					break;
				}
			}
		}

		/// <summary>
		/// Type 0 presses key 1 &lt;&lt; v (or the option key) and starts a lit arrow effect at the
		/// paint position with velocity 10 toward the arrow's direction; types 6 and 10 release.
		/// Values other than the four arrow keys press without an effect.
		/// </summary>
		internal void OnTouchDlgPage(int type, int v, TouchEvent e)
		{
			TouchComponent c = e.component;
			switch (type)
			{
				case 0:
				{
					canvas_.KeyDown(GetKey(e.component, 1 << v), true);
					TouchEffect effect;
					if (v == KEYID_LEFT)
					{
						effect = AddEffect(0, c.paintX, c.paintY, TEX_LEFT_ARW_L, c);
						effect.vx_ = -10;
					}
					else
					{
						if (v == KEYID_RIGHT)
						{
							effect = AddEffect(0, c.paintX, c.paintY, TEX_RIGHT_ARW_L, c);
							effect.vx_ = 10;
						} else if (v == KEYID_UP)
						{
							effect = AddEffect(0, c.paintX, c.paintY, TEX_UP_ARW_L, c);
							effect.vy_ = -10;
						}
						else if (v == KEYID_DOWN)
						{
							effect = AddEffect(0, c.paintX, c.paintY, TEX_DOWN_ARW_L, c);
							effect.vy_ = 10;
						}
					}
					break;
				}

				case 6:
				case 10:
				{
					canvas_.KeyUp(GetKey(e.component, 1 << v));
					break;
				}
			}
		}

		/// <summary>
		/// Type 5 clicks 1 &lt;&lt; v directly, ignoring option keys, with an effect only for left
		/// and right.
		/// </summary>
		protected void onTouchDlgPage2(int type, int v, TouchEvent e)
		{
			TouchComponent c = e.component;
			switch (type)
			{
				case 5:
				{
					canvas_.KeyClick(1 << v);
					TouchEffect effect;
					if (v == KEYID_LEFT)
					{
						effect = AddEffect(0, c.paintX, c.paintY, TEX_LEFT_ARW_L, c);
						effect.vx_ = -10;
					}
					else
					{
						if (v == KEYID_RIGHT)
						{
							effect = AddEffect(0, c.paintX, c.paintY, TEX_RIGHT_ARW_L, c);
							effect.vx_ = 10;
						}
					}
					break;
				}
			}
		}

		/// <summary>
		/// Types 1 and 2 store the packed value; type 1 also clicks.
		/// </summary>
		internal void OnTouchDlgCmd(int type, int v, TouchEvent e)
		{
			switch (type)
			{
				case 2:
				case 1:
				{
					Set(v, e.component);
					if (type == 1)
					{
						canvas_.KeyClick(GetKey(e.component, (int)VALUE_CM_VALUE));
					}
					break;
				}
			}
		}

		/// <summary>
		/// On type 1, an item carrying the unmarker check that is not yet marked only becomes
		/// marked; a tap on the marked item clicks it. Items without the check click at once.
		/// </summary>
		internal void OnTouchDlgSel(int type, int v, TouchEvent e)
		{
			TouchComponent c = e.component;
			switch (type)
			{
				case 2:
				case 1:
				{
					Set(v, e.component);
					if (type == 1)
					{
						if (c.Check(ID_UNMARKER) && markComponentKey_ != c.GetKey())
						{
							markComponentKey_ = e.component.GetKey();
						}
						else
						{
							canvas_.KeyClick(GetKey(e.component, (int)VALUE_CM_VALUE));
						}
					}
					break;
				}
			}
		}

		/// <summary>
		/// Type 5 only. A value whose BitUtil.Split index 0 is 0 is a key id and is clicked as 1
		/// &lt;&lt; v; otherwise it is a packed slot value and is stored. 0 becomes KEYID_SELECT
		/// first.
		/// </summary>
		internal void OnTouchKeyClick(int type, int v, TouchEvent e)
		{
			if (v == 0)
			{
				v = KEYID_SELECT;
			}
			bool cansel = BitUtil.Split(v)[0] == 0;
			switch (type)
			{
				case 5:
				{
					if (cansel)
					{
						canvas_.KeyClick(GetKey(e.component, 1 << v));
					}
					else
					{
						Set(v, e.component);
					}
					break;
				}
			}
		}

		/// <summary>
		/// Same split as OnTouchKeyClick, but type 0 presses (with false) and types 6 and 10
		/// release; packed values are stored on press only.
		/// </summary>
		internal void OnTouchKeyPress(int type, int v, TouchEvent e)
		{
			if (v == 0)
			{
				v = KEYID_SELECT;
			}
			bool cansel = BitUtil.Split(v)[0] == 0;
			switch (type)
			{
				case 0:
				{
					if (cansel)
					{
						canvas_.KeyDown(GetKey(e.component, 1 << v), false);
					}
					else
					{
						Set(v, e.component);
					}
					break;
				}

				case 6:
				case 10:
				{
					if (cansel)
					{
						canvas_.KeyUp(GetKey(e.component, 1 << v));
					}
					break;
				}
			}
		}

		/// <summary>
		/// Type 5 starts the press effect: paintFrame 0 or 3 gives the lit left arrow, others the
		/// lit right one, moving at 10 to the right unless the key is left or the component is the
		/// _L variant.
		/// </summary>
		internal void OnTouchArrowPress(int type, int v, TouchEvent e)
		{
			TouchComponent c = e.component;
			if (v == 0)
			{
				v = KEYID_SELECT;
			}
			bool cansel = BitUtil.Split(v)[0] == 0;
			switch (type)
			{
				case 5:
				{
					TouchEffect effect = AddEffect(0, c.paintX, c.paintY, ((c.paintFrame != 0) && (c.
						paintFrame != 3)) ? TEX_RIGHT_ARW_L : TEX_LEFT_ARW_L, c);
					effect.vx_ = 10;
					if (v == KEYID_LEFT || e.component.id == ID_ARROWPRESS_L)
					{
						effect.vx_ *= -1;
					}
					break;
				}

				// Packed values are stored on press, then the _L variant presses VALUE_KEY and the
				// _R variant VALUE_SCROLL (or the option key); types 6 and 10 release the same
				// key.
				case 0:
				{
					if (cansel)
					{
						canvas_.KeyDown(GetKey(e.component, 1 << v), true);
					}
					else
					{
						Set(v, e.component);
						if (e.component.id == ID_ARROWPRESS_L)
						{
							canvas_.KeyDown(GetKey(e.component, (int)VALUE_KEY), true);
						}
						else
						{
							if (e.component.id == ID_ARROWPRESS_R)
							{
								canvas_.KeyDown(GetKey(e.component, (int)VALUE_SCROLL), true);
							}
						}
					}
					break;
				}

				case 6:
				case 10:
				{
					if (cansel)
					{
						canvas_.KeyUp(GetKey(e.component, 1 << v));
					}
					else
					{
						if (e.component.id == ID_ARROWPRESS_L)
						{
							canvas_.KeyUp(GetKey(e.component, (int)VALUE_KEY));
						}
						else
						{
							if (e.component.id == ID_ARROWPRESS_R)
							{
								canvas_.KeyUp(GetKey(e.component, (int)VALUE_SCROLL));
							}
						}
					}
					break;
				}
			}
		}

		/// <summary>
		/// Acts on type 0 only: plain keys are pressed, packed values stored.
		/// </summary>
		internal void OnTouchKeyDown(int type, int v, TouchEvent e)
		{
			if (v == 0)
			{
				v = KEYID_SELECT;
			}
			bool cansel = BitUtil.Split(v)[0] == 0;
			switch (type)
			{
				case 0:
				{
					if (cansel)
					{
						canvas_.KeyDown(GetKey(e.component, 1 << v), true);
					}
					else
					{
						Set(v, e.component);
					}
					break;
				}
			}
		}

		/// <summary>
		/// Acts on event type 1 only, with the same plain-key or packed-value split.
		/// </summary>
		internal void OnTouchKeyUp(int type, int v, TouchEvent e)
		{
			if (v == 0)
			{
				v = KEYID_SELECT;
			}
			bool cansel = BitUtil.Split(v)[0] == 0;
			switch (type)
			{
				case 1:
				{
					if (cansel)
					{
						canvas_.KeyDown(GetKey(e.component, 1 << v), true);
					}
					else
					{
						Set(v, e.component);
					}
					break;
				}
			}
		}

		/// <summary>
		/// Looks up the first SubForm with id 4 and type_ 3. Without a registered sub menu
		/// component, types 1 and 2 store and type 1 clicks VALUE_CM_VALUE; with one, picking an
		/// entry other than the one that form holds pops the top form and stores into it.
		/// </summary>
		internal void OnTouchMainMenu(int type, int v, TouchEvent e)
		{
			kairo.unity.form.FormBase subf = null;
			for (int n = 0; n < formMan_.GetFormsNum(); n++)
			{
				kairo.unity.form.FormBase f = formMan_.GetForm(n);
				if (f.GetId() == 4 && ((SubForm)f).type_ == 3)
				{
					subf = f;
					break;
				}
			}
			switch (type)
			{
				case 2:
				case 1:
				{
					if (GetComponentId(ID_SUBMENU) == null)
					{
						Set(v, e.component);
						if (type == 1)
						{
							canvas_.KeyClick(VALUE_CM_VALUE);
						}
					}
					else
					{
						if (Get(subf, v) != (int)(v & unchecked((int)(0xffff))))
						{
							formMan_.Pop(formMan_.GetTopForm());
							Set(subf, v, e.component);
						}
					}
					break;
				}
			}
		}

		internal void OnTouchSubMenu(int type, int v, TouchEvent e)
		{
			switch (type)
			{
				case 2:
				case 1:
				{
					Set(v, e.component);
					if (type == 1)
					{
						canvas_.KeyClick(GetKey(e.component, (int)VALUE_CM_VALUE));
					}
					break;
				}
			}
		}

		/// <summary>
		/// Same mark-then-click handling as OnTouchDlgSel.
		/// </summary>
		internal void OnTouchList(int type, int v, TouchEvent e)
		{
			TouchComponent c = e.component;
			switch (type)
			{
				case 2:
				case 1:
				{
					Set(v, e.component);
					if (type == 1)
					{
						if (c.Check(ID_UNMARKER) && markComponentKey_ != c.GetKey())
						{
							markComponentKey_ = e.component.GetKey();
						}
						else
						{
							canvas_.KeyClick(GetKey(e.component, (int)VALUE_CM_VALUE));
						}
					}
					break;
				}
			}
		}

		/// <summary>
		/// Same mark-then-click handling as OnTouchDlgSel, for both list kinds.
		/// </summary>
		internal void OnTouchScrollList(int type, int v, TouchEvent e)
		{
			TouchComponent c = e.component;
			switch (type)
			{
				case 2:
				case 1:
				{
					Set(v, e.component);
					if (type == 1)
					{
						if (c.Check(ID_UNMARKER) && markComponentKey_ != c.GetKey())
						{
							markComponentKey_ = e.component.GetKey();
						}
						else
						{
							canvas_.KeyClick(GetKey(e.component, (int)VALUE_CM_VALUE));
						}
					}
					break;
				}
			}
		}

		/// <summary>
		/// Type 8 moves the offset by e.dy, type 9 sets it to e.dy; others are ignored. The result
		/// is clamped to 0..max - page, e.g. max 20, page 5, offset 14 and dy 3 end at 15.
		/// </summary>
		internal void OnTouchVScrollBar(int type, int v, TouchEvent e)
		{
			TouchComponent c = e.component;
			int[] args = e.component.option.args;
			int max = args[0];
			int page = args[1];
			// args[2], when present, names the selection slot linked to this bar; -1 means none.
			int as2 = ((2 >= args.Length) ? -1 : args[2]);
			int nv = int.MaxValue;
			switch (type)
			{
				case 8:
				{
					nv = Get(v) + e.dy;
					break;
				}

				case 9:
				{
					nv = e.dy;
					break;
				}
			}
			if (nv == int.MaxValue)
			{
				return;
			}
			if (nv > max - page)
			{
				nv = max - page;
			}
			if (nv < 0)
			{
				nv = 0;
			}
			if (Get(v) != nv)
			{
				int mv = nv - Get(v);
				Set(v, nv, e.component);
				// The linked selection follows the change: twice the step for ID_VSCROLLBAR2, five
				// times for ID_VSCROLLBAR4 (skipped if that would go negative), the same step
				// otherwise; all floor at 0 and only the last case is also capped at max - 1.
				if (as2 != -1)
				{
					int v2 = Get(as2);
					if (c.id == ID_VSCROLLBAR2)
					{
						v2 += mv * 2;
						if (v2 < 0)
						{
							v2 = 0;
						}
					}
					else
					{
						if (c.id == ID_VSCROLLBAR4)
						{
							if (v2 + mv * 5 >= 0)
							{
								v2 += mv * 5;
							}
							if (v2 < 0)
							{
								v2 = 0;
							}
						}
						else
						{
							v2 += mv;
							if (v2 < 0)
							{
								v2 = 0;
							}
							if (v2 >= max)
							{
								v2 = max - 1;
							}
						}
					}
					Set(as2, v2, e.component);
				}
			}
		}

		/// <summary>
		/// Type 13 only, and only when args[2] names the selection slot. Low 16 bits 0 move the
		/// selection up one, 1 down one; the offset then moves to keep it visible and is pulled
		/// back while offset + page exceeds max. Example: max 10, page 4, offset 0, selection 3
		/// moved down to 4 gives offset 1.
		/// </summary>
		internal void OnTouchVScrollButton(int type, int v, TouchEvent e)
		{
			TouchOption opt = e.component.option;
			int max = opt.args[0];
			int page = opt.args[1];
			int as2 = ((2 >= opt.args.Length) ? -1 : opt.args[2]);
			if (as2 == -1)
			{
				return;
			}
			int dp = (int)(v & unchecked((int)(0xffff)));
			switch (type)
			{
				case 13:
				{
					if (dp == 0)
					{
						if (Get(as2) > 0)
						{
							Set(as2, Get(as2) - 1, e.component);
						}
					}
					if (dp == 1)
					{
						if (Get(as2) < max - 1)
						{
							Set(as2, Get(as2) + 1, e.component);
						}
					}
					if (Get(as2) >= Get(v) + page)
					{
						Set(v, Get(as2) - (page - 1), e.component);
					}
					if (Get(as2) < Get(v))
					{
						Set(v, Get(as2), e.component);
					}
					while (Get(v) > 0 && max < Get(v) + page)
					{
						Set(v, Get(v) - 1, e.component);
					}
					break;
				}
			}
		}

		/// <summary>
		/// Decides whether a touch on the full-screen unmarker keeps the marker: it stays while a
		/// scroll bar or the marked component got the same event type, and is cleared otherwise.
		/// Type 0 checks bars 1 to 3 and resets the pulse, type 1 bars 1 to 4, type 7 only the
		/// marked component.
		/// </summary>
		internal void OnTouchUnMarker(int type, int v, TouchEvent e)
		{
			TouchEvent scroll = null;
			switch (type)
			{
				case 0:
				{
					markComponentFrame_ = 0;
					scroll = GetTouchEventId(ID_VSCROLLBAR, 0);
					if (scroll != null)
					{
						break;
					}
					scroll = GetTouchEventId(ID_VSCROLLBAR2, 0);
					if (scroll != null)
					{
						break;
					}
					scroll = GetTouchEventId(ID_VSCROLLBAR3, 0);
					if (scroll != null)
					{
						break;
					}
					if (markComponentKey_ != -1)
					{
						scroll = GetTouchEventKey(markComponentKey_, 0);
						if (scroll != null)
						{
							break;
						}
					}
					ClearMarker();
					break;
				}

				case 7:
				{
					if (markComponentKey_ == -1)
					{
						break;
					}
					scroll = GetTouchEventKey(markComponentKey_, 7);
					if (scroll == null)
					{
						ClearMarker();
					}
					break;
				}

				case 1:
				{
					if (markComponentKey_ == -1)
					{
						break;
					}
					scroll = GetTouchEventId(ID_VSCROLLBAR, 1);
					if (scroll != null)
					{
						break;
					}
					scroll = GetTouchEventId(ID_VSCROLLBAR2, 1);
					if (scroll != null)
					{
						break;
					}
					scroll = GetTouchEventId(ID_VSCROLLBAR3, 1);
					if (scroll != null)
					{
						break;
					}
					scroll = GetTouchEventId(ID_VSCROLLBAR4, 1);
					if (scroll != null)
					{
						break;
					}
					scroll = GetTouchEventKey(markComponentKey_, 1);
					if (scroll != null)
					{
						break;
					}
					ClearMarker();
					break;
				}
			}
		}

		internal void OnTouchCamera(int type, int v, TouchEvent e)
		{
		}

		/// <summary>
		/// Type 9 stores e.dx as the track position.
		/// </summary>
		internal void OnTouchTrackBar(int type, int v, TouchEvent e)
		{
			switch (type)
			{
				case 0:
				{
					break;
				}

				case 9:
				{
					Set(v, e.dx, e.component);
					break;
				}
			}
		}

		/// <summary>
		/// Type 13 stores the packed value.
		/// </summary>
		internal void OnTouchOver(int type, int v, TouchEvent e)
		{
			switch (type)
			{
				case 13:
				{
					Set(v, e.component);
					break;
				}
			}
		}

		/// <summary>
		/// Types 1 and 2 store; type 1 also clicks VALUE_CM_VALUE, ignoring option keys.
		/// </summary>
		internal void OnTouchRect(int type, int v, TouchEvent e)
		{
			switch (type)
			{
				case 2:
				case 1:
				{
					Set(v, e.component);
					if (type == 1)
					{
						canvas_.KeyClick((int)VALUE_CM_VALUE);
					}
					break;
				}
			}
		}

		/// <summary>
		/// Type 5 clicks 1 &lt;&lt; v with an effect: paintFrame 3 gives the lit left arrow, others
		/// the right one, moving left for KEYID_LEFT.
		/// </summary>
		protected void onTouchDlgPageLayout(int type, int v, TouchEvent e)
		{
			TouchComponent c = e.component;
			switch (type)
			{
				case 5:
				{
					canvas_.KeyClick(1 << v);
					TouchEffect effect = AddEffect(0, c.paintX, c.paintY, ((c.paintFrame != 3)) ? TEX_RIGHT_ARW_L
						 : TEX_LEFT_ARW_L, c);
					effect.vx_ = 10;
					if (v == KEYID_LEFT)
					{
						effect.vx_ *= -1;
					}
					break;
				}
			}
		}

		/// <summary>
		/// As onTouchDlgPageLayout, then stores v; a bare key id has no slot bits, so only the
		/// component's extendValues are written.
		/// </summary>
		protected void onTouchDlgPageArrow2(int type, int v, TouchEvent e)
		{
			TouchComponent c = e.component;
			switch (type)
			{
				case 5:
				{
					canvas_.KeyClick(1 << v);
					TouchEffect effect = AddEffect(0, c.paintX, c.paintY, ((c.paintFrame != 3)) ? TEX_RIGHT_ARW_L
						 : TEX_LEFT_ARW_L, c);
					effect.vx_ = 10;
					if (v == KEYID_LEFT)
					{
						effect.vx_ *= -1;
					}
					Set(v, e.component);
					break;
				}
			}
		}

		/// <summary>
		/// Draws all forms clipped to the view, scaled by its ratio and with the view's font; the
		/// finally block restores font, scale 100 and clipping even if a form throws.
		/// </summary>
		public override void Draw(Graphics g)
		{
			g.SetRenderRect(GetX(), GetY(), GetWidth(), GetHeight());
			g.Scale(GetScaleRatio());
			Font oldf = g.GetFont(null);
			try
			{
				g.SetFont(font_);
				formMan_.Draw(g);
			}
			finally
			{
				g.SetFont(oldf);
				g.Scale(100);
				g.ClearRenderRect();
			}
			if (notesFrame_ != 0)
			{
				notesFrame_++;
			}
			// Debug overlays while not paused and the game pad is shown: a red crosshair at the
			// last touch (game units scaled back to pixels) and boxes with the FPS and free
			// memory.
			if (!formMan_.IsPause() && !GamePad.GetInstance().hide_)
			{
				if (GamePad.GetInstance().visibleTouchRange_)
				{
					g.SetColor(255, 0, 0);
					g.DrawLine((float)GetX(), GetY() + lastTouchY * GetScaleRatio() / 100, (float)(GetX
						() + GetWidth()), GetY() + lastTouchY * GetScaleRatio() / 100, 1);
					g.DrawLine(GetX() + lastTouchX * GetScaleRatio() / 100, (float)GetY(), GetX() + lastTouchX
						 * GetScaleRatio() / 100, (float)(GetY() + GetHeight()), 1);
				}
				if (kairo.common.cfg.Config.SHOW_FPS)
				{
					g.SetColor(0, 0, 0);
					g.SetRenderMode(1, 128, 128);
					g.FillRect(GetX(), GetY(), 14, 14);
					g.SetRenderMode();
					g.SetColor(255, 255, 255);
					g.DrawString(formMan_.GetFps(), GetX() + 1, (GetY() + 1));
					string free = java.lang.JRuntime.GetRuntime().FreeMemory().ToString();
					int fsw = g.GetFont(null).StringWidth(free);
					g.SetColor(0, 0, 0);
					g.SetRenderMode(1, 128, 128);
					g.FillRect(GetX() + 15, GetY(), fsw + 2, 14);
					g.SetRenderMode();
					g.SetColor(255, 255, 255);
					g.DrawString(free, GetX() + 15 + 1, (GetY() + 1));
				}
			}
		}

		/// <summary>
		/// Draws a texture at its own size times 0.75.
		/// </summary>
		private void DrawImage(Graphics g, float x, float y, int imgId)
		{
			int[] d = TEXTURES[imgId];
			float scale = 0.75F;
			DrawScaledImage(g, x, y, d[T_W] * scale, d[T_H] * scale, imgId);
		}

		/// <summary>
		/// Offsets are scaled by 0.75 like the size; the source rect is scaled by wa and rounded,
		/// e.g. a 256-wide buttoneffect.png gives wa 2, so u 57 reads from 114.
		/// </summary>
		private void DrawScaledImage(Graphics g, float x, float y, float w, float h, int imgId
			)
		{
			int[] d = TEXTURES[imgId];
			Image img = images_[d[T_IMG]];
			// 画像サイズと元画像サイズとの比率
			float wa = img.GetWidth() / (float)IMAGE_WIDTH[d[T_IMG]];
			float scale = 0.75F;
			g.DrawScaledImage(img, x + d[T_X] * scale, y + d[T_Y] * scale, w, h, (int)(d[T_U]
				 * wa + 0.5), (int)(d[T_V] * wa + 0.5), (int)(d[T_W] * wa + 0.5), (int)(d[T_H] * wa
				 + 0.5));
		}

		/// <summary>
		/// Returns a texture's draw offset and size at 0.75 scale in the shared GetImageRect_result
		/// buffer.
		/// </summary>
		private static float[] GetImageRect(int imgId)
		{
			int[] d = TEXTURES[imgId];
			float scale = 0.75F;
			float[] ret = GetImageRect_result;
			ret[0] = d[T_X] * scale;
			ret[1] = d[T_Y] * scale;
			ret[2] = d[T_W] * scale;
			ret[3] = d[T_H] * scale;
			return ret;
		}

		private int[] drawVerticalScroll_tmp = new int[2];

		/// <summary>
		/// maximum is the last item index and largeChange the page; a list shorter than a page is
		/// treated as one page and never shows as touched. Thumb top is y + value * h / (maximum +
		/// 1) and height largeChange * h / (maximum + 1): h 200, maximum 19, page 5, value 10 give
		/// top y + 100, height 50. Returns null for a non-positive height, else [top, height] in a
		/// buffer reused by the next call.
		/// </summary>
		public int[] DrawVerticalScroll(Graphics g, int x, int y, int w, int h, int value
			, int maximum, int largeChange, bool touch, int type)
		{
			if (maximum < largeChange - 1)
			{
				maximum = largeChange - 1;
				touch = false;
			}
			if (maximum <= largeChange - 1)
			{
				touch = false;
			}
			int colorBorder = 0;
			int colorScroll = 0;
			// Style 0 widens the track by one pixel on each side.
			if (type == 0)
			{
				x--;
				w += 2;
			}
			if (type == 0)
			{
				g.SetColor(Graphics.GetColorOfRGB(7, 5, 78));
				g.FillRect(x, y, w, h);
			}
			else
			{
				g.SetColor(Graphics.GetColorOfRGB(168, 95, 80));
				g.FillRect(x, y - 1, w + 2, h + 2);
				g.SetColor(Graphics.GetColorOfRGB(202, 150, 66));
				g.FillRect(x + w / 2 + 1, y, 1, h - 2);
				g.SetColor(Graphics.GetColorOfRGB(202, 150, 66));
				g.FillRect(x + 1, y, w, 1);
				g.SetColor(Graphics.GetColorOfRGB(202, 150, 66));
				g.FillRect(x + 1, y - 1 + h - 2, w, 1);
			}
			if (maximum < 0)
			{
				maximum = 0;
			}
			int ny = y + (int)((value * h) / (maximum + 1));
			int nh = (largeChange * h) / (maximum + 1);
			if ((ny + nh) > (y + h))
			{
				nh = h - ny;
			}
			if (nh <= 0)
			{
				return null;
			}
			// Touch switches the thumb to the highlight colours in either style.
			if (type == 0)
			{
				if (touch)
				{
					colorBorder = Graphics.GetColorOfRGB(246, 129, 0);
					colorScroll = Graphics.GetColorOfRGB(246, 129, 0);
				}
				else
				{
					colorBorder = Graphics.GetColorOfRGB(0x30, 0xa0, 0xff);
					colorScroll = Graphics.GetColorOfRGB(0x30, 0xa0, 0xff);
				}
			}
			else
			{
				if (type == 1)
				{
					if (touch)
					{
						colorBorder = Graphics.GetColorOfRGB(240, 130, 0);
						colorScroll = Graphics.GetColorOfRGB(240, 130, 0);
					}
					else
					{
						colorBorder = Graphics.GetColorOfRGB(243, 210, 114);
						colorScroll = Graphics.GetColorOfRGB(202, 150, 66);
					}
				}
			}
			if (type == 0)
			{
				g.SetColor(colorBorder);
				g.FillRect(x, ny, w, nh + 1);
				g.SetColor(colorScroll);
				g.FillRect(x, ny, 2, 1);
				g.FillRect(x + w - 1, ny, 2, 1);
				g.FillRect(x, ny + nh - 1, 2, 2);
				g.FillRect(x + w - 1, ny + nh - 1, 2, 2);
			}
			else
			{
				g.SetColor(colorBorder);
				g.FillRect(x + 1, ny, w, nh + 1);
				g.SetColor(colorScroll);
				g.FillRect(x + 1, ny, 1, 1);
				g.FillRect(x + w - 1 + 1, ny, 1, 1);
				g.FillRect(x + 1, ny + nh - 1, 1, 2);
				g.FillRect(x + w - 1 + 1, ny + nh - 1, 1, 2);
			}
			drawVerticalScroll_tmp[0] = ny;
			drawVerticalScroll_tmp[1] = nh;
			return drawVerticalScroll_tmp;
		}

		/// <summary>
		/// Starts a touch effect at x and y; imgId -1 gives no image, otherwise the effect gets the
		/// image and [dest w, dest h, src u, v, w, h] computed as in DrawScaledImage, with the
		/// start shifted by the texture offset.
		/// </summary>
		public TouchEffect AddEffect(int id, int x, int y, int imgId, TouchComponent c)
		{
			if (imgId == -1)
			{
				TouchEffect effect1 = effMan_.AddEffect(this, id, (float)x, y, c, (object)null);
				return effect1;
			}
			int[] effectD = TEXTURES[imgId];
			Image effectImg = images_[effectD[T_IMG]];
			// 画像サイズと元画像サイズとの比率
			float wa = effectImg.GetWidth() / (float)IMAGE_WIDTH[effectD[T_IMG]];
			float scale = 0.75F;
			object[] param = new object[] {images_[effectD[T_IMG]], new float[] {effectD[T_W
				] * scale, effectD[T_H] * scale, effectD[T_U] * wa, effectD[T_V] * wa, effectD[T_W
				] * wa, effectD[T_H] * wa}};
			TouchEffect effect = effMan_.AddEffect(this, id, x + effectD[T_X] * scale, y + effectD
				[T_Y] * scale, c, param);
			return effect;
		}

		/// <summary>
		/// Screen rotation drops the marker.
		/// </summary>
		public override void RotateClear()
		{
			ClearMarker();
		}

		public override void OnReceiveTouchEvent(MotionEvent evt)
		{
			base.OnReceiveTouchEvent(evt);
		}

		/// <summary>
		/// The option's first key, when it has one, replaces the default key.
		/// </summary>
		private int GetKey(TouchComponent c, int defaultKey)
		{
			if (c.option != null && c.option.keys != null && c.option.keys.Length > 0)
			{
				return c.option.keys[0];
			}
			return defaultKey;
		}

		/// <summary>
		/// Appends g's scale times 100 as the last element so EndTouchRegist can reapply, divided
		/// by 100, the scale active when the marker was queued.
		/// </summary>
		private void AddDelayPaintBuffer(Graphics g, int[] paint)
		{
			int[] param = new int[paint.Length + 1];
			System.Array.Copy(paint, 0, param, 0, paint.Length);
			param[param.Length - 1] = (int)(g.GetScale() * 100);
			delayPaintBuffer_.Add(param);
		}
	}
}
