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

	/// <summary>The software keyboard form a SubForm may hold.</summary>
	public class KeyboardForm
	{
	}
}
