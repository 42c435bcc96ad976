using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;

using XDesignerDom;

namespace XDesigner.Report
{
	/// <summary>
	/// A report template: its title, its variables, its data source and its lines in file order.
	/// DesignDocumentReader reads it from a .xrp file.
	/// </summary>
	public class DesignReportDocument
	{
		#region Instance
		public string Title = null;
		public string FileName = null;
		/// <summary>Variable name to value</summary>
		public Dictionary<string,string> ReportVaraibles = new Dictionary<string,string>();
		/// <summary>The data source's SQL, or null when the template has none</summary>
		public string DataSource = null;
		public List<XTextLine> Lines = new List<XTextLine>();
		/// <summary>The connection the data source's SQL runs on</summary>
		public IDbConnection DBConnection = null;
		#endregion

		public bool NeedConnection
		{
			get{return this.DataSource != null;}
		}

		public DesignDocumentReader CreateReader()
		{
			return new DesignDocumentReader(this);
		}

		public void CloseDBConnection()
		{
			if(this.DBConnection != null && this.DBConnection.State != ConnectionState.Closed)
				this.DBConnection.Close();
		}

		#region Pages
		/// <summary>
		/// Builds the pages: each Text line once, each Row line once for each data row, [name]
		/// replaced, and a full page starting the next.
		/// </summary>
		public List<ReportPage> BuildPages()
		{
			List<Dictionary<string,object>> rows = this.NeedConnection ? this.ReadRows() : new List<Dictionary<string,object>>();
			ReportPage page = new ReportPage();
			List<ReportPage> pages = new List<ReportPage>();
			pages.Add(page);
			foreach(XTextLine line in this.Lines)
			{
				bool isRow = line is XRowLine;
				for(int i = 0 ; i < (isRow ? rows.Count : 1) ; i++)
				{
					if(page.Lines.Count == ReportPage.LinesPerPage)
					{
						page = new ReportPage();
						pages.Add(page);
					}
					page.Lines.Add(line.Copy(this.FillText(line.Text, isRow ? rows[i] : null)));
				}
			}
			return pages;
		}

		/// <summary>
		/// Runs the data source's SQL with each @name of a variable passed as a command parameter.
		/// </summary>
		private List<Dictionary<string,object>> ReadRows()
		{
			if(this.DBConnection == null)
				throw new InvalidOperationException("The data source needs a database connection.");
			List<Dictionary<string,object>> rows = new List<Dictionary<string,object>>();
			using(IDbCommand cmd = this.DBConnection.CreateCommand())
			{
				cmd.CommandText = this.DataSource;
				foreach(KeyValuePair<string,string> item in this.ReportVaraibles)
				{
					if(Regex.IsMatch(this.DataSource, "@" + Regex.Escape(item.Key) + @"(?!\w)"))
					{
						IDbDataParameter parameter = cmd.CreateParameter();
						parameter.ParameterName = "@" + item.Key;
						parameter.Value = item.Value;
						cmd.Parameters.Add(parameter);
					}
				}
				using(IDataReader reader = cmd.ExecuteReader())
				{
					while(reader.Read())
					{
						Dictionary<string,object> row = new Dictionary<string,object>(StringComparer.OrdinalIgnoreCase);
						for(int i = 0 ; i < reader.FieldCount ; i++)
							row[reader.GetName(i)] = reader.GetValue(i);
						rows.Add(row);
					}
				}
			}
			return rows;
		}

		/// <summary>
		/// Replaces each [name] by that column of the row, or else by the variable's value; any
		/// other [name] stays as it is.
		/// </summary>
		private string FillText(string strText, Dictionary<string,object> row)
		{
			return Regex.Replace(strText, @"\[([^\[\]]+)\]", delegate(Match match)
			{
				string name = match.Groups[1].Value;
				string value = null;
				if(row != null && row.ContainsKey(name))
					return Convert.ToString(row[name]);
				if(this.ReportVaraibles.TryGetValue(name, out value))
					return value;
				return match.Value;
			});
		}
		#endregion
	}
}
