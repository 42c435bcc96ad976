using System;
using System.IO;
using System.Xml;

using XDesignerDom;

namespace XDesigner.Report
{
	/// <summary>
	/// Reads a .xrp template, UTF-8 XML:
	/// &lt;Report Title="..."&gt; holding &lt;Variable Name="..." Value="..."/&gt;, at most one
	/// &lt;DataSource&gt;SQL&lt;/DataSource&gt;, and the lines &lt;Text&gt;, &lt;Text Link="..."&gt; and &lt;Row&gt;.
	/// </summary>
	public class DesignDocumentReader
	{
		private DesignReportDocument myDocument = null;

		public DesignDocumentReader(DesignReportDocument document)
		{
			this.myDocument = document;
		}

		/// <summary>
		/// Reads the template into the document; false when the file is missing, isn't XML or
		/// isn't a template.
		/// </summary>
		public bool Load(string strFileName)
		{
			XmlDocument xml = new XmlDocument();
			try
			{
				xml.Load(strFileName);
			}
			catch(IOException)
			{
				return false;
			}
			catch(XmlException)
			{
				return false;
			}
			if(xml.DocumentElement.Name != "Report")
				return false;
			this.myDocument.Title = xml.DocumentElement.GetAttribute("Title");
			this.myDocument.FileName = strFileName;
			foreach(XmlNode node in xml.DocumentElement.ChildNodes)
			{
				XmlElement element = node as XmlElement;
				if(element == null)
					continue;
				if(element.Name == "Variable")
					this.myDocument.ReportVaraibles[element.GetAttribute("Name")] = element.GetAttribute("Value");
				else if(element.Name == "DataSource")
					this.myDocument.DataSource = element.InnerText;
				else if(element.Name == "Row")
					this.myDocument.Lines.Add(new XRowLine(element.InnerText));
				else if(element.Name == "Text" && element.HasAttribute("Link"))
					this.myDocument.Lines.Add(new XLinkLine(element.InnerText, element.GetAttribute("Link")));
				else if(element.Name == "Text")
					this.myDocument.Lines.Add(new XTextLine(element.InnerText));
			}
			return true;
		}
	}
}
