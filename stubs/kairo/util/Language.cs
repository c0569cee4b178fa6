// Stand-in for the kairo framework's Language: the app's language code and text translation. No
// translation table ships, so a text translates to itself with its `<n>` arguments filled.
using System;

namespace kairo.unity.util
{
	public static class Language
	{
		/// <summary>The language code, from the GAME_LANG setting (default ja-JP: the texts are Japanese).</summary>
		private static readonly string code_ = Environment.GetEnvironmentVariable("GAME_LANG") is string s && s.Length > 0 ? s : "ja-JP";

		public static string GetLanguageCode()
		{
			return code_;
		}

		public static bool Japanese()
		{
			return code_.StartsWith("ja");
		}

		public static bool English()
		{
			return code_.StartsWith("en");
		}

		public static string TranslateText(string text, bool fallbackToKey)
		{
			return text;
		}

		/// <summary>The translated text with `&lt;n&gt;` filled from the tab-separated args.</summary>
		public static string LT(string text, string args)
		{
			return StringUtil.Replace(TranslateText(text, true), args);
		}
	}
}
