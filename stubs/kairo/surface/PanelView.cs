// Stand-in for the kairo framework's PanelView helper: registers a plain touch rectangle, relative
// to the Graphics origin, on the surface that is registering its hit areas while it draws.
using kairo.unity.form;
using kairo.unity.ui;

namespace kairo.unity.surface
{
	public static class PanelView
	{
		/// <summary>How far above a text row's y its touch row starts.</summary>
		public const int OFS = 6;

		public static TouchComponent AddTouch(Graphics g, int id, int x, int y, int w, int h, int value)
		{
			return AddTouch(g, id, x, y, w, h, value, null);
		}

		/// <summary>Registers nothing outside registration or while a form drawn below the top form draws.</summary>
		public static TouchComponent AddTouch(Graphics g, int id, int x, int y, int w, int h, int value, TouchOption opt)
		{
			SurfaceBase s = SurfaceBase.registering_;
			FormManagerBase fm = FormManagerBase.active_;
			if (s == null || (fm != null && fm.GetCurrentForm() != fm.GetTopForm()))
				return null;
			TouchComponent c = s.AddTouchComponent(id, g.GetOriginX() + x, g.GetOriginY() + y, w, h, value, opt);
			c.SetPaint(c.x, c.y);
			return c;
		}
	}
}
