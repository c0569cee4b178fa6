// Stand-in for the kairo framework's Graphics. No renderer is rebuilt: nothing is drawn, but the
// drawing state (colour, font, origin, scale, clips, render modes, matrix) is kept so that code
// reading it back works, and the texts drawn in the current frame are kept in FrameStrings so the
// host can print them.
using System.Collections.Generic;
using kairo.unity.graphics;

namespace kairo.unity.ui
{
	public class Graphics
	{
		public const int LEFT = 1;
		public const int HCENTER = 2;
		public const int RIGHT = 4;
		public const int TOP = 16;
		public const int VCENTER = 32;
		public const int BOTTOM = 64;

		/// <summary>The texts drawn since the last BeginFrame, in drawing order.</summary>
		public static List<string> FrameStrings = new List<string>();
		private static bool autoTextLayout_;

		private int color_ = unchecked((int)0xFF000000);
		private Font font_ = new Font();
		private int originX_;
		private int originY_;
		private float scale_ = 100f;
		private int screenW_;
		private int screenH_;
		private int[] renderRect_;
		private int[] renderMode_ = { RenderModes.NORMAL, 255, 0 };
		private readonly Stack<int[]> renderModes_ = new Stack<int[]>();
		private readonly Stack<float[]> clips_ = new Stack<float[]>();
		private Matrix matrix_ = new Matrix();
		private readonly Stack<Matrix> matrices_ = new Stack<Matrix>();
		private readonly Stack<int[]> origins_ = new Stack<int[]>();
		private bool linearFilter_;
		private readonly MeshManager meshManager_ = new MeshManager();

		/// <summary>Starts a drawn frame: forgets the texts of the last one and renders the offscreens.</summary>
		public static void BeginFrame()
		{
			lock (FrameStrings)
				FrameStrings.Clear();
			Offscreen.RenderAll();
		}

		private static void AddText(string s)
		{
			if (string.IsNullOrEmpty(s))
				return;
			lock (FrameStrings)
				FrameStrings.Add(s);
		}

		public static void SetAutoTextLayout(bool enable)
		{
			autoTextLayout_ = enable;
		}

		public static int GetColorOfRGB(int r, int g, int b)
		{
			return GetColorOfRGB(r, g, b, 255);
		}

		public static int GetColorOfRGB(int r, int g, int b, int a)
		{
			return (a & 0xff) << 24 | (r & 0xff) << 16 | (g & 0xff) << 8 | (b & 0xff);
		}

		/// <summary>The top-left corner of a w x h box placed at (x, y) by the anchor bits.</summary>
		public static int[] GetAnchorPosition(int x, int y, int w, int h, int anchor)
		{
			if ((anchor & HCENTER) != 0)
				x -= w / 2;
			else if ((anchor & RIGHT) != 0)
				x -= w;
			if ((anchor & VCENTER) != 0)
				y -= h / 2;
			else if ((anchor & BOTTOM) != 0)
				y -= h;
			return new int[] { x, y };
		}

		// ---- colour, font, modes ----

		public void SetColor(int argb)
		{
			color_ = argb;
		}

		public void SetColor(int r, int g, int b)
		{
			color_ = GetColorOfRGB(r, g, b);
		}

		public int GetColor()
		{
			return color_;
		}

		public Font GetFont()
		{
			return font_;
		}

		/// <summary>The current font (name picks a font face on a device).</summary>
		public Font GetFont(string name)
		{
			return font_;
		}

		public void SetFont(Font font)
		{
			font_ = font ?? new Font();
		}

		public void SetRenderMode()
		{
			SetRenderMode(RenderModes.NORMAL, 255, 0);
		}

		public void SetRenderMode(int mode, int srcAlpha)
		{
			SetRenderMode(mode, srcAlpha, 255 - srcAlpha);
		}

		public void SetRenderMode(int mode, int srcAlpha, int dstAlpha)
		{
			renderMode_ = new int[] { mode, srcAlpha, dstAlpha };
		}

		public void PushRenderMode(int mode, int srcAlpha, int dstAlpha)
		{
			renderModes_.Push(renderMode_);
			SetRenderMode(mode, srcAlpha, dstAlpha);
		}

		public void PopRenderMode()
		{
			if (renderModes_.Count > 0)
				renderMode_ = renderModes_.Pop();
		}

		public bool IsLinearFilter()
		{
			return linearFilter_;
		}

		public void LinearFilter(bool enable)
		{
			linearFilter_ = enable;
		}

		public MeshManager GetMeshManager()
		{
			return meshManager_;
		}

		// ---- coordinates ----

		public void SetOrigin(int x, int y)
		{
			originX_ = x;
			originY_ = y;
		}

		public int GetOriginX()
		{
			return originX_;
		}

		public int GetOriginY()
		{
			return originY_;
		}

		/// <summary>Scale in percent (100 = 1:1).</summary>
		public void Scale(float scale)
		{
			scale_ = scale;
		}

		public float GetScale()
		{
			return scale_;
		}

		/// <summary>The virtual screen size the drawing is laid out in.</summary>
		public void Screen(int width, int height)
		{
			screenW_ = width;
			screenH_ = height;
		}

		public void SetRenderRect(int x, int y, int w, int h)
		{
			renderRect_ = new int[] { x, y, w, h };
		}

		public void ClearRenderRect()
		{
			renderRect_ = null;
		}

		/// <summary>x, y, width, height of the area drawn into (the whole screen when none is set).</summary>
		public int[] GetRenderRect()
		{
			return renderRect_ != null ? (int[])renderRect_.Clone() : new int[] { 0, 0, screenW_, screenH_ };
		}

		public void ClipRect(float x, float y, float w, float h, bool intersect)
		{
			clips_.Push(new float[] { x + originX_, y + originY_, w, h });
		}

		public void PopClip()
		{
			if (clips_.Count > 0)
				clips_.Pop();
		}

		/// <summary>A copy of the current matrix, into m when given.</summary>
		public Matrix GetMatrix(Matrix m)
		{
			if (m == null)
				m = new Matrix();
			m.Set(matrix_);
			return m;
		}

		public void SetMatrix(Matrix m)
		{
			matrix_ = new Matrix();
			if (m != null)
				matrix_.Set(m);
		}

		/// <summary>Saves the current matrix and applies m before it.</summary>
		public void PushMatrix(Matrix m)
		{
			matrices_.Push(matrix_);
			matrix_ = Matrix.Multiply(matrix_, m);
		}

		public void PopMatrix()
		{
			if (matrices_.Count > 0)
				matrix_ = matrices_.Pop();
		}

		/// <summary>Maps the screen point (x, y) into the coordinates under the current matrix, from origin 0.</summary>
		public void BeginLocalCoordination(ref int x, ref int y)
		{
			origins_.Push(new int[] { originX_, originY_ });
			float[] p = matrix_.InverseMap(x, y);
			x = (int)p[0];
			y = (int)p[1];
			SetOrigin(0, 0);
		}

		public void EndLocalCoordination()
		{
			if (origins_.Count > 0)
			{
				int[] o = origins_.Pop();
				SetOrigin(o[0], o[1]);
			}
		}

		public void Dispose(bool all)
		{
			clips_.Clear();
			renderModes_.Clear();
			matrices_.Clear();
		}

		// ---- drawing (nothing is drawn) ----

		public void DrawImage(Image img, float x, float y)
		{
		}

		public void DrawImage(Image img, float x, float y, float u, float v, float w, float h)
		{
		}

		public void DrawScaledImage(Image img, float x, float y, float w, float h, float u, float v, float uw, float vh)
		{
		}

		public void DrawRect(float x, float y, float w, float h)
		{
		}

		public void FillRect(float x, float y, float w, float h)
		{
		}

		public void DrawLine(float x1, float y1, float x2, float y2, float width)
		{
		}

		public void DrawArc(float x, float y, float w, float h, float start, float arc, float width)
		{
		}

		public void FillArc(float x, float y, float w, float h, float start, float arc)
		{
		}

		// ---- text (kept for the host) ----

		public void DrawString(string s, float x, float y)
		{
			AddText(s);
		}

		public void DrawString(string s, float x, float y, int anchor)
		{
			AddText(s);
		}

		public void DrawString(TextFormat format, string s, float x, float y)
		{
			AddText(s);
		}

		/// <summary>Draws text with markup (&lt;co=RRGGBB&gt;, &lt;br&gt;...); the plain text is kept.</summary>
		public void DrawString2(string s, float x, float y)
		{
			AddText(TextLayout.PlainText(s));
		}

		public void DrawString2(string s, float x, float y, int anchor)
		{
			AddText(TextLayout.PlainText(s));
		}

		public void DrawStringBold(string s, float x, float y, int color)
		{
			AddText(s);
		}

		public void DrawStringBold(string s, float x, float y, int color, int anchor)
		{
			AddText(s);
		}
	}

	/// <summary>Render modes of Graphics.SetRenderMode.</summary>
	public static class RenderModes
	{
		public const int NORMAL = 0;
		public const int BLEND = 1;
	}
}
