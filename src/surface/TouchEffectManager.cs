/*
 * Short-lived touch feedback animations drawn over the surfaces. Each TouchEffect records the
 * surface, kind, position, optional motion and start time, and draws a fading, growing image that
 * depends on its id; it expires 400 ms after Init. TouchEffectManager is a lazily created
 * singleton that holds the active effects, draws them, advances them each frame, and removes them
 * by surface, id or component. AddEffect takes a spare object from a pool of every effect the
 * manager has created, so effects are reused instead of allocated each time.
 */
using java.lang;
using kairo.common.cfg;
using kairo.unity.ui;
using kairo.unity.surface;
using kairo.unity.util;
using game;
using data;
using form;
using main;

namespace surface
{
	/// <summary>
	/// One animation instance; x_ and y_ are in the surface's unscaled units, and arg_ carries the
	/// kind-specific data read by Draw.
	/// </summary>
	public class TouchEffect
	{
		public const int ID_BUTTON = 0;
		public const int ID_BUILDTAB = 1;
		public const int ID_HUMAN = 2;
		public const int ID_MAPCHIP = 3;
		public const int ID_BTMBAR = 4;
		public const int ID_ENEXPLAIN = 5;

		public SurfaceBase surface_;
		public float x_;
		public float y_;
		public float vx_;
		public float vy_;
		public float ax_;
		public float ay_;
		public long time_;
		/// <summary>
		/// Key of the touched component, or 0 when none was given; removal by component compares
		/// against it.
		/// </summary>
		public long key_;
		public int id_;
		public object arg_;

		/// <summary>
		/// Time of the last Frame call, used to get the seconds elapsed for the motion step.
		/// </summary>
		internal long lastFrameTime_;

		/// <summary>
		/// Shared scratch buffer for the position of the human being drawn.
		/// </summary>
		private static int[] camera_pos = new int[2];
		
		public TouchEffect()
		{
		}
		
		public void Init(SurfaceBase surface, int id, float x, float y, TouchComponent component)
		{
			Init(surface, id, x, y, component, null);
		}
		
		/// <summary>
		/// Resets every motion field to zero, so a reused effect starts at rest; callers can set
		/// velocity and acceleration on the returned object afterwards.
		/// </summary>
		public void  Init(SurfaceBase surface, int id, float x, float y, TouchComponent component, object arg)
		{
			surface_ = surface;
			id_ = id;
			x_ = x;
			y_ = y;
			time_ = lastFrameTime_ = JSystem.CurrentTimeMillis();
			arg_ = arg;
			
			key_ = 0;
			if (component != null)
			{
				key_ = component.GetKey();
			}
			vx_ = vy_ = 0;
			ax_ = ay_ = 0;
		}

		public bool  Frame()
		{
			int dispTime = 8;
			// The elapsed time is cast to int before dividing, giving 50 ms steps; at step 8 (400
			// ms) the effect reports that it is finished.
			int t = (int) (JSystem.CurrentTimeMillis() - time_) / 50;
			if (t >= dispTime)
			{
				return true;
			}

			double pvx = vx_;
			double pvy = vy_;
			// Position moves by the old velocity over the elapsed seconds, and then velocity moves
			// by the acceleration.
			double fsec = (JSystem.CurrentTimeMillis() - lastFrameTime_) / 1000.0;
			x_ += (float) (vx_ * fsec);
			y_ += (float) (vy_ * fsec);
			vx_ += (float) (ax_ * fsec);
			vy_ += (float) (ay_ * fsec);
			// A velocity that crosses zero is set to zero, so deceleration stops the motion
			// instead of reversing it; for example, vx 100 with ax -500 over 0.25 s gives -25,
			// which becomes 0.
			if ((pvx >= 0 && vx_ < 0) || (vx_ >= 0 && pvx < 0))
			{
				vx_ = 0;
			}
			if ((pvy >= 0 && vy_ < 0) || (vy_ >= 0 && pvy < 0))
			{
				vy_ = 0;
			}
			lastFrameTime_ = JSystem.CurrentTimeMillis();
			return false;
		}

		public void  Draw(Graphics g)
		{
			// Scale ratios are percentages, so 150 gives a factor of 1.5.
			float magnified = surface_.GetScaleRatio() / 100;
			int t = (int) (JSystem.CurrentTimeMillis() - time_) / 50;
			if (id_ == ID_BUTTON)
			{
				// For buttons, arg_ holds the image and a float array: drawn width and height in
				// indexes 0 and 1, and the source rectangle in indexes 2 to 5.
				Image image = (Image) ((object[]) arg_)[0];
				float[] imageLocate = (float[]) ((object[]) arg_)[1];
				// Opacity falls from 160 by 18 per step, reaching 16 at step 8.
				int alpha = (int) (160 - (18 * t));
				if (alpha <= 0)
					return ;

				// The image grows by 2.5 pixels per step at scale, and half of that growth is
				// subtracted from the position so it stays centred on the touch point.
				float scale = 2.5f * t * magnified;
				float scaleV = 2.5f * t * magnified;
				float x = surface_.GetX() + x_ * magnified - (scale) / 2;
				float y = surface_.GetY() + y_ * magnified - (scaleV) / 2;
				float sx = imageLocate[0] * magnified;
				float sy = imageLocate[1] * magnified;
				
				// Switches to blended mode with the current alpha, and the next drawing call
				// restores mode 0.
				g.SetRenderMode(1, alpha, 255 - alpha);
				g.DrawScaledImage(image, (float) (x), (float) (y), sx + scale, sy + scaleV, (int) (imageLocate[2] + 0.5f), (int) (imageLocate[3] + 0.5f), (int) (imageLocate[4] + 0.5f), (int) (imageLocate[5] + 0.5f));
				g.SetRenderMode(0, 255, 0);
			}
			else if (id_ == ID_BUILDTAB)
			{
			}
			else if (id_ == ID_HUMAN)
			{
				AppData apdat = AppData.GetInstance();
				Human human = (Human) arg_;
				if (human == null)
				{
					return ;
				}
				PlayerData playerData = PlayerData.GetInstance();
				java.util.Vector clerks = apdat.hm.GetClerks_s(apdat.GetNowStoreIndex());
				java.util.Vector humans = apdat.hm.GetHumans_s(apdat.GetNowStoreIndex());
				// Clerks (job 1) and customers (job 0) are drawn only while still in the current
				// store's lists, so an effect for a human who has left draws nothing.
				if (human.job == 1)
				{
					if (clerks.IndexOf(human) == -1)
					{
						return ;
					}
				}
				else if (human.job == 0)
				{
					if (humans.IndexOf(human) == -1)
					{
						return ;
					}
				}
				
				camera_pos[0] = human.effect_pos[0];
				camera_pos[1] = human.effect_pos[1];
				int alpha = (int) (128 - (15 * t));
				if (alpha <= 0)
				{
					return ;
				}
				
				Matrix tempMatrix = g.GetMatrix(null);
				bool lf = g.IsLinearFilter();
				try
				{
					// Magnification grows from 2 by 0.3 per step, around a point 14 units above
					// the human's effect position.
					float dispScale = 2 + t * 0.3f;
					float overScale = apdat.frmGame_.scale_ / 100;
					
					Matrix mat = new Matrix();
					// Order matters: surface scale, then move to the surface origin, then pulse
					// magnification, then the game form zoom about the surface origin, then a
					// shift that keeps the view's top offset after zooming.
					mat.PostScale(magnified, magnified, 0, 0);
					mat.PostTranslate(surface_.GetX(), surface_.GetY());
					mat.PostScale(dispScale, dispScale, surface_.GetX() + (int) (camera_pos[0] * magnified), surface_.GetY() + (int) ((camera_pos[1] - 14) * magnified));
					mat.PostScale(overScale, overScale, surface_.GetX(), surface_.GetY());
					mat.PostTranslate(0, form.GameForm.VIEW_Y * (1 - overScale) * magnified);
					g.SetMatrix(mat);
					g.SetRenderMode(1, alpha, 255 - alpha);
					g.LinearFilter(true);
					
					// The shared display human is reset before drawing.
					SubForm.tempDisp_human.managePlan_id_ = -1;
					if (human.job == 1)
					{
						ClerkData clerkData = apdat.clerkData_[human.data_index];
						HumanManager.Draw_clerk(g, SubForm.tempDisp_human, camera_pos[0], camera_pos[1], human.data_index, human.GetSeb(), human.direct, human.job_info, false, clerkData.job_, clerkData.sex_, clerkData.faceImgId_);
					}
					else if (human.job == 0)
					{
						HumanManager.Draw_human(g, SubForm.tempDisp_human, camera_pos[0], camera_pos[1], human.data_index, human.GetSeb(), human.direct, false, null, 0);
					}
					g.SetRenderMode(0, 255, 0);
				}
				finally
				{
					// The previous filter and matrix are restored even if drawing throws, so later
					// drawing is not left transformed.
					g.LinearFilter(lf);
					g.SetMatrix(tempMatrix);
				}
			}
			else if (id_ == ID_MAPCHIP)
			{
			}
			else if (id_ == ID_BTMBAR)
			{
				AppData apdat = AppData.GetInstance();
				Image image = apdat.resCom_.img[115];
				// Opacity falls from 180 by 20 per step and reaches 0 at step 9.
				int alpha = (int) (180 - (20 * t));
				if (alpha <= 0)
				{
					return ;
				}
				
				GameView view = GameView.GetInstance();
				float left = view.GetSideSoftWidth();
				// The bar spans the view between its two side margins.
				float right = form.GameForm.VIEW_X + form.GameForm.VIEW_W - view.GetSideSoftWidth();
				float scaleUX = 3 * t * magnified;
				float scaleUY = 3 * t * magnified;
				float x = surface_.GetX() + (x_ + view.GetSideSoftWidth()) * magnified - (scaleUX) / 2;
				float y = surface_.GetY() + y_ * magnified - (scaleUY) / 2;
				float sx = (right - left) * magnified;
				float sySrc = image.GetHeight() * magnified;
				// Works out to sySrc + scaleUY / 2, so the bar grows half as fast vertically as it
				// does horizontally.
				float sy = sySrc + scaleUY - (sySrc + scaleUY - sySrc) / 2;
				
				g.SetRenderMode(1, alpha, 255 - alpha);
				// Drawn with its bottom edge on the bottom of the view, whatever y_ holds.
				g.DrawScaledImage(image, (float) (x), (float) (view.GetHeight() - sy), sx + scaleUX, sy, 0, 0, image.GetWidth(), image.GetHeight());
				g.SetRenderMode(0, 255, 0);
			}
			else if (id_ == ID_ENEXPLAIN)
			{
				AppData apdat = AppData.GetInstance();
				Image image = apdat.resCom_.img[4 + 200];
				int alpha = (int) (180 - (20 * t));
				if (alpha <= 0)
				{
					return ;
				}
				
				GameView view = GameView.GetInstance();
				float scaleUX = 3 * t * magnified;
				float scaleUY = 3 * t * magnified;
				// Centred on the touch point, with width growing by the full growth and height by
				// half of it.
				float x = surface_.GetX() + x_ * magnified - (scaleUX) / 2;
				float y = surface_.GetY() + y_ * magnified - (scaleUY) / 2;
				float sx = image.GetWidth() * magnified;
				float sySrc = image.GetHeight() * magnified;
				float sy = sySrc + scaleUY - (sySrc + scaleUY - sySrc) / 2;
				
				g.SetRenderMode(1, alpha, 255 - alpha);
				g.DrawScaledImage(image, (float) (x), (float) (y), sx + scaleUX, sy, 0, 0, image.GetWidth(), image.GetHeight());
				g.SetRenderMode(0, 255, 0);
			}
		}
	}

	public class TouchEffectManager
	{
		internal static TouchEffectManager instance_;

		/// <summary>
		/// Effects currently animating; they are drawn in insertion order.
		/// </summary>
		public kairo.unity.util.FastVector<TouchEffect> effects = new kairo.unity.util.FastVector<TouchEffect>();
		/// <summary>
		/// Pool of every effect object this manager has created; an entry is free when it is not in
		/// effects.
		/// </summary>
		private kairo.unity.util.FastVector<TouchEffect> effectsBuffer_ = new kairo.unity.util.FastVector<TouchEffect>();

		private TouchEffectManager()
		{
		}

		public static TouchEffectManager GetInstance()
		{
			if (instance_ != null)
			{
				return instance_;
			}
			instance_ = new TouchEffectManager();
			return instance_;
		}
		
		public void  Add(TouchEffect effect)
		{
			effects.Add(effect);
		}

		public void  Frame()
		{
			// Walks backwards so that removing an element does not skip the next one.
			for (int i = effects.Size() - 1; 0 <= i; i--)
			{
				bool del = effects.ElementAt(i).Frame();
				if (del)
				{
					effects.RemoveElementAt(i);
				}
			}
		}
		
		public void  Draw(Graphics g)
		{
			for (int i = 0; i < effects.Size(); i++)
			{
				try
				{
					// Each effect is drawn in its own try, so one failing effect does not stop the
					// rest; the error is logged only when Config.PRINT is set.
					effects.ElementAt(i).Draw(g);
				}
				catch (System.Exception e)
				{
					if (Config.PRINT)
						Log.Info(e);
				}
			}
		}

		public void  Clear()
		{
			for (int i = effects.Size() - 1; 0 <= i; i--)
			{
				RemoveEffect(i);
			}
			// After every effect is removed one by one, the list is emptied, keeping its storage.
			effects.RemoveAllElementsKeep();
		}
		
		public void  RemoveEffect(TouchEffect effect)
		{
			effects.RemoveElement(effect);
		}
		
		public void  RemoveEffect(int index)
		{
			effects.RemoveElementAt(index);
		}
		
		public void  RemoveSurface(SurfaceBase surface)
		{
			for (int i = effects.Size() - 1; 0 <= i; i--)
			{
				if (effects.ElementAt(i).surface_ == surface)
				{
					RemoveEffect(i);
				}
			}
		}
		
		public void  RemoveId(int id)
		{
			for (int i = effects.Size() - 1; 0 <= i; i--)
			{
				if (effects.ElementAt(i).id_ == id)
				{
					RemoveEffect(i);
				}
			}
		}
		
		public void  RemoveComponentId(SurfaceBase surface, int componentId)
		{
			for (int i = effects.Size() - 1; 0 <= i; i--)
			{
				TouchEffect effect = effects.ElementAt(i);
				// The component id is taken from the stored key, so this matches every component
				// key with that id on the surface.
				if (effect.surface_ == surface && TouchComponent.GetId(effect.key_) == componentId)
				{
					RemoveEffect(i);
				}
			}
		}
		
		public void  RemoveComponentKey(SurfaceBase surface, long componentKey)
		{
			for (int i = effects.Size() - 1; 0 <= i; i--)
			{
				TouchEffect effect = effects.ElementAt(i);
				if (effect.surface_ == surface && effect.key_ == componentKey)
				{
					RemoveEffect(i);
				}
			}
		}

		public TouchEffect AddEffect(SurfaceBase surface, int id, float x, float y, TouchComponent component)
		{
			return AddEffect(surface, id, x, y, component, null);
		}
		
		public TouchEffect AddEffect(SurfaceBase surface, int id, float x, float y, TouchComponent component, object arg)
		{
			TouchEffect effect = null;
			
			// The first pooled object not currently active is reused, which costs one Contains
			// scan of the active list for each pooled entry.
			for (int i = 0; i < effectsBuffer_.Size(); i++)
			{
				TouchEffect e = (TouchEffect) effectsBuffer_.ElementAt(i);
				if (effects.Contains(e))
				{
					continue;
				}
				effect = e;
				break;
			}
			if (effect == null)
			{
				// A new object is added to the pool only when every pooled one is active.
				effectsBuffer_.Add(effect = new TouchEffect());
			}
			
			effect.Init(surface, id, x, y, component, arg);
			Add(effect);
			return effect;
		}
	}
}
