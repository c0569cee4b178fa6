// Stand-in for the kairo framework's LocalizeTF: layout widths scaled for the localized text.
// Text here keeps one width per language, so the scale is 1.
namespace kairo.unity.ui
{
	public static class LocalizeTF
	{
		public static int X(int x)
		{
			return x;
		}
	}
}
