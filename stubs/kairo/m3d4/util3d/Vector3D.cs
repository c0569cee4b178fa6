// Stand-in for the kairo framework's 3D vector (kairo.unity.m3d4.util3d.Vector3D).
namespace kairo.unity.m3d4.util3d
{
	public class Vector3D
	{
		public float x_;
		public float y_;
		public float z_;

		public Vector3D()
		{
		}

		public Vector3D(float x, float y, float z)
		{
			Set(x, y, z);
		}

		public Vector3D(Vector3D v)
		{
			Set(v);
		}

		public void Set(float x, float y, float z)
		{
			x_ = x;
			y_ = y;
			z_ = z;
		}

		public void Set(Vector3D v)
		{
			Set(v.x_, v.y_, v.z_);
		}

		public void Add(float x, float y, float z)
		{
			x_ += x;
			y_ += y;
			z_ += z;
		}

		public void Add(Vector3D v)
		{
			Add(v.x_, v.y_, v.z_);
		}

		public float GetX()
		{
			return x_;
		}

		public float GetZ()
		{
			return z_;
		}

		public override string ToString()
		{
			return "(" + x_ + ", " + y_ + ", " + z_ + ")";
		}
	}
}
