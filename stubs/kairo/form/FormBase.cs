// Stand-in for the kairo framework's form: one screen or dialog on the FormManagerBase stack.
using kairo.unity.surface;
using kairo.unity.ui;

namespace kairo.unity.form
{
	public class FormBase : TouchValueAccessor
	{
		private readonly int id_;
		internal bool usable_;
		internal FormBase parent_;
		private string[] softLabels_;

		public FormBase(int id)
		{
			id_ = id;
		}

		public int GetId()
		{
			return id_;
		}

		/// <summary>True while the form is on the form stack.</summary>
		public bool CheckUsable()
		{
			return usable_;
		}

		// Hooks the form manager calls: Init on push, Update on each frame while on top, Draw each
		// frame, Resume when it is on top again, Finish when it leaves the stack.
		public virtual bool Init()
		{
			return true;
		}

		public virtual bool Update()
		{
			return true;
		}

		public virtual void Draw(Graphics g)
		{
		}

		public virtual bool Resume()
		{
			return true;
		}

		public virtual bool Finish()
		{
			return true;
		}

		/// <summary>A plain form has no touch values; forms that expose some override these.</summary>
		public virtual int GetTouchValue(int type, int index)
		{
			return 0;
		}

		public virtual void SetTouchValue(int type, int value)
		{
		}

		/// <summary>Pushes a child form above this one.</summary>
		public bool Push(FormBase form)
		{
			return FormManagerBase.active_.Push(this, form);
		}

		/// <summary>Takes this form off the stack.</summary>
		public bool Pop()
		{
			return FormManagerBase.active_.Pop(this);
		}

		public void SetSoftLabel(string left, string right)
		{
			SetSoftLabel(left, right, null, null);
		}

		/// <summary>Keeps the form's soft key labels; they are shown while the form is on top.</summary>
		public void SetSoftLabel(string left, string right, string soft3, string soft4)
		{
			softLabels_ = new string[] {left, right, soft3, soft4};
			if (FormManagerBase.active_ != null && FormManagerBase.active_.GetTopForm() == this)
				ShowSoftLabel();
		}

		internal void ShowSoftLabel()
		{
			if (softLabels_ == null)
				return;
			Canvas canvas = Canvas.GetInstance();
			canvas.SetSoftLabel(softLabels_[0], softLabels_[1], softLabels_[2], softLabels_[3]);
			canvas.UpdateSoftLabel();
		}
	}
}
