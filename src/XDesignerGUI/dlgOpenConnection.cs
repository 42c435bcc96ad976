/*
 * Shows a fixed-size modal dialog with one text box and turns its trimmed text into an
 * OleDbConnection, leaving opening and closing it to the caller.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace XDesignerGUI
{
	/// <summary>
	/// Asks for an OLE DB connection string.
	/// </summary>
	public class dlgOpenConnection : System.Windows.Forms.Form
	{
		#region Instance
		private System.Windows.Forms.Label lblConnection;
		private System.Windows.Forms.TextBox txtConnection;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		#endregion

		#region Constructor
		public dlgOpenConnection()
		{
			InitializeComponent();
		}
		#endregion

		#region Component
		private void InitializeComponent()
		{
			this.lblConnection = new System.Windows.Forms.Label();
			this.txtConnection = new System.Windows.Forms.TextBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.lblConnection.Location = new System.Drawing.Point(8, 8);
			this.lblConnection.Size = new System.Drawing.Size(480, 18);
			this.lblConnection.Text = "OLE DB connection string:";
			this.txtConnection.Location = new System.Drawing.Point(8, 30);
			this.txtConnection.Size = new System.Drawing.Size(480, 20);
			this.cmdOK.Location = new System.Drawing.Point(332, 60);
			this.cmdOK.Text = "OK";
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdCancel.Location = new System.Drawing.Point(413, 60);
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(496, 94);
			this.Controls.Add(this.lblConnection);
			this.Controls.Add(this.txtConnection);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Database connection";
		}
		#endregion

		/// <summary>
		/// Asks for the connection string; returns the connection, not yet opened, or null on
		/// Cancel or an empty box.
		/// </summary>
		public static IDbConnection PromptConnection()
		{
			// The using block disposes the form, which ShowDialog only hides when it closes.
			using(dlgOpenConnection dlg = new dlgOpenConnection())
			{
				// Text made only of spaces counts as empty, so it returns null just as Cancel
				// does; Enter acts as OK through AcceptButton.
				if(dlg.ShowDialog() != DialogResult.OK || dlg.txtConnection.Text.Trim().Length == 0)
					return null;
				return new OleDbConnection(dlg.txtConnection.Text.Trim());
			}
		}
	}
}
