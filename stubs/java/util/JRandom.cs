// Stand-in for the Java emulation layer's java.util.Random (Java's 48-bit linear congruential generator).
using System.Threading;

namespace java.util
{
	public class JRandom
	{
		private const long MULTIPLIER = 0x5DEECE66DL;
		private const long ADDEND = 0xBL;
		private const long MASK = (1L << 48) - 1;
		private static long seedUniquifier_ = 8682522807148012L;

		private long seed_;

		public JRandom()
		{
			long u = Interlocked.Add(ref seedUniquifier_, 181783497276652981L);
			seed_ = ((u ^ System.Diagnostics.Stopwatch.GetTimestamp()) ^ MULTIPLIER) & MASK;
		}

		private int Next(int bits)
		{
			lock (this)
			{
				seed_ = unchecked(seed_ * MULTIPLIER + ADDEND) & MASK;
				return (int)((ulong)seed_ >> (48 - bits));
			}
		}

		/// <summary>Uniform over the whole int range.</summary>
		public int NextInt()
		{
			return Next(32);
		}
	}
}
