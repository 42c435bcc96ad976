/*
 * Edits a loaded template's variable dictionary through the variable form, once with OK and once
 * with Cancel, then builds pages to see which year reached the text.
 */
using System;
using System.Windows.Forms;
using XDesigner.Report;
using XDesignerGUI;
using Xunit;

namespace ReportViewer.Tests
{
    public class DialogTests
    {
        static void Edit(DesignReportDocument doc, String year, String button)
        {
            using (frmEditListItem frm = new frmEditListItem())
            {
                frm.dic = doc.ReportVaraibles;
                // Show raises Load, which fills the grid from dic; before that Rows[0] does not
                // exist.
                frm.Show();
                Sample.Field<DataGridView>(frm, "dgvItems").Rows[0].Cells[1].Value = year;
                Sample.Field<Button>(frm, button).PerformClick();
            }
        }

        [Fact]
        public void EditedVariableReachesThePagesAndCancelDropsTheEdit()
        {
            DesignReportDocument doc = DocumentTests.Load(Sample.Template);
            Edit(doc, "2021", "cmdOK");
            // Only OK has a handler that writes back, so the 2020 edit is dropped and 2021 stays.
            Edit(doc, "2020", "cmdCancel");
            ReportPage page = Assert.Single(DocumentTests.Pages(doc));
            Assert.Equal("Sales in 2021", page.Lines[0].Text);
            Assert.Equal(12, page.Lines.Count);
        }
    }
}
