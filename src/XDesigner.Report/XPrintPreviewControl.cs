using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

using XDesignerDom;

namespace XDesigner.Report
{
	/// <summary>
	/// Shows the pages of a report one at a time, as a sheet on the control's background, and
	/// prints them on the default printer.
	/// </summary>
	public class XPrintPreviewControl : System.Windows.Forms.UserControl
	{
		#region Instance
		/// <summary>The space between the control's edge and the sheet</summary>
		private const int SheetGap = 20;
		private DesignReportDocument myDocument = null;
		private List<ReportPage> myPages = new List<ReportPage>();
		private int intPageIndex = 0;
		private bool bolEnableJumpPrint = false;
		/// <summary>The page where break print resumes, or -1 when no mark is set</summary>
		private int intJumpPage = -1;
		/// <summary>The mark's height from the top of that page</summary>
		private float fltJumpTop = 0;
		/// <summary>The next and the last page of the running print job</summary>
		private int intPrintIndex = 0;
		private int intPrintLast = 0;
		/// <summary>Raised by a click on a link line, with the link as sender</summary>
		public event EventHandler LinkClick = null;
		#endregion

		#region Constructor
		public XPrintPreviewControl()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
		}
		#endregion

		#region Properties
		public DesignReportDocument Document
		{
			get{return this.myDocument;}
			set{this.myDocument = value;}
		}

		/// <summary>The page shown, 0 being the first</summary>
		public int PageIndex
		{
			get{return this.intPageIndex;}
			set
			{
				this.intPageIndex = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// While true, a click on the page marks where the next print resumes; false drops the mark.
		/// </summary>
		public bool EnableJumpPrint
		{
			get{return this.bolEnableJumpPrint;}
			set
			{
				this.bolEnableJumpPrint = value;
				if(value == false)
					this.intJumpPage = -1;
				this.Invalidate();
			}
		}
		#endregion

		#region Preview
		/// <summary>
		/// Builds the document's pages and shows the first
		/// </summary>
		public void PrintPreviewDocument(DesignReportDocument document)
		{
			this.myPages = document.BuildPages();
			this.myDocument = document;
			this.EnableJumpPrint = false;
			this.AutoScrollMinSize = new Size(ReportPage.PageWidth + 2 * SheetGap, ReportPage.PageHeight + 2 * SheetGap);
			this.PageIndex = 0;
		}

		public void FirstPage()
		{
			this.PageIndex = 0;
		}

		public void PrePage()
		{
			if(this.intPageIndex > 0)
				this.PageIndex = this.intPageIndex - 1;
		}

		public void NextPage()
		{
			if(this.intPageIndex < this.myPages.Count - 1)
				this.PageIndex = this.intPageIndex + 1;
		}

		public void LastPage()
		{
			if(this.myPages.Count > 0)
				this.PageIndex = this.myPages.Count - 1;
		}

		/// <summary>The page shown, or null when PageIndex names no page</summary>
		private ReportPage CurrentPage
		{
			get{return this.intPageIndex >= 0 && this.intPageIndex < this.myPages.Count ? this.myPages[this.intPageIndex] : null;}
		}

		/// <summary>The sheet's top left corner, following the scroll bars</summary>
		private Point SheetLocation
		{
			get{return new Point(this.AutoScrollPosition.X + SheetGap, this.AutoScrollPosition.Y + SheetGap);}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if(this.CurrentPage == null)
				return;
			Point sheet = this.SheetLocation;
			e.Graphics.FillRectangle(Brushes.White, sheet.X, sheet.Y, ReportPage.PageWidth, ReportPage.PageHeight);
			e.Graphics.DrawRectangle(Pens.Black, sheet.X, sheet.Y, ReportPage.PageWidth, ReportPage.PageHeight);
			this.CurrentPage.Draw(e.Graphics, sheet.X, sheet.Y, 0);
			if(this.intPageIndex == this.intJumpPage)
			{
				using(Pen pen = new Pen(Color.Red, 2))
				{
					pen.DashStyle = DashStyle.Dash;
					e.Graphics.DrawLine(pen, sheet.X, sheet.Y + this.fltJumpTop, sheet.X + ReportPage.PageWidth, sheet.Y + this.fltJumpTop);
				}
			}
		}

		/// <summary>
		/// Marks where break print resumes while EnableJumpPrint is true; otherwise a click on a
		/// link line raises LinkClick.
		/// </summary>
		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			if(this.CurrentPage == null)
				return;
			float y = e.Y - this.SheetLocation.Y;
			if(this.bolEnableJumpPrint)
			{
				if(y < 0 || y > ReportPage.PageHeight)
					return;
				this.intJumpPage = this.intPageIndex;
				this.fltJumpTop = y;
				this.Invalidate();
			}
			else
			{
				XLinkLine line = this.CurrentPage.LineAt(y) as XLinkLine;
				if(line != null && this.LinkClick != null)
					this.LinkClick(line.Link, EventArgs.Empty);
			}
		}
		#endregion

		#region Print
		public void PrintCurrentPage(bool prompt)
		{
			this.Print(this.intPageIndex, this.intPageIndex, prompt);
		}

		public void PrintDocument(bool prompt)
		{
			this.Print(0, this.myPages.Count - 1, prompt);
		}

		/// <summary>
		/// Prints the pages from first to last that exist; with a break print mark, the pages
		/// before it are skipped and what lies above it is left blank.
		/// </summary>
		private void Print(int first, int last, bool prompt)
		{
			if(first < this.intJumpPage)
				first = this.intJumpPage;
			if(last >= this.myPages.Count)
				last = this.myPages.Count - 1;
			if(first < 0 || first > last)
				return;
			using(System.Drawing.Printing.PrintDocument doc = new System.Drawing.Printing.PrintDocument())
			{
				doc.PrintPage += new PrintPageEventHandler(this.doc_PrintPage);
				if(prompt)
				{
					using(PrintDialog dlg = new PrintDialog())
					{
						dlg.Document = doc;
						if(dlg.ShowDialog(this.FindForm()) != DialogResult.OK)
							return;
					}
				}
				this.intPrintIndex = first;
				this.intPrintLast = last;
				doc.Print();
			}
		}

		private void doc_PrintPage(object sender, PrintPageEventArgs e)
		{
			int index = this.intPrintIndex++;
			// Mono's printer surface counts in points, not in hundredths of an inch, and keeps its
			// transform from page to page.
			if(Environment.OSVersion.Platform == PlatformID.Unix)
			{
				e.Graphics.ResetTransform();
				e.Graphics.ScaleTransform(0.72f, 0.72f);
			}
			this.myPages[index].Draw(e.Graphics, 0, 0, index == this.intJumpPage ? this.fltJumpTop : 0);
			e.HasMorePages = this.intPrintIndex <= this.intPrintLast;
		}
		#endregion
	}
}
