// Stand-in for the kairo framework's Offscreen: an image the app renders into through callbacks.
// RenderAll (from Graphics.BeginFrame, once a drawn frame) runs the callbacks of every live
// offscreen: the dynamic one each frame, the static one until it has drawn, or again after
// RenderStatics asked for it.
using System.Collections.Generic;
using kairo.unity.ui;

namespace kairo.unity.graphics
{
	public class Offscreen : UnityEngine.Object
	{
		/// <summary>Renders into the offscreen; true when something was drawn.</summary>
		public delegate bool RenderMethod(Graphics g, Offscreen offscreen);
		public delegate void GetLayoutMethod(out int width, out int height, out Image.Format format, out Image.Filter filter);

		private static readonly List<Offscreen> live_ = new List<Offscreen>();
		private readonly RenderMethod dynamicRender_;
		private readonly RenderMethod staticRender_;
		private readonly GetLayoutMethod layout_;
		private Graphics graphics_;
		private bool staticDone_;

		/// <summary>The rendered image (null once disposed).</summary>
		public Image Image { get; private set; }
		/// <summary>True until a render callback has drawn something.</summary>
		public bool IsEmpty { get; private set; }

		private Offscreen(RenderMethod dynamicRender, RenderMethod staticRender, GetLayoutMethod layout)
		{
			dynamicRender_ = dynamicRender;
			staticRender_ = staticRender;
			layout_ = layout;
			IsEmpty = true;
			Layout();
		}

		/// <summary>dynamicRender runs every frame, staticRender until it has drawn once.</summary>
		public static Offscreen CreateOffscreen(RenderMethod dynamicRender, RenderMethod staticRender, GetLayoutMethod layout, int flags)
		{
			Offscreen o = new Offscreen(dynamicRender, staticRender, layout);
			lock (live_)
				live_.Add(o);
			return o;
		}

		private void Layout()
		{
			int w = 0, h = 0;
			Image.Format format = Image.Format.DEFAULT;
			Image.Filter filter = Image.Filter.DEFAULT;
			if (layout_ != null)
				layout_(out w, out h, out format, out filter);
			if (Image == null || Image.GetWidth() != w || Image.GetHeight() != h)
			{
				Image = Image.CreateImage(w, h, format, filter);
				graphics_ = Image.GetGraphics();
				IsEmpty = true;
				staticDone_ = false;
			}
		}

		private void Render()
		{
			if (Image == null)
				return;
			Layout();
			if (!staticDone_)
				RenderStatics();
			if (dynamicRender_ != null && dynamicRender_(graphics_, this))
				IsEmpty = false;
		}

		/// <summary>Renders the static content again now.</summary>
		public void RenderStatics()
		{
			if (staticRender_ == null || Image == null)
				return;
			staticDone_ = staticRender_(graphics_, this);
			if (staticDone_)
				IsEmpty = false;
		}

		public static void RenderAll()
		{
			Offscreen[] all;
			lock (live_)
				all = live_.ToArray();
			foreach (Offscreen o in all)
				o.Render();
		}

		public void Dispose()
		{
			lock (live_)
				live_.Remove(this);
			Image = null;
		}
	}
}
