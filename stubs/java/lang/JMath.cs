// Stand-in for the Java emulation layer's java.lang.Math.
namespace java.lang
{
	public static class JMath
	{
		// Like Java, the most negative int/long stays as it is instead of throwing.
		public static int Abs(int a)
		{
			return a < 0 ? unchecked(-a) : a;
		}

		public static long Abs(long a)
		{
			return a < 0 ? unchecked(-a) : a;
		}

		public static float Abs(float a)
		{
			return System.Math.Abs(a);
		}

		public static double Abs(double a)
		{
			return System.Math.Abs(a);
		}

		public static double Sin(double a)
		{
			return System.Math.Sin(a);
		}

		public static double Sqrt(double a)
		{
			return System.Math.Sqrt(a);
		}

		public static double ToRadians(double deg)
		{
			return deg / 180.0 * System.Math.PI;
		}
	}
}
