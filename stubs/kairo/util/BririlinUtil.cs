// Stand-in for the kairo framework's localisation helper (BririlinUtil in the sibling build).
namespace kairo.unity.util
{
	public static class BririlinUtil
	{
		/// <summary>True when the app runs in a language other than the texts' own Japanese.</summary>
		public static bool IsLocalized()
		{
			return !Language.Japanese();
		}
	}
}
