/*
 * A Windows Forms window that loads a report template file, renders it into a print preview
 * control, and lets the user page through and print the result. The loaded template is held in
 * myDocument, and every command handler checks that field first, showing an alert instead of
 * acting while it is null. Refresh opens a database connection when the template needs one, runs
 * the preview, then closes the connection. All user-facing text comes from one of two parallel
 * string arrays picked by UI culture in the constructor and read by index.
 */
using System;
using System.Text;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using System.Resources;
using System.Data.SqlClient;

using XDesignerDom;
using XDesigner.Report;


namespace PellaZo.ReportViewer
{
	public class frmReportViewer : System.Windows.Forms.Form
	{
		/// <summary>
		/// Both arrays must keep the same order, because handlers read them by position: 0 is the
		/// file dialog filter, 1 the window title prefix, 2 and 3 the load result messages, 4 the
		/// not-loaded warning, 5 and 6 the preview result messages, and 7 the message box caption.
		/// </summary>
		string[] EnglishStrings = new string[]{"XRP file|*.xrp","XReport report preview","Succdess load report template ","Failure to load report template !","Not load report template yet !","Succdess complete print preview","Failure to print preview:","System alert"};
		string[] ChineseStrings = new string[]{"XRP文件|*.xrp","XReport报表预览","成功加载报表模板 ","加载报表模板文件失败!","尚未加载报表模板!","成功完成打印预览","打印预览错误:","系统提示"};
		string[] CurrentStrings = null;

		/// <summary>
		/// Passed unchanged to both print calls on the preview control.
		/// </summary>
		public bool		Prompt		= true;
		/// <summary>Get or set status text</summary>
		public string	Status			
		{
			get{return this.myStatuPanel.Text;}
			set{this.myStatuPanel.Text = value;}
		}
		#region Instance
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button cmdPrint;
		private System.Windows.Forms.CheckBox cmdBreakPrint;
		private System.Windows.Forms.Button cmdLastPage;
		private System.Windows.Forms.Button cmdNextPage;
		private System.Windows.Forms.Button cmdPrePage;
		private System.Windows.Forms.Button cmdFirstPage;
		private System.Windows.Forms.Button cmdRefresh;
		private System.Windows.Forms.Button cmdVariable;
		private XDesigner.Report.XPrintPreviewControl myPreviewControl;
		private System.Windows.Forms.Button cmdPrintCurrent;
		private System.Windows.Forms.Button cmdLoad;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.StatusBarPanel myStatuPanel;
		private System.Windows.Forms.StatusBarPanel statusBarPanel2;
		DesignReportDocument myDocument = null;
		#endregion

		#region Constructor
		public frmReportViewer()
		{
			//
			// Required for Windows Form Designer support
			//
			string name = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
			// "en" and any culture starting with "en-", such as "en-US", get the English strings;
			// every other culture gets the Chinese ones.
			if(name=="en" || name.StartsWith("en-"))
				this.CurrentStrings = EnglishStrings;
			else
				this.CurrentStrings = ChineseStrings;
			InitializeComponent();
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmReportViewer));
			this.panel1 = new System.Windows.Forms.Panel();
			this.cmdLoad = new System.Windows.Forms.Button();
			this.cmdPrintCurrent = new System.Windows.Forms.Button();
			this.cmdVariable = new System.Windows.Forms.Button();
			this.cmdPrint = new System.Windows.Forms.Button();
			this.cmdBreakPrint = new System.Windows.Forms.CheckBox();
			this.cmdLastPage = new System.Windows.Forms.Button();
			this.cmdNextPage = new System.Windows.Forms.Button();
			this.cmdPrePage = new System.Windows.Forms.Button();
			this.cmdFirstPage = new System.Windows.Forms.Button();
			this.cmdRefresh = new System.Windows.Forms.Button();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.myStatuPanel = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
			this.myPreviewControl = new XDesigner.Report.XPrintPreviewControl();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.myStatuPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
			this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
			this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
			this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
			this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
			this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.cmdLoad);
			this.panel1.Controls.Add(this.cmdPrintCurrent);
			this.panel1.Controls.Add(this.cmdVariable);
			this.panel1.Controls.Add(this.cmdPrint);
			this.panel1.Controls.Add(this.cmdBreakPrint);
			this.panel1.Controls.Add(this.cmdLastPage);
			this.panel1.Controls.Add(this.cmdNextPage);
			this.panel1.Controls.Add(this.cmdPrePage);
			this.panel1.Controls.Add(this.cmdFirstPage);
			this.panel1.Controls.Add(this.cmdRefresh);
			this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
			this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
			this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
			this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
			this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
			this.panel1.Name = "panel1";
			this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
			this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
			this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
			this.panel1.Text = resources.GetString("panel1.Text");
			this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
			// 
			// cmdLoad
			// 
			this.cmdLoad.AccessibleDescription = resources.GetString("cmdLoad.AccessibleDescription");
			this.cmdLoad.AccessibleName = resources.GetString("cmdLoad.AccessibleName");
			this.cmdLoad.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdLoad.Anchor")));
			this.cmdLoad.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdLoad.BackgroundImage")));
			this.cmdLoad.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdLoad.Dock")));
			this.cmdLoad.Enabled = ((bool)(resources.GetObject("cmdLoad.Enabled")));
			this.cmdLoad.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdLoad.FlatStyle")));
			this.cmdLoad.Font = ((System.Drawing.Font)(resources.GetObject("cmdLoad.Font")));
			this.cmdLoad.Image = ((System.Drawing.Image)(resources.GetObject("cmdLoad.Image")));
			this.cmdLoad.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdLoad.ImageAlign")));
			this.cmdLoad.ImageIndex = ((int)(resources.GetObject("cmdLoad.ImageIndex")));
			this.cmdLoad.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdLoad.ImeMode")));
			this.cmdLoad.Location = ((System.Drawing.Point)(resources.GetObject("cmdLoad.Location")));
			this.cmdLoad.Name = "cmdLoad";
			this.cmdLoad.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdLoad.RightToLeft")));
			this.cmdLoad.Size = ((System.Drawing.Size)(resources.GetObject("cmdLoad.Size")));
			this.cmdLoad.TabIndex = ((int)(resources.GetObject("cmdLoad.TabIndex")));
			this.cmdLoad.Text = resources.GetString("cmdLoad.Text");
			this.cmdLoad.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdLoad.TextAlign")));
			this.cmdLoad.Visible = ((bool)(resources.GetObject("cmdLoad.Visible")));
			this.cmdLoad.Click += new System.EventHandler(this.cmdLoad_Click);
			// 
			// cmdPrintCurrent
			// 
			this.cmdPrintCurrent.AccessibleDescription = resources.GetString("cmdPrintCurrent.AccessibleDescription");
			this.cmdPrintCurrent.AccessibleName = resources.GetString("cmdPrintCurrent.AccessibleName");
			this.cmdPrintCurrent.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdPrintCurrent.Anchor")));
			this.cmdPrintCurrent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdPrintCurrent.BackgroundImage")));
			this.cmdPrintCurrent.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdPrintCurrent.Dock")));
			this.cmdPrintCurrent.Enabled = ((bool)(resources.GetObject("cmdPrintCurrent.Enabled")));
			this.cmdPrintCurrent.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdPrintCurrent.FlatStyle")));
			this.cmdPrintCurrent.Font = ((System.Drawing.Font)(resources.GetObject("cmdPrintCurrent.Font")));
			this.cmdPrintCurrent.Image = ((System.Drawing.Image)(resources.GetObject("cmdPrintCurrent.Image")));
			this.cmdPrintCurrent.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdPrintCurrent.ImageAlign")));
			this.cmdPrintCurrent.ImageIndex = ((int)(resources.GetObject("cmdPrintCurrent.ImageIndex")));
			this.cmdPrintCurrent.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdPrintCurrent.ImeMode")));
			this.cmdPrintCurrent.Location = ((System.Drawing.Point)(resources.GetObject("cmdPrintCurrent.Location")));
			this.cmdPrintCurrent.Name = "cmdPrintCurrent";
			this.cmdPrintCurrent.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdPrintCurrent.RightToLeft")));
			this.cmdPrintCurrent.Size = ((System.Drawing.Size)(resources.GetObject("cmdPrintCurrent.Size")));
			this.cmdPrintCurrent.TabIndex = ((int)(resources.GetObject("cmdPrintCurrent.TabIndex")));
			this.cmdPrintCurrent.Text = resources.GetString("cmdPrintCurrent.Text");
			this.cmdPrintCurrent.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdPrintCurrent.TextAlign")));
			this.cmdPrintCurrent.Visible = ((bool)(resources.GetObject("cmdPrintCurrent.Visible")));
			this.cmdPrintCurrent.Click += new System.EventHandler(this.cmdPrintCurrent_Click);
			// 
			// cmdVariable
			// 
			this.cmdVariable.AccessibleDescription = resources.GetString("cmdVariable.AccessibleDescription");
			this.cmdVariable.AccessibleName = resources.GetString("cmdVariable.AccessibleName");
			this.cmdVariable.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdVariable.Anchor")));
			this.cmdVariable.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdVariable.BackgroundImage")));
			this.cmdVariable.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdVariable.Dock")));
			this.cmdVariable.Enabled = ((bool)(resources.GetObject("cmdVariable.Enabled")));
			this.cmdVariable.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdVariable.FlatStyle")));
			this.cmdVariable.Font = ((System.Drawing.Font)(resources.GetObject("cmdVariable.Font")));
			this.cmdVariable.Image = ((System.Drawing.Image)(resources.GetObject("cmdVariable.Image")));
			this.cmdVariable.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdVariable.ImageAlign")));
			this.cmdVariable.ImageIndex = ((int)(resources.GetObject("cmdVariable.ImageIndex")));
			this.cmdVariable.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdVariable.ImeMode")));
			this.cmdVariable.Location = ((System.Drawing.Point)(resources.GetObject("cmdVariable.Location")));
			this.cmdVariable.Name = "cmdVariable";
			this.cmdVariable.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdVariable.RightToLeft")));
			this.cmdVariable.Size = ((System.Drawing.Size)(resources.GetObject("cmdVariable.Size")));
			this.cmdVariable.TabIndex = ((int)(resources.GetObject("cmdVariable.TabIndex")));
			this.cmdVariable.Text = resources.GetString("cmdVariable.Text");
			this.cmdVariable.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdVariable.TextAlign")));
			this.cmdVariable.Visible = ((bool)(resources.GetObject("cmdVariable.Visible")));
			this.cmdVariable.Click += new System.EventHandler(this.cmdVariable_Click);
			// 
			// cmdPrint
			// 
			this.cmdPrint.AccessibleDescription = resources.GetString("cmdPrint.AccessibleDescription");
			this.cmdPrint.AccessibleName = resources.GetString("cmdPrint.AccessibleName");
			this.cmdPrint.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdPrint.Anchor")));
			this.cmdPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdPrint.BackgroundImage")));
			this.cmdPrint.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdPrint.Dock")));
			this.cmdPrint.Enabled = ((bool)(resources.GetObject("cmdPrint.Enabled")));
			this.cmdPrint.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdPrint.FlatStyle")));
			this.cmdPrint.Font = ((System.Drawing.Font)(resources.GetObject("cmdPrint.Font")));
			this.cmdPrint.Image = ((System.Drawing.Image)(resources.GetObject("cmdPrint.Image")));
			this.cmdPrint.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdPrint.ImageAlign")));
			this.cmdPrint.ImageIndex = ((int)(resources.GetObject("cmdPrint.ImageIndex")));
			this.cmdPrint.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdPrint.ImeMode")));
			this.cmdPrint.Location = ((System.Drawing.Point)(resources.GetObject("cmdPrint.Location")));
			this.cmdPrint.Name = "cmdPrint";
			this.cmdPrint.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdPrint.RightToLeft")));
			this.cmdPrint.Size = ((System.Drawing.Size)(resources.GetObject("cmdPrint.Size")));
			this.cmdPrint.TabIndex = ((int)(resources.GetObject("cmdPrint.TabIndex")));
			this.cmdPrint.Text = resources.GetString("cmdPrint.Text");
			this.cmdPrint.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdPrint.TextAlign")));
			this.cmdPrint.Visible = ((bool)(resources.GetObject("cmdPrint.Visible")));
			this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
			// 
			// cmdBreakPrint
			// 
			this.cmdBreakPrint.AccessibleDescription = resources.GetString("cmdBreakPrint.AccessibleDescription");
			this.cmdBreakPrint.AccessibleName = resources.GetString("cmdBreakPrint.AccessibleName");
			this.cmdBreakPrint.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdBreakPrint.Anchor")));
			this.cmdBreakPrint.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cmdBreakPrint.Appearance")));
			this.cmdBreakPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdBreakPrint.BackgroundImage")));
			this.cmdBreakPrint.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdBreakPrint.CheckAlign")));
			this.cmdBreakPrint.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdBreakPrint.Dock")));
			this.cmdBreakPrint.Enabled = ((bool)(resources.GetObject("cmdBreakPrint.Enabled")));
			this.cmdBreakPrint.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdBreakPrint.FlatStyle")));
			this.cmdBreakPrint.Font = ((System.Drawing.Font)(resources.GetObject("cmdBreakPrint.Font")));
			this.cmdBreakPrint.Image = ((System.Drawing.Image)(resources.GetObject("cmdBreakPrint.Image")));
			this.cmdBreakPrint.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdBreakPrint.ImageAlign")));
			this.cmdBreakPrint.ImageIndex = ((int)(resources.GetObject("cmdBreakPrint.ImageIndex")));
			this.cmdBreakPrint.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdBreakPrint.ImeMode")));
			this.cmdBreakPrint.Location = ((System.Drawing.Point)(resources.GetObject("cmdBreakPrint.Location")));
			this.cmdBreakPrint.Name = "cmdBreakPrint";
			this.cmdBreakPrint.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdBreakPrint.RightToLeft")));
			this.cmdBreakPrint.Size = ((System.Drawing.Size)(resources.GetObject("cmdBreakPrint.Size")));
			this.cmdBreakPrint.TabIndex = ((int)(resources.GetObject("cmdBreakPrint.TabIndex")));
			this.cmdBreakPrint.Text = resources.GetString("cmdBreakPrint.Text");
			this.cmdBreakPrint.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdBreakPrint.TextAlign")));
			this.cmdBreakPrint.Visible = ((bool)(resources.GetObject("cmdBreakPrint.Visible")));
			this.cmdBreakPrint.CheckedChanged += new System.EventHandler(this.cmdBreakPrint_CheckedChanged);
			// 
			// cmdLastPage
			// 
			this.cmdLastPage.AccessibleDescription = resources.GetString("cmdLastPage.AccessibleDescription");
			this.cmdLastPage.AccessibleName = resources.GetString("cmdLastPage.AccessibleName");
			this.cmdLastPage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdLastPage.Anchor")));
			this.cmdLastPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdLastPage.BackgroundImage")));
			this.cmdLastPage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdLastPage.Dock")));
			this.cmdLastPage.Enabled = ((bool)(resources.GetObject("cmdLastPage.Enabled")));
			this.cmdLastPage.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdLastPage.FlatStyle")));
			this.cmdLastPage.Font = ((System.Drawing.Font)(resources.GetObject("cmdLastPage.Font")));
			this.cmdLastPage.Image = ((System.Drawing.Image)(resources.GetObject("cmdLastPage.Image")));
			this.cmdLastPage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdLastPage.ImageAlign")));
			this.cmdLastPage.ImageIndex = ((int)(resources.GetObject("cmdLastPage.ImageIndex")));
			this.cmdLastPage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdLastPage.ImeMode")));
			this.cmdLastPage.Location = ((System.Drawing.Point)(resources.GetObject("cmdLastPage.Location")));
			this.cmdLastPage.Name = "cmdLastPage";
			this.cmdLastPage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdLastPage.RightToLeft")));
			this.cmdLastPage.Size = ((System.Drawing.Size)(resources.GetObject("cmdLastPage.Size")));
			this.cmdLastPage.TabIndex = ((int)(resources.GetObject("cmdLastPage.TabIndex")));
			this.cmdLastPage.Text = resources.GetString("cmdLastPage.Text");
			this.cmdLastPage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdLastPage.TextAlign")));
			this.cmdLastPage.Visible = ((bool)(resources.GetObject("cmdLastPage.Visible")));
			this.cmdLastPage.Click += new System.EventHandler(this.cmdLastPage_Click);
			// 
			// cmdNextPage
			// 
			this.cmdNextPage.AccessibleDescription = resources.GetString("cmdNextPage.AccessibleDescription");
			this.cmdNextPage.AccessibleName = resources.GetString("cmdNextPage.AccessibleName");
			this.cmdNextPage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdNextPage.Anchor")));
			this.cmdNextPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdNextPage.BackgroundImage")));
			this.cmdNextPage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdNextPage.Dock")));
			this.cmdNextPage.Enabled = ((bool)(resources.GetObject("cmdNextPage.Enabled")));
			this.cmdNextPage.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdNextPage.FlatStyle")));
			this.cmdNextPage.Font = ((System.Drawing.Font)(resources.GetObject("cmdNextPage.Font")));
			this.cmdNextPage.Image = ((System.Drawing.Image)(resources.GetObject("cmdNextPage.Image")));
			this.cmdNextPage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdNextPage.ImageAlign")));
			this.cmdNextPage.ImageIndex = ((int)(resources.GetObject("cmdNextPage.ImageIndex")));
			this.cmdNextPage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdNextPage.ImeMode")));
			this.cmdNextPage.Location = ((System.Drawing.Point)(resources.GetObject("cmdNextPage.Location")));
			this.cmdNextPage.Name = "cmdNextPage";
			this.cmdNextPage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdNextPage.RightToLeft")));
			this.cmdNextPage.Size = ((System.Drawing.Size)(resources.GetObject("cmdNextPage.Size")));
			this.cmdNextPage.TabIndex = ((int)(resources.GetObject("cmdNextPage.TabIndex")));
			this.cmdNextPage.Text = resources.GetString("cmdNextPage.Text");
			this.cmdNextPage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdNextPage.TextAlign")));
			this.cmdNextPage.Visible = ((bool)(resources.GetObject("cmdNextPage.Visible")));
			this.cmdNextPage.Click += new System.EventHandler(this.cmdNextPage_Click);
			// 
			// cmdPrePage
			// 
			this.cmdPrePage.AccessibleDescription = resources.GetString("cmdPrePage.AccessibleDescription");
			this.cmdPrePage.AccessibleName = resources.GetString("cmdPrePage.AccessibleName");
			this.cmdPrePage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdPrePage.Anchor")));
			this.cmdPrePage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdPrePage.BackgroundImage")));
			this.cmdPrePage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdPrePage.Dock")));
			this.cmdPrePage.Enabled = ((bool)(resources.GetObject("cmdPrePage.Enabled")));
			this.cmdPrePage.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdPrePage.FlatStyle")));
			this.cmdPrePage.Font = ((System.Drawing.Font)(resources.GetObject("cmdPrePage.Font")));
			this.cmdPrePage.Image = ((System.Drawing.Image)(resources.GetObject("cmdPrePage.Image")));
			this.cmdPrePage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdPrePage.ImageAlign")));
			this.cmdPrePage.ImageIndex = ((int)(resources.GetObject("cmdPrePage.ImageIndex")));
			this.cmdPrePage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdPrePage.ImeMode")));
			this.cmdPrePage.Location = ((System.Drawing.Point)(resources.GetObject("cmdPrePage.Location")));
			this.cmdPrePage.Name = "cmdPrePage";
			this.cmdPrePage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdPrePage.RightToLeft")));
			this.cmdPrePage.Size = ((System.Drawing.Size)(resources.GetObject("cmdPrePage.Size")));
			this.cmdPrePage.TabIndex = ((int)(resources.GetObject("cmdPrePage.TabIndex")));
			this.cmdPrePage.Text = resources.GetString("cmdPrePage.Text");
			this.cmdPrePage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdPrePage.TextAlign")));
			this.cmdPrePage.Visible = ((bool)(resources.GetObject("cmdPrePage.Visible")));
			this.cmdPrePage.Click += new System.EventHandler(this.cmdPrePage_Click);
			// 
			// cmdFirstPage
			// 
			this.cmdFirstPage.AccessibleDescription = resources.GetString("cmdFirstPage.AccessibleDescription");
			this.cmdFirstPage.AccessibleName = resources.GetString("cmdFirstPage.AccessibleName");
			this.cmdFirstPage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdFirstPage.Anchor")));
			this.cmdFirstPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdFirstPage.BackgroundImage")));
			this.cmdFirstPage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdFirstPage.Dock")));
			this.cmdFirstPage.Enabled = ((bool)(resources.GetObject("cmdFirstPage.Enabled")));
			this.cmdFirstPage.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdFirstPage.FlatStyle")));
			this.cmdFirstPage.Font = ((System.Drawing.Font)(resources.GetObject("cmdFirstPage.Font")));
			this.cmdFirstPage.Image = ((System.Drawing.Image)(resources.GetObject("cmdFirstPage.Image")));
			this.cmdFirstPage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdFirstPage.ImageAlign")));
			this.cmdFirstPage.ImageIndex = ((int)(resources.GetObject("cmdFirstPage.ImageIndex")));
			this.cmdFirstPage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdFirstPage.ImeMode")));
			this.cmdFirstPage.Location = ((System.Drawing.Point)(resources.GetObject("cmdFirstPage.Location")));
			this.cmdFirstPage.Name = "cmdFirstPage";
			this.cmdFirstPage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdFirstPage.RightToLeft")));
			this.cmdFirstPage.Size = ((System.Drawing.Size)(resources.GetObject("cmdFirstPage.Size")));
			this.cmdFirstPage.TabIndex = ((int)(resources.GetObject("cmdFirstPage.TabIndex")));
			this.cmdFirstPage.Text = resources.GetString("cmdFirstPage.Text");
			this.cmdFirstPage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdFirstPage.TextAlign")));
			this.cmdFirstPage.Visible = ((bool)(resources.GetObject("cmdFirstPage.Visible")));
			this.cmdFirstPage.Click += new System.EventHandler(this.cmdFirstPage_Click);
			// 
			// cmdRefresh
			// 
			this.cmdRefresh.AccessibleDescription = resources.GetString("cmdRefresh.AccessibleDescription");
			this.cmdRefresh.AccessibleName = resources.GetString("cmdRefresh.AccessibleName");
			this.cmdRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdRefresh.Anchor")));
			this.cmdRefresh.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdRefresh.BackgroundImage")));
			this.cmdRefresh.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdRefresh.Dock")));
			this.cmdRefresh.Enabled = ((bool)(resources.GetObject("cmdRefresh.Enabled")));
			this.cmdRefresh.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdRefresh.FlatStyle")));
			this.cmdRefresh.Font = ((System.Drawing.Font)(resources.GetObject("cmdRefresh.Font")));
			this.cmdRefresh.Image = ((System.Drawing.Image)(resources.GetObject("cmdRefresh.Image")));
			this.cmdRefresh.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdRefresh.ImageAlign")));
			this.cmdRefresh.ImageIndex = ((int)(resources.GetObject("cmdRefresh.ImageIndex")));
			this.cmdRefresh.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdRefresh.ImeMode")));
			this.cmdRefresh.Location = ((System.Drawing.Point)(resources.GetObject("cmdRefresh.Location")));
			this.cmdRefresh.Name = "cmdRefresh";
			this.cmdRefresh.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdRefresh.RightToLeft")));
			this.cmdRefresh.Size = ((System.Drawing.Size)(resources.GetObject("cmdRefresh.Size")));
			this.cmdRefresh.TabIndex = ((int)(resources.GetObject("cmdRefresh.TabIndex")));
			this.cmdRefresh.Text = resources.GetString("cmdRefresh.Text");
			this.cmdRefresh.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdRefresh.TextAlign")));
			this.cmdRefresh.Visible = ((bool)(resources.GetObject("cmdRefresh.Visible")));
			this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
			// 
			// statusBar1
			// 
			this.statusBar1.AccessibleDescription = resources.GetString("statusBar1.AccessibleDescription");
			this.statusBar1.AccessibleName = resources.GetString("statusBar1.AccessibleName");
			this.statusBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("statusBar1.Anchor")));
			this.statusBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("statusBar1.BackgroundImage")));
			this.statusBar1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("statusBar1.Dock")));
			this.statusBar1.Enabled = ((bool)(resources.GetObject("statusBar1.Enabled")));
			this.statusBar1.Font = ((System.Drawing.Font)(resources.GetObject("statusBar1.Font")));
			this.statusBar1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("statusBar1.ImeMode")));
			this.statusBar1.Location = ((System.Drawing.Point)(resources.GetObject("statusBar1.Location")));
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						   this.myStatuPanel,
																						   this.statusBarPanel2});
			this.statusBar1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("statusBar1.RightToLeft")));
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = ((System.Drawing.Size)(resources.GetObject("statusBar1.Size")));
			this.statusBar1.TabIndex = ((int)(resources.GetObject("statusBar1.TabIndex")));
			this.statusBar1.Text = resources.GetString("statusBar1.Text");
			this.statusBar1.Visible = ((bool)(resources.GetObject("statusBar1.Visible")));
			// 
			// myStatuPanel
			// 
			this.myStatuPanel.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("myStatuPanel.Alignment")));
			this.myStatuPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.myStatuPanel.Icon = ((System.Drawing.Icon)(resources.GetObject("myStatuPanel.Icon")));
			this.myStatuPanel.MinWidth = ((int)(resources.GetObject("myStatuPanel.MinWidth")));
			this.myStatuPanel.Text = resources.GetString("myStatuPanel.Text");
			this.myStatuPanel.ToolTipText = resources.GetString("myStatuPanel.ToolTipText");
			this.myStatuPanel.Width = ((int)(resources.GetObject("myStatuPanel.Width")));
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("statusBarPanel2.Alignment")));
			this.statusBarPanel2.Icon = ((System.Drawing.Icon)(resources.GetObject("statusBarPanel2.Icon")));
			this.statusBarPanel2.MinWidth = ((int)(resources.GetObject("statusBarPanel2.MinWidth")));
			this.statusBarPanel2.Text = resources.GetString("statusBarPanel2.Text");
			this.statusBarPanel2.ToolTipText = resources.GetString("statusBarPanel2.ToolTipText");
			this.statusBarPanel2.Width = ((int)(resources.GetObject("statusBarPanel2.Width")));
			// 
			// myPreviewControl
			// 
			this.myPreviewControl.AccessibleDescription = resources.GetString("myPreviewControl.AccessibleDescription");
			this.myPreviewControl.AccessibleName = resources.GetString("myPreviewControl.AccessibleName");
			this.myPreviewControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myPreviewControl.Anchor")));
			this.myPreviewControl.AutoScroll = ((bool)(resources.GetObject("myPreviewControl.AutoScroll")));
			this.myPreviewControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("myPreviewControl.AutoScrollMargin")));
			this.myPreviewControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("myPreviewControl.AutoScrollMinSize")));
			this.myPreviewControl.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.myPreviewControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myPreviewControl.BackgroundImage")));
			this.myPreviewControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.myPreviewControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("myPreviewControl.Dock")));
			this.myPreviewControl.Document = null;
			this.myPreviewControl.Enabled = ((bool)(resources.GetObject("myPreviewControl.Enabled")));
			this.myPreviewControl.EnableJumpPrint = false;
			this.myPreviewControl.Font = ((System.Drawing.Font)(resources.GetObject("myPreviewControl.Font")));
			this.myPreviewControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myPreviewControl.ImeMode")));
			this.myPreviewControl.Location = ((System.Drawing.Point)(resources.GetObject("myPreviewControl.Location")));
			this.myPreviewControl.Name = "myPreviewControl";
			this.myPreviewControl.PageIndex = 0;
			this.myPreviewControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("myPreviewControl.RightToLeft")));
			this.myPreviewControl.Size = ((System.Drawing.Size)(resources.GetObject("myPreviewControl.Size")));
			this.myPreviewControl.TabIndex = ((int)(resources.GetObject("myPreviewControl.TabIndex")));
			this.myPreviewControl.Visible = ((bool)(resources.GetObject("myPreviewControl.Visible")));
			this.myPreviewControl.LinkClick += new System.EventHandler(this.myPreviewControl_LinkClick);
			// 
			// frmReportViewer
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.myPreviewControl);
			this.Controls.Add(this.statusBar1);
			this.Controls.Add(this.panel1);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "frmReportViewer";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.myStatuPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


		#region Event handler

		private void cmdLoad_Click(object sender, System.EventArgs e)
		{
			using(OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.CheckFileExists = true;
				dlg.Filter = this.CurrentStrings[0];
				if(dlg.ShowDialog(this)!= DialogResult.OK) 
					return;
				LoadFile(dlg.FileName,true);
			}
		}

		/// <summary>
		/// Load the designer file template
		/// </summary>
		public void LoadFile(string strFileName,bool bolAlert)
		{
			// The previous document is discarded before the load is attempted, so a failed load
			// leaves no template at all and the other commands fall back to the not-loaded alert.
			myDocument = new DesignReportDocument();
			DesignDocumentReader loader = myDocument.CreateReader();
			if(loader.Load(strFileName))
			{
				// For a template titled Sales, the English caption becomes "XReport report
				// preview-Sales".
				this.Text = this.CurrentStrings[1] + "-" +  myDocument.Title;
				if(bolAlert)
					MessageBox.Show(this,this.CurrentStrings[2]  + myDocument.FileName,this.CurrentStrings[7]);
			}
			else
			{
				myDocument = null;
				this.Text = this.CurrentStrings[1];
				if(bolAlert)
					MessageBox.Show(this,this.CurrentStrings[3],this.CurrentStrings[7]);
			}
		}


		private void cmdVariable_Click(object sender, System.EventArgs e)
		{
			if(this.myDocument==null)
				Alert(this.CurrentStrings[4],true) ;
			else
			{
				using(XDesignerGUI.frmEditListItem frm = new XDesignerGUI.frmEditListItem())
				{
					// The dialog is given the document's own variable collection.
					frm.dic = this.myDocument.ReportVaraibles;
					frm.ShowDialog(this);
				}
			}
		}

		private void cmdRefresh_Click(object sender, System.EventArgs e)
		{
			if(myDocument==null)
				Alert(this.CurrentStrings[4],true);
			else
			{
				try
				{
					// Drops any connection left from an earlier run before checking whether the
					// template needs a new one.
					this.myDocument.CloseDBConnection();
					if(myDocument.NeedConnection)
					{
						myDocument.DBConnection = XDesignerGUI.dlgOpenConnection.PromptConnection();
						// A cancelled prompt returns here, before the wait cursor is set, so there
						// is nothing to restore.
						if(myDocument.DBConnection == null)
							return;
						myDocument.DBConnection.Open();
					}
					this.Cursor = Cursors.WaitCursor;
					this.Update();
					this.myPreviewControl.PrintPreviewDocument(this.myDocument);
					myDocument.CloseDBConnection();
					// Reapplies the checkbox state after every preview, so a toggle made earlier
					// takes effect here.
					myPreviewControl.EnableJumpPrint = cmdBreakPrint.Checked;
					this.Status = this.CurrentStrings[5];
				}
				catch(Exception ex)
				{
					this.Status = this.CurrentStrings[6]  + ex.Message ;
					Alert( this.CurrentStrings[6]  + ex.Message , true);
				}
				// Runs after both success and a caught exception, so a connection opened above is
				// closed and the cursor is reset even when the preview throws.
				myDocument.CloseDBConnection();
				this.Cursor = Cursors.Default;
			}
		}

		private void cmdFirstPage_Click(object sender, System.EventArgs e)
		{
			if(myDocument==null)
				Alert( this.CurrentStrings[4],true) ;
			else
				this.myPreviewControl.FirstPage();
		}

		private void cmdPrePage_Click(object sender, System.EventArgs e)
		{
			if(myDocument==null)
				Alert( this.CurrentStrings[4],true) ;
			else
				this.myPreviewControl.PrePage();
		}

		private void cmdNextPage_Click(object sender, System.EventArgs e)
		{
			if(myDocument==null)
				Alert( this.CurrentStrings[4],true) ;
			else
				this.myPreviewControl.NextPage();
		}

		private void cmdLastPage_Click(object sender, System.EventArgs e)
		{
			if(myDocument==null)
				Alert( this.CurrentStrings[4],true) ;
			else
				this.myPreviewControl.LastPage();
		}

		private void cmdPrintCurrent_Click(object sender, System.EventArgs e)
		{
			if(myDocument==null)
				Alert( this.CurrentStrings[4],true) ;
			else
				this.myPreviewControl.PrintCurrentPage(Prompt);
		}

		private void cmdPrint_Click(object sender, System.EventArgs e)
		{
			if(myDocument==null)
				Alert( this.CurrentStrings[4],true) ;
			else
				this.myPreviewControl.PrintDocument(Prompt);
		}

		/// <summary>
		/// Toggling before a template is loaded still changes the checkbox, which the next refresh
		/// then applies.
		/// </summary>
		private void cmdBreakPrint_CheckedChanged(object sender, System.EventArgs e)
		{
			if(myDocument==null)
				Alert( this.CurrentStrings[4],true) ;
			else
				this.myPreviewControl.EnableJumpPrint = cmdBreakPrint.Checked;
		}

		private void myPreviewControl_LinkClick(object sender, System.EventArgs e)
		{
			// The preview control passes the link text as the sender, not in the event arguments;
			// anything that is not a string is ignored.
			string link = sender as string;
			Uri uri;
			if(link == null || !Uri.TryCreate(link.Trim(), UriKind.Absolute, out uri))
				return;
			// Only absolute http, https and mailto links are opened; other schemes, such as file,
			// return without starting a process.
			if(uri.Scheme != Uri.UriSchemeHttp
				&& uri.Scheme != Uri.UriSchemeHttps
				&& uri.Scheme != Uri.UriSchemeMailto)
				return;
			// Mono's Process.Start doesn't hand a link to the desktop, so xdg-open is named there.
			if(Environment.OSVersion.Platform == PlatformID.Unix)
				System.Diagnostics.Process.Start("xdg-open", uri.AbsoluteUri);
			else
				System.Diagnostics.Process.Start(uri.AbsoluteUri);
		}

		#endregion

		#region Tools
		/// <summary>
		/// Every caller in this form passes true, so the warning icon is always shown.
		/// </summary>
		private void Alert(string txt, bool Exclamation)
		{
			if(Exclamation)
				MessageBox.Show(this,txt,this.CurrentStrings[7],MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			else
				MessageBox.Show(this,txt,this.CurrentStrings[7], MessageBoxButtons.OK, MessageBoxIcon.Information );
		}
		#endregion


	}
}
