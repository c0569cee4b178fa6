// Stand-in for the kairo framework's Balloon: a speech bubble with text. Drawing hands its text
// to Graphics.DrawString.
namespace kairo.unity.ui
{
	public class Balloon
	{
		public int TextColor;
		public int BackColor;
		private readonly string text_;

		public Balloon(string text, int backColor)
		{
			text_ = text;
			BackColor = backColor;
		}

		public void Draw(Graphics g, float x, float y)
		{
			g.DrawString(text_, x, y, Graphics.HCENTER);
		}
	}
}
