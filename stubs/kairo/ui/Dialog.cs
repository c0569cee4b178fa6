// Stand-in for the kairo framework's modal OS dialog: logs its text and answers from a queue the
// host or a test fills, else with the "no"/cancel (or OK) button.
using System.Collections.Generic;

namespace kairo.unity.ui
{
	public class Dialog
	{
		public const int DIALOG_INFO = 0;
		public const int DIALOG_YESNO = 3;
		public const int DIALOG_YESNOCANCEL = 4;

		public const int BUTTON_OK = 1;
		public const int BUTTON_CANCEL = 2;
		public const int BUTTON_NO = 8;

		private static readonly Queue<int> answers_ = new Queue<int>();

		private readonly int type_;
		private readonly string title_;
		private string text_ = string.Empty;
		private string[] buttons_;

		public Dialog(int type, string title)
		{
			type_ = type;
			title_ = title;
		}

		/// <summary>Queues the button the next dialog answers with.</summary>
		public static void AddAnswer(int button)
		{
			lock (answers_)
				answers_.Enqueue(button);
		}

		public void SetText(string text)
		{
			text_ = text;
		}

		public void SetButtons(string[] buttons)
		{
			buttons_ = buttons;
		}

		/// <summary>Shows the dialog and returns the pressed button (BUTTON_*).</summary>
		public int Show()
		{
			int answer;
			lock (answers_)
				answer = answers_.Count > 0 ? answers_.Dequeue() : (type_ == DIALOG_YESNO ? BUTTON_NO : type_ == DIALOG_YESNOCANCEL ? BUTTON_CANCEL : BUTTON_OK);
			System.Console.WriteLine("Dialog " + title_ + ": " + text_ + (buttons_ == null ? string.Empty : " [" + string.Join("/", buttons_) + "]") + " -> " + answer);
			return answer;
		}
	}
}
