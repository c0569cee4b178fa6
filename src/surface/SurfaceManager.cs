/*
 * Lays out two surfaces, a square game view and a game pad, on the application canvas, and exposes
 * both through the static view_ and gpad_ fields. Setup must run first: it creates the single
 * instance, records the startup orientation in wide_, registers the manager with the canvas, and
 * loads both surfaces' resources. AdjustSurfaceLayout then sizes the view from the app scale,
 * picks a pad mode from the height left below it, and places the view directly above the pad. When
 * either surface changes size, its touch effects are dropped and static rendering is redone. Draw
 * paints the surfaces and then the touch effects over them.
 */
using System;
using kairo.common.cfg;
using kairo.unity.form;
using kairo.unity.io;
using kairo.unity.surface;
using kairo.unity.ui;
using kairo.unity.util;
using data;
using form;
using main;

namespace surface
{
	public class SurfaceManager : SurfaceManagerBase
	{
		internal static SurfaceManager instance_;
		public static GameView view_;
		public static GamePad gpad_;
		/// <summary>
		/// True when the app started with its long side horizontal, judged by IsSide; layout swaps
		/// later dimensions back to this orientation.
		/// </summary>
		internal bool wide_;
		/// <summary>
		/// When set, AdjustSurfaceLayout caps the view height at the scaled viewport height.
		/// </summary>
		internal bool layoutMode_;

		private SurfaceManager():
			 base()
		{
		}

		public static void  Setup()
		{
			// Repeat calls return at once, so surfaces are loaded and registered only once.
			if (instance_ != null)
			{
				return;
			}
			instance_ = new SurfaceManager();
			IApplication app = IApplication.GetCurrentApp();
			// Side apps report their dimensions the other way round, so the comparison is inverted
			// for them.
			if (!app.IsSide())
			{
				instance_.wide_ = app.GetWidth() > app.GetHeight();
			}
			else
			{
				instance_.wide_ = app.GetWidth() < app.GetHeight();
			}
            kairo.unity.ui.Canvas canvas = kairo.unity.ui.Canvas.GetInstance();
			canvas.SetSurfaceManager(instance_);
			JarInflater jarInflater = null;
			try
			{
				// Both surfaces load from the same inflater, so it is closed in the finally block
				// even when a load throws.
				jarInflater = new JarInflater(Storage.Read(3, false, "system.dat"));
				GameView.Load(jarInflater);
				GamePad.Load(jarInflater);
			}
			catch (System.Exception e)
			{
			}
			finally
			{
				if (jarInflater != null)
				{
					jarInflater.Close();
				}
				jarInflater = null;
			}

			// The view is registered before the pad, and the static fields are set in the same
			// expressions.
			instance_.surfaceList_.Add((SurfaceBase) (view_ = GameView.GetInstance()));
			instance_.surfaceList_.Add((SurfaceBase) (gpad_ = GamePad.GetInstance()));
		}

		public override void  AdjustSurfaceLayout()
		{
			AppData apdat = AppData.GetInstance();
            kairo.unity.ui.Canvas canvas = kairo.unity.ui.Canvas.GetInstance();
			TouchEffectManager effectManager = TouchEffectManager.GetInstance();
			FormManager formManager = FormManager.GetInstance();
			// With no form open there is nothing to lay out, and nothing below runs.
			if (formManager.GetFormsNum() == 0)
			{
				return;
			}

			FormBase topForm = formManager.GetForm(0);
			// Read before the pad is resized; it decides below whether to pause after a fullscreen
			// change.
			bool pad0size = gpad_.GetHeight() == 0;
			
			UpdateAdMobView();
			if (!canvas.IsGetStatusBarHeight())
			{
				canvas.GetStatusBarHeight();
			}
			if (!canvas.IsGetStatusBarPosition())
			{
				canvas.GetStatusBarPosition();
			}

			IApplication uApp = IApplication.GetCurrentApp();
			int appWidth = uApp.GetWidth();
			int appHeight = uApp.GetHeight();
			int canvasWidth = canvas.GetWidth2();
			int canvasHeight = canvas.GetHeight2();
			
			int swap;
			// Puts both size pairs back into the startup orientation; for example, a non-side app
			// started in portrait that now reports 800x480 is treated as 480x800.
			if ((!wide_ && ((uApp.IsSide()) ? appWidth < appHeight : appWidth > appHeight)) || (wide_ && ((uApp.IsSide()) ? appWidth > appHeight : appWidth < appHeight)))
			{
				swap = appWidth;
				appWidth = appHeight;
				appHeight = swap;
				
				swap = canvasWidth;
				canvasWidth = canvasHeight;
				canvasHeight = swap;
			}
			
			// The ad band takes height from both the app and the canvas only in portrait or when
			// AD_SIZE is 4.
			if (Config.AD_SIZE == 4 || appHeight > appWidth)
			{
				if (GameDefines.ADMOB_ENABLE)
				{
					appHeight -= GameDefines.GetAdHeight();
					canvasHeight -= GameDefines.GetAdHeight();
				}
			}
			
			float appRatio = uApp.GetScaleRatio(true);
			// For example, an app ratio of 200 gives padRatio 480 and a pad scale of 480 * 100 /
			// 320 = 150.
			float padRatio = 240F * appRatio / 100;
			float padSize = 320;
			
			view_.SetScaleRatio(uApp.GetScaleRatio(false));
			gpad_.SetScaleRatio(padRatio * 100 / padSize);
			
			// These sizes are taken before the SetSize calls below and compared at the end to
			// detect a change.
			int viewWidth = view_.GetWidth();
			int viewHeight = view_.GetHeight();
			int padWidth = gpad_.GetWidth();
			int padHeight = gpad_.GetHeight();
			float viewRatio = view_.GetScaleRatio();
			float padRatio_ = gpad_.GetScaleRatio();
			
			// Square view 240 units wide at the view scale; 0.01F keeps a result such as 360.0
			// from truncating to 359.
			view_.SetSize((int) (240 * viewRatio / 100 + 0.01F), (int) (240 * viewRatio / 100 + 0.01F));
			gpad_.SetSize(view_.GetWidth(), canvasHeight);
			
			int gpadFullsize = (int) (GamePad.SIZE_FULL * padRatio_ / 100 + 0.01F);
			int gpadPlainsize = (int) (GamePad.SIZE_PLAIN * padRatio_ / 100 + 0.01F);
			int gpadPlainMinsize = (int) (GamePad.SIZE_PLAIN_MIN * padRatio_ / 100 + 0.01F);
			
			int remainHeight = appHeight - view_.GetHeight();
			int gpadMode = gpad_.GetMode();
			// Too little room for the smallest plain pad selects mode 2, room short of the full
			// pad selects mode 1, and otherwise the mode comes from the system save, or 1 without
			// one.
			if (remainHeight < gpadPlainMinsize)
			{
				gpadMode = 2;
			}
			else if (remainHeight < gpadFullsize)
			{
				gpadMode = 1;
			}
			else
			{
				gpadMode = (apdat.sysSave_ == null || apdat.sysSave_.ints == null) ? 1 : apdat.sysSave_.ints[15];
			}
			if (gpadMode != gpad_.GetMode())
			{
				gpad_.SetMode(gpadMode);
			}
			
			int gpadSize = 0;
			if (gpadMode == 0)
			{
				gpadSize = gpadFullsize;
			}
			else if (gpadMode == 1)
			{
				// For example, a remaining height of 440 with a 40-pixel status bar leaves 400,
				// which is then capped at the plain size.
				remainHeight -= canvas.GetStatusBarHeight();
				gpadSize = (remainHeight >= gpadPlainsize) ? gpadPlainsize : remainHeight;
			}
			// Mode 2 leaves gpadSize at 0.
			gpad_.SetHeight(gpadSize);
			
			bool fullscreen = false;
			if (gpadMode == 2)
			{
				fullscreen = true;
			}
			// Fullscreen is on only in mode 2, and the canvas is switched only when its state
			// differs.
			if (fullscreen != canvas.IsFullscreen())
			{
				canvas.Fullscreen(fullscreen);
				// Pauses for 100 ms before the canvas size is read again below.
				if (pad0size)
				{
					try
					{
						java.lang.JThread.Sleep(100);
					}
					catch (System.Exception e)
					{
					}
				}
			}

			// The canvas size is read again after a possible fullscreen switch, and only the
			// canvas height loses the ad band this time.
			canvasWidth = canvas.GetWidth2();
			canvasHeight = canvas.GetHeight2();
			if (Config.AD_SIZE == 4 || appHeight > appWidth)
			{
				if (GameDefines.ADMOB_ENABLE)
				{
					canvasHeight -= GameDefines.GetAdHeight();
				}
			}
			
			if (gpadMode == 2)
			{
				// In mode 2 the view fills the whole canvas.
				view_.SetSize(canvasWidth, canvasHeight);
				view_.SetLocation(0, 0);
			}
			else
			{
				int unveleased = 0;
				if (layoutMode_)
				{
					int[] viewport = uApp.GetViewport();
					unveleased = (int) (viewport[1] * viewRatio / 100 + 0.01F);
				}
				
				// The view takes the height above the pad, capped in layout mode by the scaled
				// viewport height.
				view_.SetHeight(canvasHeight - gpadSize);
				if (unveleased > 0 && view_.GetHeight() > unveleased)
				{
					view_.SetHeight(unveleased);
				}
				// Centred horizontally, with its bottom edge on the top of the pad.
				view_.SetLocation((canvasWidth - view_.GetWidth()) / 2, canvasHeight - (view_.GetHeight() + gpadSize));
			}
			
			gpad_.SetSize(canvasWidth, canvasHeight);
			gpad_.SetLocation((canvasWidth - gpad_.GetWidth()) / 2, 0);
			
			// Keeps the view from starting above the canvas when the view and pad together are
			// taller than it.
			if (view_.GetY() < 0)
			{
				view_.SetLocation(view_.GetX(), 0);
			}
			
			// A resized surface gets its touch effects removed, and the game form's offscreen
			// statics are rendered again.
			if (padWidth != gpad_.GetWidth() || padHeight != gpad_.GetHeight())
			{
				effectManager.RemoveSurface(gpad_);
				if (apdat != null && apdat.frmGame_ != null && apdat.frmGame_.offscreen_ != null)
				{
					apdat.frmGame_.offscreen_.RenderStatics();
				}
			}
			if (viewWidth != view_.GetWidth() || viewHeight != view_.GetHeight())
			{
				effectManager.RemoveSurface(view_);
				if (apdat != null && apdat.frmGame_ != null && apdat.frmGame_.offscreen_ != null)
				{
					apdat.frmGame_.offscreen_.RenderStatics();
				}
			}
		}
		
		public override void  Draw(Graphics g)
		{
            kairo.unity.ui.Canvas canvas = kairo.unity.ui.Canvas.GetInstance();
			TouchEffectManager effectManager = TouchEffectManager.GetInstance();
			
			// Effects are drawn over the surfaces and advanced afterwards, so an effect that
			// expires is still drawn on its last frame.
			base.Draw(g);
			effectManager.Draw(g);
			
			effectManager.Frame();
		}
		
		public override void  DrawComponents(Graphics g)
		{
			// Components are drawn only while the pad's touch range is visible and either surface
			// is being touched.
			if (gpad_.visibleTouchRange_)
			{
				if (gpad_.IsTouch() || view_.IsTouch())
				{
					base.DrawComponents(g);
				}
			}
		}
		
		public void  UpdateAdMobView()
		{
		}

		public void  SetLayoutMode(bool enable)
		{
			// Takes effect on the next AdjustSurfaceLayout call.
			layoutMode_ = enable;
		}
		public bool  IsLayoutMode()
		{
			return layoutMode_;
		}
	}
}
