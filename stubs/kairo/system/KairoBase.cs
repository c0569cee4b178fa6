// Stand-in for the kairo framework's service base: the game's hook object for start-up, version
// gate, server connections and saving. The app starts the single instance on its first frame.
using java.io;

namespace kairo.unity.system
{
	public abstract class KairoBase
	{
		protected internal static KairoBase instance_;

		/// <summary>This build's version, and the newest one the version check reported.</summary>
		public int appliVersion_;
		public int latestVersion_;
		/// <summary>Whether the player is logged in to the service: set once the registration CGI answered.</summary>
		public bool login_;

		public int GetLatestVersion()
		{
			return latestVersion_;
		}

		/// <summary>
		/// OnInit runs on the frame thread; OnStart on its own thread, because it may wait for a
		/// dialog that only frames can close.
		/// </summary>
		internal void Begin()
		{
			OnInit();
			System.Threading.Thread t = new System.Threading.Thread(() =>
			{
				try
				{
					OnStart();
				}
				catch (System.Exception e)
				{
					System.Console.WriteLine("KairoBase.OnStart: " + e);
				}
			});
			t.IsBackground = true;
			t.Start();
		}

		protected abstract void OnInit();

		public virtual void OnStart()
		{
		}

		/// <summary>Runs once a frame.</summary>
		public virtual void Update()
		{
		}

		/// <summary>Runs when the application ends.</summary>
		public virtual void Finish()
		{
		}

		/// <summary>Called by Http after a request to a service CGI went through.</summary>
		protected internal virtual void Connected(string cgi, byte[] send, bool split)
		{
			System.Console.WriteLine("Connected " + cgi + " (" + (send == null ? 0 : send.Length) + " bytes)");
		}

		// The service's own data and the game's, read and written through the subclass.
		protected abstract void OnLoad(InputStream stream);

		protected abstract void OnWrite(OutputStream os);

		protected abstract void OnNewGame(bool take);

		protected abstract void OnLoadGame(InputStream stream);

		protected abstract void OnWriteGame(OutputStream os);

		public abstract void Save();

		public abstract void SaveAll();
	}
}
