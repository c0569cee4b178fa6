using kairo.unity.app;
using kairo.unity.ui;
using data;
using form;
using surface;
using system;

namespace main
{
	/// <summary>
	/// The program's start, the component the engine runs: it creates the game data, the
	/// surfaces, the service and the form manager and pushes the boot screen. The frames are run
	/// by CanvasApp; a jingle pauses the BGM until it has finished.
	/// </summary>
	public class Main : CanvasApp
	{
		private static Main instance_;
		private static Sound jingle_;
		private static int jingleWait_;
		private static int jingleBgm_ = -1;

		public Main()
		{
			instance_ = this;
		}

		public static Main GetInstance()
		{
			return instance_;
		}

		public override void Start()
		{
			AppData apdat = AppData.GetInstance();
			SurfaceManager.Setup();
			KairoService.GetInstance().appliVersion_ = AppData.APPLI_VERSION;
			// The SDK's receiver component is on the scene from the start, so the SDK reports to it at once.
			Singleton<Globals>.Instance.MCYReceiver = new CYReceiver();
			FormManager.GetInstance().Push(apdat.frmBoot_);
			base.Start();
		}

		public override void Update()
		{
			base.Update();
			// After its minimum wait, a finished jingle gives the stopped BGM back.
			if (jingle_ != null && --jingleWait_ <= 0 && jingle_.GetState() != 2)
			{
				jingle_ = null;
				if (jingleBgm_ != -1)
				{
					AppData.GetInstance().PlayBgm(jingleBgm_);
				}
			}
		}

		/// <summary>Stops the playing BGM for the jingle, for at least wait frames.</summary>
		public static void SetJingle(Sound sound, int wait)
		{
			AppData apdat = AppData.GetInstance();
			if (jingle_ == null)
			{
				jingleBgm_ = -1;
				foreach (int bgm in AppData.BGM)
				{
					if (apdat.resSound_.sound[bgm].GetState() == 2)
					{
						apdat.resSound_.sound[bgm].Stop();
						jingleBgm_ = bgm;
					}
				}
			}
			jingle_ = sound;
			jingleWait_ = wait;
		}
	}
}
