// Stand-in for the kairo framework's Graph (kairo.unity.graph): easing between two values.
namespace kairo.unity.graph
{
	public static class Graph
	{
		/// <summary>
		/// The value at step t of duration steps going from start to end (t is clamped):
		/// type 0 linear, 1 ease-in (quadratic), 2 ease-out (quadratic).
		/// </summary>
		public static int Easing(int start, int end, int duration, int t, int type)
		{
			if (duration <= 0 || t >= duration)
				return end;
			if (t <= 0)
				return start;
			double r = (double)t / duration;
			if (type == 1)
				r = r * r;
			else if (type == 2)
				r = r * (2 - r);
			return start + (int)((end - start) * r);
		}
	}
}
