/*
 * Prints the sample report through frmReportViewer buttons and through ReportViewer.exe run under
 * mono, and checks the text of each printed page. Both paths turn prompting off first, and
 * DirectPrint passes preview=0 print=1 prompt=0 ahead of the test's own arguments.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using PellaZo.ReportViewer;
using XDesigner.Report;
using Xunit;

namespace ReportViewer.Tests
{
    /// <summary>Prints through the printer stand-in (stubs/printer) and reads the PDF back.</summary>
    public class PrintTests
    {
        static readonly String Exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReportViewer.exe");

        static String[] Print(frmReportViewer form, String button)
        {
            form.Prompt = false;
            return Sample.PrintedPages(() => Sample.Field<Button>(form, button).PerformClick());
        }

        static String[] DirectPrint(String args)
        {
            return Sample.PrintedPages(() => Sample.Run("mono", "\"" + Exe + "\" preview=0 print=1 prompt=0 " + args));
        }

        static void Has(String text, String line, Boolean present = true)
        {
            // Matches line at the start of a text line, after optional spaces and before
            // whitespace, so "Week 2" does not match "Week 26".
            Assert.True(present == Regex.IsMatch(text, "^\\s*" + line + "\\s", RegexOptions.Multiline), line + " in:\n" + text);
        }

        [Fact]
        public void PrintWritesEveryPageAndPrintCurrentPageTheShownOne()
        {
            using (frmReportViewer form = ViewerTests.Previewed())
            {
                String[] pages = Print(form, "cmdPrint");
                Assert.Equal(3, pages.Length);
                Has(pages[2], "Sales home page");
                Sample.Field<Button>(form, "cmdNextPage").PerformClick();
                // After cmdNextPage the shown page is index 1, which begins with Week 26.
                pages = Print(form, "cmdPrintCurrent");
                Has(Assert.Single(pages), "Week 26");
            }
        }

        [Fact]
        public void BreakPrintResumesAtTheMarkAndUncheckedPrintsWholePages()
        {
            using (frmReportViewer form = ViewerTests.Previewed())
            {
                XPrintPreviewControl preview = Sample.Field<XPrintPreviewControl>(form, "myPreviewControl");
                Sample.Field<CheckBox>(form, "cmdBreakPrint").Checked = true;
                preview.NextPage();
                // Halfway down page 2: the sheet starts 20 below the control's top.
                Sample.Click(preview, 100, 20 + ReportPage.PageHeight / 2);
                String[] pages = Print(form, "cmdPrint");
                Assert.Equal(2, pages.Length);
                Has(pages[0], "Week 39", false);
                Has(pages[0], "Week 40");
                Sample.Field<CheckBox>(form, "cmdBreakPrint").Checked = false;
                Assert.Equal(3, Print(form, "cmdPrint").Length);
            }
        }

        [Fact]
        public void DirectPrintPrintsEveryPageOrOneWithCommandLineVariables()
        {
            String source = "filename=\"" + Sample.Template + "\" \"connection=" + Sample.ConnectionString + "\" ";
            String page = Assert.Single(DirectPrint(source + "var:year=2021"));
            Has(page, "Sales in 2021");
            Has(page, "Week 10");
            // pageindex counts from 0, so 1 prints the page that begins at Week 26.
            page = Assert.Single(DirectPrint(source + "pageindex=1"));
            Has(page, "Week 26");
            Has(page, "Week 25", false);
        }

        [Fact]
        public void CommandFileInCodePage936ReplacesTheCommandLine()
        {
            String dir = Path.Combine(Path.GetTempPath(), "报表");
            Directory.CreateDirectory(dir);
            String template = Path.Combine(dir, "销售.xrp");
            File.Copy(Sample.Template, template, true);
            String commandFile = Path.Combine(Path.GetTempPath(), "command.txt");
            File.WriteAllText(commandFile, "filename=" + template + "\nconnection=" + Sample.ConnectionString + "\nvar:year=2021\n", Encoding.GetEncoding(936));
            // The file's year 2021 wins over the var:year=2020 given beside commandfile, and the
            // template is found through a non-ASCII path read in code page 936.
            Has(Assert.Single(DirectPrint("var:year=2020 commandfile=" + commandFile)), "Sales in 2021");
        }
    }
}
