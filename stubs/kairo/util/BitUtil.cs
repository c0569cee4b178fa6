// Stand-in for the kairo framework's BitUtil: flag bits in an int, and an int split into / joined
// from its two 16-bit halves.
namespace kairo.unity.util
{
	public static class BitUtil
	{
		/// <summary>True when any bit of the mask <paramref name="flag"/> is set.</summary>
		public static bool Check(int value, int flag)
		{
			return (value & flag) != 0;
		}

		public static int On(int value, int flag)
		{
			return value | flag;
		}

		public static int Off(int value, int flag)
		{
			return value & ~flag;
		}

		/// <summary>[0] the signed high 16 bits, [1] the signed low 16 bits.</summary>
		public static int[] Split(int value)
		{
			return new int[] { (short)(value >> 16), (short)value };
		}

		/// <summary>The inverse of Split: high in the upper 16 bits, low in the lower 16 bits.</summary>
		public static int Join(short high, short low)
		{
			return (high << 16) | (low & 0xffff);
		}
	}
}
