/*
 * Shows an exception's text as white lines on black: Init splits e_.ToString() into lines, Update
 * moves top_ within 0..lines_.Length-1 on repeating up and down keys and calls RemoveAllForms on a
 * decide press, and Draw prints from top_ down until the screen height.
 */
using kairo.unity.ui;

namespace form
{
	//--------------------------------------------------------------------------------
	/// <summary>
	/// エラー画面. BootForm が起動に失敗した時の例外を表示する.
	/// 上下キーでスクロール, 決定キーでアプリを終了する.
	/// </summary>
	//
	public class SpForm : MyFormBase
	{
		/// <summary>MiniGameForm の次の空き番号.</summary>
		public const int FORMID_SP = MiniGameForm.FORMID_MINIGAME + 1;

		private const int LINE_H = 14;

		private System.Exception e_;
		private string[] lines_;
		private int top_;

		public SpForm(System.Exception e)
			: base(FORMID_SP)
		{
			e_ = e;
		}

		public override string ToString()
		{
			return "SpForm:" + (e_ != null ? e_.GetType().Name : "null");
		}

		public override bool Init()
		{
			base.Init();
			string text = e_ != null ? e_.ToString() : "no exception";
			// Carriage returns are stripped so only '\n' splits lines; Split always returns at
			// least one element, so the upper scroll limit is never negative.
			lines_ = text.Replace("\r", string.Empty).Split('\n');
			top_ = 0;
			return true;
		}

		public override bool Update()
		{
			base.Update();
			if (canvas_.CheckKeyRepeat(1 << 17))
			{
				top_ = main.AppData.ClampMin(top_ - 1, 0);
			}
			if (canvas_.CheckKeyRepeat(1 << 19))
			{
				top_ = main.AppData.ClampMax(top_ + 1, lines_.Length - 1);
			}
			if (canvas_.CheckKeyPulse(1 << 20))
			{
				return formMan_.RemoveAllForms();
			}
			return true;
		}

		public override void Draw(Graphics g)
		{
			base.Draw(g);
			g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
			g.FillRect(0f, 0f, (float)view_.GetGameWidth(), (float)view_.GetGameHeight());
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
			int y = 2;
			for (int i = top_; i < lines_.Length && y < view_.GetGameHeight(); i++)
			{
				g.DrawString(lines_[i], 2f, (float)y);
				y += LINE_H;
			}
		}
	}
}
