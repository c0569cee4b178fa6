// Stand-in for the Java emulation layer's java.lang.System and java.lang.Runtime.
using System;

namespace java.lang
{
	public static class JSystem
	{
		/// <summary>Milliseconds since 1970-01-01 UTC.</summary>
		public static long CurrentTimeMillis()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		}

		/// <summary>System.arraycopy: overlapping ranges copy as if through a temporary array.</summary>
		public static void Arraycopy(Array src, int srcPos, Array dest, int destPos, int length)
		{
			Array.Copy(src, srcPos, dest, destPos, length);
		}

		public static void Gc()
		{
			GC.Collect();
		}
	}

	public class JRuntime
	{
		private static readonly JRuntime instance_ = new JRuntime();

		public static JRuntime GetRuntime()
		{
			return instance_;
		}

		/// <summary>Bytes the managed heap may still grow by: memory available to the GC minus what is in use.</summary>
		public long FreeMemory()
		{
			long free = GC.GetGCMemoryInfo().TotalAvailableMemoryBytes - GC.GetTotalMemory(false);
			return free < 0 ? 0 : free;
		}
	}
}
