// Stand-in for the kairo framework's TextLayout: a text box that types its text out a few
// characters a frame, wraps it to its width and draws it (drawing hands the visible lines to
// Graphics.DrawString). Markup: <br> breaks a line; other <...> tags (colour, position) are dropped.
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace kairo.unity.ui
{
	public class TextLayout
	{
		private static readonly Regex tag_ = new Regex("<(br|/?co[^>]*|/?po[^>]*)>");
		private readonly bool scroll_;
		private readonly bool multiline_;
		private float width_;
		private float height_;
		private int speed_ = 1000;
		private int color_;
		private int lineSpace_;
		private int anchor_;
		private readonly Font font_ = new Font();
		private string text_ = string.Empty;
		private string plain_ = string.Empty;
		private int shown1000_;

		public TextLayout() : this(false, false)
		{
		}

		public TextLayout(bool scroll, bool multiline)
		{
			scroll_ = scroll;
			multiline_ = multiline;
		}

		/// <summary>The text without markup; &lt;br&gt; becomes a line break.</summary>
		public static string PlainText(string s)
		{
			if (s == null)
				return null;
			return tag_.Replace(s, m => m.Value == "<br>" ? "\n" : "");
		}

		public void SetSize(float width, float height)
		{
			width_ = width;
			height_ = height;
		}

		/// <summary>Characters shown per frame, times 1000.</summary>
		public void SetSpeed(int speed)
		{
			speed_ = speed;
		}

		public void SetColor(int color)
		{
			color_ = color;
		}

		public void SetLineSpace(int space)
		{
			lineSpace_ = space;
		}

		public void SetFontSize(int size)
		{
			font_.SetSize(size);
		}

		public void SetAnchor(int anchor)
		{
			anchor_ = anchor;
		}

		/// <summary>Starts typing out a new text from its first character.</summary>
		public void SetText(string text)
		{
			text_ = text ?? string.Empty;
			plain_ = PlainText(text_);
			shown1000_ = 0;
		}

		public string GetText()
		{
			return text_;
		}

		/// <summary>One frame of typing.</summary>
		public void Frame()
		{
			if (!IsEnd())
				shown1000_ += speed_ > 0 ? speed_ : plain_.Length * 1000;
		}

		/// <summary>Shows the whole text at once.</summary>
		public void Flush()
		{
			shown1000_ = plain_.Length * 1000;
		}

		public bool IsEnd()
		{
			return shown1000_ >= plain_.Length * 1000;
		}

		/// <summary>The height of the whole text wrapped to the width.</summary>
		public int GetHeight()
		{
			int n = Lines(plain_).Count;
			return n == 0 ? 0 : n * (font_.GetHeight() + lineSpace_) - lineSpace_;
		}

		private List<string> Lines(string s)
		{
			List<string> lines = new List<string>();
			foreach (string para in s.Split('\n'))
			{
				StringBuilder line = new StringBuilder();
				int w = 0;
				foreach (char c in para)
				{
					int cw = font_.CharWidth(c);
					if (width_ > 0 && w + cw > width_ && line.Length > 0)
					{
						lines.Add(line.ToString());
						line.Clear();
						w = 0;
					}
					line.Append(c);
					w += cw;
				}
				lines.Add(line.ToString());
			}
			if (s.Length == 0)
				lines.Clear();
			return lines;
		}

		/// <summary>Draws the part typed out so far, one line at a time.</summary>
		public void Draw(Graphics g, float x, float y)
		{
			int shown = System.Math.Min(plain_.Length, shown1000_ / 1000);
			foreach (string line in Lines(plain_.Substring(0, shown)))
			{
				g.DrawString(line, x, y);
				y += font_.GetHeight() + lineSpace_;
			}
		}

		/// <summary>Draws a whole text wrapped into a w x h box at once, lineHeight apart.</summary>
		public static void Draw(Graphics g, string text, float x, float y, int w, int h, int color, int anchor, int lineHeight)
		{
			TextLayout t = new TextLayout();
			t.SetSize(w, h);
			t.SetLineSpace(System.Math.Max(0, lineHeight - t.font_.GetHeight()));
			t.SetColor(color);
			t.SetAnchor(anchor);
			t.SetText(text);
			t.Flush();
			t.Draw(g, x, y);
		}
	}
}
