// Touch on the game screen: taps go Canvas -> SurfaceManager -> GameView's camera area -> GameForm.OnTouchEvent,
// and the pad's soft keys press their keys.
using form;
using game;
using kairo.unity.surface;
using kairo.unity.ui;
using main;
using Xunit;

namespace Game.Tests
{
	public class TouchTests
	{
		private static void Tap(float x, float y)
		{
			Canvas.GetInstance().OnTouch(MotionEvent.ACTION_DOWN, x, y);
			Canvas.GetInstance().OnTouch(MotionEvent.ACTION_UP, x, y);
			GameRun.Frame();
			GameRun.Frame();
		}

		/// <summary>The view point over the middle of a spot: Camera.SetCursorAddress and OnTouchEvent's sums turned back.</summary>
		private static float[] PointOf(Map m, SetMath s)
		{
			int d = MoveNode.DIV_NUM;
			float a = s.data[2] + (s.data[4] % d + SetMath.S_MATH[s.data[5]][0] * d / 2f) / d - m.MAP_WIDTH / 2;
			float b = s.data[3] + (s.data[4] / d + SetMath.S_MATH[s.data[5]][1] * d / 2f) / d - m.MAP_HEIGHT / 2;
			return new float[] { 30 * (a - b) + Camera.DRAW_CENTER_X - Camera.pos.x_,
				Camera.DRAW_VIEW_Y + Camera.DRAW_VIEW_H - Camera.DRAW_CENTER_Y + Camera.pos.y_ + 15 * (a + b) - 15 };
		}

		private static int Type()
		{
			return GameRun.Top() is SubForm s ? s.type_ : -1;
		}

		/// <summary>The first tap on a table opens that table's screen (47), then a tap on an empty spot the
		/// empty spot's screen (48); the pad's left soft key (the menu label) opens the main menu.</summary>
		[Fact]
		public void TapsOpenTheTappedSpotsScreenAndThePadSoftKeyTheMenu()
		{
			GameRun.NewGame();
			AppData ap = AppData.GetInstance();
			int calm = 0, n = 0;
			Assert.True(GameRun.RunUntil(() =>
			{
				calm = GameRun.Top() == ap.frmGame_ ? calm + 1 : 0;
				if (calm == 0 && ++n % 10 == 0)
					Canvas.GetInstance().KeyClick(1 << 20);
				return calm > 100;
			}));
			Map m = ap.GetMaps()[ap.GetNowStoreIndex()];
			int table = -1, empty = -1;
			for (int i = m.setmath_node.Length - 1; i >= 0; i--)
			{
				float[] p = PointOf(m, m.setmath_node[i]);
				if (p[0] > 0 && p[0] < GameForm.GAME_VIEW_W && p[1] > 25 && p[1] < 190)
				{
					if (m.setmath_node[i].furniture_set != null)
						table = i;
					else
						empty = i;
				}
			}
			Assert.True(table >= 0 && empty >= 0);

			float[] t = PointOf(m, m.setmath_node[table]);
			Tap(t[0], t[1]);
			Assert.Equal(47, Type());
			Assert.Equal(table, ap.frmGame_.selectSetMath_id);
			Canvas.GetInstance().KeyClick(1 << 22);
			GameRun.Frame();
			Assert.Same(ap.frmGame_, GameRun.Top());

			float[] e = PointOf(m, m.setmath_node[empty]);
			Tap(e[0], e[1]);
			Assert.Equal(48, Type());
			Assert.Equal(empty, ap.frmGame_.selectSetMath_id);
			Canvas.GetInstance().KeyClick(1 << 22);
			GameRun.Frame();

			surface.GamePad pad = surface.GamePad.GetInstance();
			float k = pad.GetScaleRatio() / 100;
			for (int i = 0; i < pad.GetComponentLength(); i++)
			{
				TouchComponent c = pad.GetComponent(i);
				if (c.value == surface.GameView.KEYID_SOFT1)
				{
					Tap(pad.GetX() + (c.x + c.width / 2) * k, pad.GetY() + (c.y + c.height / 2) * k);
					break;
				}
			}
			Assert.Equal(SubForm.TYPE_MAIN_MENU, Type());
		}
	}
}
