using System;

namespace XDesignerDom
{
	/// <summary>
	/// A line of a report template that is printed once (&lt;Text&gt;). [name] in its text stands for
	/// a variable's value.
	/// </summary>
	public class XTextLine
	{
		public string Text = null;

		public XTextLine(string strText)
		{
			this.Text = strText;
		}

		/// <summary>
		/// A copy of this line, of the same kind, holding another text
		/// </summary>
		public XTextLine Copy(string strText)
		{
			XTextLine line = (XTextLine)this.MemberwiseClone();
			line.Text = strText;
			return line;
		}
	}

	/// <summary>
	/// A line printed once for each row of the data source (&lt;Row&gt;). [name] in its text stands for
	/// that column of the row, or else for a variable's value.
	/// </summary>
	public class XRowLine : XTextLine
	{
		public XRowLine(string strText) : base(strText)
		{
		}
	}

	/// <summary>
	/// A text line drawn as a link (&lt;Text Link="..."&gt;); a click on it in the preview raises
	/// LinkClick with Link as sender.
	/// </summary>
	public class XLinkLine : XTextLine
	{
		public string Link = null;

		public XLinkLine(string strText, string strLink) : base(strText)
		{
			this.Link = strLink;
		}
	}
}
