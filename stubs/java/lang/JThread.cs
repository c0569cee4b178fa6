// Stand-in for the Java emulation layer's java.lang.Thread and java.lang.Runnable (real threads).
using System.Threading;

namespace java.lang
{
	public interface JRunnable
	{
		void Run();
	}

	public class JThread
	{
		private readonly Thread thread_;

		public JThread(JRunnable target) : this(new ThreadStart(target.Run))
		{
		}

		public JThread(ThreadStart start)
		{
			// Background, so a worker still running does not keep the process alive.
			thread_ = new Thread(start);
			thread_.IsBackground = true;
		}

		public void Start()
		{
			thread_.Start();
		}

		public static void Sleep(long millis)
		{
			Thread.Sleep((int)millis);
		}

		public static void Yield()
		{
			Thread.Yield();
		}
	}
}
