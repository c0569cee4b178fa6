// Stand-in for the kairo framework's Canvas application: the component the engine calls
// (Awake, Start, then Update once a frame) that runs the form manager and draws the surfaces.
using kairo.unity.form;
using kairo.unity.surface;
using kairo.unity.system;
using kairo.unity.ui;

namespace kairo.unity.app
{
	public class CanvasApp : IApplication
	{
		private bool serviceStarted_;

		public virtual void Awake()
		{
			frameThread_ = System.Threading.Thread.CurrentThread;
		}

		public virtual void Start()
		{
			StartService();
		}

		/// <summary>
		/// One frame (1/target fps): queued UI actions, key state, the form manager's update, then the
		/// drawing of the surfaces (or of the forms when there is no surface manager).
		/// </summary>
		public virtual void Update()
		{
			frameThread_ = System.Threading.Thread.CurrentThread;
			if (IsTerminated())
				return;
			RunUiActions();
			StartService();
			Canvas canvas = Canvas.GetInstance();
			canvas.DecideKeyState();
			SurfaceManagerBase sm = canvas.GetSurfaceManager();
			FormManagerBase fm = FormManagerBase.active_;
			if (sm != null)
				sm.CheckScreenRotation(false);
			if (fm != null)
				fm.Frame();
			if (KairoBase.instance_ != null)
				KairoBase.instance_.Update();
			Graphics.BeginFrame();
			Graphics g = canvas.BeginPaint();
			try
			{
				if (sm != null)
					sm.Draw(g);
				else if (fm != null)
					fm.Draw(g);
			}
			finally
			{
				canvas.EndPaint();
			}
		}

		private void StartService()
		{
			if (serviceStarted_ || KairoBase.instance_ == null)
				return;
			serviceStarted_ = true;
			KairoBase.instance_.Begin();
		}

		/// <summary>The engine's pause and resume: the forms stop, and everything is saved on pause.</summary>
		public virtual void OnApplicationPause(bool pause)
		{
			focus_ = !pause;
			FormManagerBase fm = FormManagerBase.active_;
			if (pause)
			{
				if (fm != null)
					fm.Pause();
				if (KairoBase.instance_ != null)
					KairoBase.instance_.SaveAll();
			}
			else if (fm != null)
				fm.Resume();
		}

		public override void Terminate()
		{
			if (IsTerminated())
				return;
			base.Terminate();
			SurfaceManagerBase sm = Canvas.GetInstance().GetSurfaceManager();
			if (sm != null)
				sm.DoEnd();
			if (KairoBase.instance_ != null)
				KairoBase.instance_.Finish();
		}
	}
}
