// Stand-in for the kairo framework's TextFormat: a text style parsed from a short spec string
// such as "10,,+2" (size, colour, letter spacing); drawing ignores it.
namespace kairo.unity.ui
{
	public class TextFormat
	{
		private readonly string spec_;

		private TextFormat(string spec)
		{
			spec_ = spec;
		}

		public static TextFormat Create(string spec)
		{
			return new TextFormat(spec);
		}

		public override string ToString()
		{
			return spec_;
		}
	}
}
