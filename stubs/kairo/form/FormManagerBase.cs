// Stand-in for the kairo framework's form stack and its per-frame loop.
using System.Collections.Generic;
using kairo.unity.ui;

namespace kairo.unity.form
{
	public class FormManagerBase
	{
		/// <summary>The manager the app loop runs and forms push onto (the last one created).</summary>
		internal static FormManagerBase active_;

		private readonly List<FormBase> forms_ = new List<FormBase>();
		/// <summary>Held by a frame's update and draw; a form change from another thread waits for it.</summary>
		private readonly object frame_ = new object();
		private FormBase processing_;
		private int targetFps_ = 30;
		private bool pause_;
		private bool hadForms_;
		private long fpsStart_;
		private int fpsFrames_;
		private int fps_;

		public FormManagerBase()
		{
			active_ = this;
		}

		public void SetTargetFps(int fps)
		{
			targetFps_ = fps;
		}

		public int GetTargetFps()
		{
			return targetFps_;
		}

		/// <summary>Frames run in the last measured second.</summary>
		public string GetFps()
		{
			return fps_.ToString();
		}

		public bool IsPause()
		{
			return pause_;
		}

		public void Pause()
		{
			pause_ = true;
		}

		public virtual void Resume()
		{
			pause_ = false;
			FormBase top = GetTopForm();
			if (top != null)
				top.Resume();
		}

		public int GetFormsNum()
		{
			lock (forms_)
				return forms_.Count;
		}

		/// <summary>Index 0 is the bottom form.</summary>
		public FormBase GetForm(int index)
		{
			lock (forms_)
				return forms_[index];
		}

		public FormBase GetTopForm()
		{
			lock (forms_)
				return forms_.Count == 0 ? null : forms_[forms_.Count - 1];
		}

		/// <summary>The form being updated or drawn right now; the top form otherwise.</summary>
		public FormBase GetCurrentForm()
		{
			return processing_ ?? GetTopForm();
		}

		public bool Push(FormBase form)
		{
			return Push(GetTopForm(), form);
		}

		/// <summary>
		/// Puts the form right above its parent (on top when the parent is null or not on the stack),
		/// below the parent's earlier children, so forms pushed from one parent show in the order
		/// they were pushed; then inits it as the current form.
		/// </summary>
		public bool Push(FormBase parent, FormBase form)
		{
			lock (frame_)
				return PushLocked(parent, form);
		}

		private bool PushLocked(FormBase parent, FormBase form)
		{
			lock (forms_)
			{
				forms_.Remove(form);
				int at = parent == null ? -1 : forms_.IndexOf(parent);
				forms_.Insert(at < 0 ? forms_.Count : at + 1, form);
				form.parent_ = parent;
				form.usable_ = true;
				hadForms_ = true;
			}
			FormBase processing = processing_;
			processing_ = form;
			try
			{
				return form.Init();
			}
			finally
			{
				processing_ = processing;
			}
		}

		public bool Pop()
		{
			FormBase top = GetTopForm();
			return top != null && Pop(top);
		}

		/// <summary>Takes one form off the stack; the new top form is resumed.</summary>
		public bool Pop(FormBase form)
		{
			FormBase oldTop = GetTopForm();
			lock (forms_)
			{
				if (!forms_.Remove(form))
					return false;
				form.usable_ = false;
			}
			form.Finish();
			ResumeNewTop(oldTop);
			return true;
		}

		private void ResumeNewTop(FormBase oldTop)
		{
			FormBase top = GetTopForm();
			if (top != null && top != oldTop)
			{
				top.ShowSoftLabel();
				top.Resume();
			}
		}

		public bool ChangeCurrentForm(FormBase form)
		{
			return ChangeCurrentForm(form, false);
		}

		/// <summary>
		/// Makes the form the current screen. If it is already on the stack, the forms above it are
		/// popped and it is resumed. Otherwise the top form (keepLower) or every form is removed and
		/// the form is pushed.
		/// </summary>
		public bool ChangeCurrentForm(FormBase form, bool keepLower)
		{
			if (form.usable_)
			{
				while (GetTopForm() != form)
					Pop();
				return true;
			}
			if (keepLower)
				Pop();
			else
				RemoveAllForms();
			return Push(null, form);
		}

		/// <summary>Finishes every form, top first.</summary>
		public bool RemoveAllForms()
		{
			FormBase top;
			lock (frame_)
				while ((top = GetTopForm()) != null)
				{
					lock (forms_)
					{
						forms_.Remove(top);
						top.usable_ = false;
					}
					top.Finish();
				}
			return true;
		}

		/// <summary>
		/// One frame: the top form's update between PreUpdate and Updated. An emptied stack ends the
		/// application once DoTerminationDialog agrees.
		/// </summary>
		public virtual void Frame()
		{
			lock (frame_)
				FrameLocked();
		}

		private void FrameLocked()
		{
			CountFps();
			if (GetFormsNum() == 0)
			{
				if (hadForms_)
				{
					hadForms_ = false;
					if (DoTerminationDialog() && IApplication.GetCurrentApp() != null)
						IApplication.GetCurrentApp().Terminate();
				}
				return;
			}
			if (pause_)
				return;
			PreUpdate();
			FormBase top = GetTopForm();
			if (top == null)
				return;
			processing_ = top;
			try
			{
				top.Update();
			}
			finally
			{
				processing_ = null;
			}
			Updated();
		}

		private void CountFps()
		{
			long now = System.Environment.TickCount64;
			fpsFrames_++;
			if (now - fpsStart_ >= 1000)
			{
				fps_ = fpsStart_ == 0 ? 0 : (int)(fpsFrames_ * 1000L / (now - fpsStart_));
				fpsStart_ = now;
				fpsFrames_ = 0;
			}
		}

		/// <summary>Asks for every form to be redrawn: Draw already draws all forms each frame.</summary>
		public void DrawAllForms()
		{
		}

		/// <summary>Draws every form, bottom first.</summary>
		public void Draw(Graphics g)
		{
			lock (frame_)
				DrawLocked(g);
		}

		private void DrawLocked(Graphics g)
		{
			PreDraw();
			FormBase[] forms;
			lock (forms_)
				forms = forms_.ToArray();
			try
			{
				foreach (FormBase f in forms)
				{
					if (!f.usable_)
						continue;
					processing_ = f;
					f.Draw(g);
				}
			}
			finally
			{
				processing_ = null;
			}
			Drawn();
		}

		// Hooks around the frame for subclasses.
		protected virtual void PreUpdate()
		{
		}

		protected virtual void Updated()
		{
		}

		protected virtual void PreDraw()
		{
		}

		protected virtual void Drawn()
		{
		}

		/// <summary>Tells the user the application ends; true lets it terminate.</summary>
		protected virtual bool DoTerminationDialog()
		{
			Dialog d = new Dialog(Dialog.DIALOG_INFO, "終了");
			d.SetText("アプリを終了します");
			d.Show();
			return true;
		}
	}
}
