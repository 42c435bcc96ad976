using System;
using System.Collections.Generic;
using System.Drawing;

using XDesignerDom;

namespace XDesigner.Report
{
	/// <summary>
	/// One page of a built report. Sizes are in hundredths of an inch, the printer's unit, which
	/// the preview draws as pixels.
	/// </summary>
	public class ReportPage
	{
		#region Instance
		/// <summary>A4</summary>
		public const int PageWidth = 827;
		public const int PageHeight = 1169;
		public const int Margin = 60;
		public const int LineHeight = 40;
		public const int LinesPerPage = (PageHeight - 2 * Margin) / LineHeight;
		public List<XTextLine> Lines = new List<XTextLine>();
		#endregion

		/// <summary>
		/// Draws the page with its top left corner at (left, top). Lines that begin above
		/// blankTop, measured from the page's top, are left out.
		/// </summary>
		public void Draw(Graphics g, float left, float top, float blankTop)
		{
			using(Font font = new Font(FontFamily.GenericSansSerif, 12))
			using(Font linkFont = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Underline))
			{
				for(int i = 0 ; i < this.Lines.Count ; i++)
				{
					float y = Margin + i * LineHeight;
					if(y < blankTop)
						continue;
					if(this.Lines[i] is XLinkLine)
						g.DrawString(this.Lines[i].Text, linkFont, Brushes.Blue, left + Margin, top + y);
					else
						g.DrawString(this.Lines[i].Text, font, Brushes.Black, left + Margin, top + y);
				}
			}
		}

		/// <summary>
		/// The line at height y from the page's top, or null
		/// </summary>
		public XTextLine LineAt(float y)
		{
			int index = (int)Math.Floor((y - Margin) / LineHeight);
			if(index >= 0 && index < this.Lines.Count)
				return this.Lines[index];
			return null;
		}
	}
}
