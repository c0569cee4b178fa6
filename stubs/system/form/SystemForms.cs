// Stand-in for the kairo framework's system forms (namespace system.form): the connecting
// indicator, the language chooser overlay and the software keyboard. None is shown here.
using kairo.unity.surface;
using kairo.unity.ui;

namespace system.form
{
	public static class ConnectForm
	{
		/// <summary>Draws the "connecting" indicator (nothing is drawn in this stand-in).</summary>
		public static void DrawConnect(Graphics g)
		{
		}
	}

	public static class LanguageForm
	{
		/// <summary>False when the language overlay took the touch; it is never open here.</summary>
		public static bool OnTouchEvent(TouchEvent e)
		{
			return true;
		}
	}

	/// <summary>The software keyboard a SubForm holds: opens on a text and ends when the device
	/// keyboard answers (Input: the host's `text` command), with the typed text or, cancelled, the old one.</summary>
	public class KeyboardForm
	{
		private static KeyboardForm open_;
		private string text_;
		private bool end_;

		public KeyboardForm(int id, string text)
		{
			text_ = text;
			open_ = this;
			System.Console.WriteLine("Keyboard " + id + " opens on " + text);
		}

		/// <summary>The device keyboard's answer to the open keyboard: the typed text, or null to cancel.</summary>
		public static void Input(string text)
		{
			if (open_ == null)
				return;
			if (text != null)
				open_.text_ = text;
			open_.end_ = true;
			open_ = null;
		}

		public bool IsEnd()
		{
			return end_;
		}

		public string GetText()
		{
			return text_;
		}
	}
}
