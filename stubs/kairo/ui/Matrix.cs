// Stand-in for the kairo framework's 2D drawing matrix: an affine transform
// x' = a*x + c*y + tx, y' = b*x + d*y + ty.
namespace kairo.unity.ui
{
	public class Matrix
	{
		private float a_ = 1, b_, c_, d_ = 1, tx_, ty_;

		/// <summary>A scale by (sx, sy) around the point (px, py).</summary>
		public static Matrix Scale(float sx, float sy, float px, float py)
		{
			Matrix m = new Matrix();
			m.PostScale(sx, sy, px, py);
			return m;
		}

		/// <summary>outer applied after inner.</summary>
		public static Matrix Multiply(Matrix outer, Matrix inner)
		{
			Matrix m = new Matrix();
			m.a_ = outer.a_ * inner.a_ + outer.c_ * inner.b_;
			m.b_ = outer.b_ * inner.a_ + outer.d_ * inner.b_;
			m.c_ = outer.a_ * inner.c_ + outer.c_ * inner.d_;
			m.d_ = outer.b_ * inner.c_ + outer.d_ * inner.d_;
			m.tx_ = outer.a_ * inner.tx_ + outer.c_ * inner.ty_ + outer.tx_;
			m.ty_ = outer.b_ * inner.tx_ + outer.d_ * inner.ty_ + outer.ty_;
			return m;
		}

		public void Set(Matrix m)
		{
			a_ = m.a_;
			b_ = m.b_;
			c_ = m.c_;
			d_ = m.d_;
			tx_ = m.tx_;
			ty_ = m.ty_;
		}

		/// <summary>Then scales by (sx, sy) around (px, py).</summary>
		public void PostScale(float sx, float sy, float px, float py)
		{
			Matrix s = new Matrix();
			s.a_ = sx;
			s.d_ = sy;
			s.tx_ = px - sx * px;
			s.ty_ = py - sy * py;
			Set(Multiply(s, this));
		}

		/// <summary>Then moves by (dx, dy).</summary>
		public void PostTranslate(float dx, float dy)
		{
			tx_ += dx;
			ty_ += dy;
		}

		/// <summary>The point that this matrix maps to (x, y).</summary>
		public float[] InverseMap(float x, float y)
		{
			float det = a_ * d_ - b_ * c_;
			if (det == 0)
				return new float[] { x, y };
			x -= tx_;
			y -= ty_;
			return new float[] { (d_ * x - c_ * y) / det, (a_ * y - b_ * x) / det };
		}
	}
}
