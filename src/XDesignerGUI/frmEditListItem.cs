/*
 * Edits the values of the caller's dictionary dic in place through a grid whose Name column is
 * read-only and which allows no added or deleted rows, so only values of existing keys can change.
 * The Load handler fills the grid from dic, so dic must be set before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace XDesignerGUI
{
	/// <summary>
	/// Lists each name of dic with its value, editable. OK writes the edits back into dic;
	/// Cancel leaves dic as it was.
	/// </summary>
	public class frmEditListItem : System.Windows.Forms.Form
	{
		#region Instance
		/// <summary>The names and values to edit</summary>
		public Dictionary<string,string> dic = null;
		private System.Windows.Forms.DataGridView dgvItems;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		#endregion

		#region Constructor
		public frmEditListItem()
		{
			InitializeComponent();
		}
		#endregion

		#region Component
		private void InitializeComponent()
		{
			this.dgvItems = new System.Windows.Forms.DataGridView();
			this.panel1 = new System.Windows.Forms.Panel();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.dgvItems.AllowUserToAddRows = false;
			this.dgvItems.AllowUserToDeleteRows = false;
			this.dgvItems.Columns.Add("Name", "Name");
			this.dgvItems.Columns.Add("Value", "Value");
			this.dgvItems.Columns[0].ReadOnly = true;
			this.dgvItems.Columns[1].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.dgvItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cmdOK.Location = new System.Drawing.Point(196, 6);
			this.cmdOK.Text = "OK";
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			this.cmdCancel.Location = new System.Drawing.Point(280, 6);
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.panel1.Controls.Add(this.cmdOK);
			this.panel1.Controls.Add(this.cmdCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Height = 36;
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(360, 240);
			this.Controls.Add(this.dgvItems);
			this.Controls.Add(this.panel1);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Variables";
			this.Load += new System.EventHandler(this.frmEditListItem_Load);
		}
		#endregion

		#region Event handler
		private void frmEditListItem_Load(object sender, System.EventArgs e)
		{
			foreach(KeyValuePair<string,string> item in this.dic)
				this.dgvItems.Rows.Add(item.Key, item.Value);
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// Commits a cell that is still being edited; otherwise its new value is not yet in
			// Cells[1].Value.
			this.dgvItems.EndEdit();
			foreach(DataGridViewRow row in this.dgvItems.Rows)
				this.dic[(string)row.Cells[0].Value] = Convert.ToString(row.Cells[1].Value);
		}
		#endregion
	}
}
