/*
 * Drives the viewer form in-process: each test builds the form under a chosen UI culture, loads
 * templates through LoadFile, and checks labels, title, status, page index or link handling,
 * reading private fields through Sample. Previewed is the shared setup for the page and link
 * tests: it loads the sample template, gives the document a connection from Sample.Open, renders
 * the preview and then closes the connection. The link test puts a script named xdg-open first on
 * PATH that records its arguments, so the test can see which links the form tries to open.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using PellaZo.ReportViewer;
using XDesigner.Report;
using Xunit;

namespace ReportViewer.Tests
{
    public class ViewerTests
    {
        public static frmReportViewer NewForm(String culture)
        {
            // The culture is set before the form is built, since the tests expect the labels to
            // follow it.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            frmReportViewer form = new frmReportViewer();
            form.Show();
            return form;
        }

        /// <summary>The form with the sample template loaded and previewed from the sample database.</summary>
        public static frmReportViewer Previewed()
        {
            frmReportViewer form = NewForm("en");
            form.LoadFile(Sample.Template, false);
            DesignReportDocument doc = Sample.Field<DesignReportDocument>(form, "myDocument");
            doc.DBConnection = Sample.Open();
            Sample.Field<XPrintPreviewControl>(form, "myPreviewControl").PrintPreviewDocument(doc);
            // The connection is closed once the preview is rendered; the page tests then navigate
            // with no open database.
            doc.CloseDBConnection();
            return form;
        }

        static String[] Texts(Form form)
        {
            // The order matches the button order in both expected label arrays.
            return Array.ConvertAll(new[] { "cmdLoad", "cmdPrintCurrent", "cmdVariable", "cmdPrint", "cmdBreakPrint",
                "cmdFirstPage", "cmdPrePage", "cmdNextPage", "cmdLastPage", "cmdRefresh" }, name => Sample.Field<Control>(form, name).Text);
        }

        [Fact]
        public void MainWindowShowsTenLabelledControlsInEitherLanguage()
        {
            using (frmReportViewer form = NewForm("zh-CN"))
            {
                Assert.Equal(new[] { "加载", "打印当前页", "变量", "打印", "断点续打", "首页", "上一页", "下一页", "末页", "刷新" }, Texts(form));
                Assert.Equal("XReport报表预览", form.Text);
                // All ten buttons sit on this one panel.
                Assert.Equal(10, Sample.Field<Panel>(form, "panel1").Controls.Count);
                Assert.Equal(DockStyle.Top, Sample.Field<Panel>(form, "panel1").Dock);
                Assert.Equal(DockStyle.Bottom, Sample.Field<StatusBar>(form, "statusBar1").Dock);
                Assert.Equal(DockStyle.Fill, Sample.Field<XPrintPreviewControl>(form, "myPreviewControl").Dock);
            }
            using (frmReportViewer form = NewForm("en"))
            {
                Assert.Equal(new[] { "Load", "Print current page", "Variables", "Print", "Break print", "First", "Previous", "Next", "Last page", "Refresh" }, Texts(form));
                Assert.Equal("XReport report preview", form.Text);
            }
        }

        [Fact]
        public void LoadFileSetsTheTitleOrLeavesNoDocument()
        {
            using (frmReportViewer form = NewForm("en"))
            {
                form.LoadFile(Sample.Template, false);
                Assert.Equal("XReport report preview-Weekly sales", form.Text);
                // The SQL script is not a template: loading it drops the title suffix and leaves
                // no document.
                form.LoadFile(Path.Combine(Sample.Root, "samples", "sales.sql"), false);
                Assert.Equal("XReport report preview", form.Text);
                Assert.Null(Sample.Field<DesignReportDocument>(form, "myDocument"));
            }
        }

        [Fact]
        public void RefreshPreviewsATemplateWithoutDataSource()
        {
            using (frmReportViewer form = NewForm("en"))
            {
                // This template names no data source, so Refresh must preview it without any
                // connection.
                form.LoadFile(Sample.TempFile("plain.xrp", "<Report Title='Plain'><Text>Only text</Text></Report>"), false);
                Sample.Field<Button>(form, "cmdRefresh").PerformClick();
                Assert.Equal("Succdess complete print preview", form.Status);
            }
        }

        [Fact]
        public void PageButtonsMoveThroughThePagesAndStopAtTheEnds()
        {
            using (frmReportViewer form = Previewed())
            {
                XPrintPreviewControl preview = Sample.Field<XPrintPreviewControl>(form, "myPreviewControl");
                // The sample previews as three pages, indices 0 to 2: Next goes 0 to 1, Last to 2,
                // Next at the end stays at 2, Previous to 1, First to 0, and Previous at the start
                // stays at 0.
                int[] expected = { 1, 2, 2, 1, 0, 0 };
                String[] buttons = { "cmdNextPage", "cmdLastPage", "cmdNextPage", "cmdPrePage", "cmdFirstPage", "cmdPrePage" };
                for (int i = 0; i < buttons.Length; i++)
                {
                    Sample.Field<Button>(form, buttons[i]).PerformClick();
                    Assert.Equal(expected[i], preview.PageIndex);
                }
            }
        }

        [Fact]
        public void LinkClickStartsTheDesktopOpenerForWebLinksOnly()
        {
            String bin = Path.Combine(Path.GetTempPath(), "opener");
            String opened = Path.Combine(bin, "opened");
            Directory.CreateDirectory(bin);
            File.Delete(opened);
            // The script appends each call's arguments as one line, so the file ends up with one
            // line per open request.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$@\" >> " + opened + "\n");
            Sample.Run("chmod", "+x " + Path.Combine(bin, "xdg-open"));
            String path = Environment.GetEnvironmentVariable("PATH");
            // Prepended so this script is found before any system xdg-open; the finally block
            // restores the old PATH.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                using (frmReportViewer form = Previewed())
                {
                    XPrintPreviewControl preview = Sample.Field<XPrintPreviewControl>(form, "myPreviewControl");
                    // The web link is on the last page of the sample.
                    preview.LastPage();
                    // The sheet starts 20 below the control's top; the link is the page's second line.
                    Sample.Click(preview, 100, 20 + ReportPage.Margin + ReportPage.LineHeight + 10);
                    // A template whose only line is a file link, clicked on that first line; the
                    // test expects this click to start nothing.
                    form.LoadFile(Sample.TempFile("file-link.xrp", "<Report><Text Link='file:///etc/passwd'>File</Text></Report>"), false);
                    preview.PrintPreviewDocument(Sample.Field<DesignReportDocument>(form, "myDocument"));
                    Sample.Click(preview, 100, 20 + ReportPage.Margin + 10);
                }
                // Waits up to about five seconds for the first call, then 500 ms more so that a
                // later second call would also be written before the file is read.
                for (int i = 0; i < 50 && !File.Exists(opened); i++)
                    Thread.Sleep(100);
                Thread.Sleep(500);
                // Exactly one line: only the web link reached the opener.
                Assert.Equal("http://www.example.com/\n", File.ReadAllText(opened));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }
    }
}
