/*
 * Tests template loading and page building against the sample template and database. Load fails
 * the test unless the reader returns true, and Pages gives the document the connection from
 * Sample.Open for one BuildPages call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using XDesigner.Report;
using XDesignerDom;
using Xunit;

namespace ReportViewer.Tests
{
    public class DocumentTests
    {
        public static DesignReportDocument Load(String fileName)
        {
            DesignReportDocument doc = new DesignReportDocument();
            Assert.True(doc.CreateReader().Load(fileName));
            return doc;
        }

        public static List<ReportPage> Pages(DesignReportDocument doc)
        {
            doc.DBConnection = Sample.Open();
            try
            {
                return doc.BuildPages();
            }
            finally
            {
                // Runs in finally so the connection is closed even when BuildPages throws;
                // DBConnection stays set, and the next Pages call replaces it.
                doc.CloseDBConnection();
            }
        }

        [Fact]
        public void LoadReadsTemplatesAndRefusesOtherFiles()
        {
            DesignReportDocument doc = Load(Sample.Template);
            Assert.Equal("Weekly sales", doc.Title);
            Assert.Equal("2020", doc.ReportVaraibles["year"]);
            Assert.True(doc.NeedConnection);
            Assert.False(new DesignReportDocument().CreateReader().Load(Path.Combine(Sample.Root, "missing.xrp")));
            Assert.False(new DesignReportDocument().CreateReader().Load(Path.Combine(Sample.Root, "samples", "sales.sql")));
            Assert.False(new DesignReportDocument().CreateReader().Load(Sample.TempFile("other.xml", "<Other Title='x'/>")));
        }

        [Fact]
        public void PagesHoldTheYearsRowsSplitOverFullPages()
        {
            List<ReportPage> pages = Pages(Load(Sample.Template));
            Assert.Equal(3, pages.Count);
            // LinesPerPage is (1169 - 2 * 60) / 40 = 26 by integer division, the line count that a
            // full first page holds.
            Assert.Equal(ReportPage.LinesPerPage, pages[0].Lines.Count);
            Assert.Equal("Sales in 2020", pages[0].Lines[0].Text);
            Assert.Equal("Week 1  1037", pages[0].Lines[1].Text);
            Assert.Equal(52, pages.Sum(page => page.Lines.Count(line => line is XRowLine)));
            Assert.Equal("http://www.example.com/", ((XLinkLine)pages[2].Lines.Last()).Link);
        }

        [Fact]
        public void VariablesAreSqlParametersAndColumnsComeBeforeVariables()
        {
            DesignReportDocument doc = Load(Sample.TempFile("rules.xrp",
                "<Report><Variable Name='year' Value='2021'/><Variable Name='week' Value='none'/>"
                + "<DataSource>SELECT week FROM sales WHERE year = @year AND week &lt; 3</DataSource>"
                + "<Row>[week] [year] [other]</Row></Report>"));
            // A column wins over a variable: each row's week fills [week] over the variable week,
            // year has no column so its variable fills it, and [other] stays. Only @year becomes a
            // parameter.
            Assert.Equal(new[] { "1 2021 [other]", "2 2021 [other]" }, Pages(doc)[0].Lines.Select(line => line.Text));
            // The value is bound as one parameter, not pasted into the SQL, so it matches no year;
            // BuildPages still returns one empty first page.
            doc.ReportVaraibles["year"] = "2021 OR 1 = 1";
            Assert.Empty(Pages(doc)[0].Lines);
        }

        [Fact]
        public void DataSourceWithoutConnectionFails()
        {
            // The template has a DataSource, so ReadRows throws when no DBConnection is set.
            Assert.Throws<InvalidOperationException>(() => Load(Sample.Template).BuildPages());
        }
    }
}
