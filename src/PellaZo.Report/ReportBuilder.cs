using System;
using System.Data;
using System.Collections.Generic;

using XDesigner.Report;

namespace PellaZo.Report
{
    /// <summary>
    /// Prints a report template without a window. The pages are built and printed by a preview
    /// control that is never shown.
    /// </summary>
    public class ReportBuilder
    {
        private DesignReportDocument myDocument = new DesignReportDocument();
        private XPrintPreviewControl myPreview = new XPrintPreviewControl();
        private Dictionary<String, String> myVariables = new Dictionary<String, String>();

        public IDbConnection DBConnection
        {
            get { return myDocument.DBConnection; }
            set { myDocument.DBConnection = value; }
        }

        /// <summary>
        /// Sets a variable; Load gives it this value over the template's own.
        /// </summary>
        public void SetVariable(String name, String value)
        {
            myVariables[name] = value;
        }

        public Boolean Load(String fileName)
        {
            Boolean loaded = myDocument.CreateReader().Load(fileName);
            foreach (KeyValuePair<String, String> item in myVariables)
                myDocument.ReportVaraibles[item.Key] = item.Value;
            return loaded;
        }

        /// <summary>
        /// Builds the pages, reading from DBConnection.
        /// </summary>
        public void Refresh()
        {
            myPreview.PrintPreviewDocument(myDocument);
        }

        /// <summary>
        /// Prints page pageIndex alone, 0 being the first.
        /// </summary>
        public void PrintSpecialPage(Boolean prompt, int pageIndex)
        {
            myPreview.PageIndex = pageIndex;
            myPreview.PrintCurrentPage(prompt);
        }

        public void PrintDocument(Boolean prompt)
        {
            myPreview.PrintDocument(prompt);
        }
    }
}
