/*
 * Finds the repository root by walking up from the test binaries, builds a fresh SQLite database
 * from the sample SQL script with the sqlite3 command, and gives the tests shared helpers: opening
 * the connection type that the program's assembly carries, writing temp files, running external
 * commands, reading back printed PDFs, and reaching private fields and the protected click handler
 * by reflection. Tests run one at a time, which matters because one test changes the process PATH
 * and several share temp paths and ~/PDF.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ReportViewer.Tests
{
    /// <summary>The sample template and database, and what the tests read back.</summary>
    static class Sample
    {
        /// <summary>
        /// Static initializers run in declaration order, so Root must come first: Template and
        /// MakeDatabase both read it.
        /// </summary>
        public static readonly String Root = FindRoot();
        public static readonly String Template = Path.Combine(Root, "samples", "sales.xrp");
        public static readonly String Database = MakeDatabase();
        public static readonly String ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Database;

        static String FindRoot()
        {
            String dir = AppDomain.CurrentDomain.BaseDirectory;
            // TrimEnd makes a trailing slash count, so "/r/tests/bin/" goes to "/r/tests/bin" and
            // then "/r/tests" rather than staying put; if no ancestor holds the sample,
            // GetDirectoryName ends at null and Path.Combine throws.
            while (!File.Exists(Path.Combine(dir, "samples", "sales.xrp")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        static String MakeDatabase()
        {
            String db = Path.Combine(Path.GetTempPath(), "report-viewer-tests.db");
            // Deleting first means the script always runs against an empty database; a missing
            // file is not an error here.
            File.Delete(db);
            // The SQL script is fed on standard input and the path is quoted so spaces survive.
            Run("sqlite3", "\"" + db + "\"", File.ReadAllText(Path.Combine(Root, "samples", "sales.sql")));
            return db;
        }

        public static IDbConnection Open()
        {
            // The connection that the program makes: on Mono, the stand-in in stubs/.
            Type type = typeof(PellaZo.ReportViewer.frmReportViewer).Assembly.GetType("System.Data.OleDb.OleDbConnection");
            // The type is created with its connection-string constructor, then opened before being
            // handed out.
            IDbConnection conn = (IDbConnection)Activator.CreateInstance(type, ConnectionString);
            conn.Open();
            return conn;
        }

        public static String TempFile(String name, String text)
        {
            String path = Path.Combine(Path.GetTempPath(), name);
            File.WriteAllText(path, text);
            return path;
        }

        public static String Run(String file, String args, String input = null)
        {
            ProcessStartInfo info = new ProcessStartInfo(file, args);
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            using (Process p = Process.Start(info))
            {
                if (input != null)
                    p.StandardInput.Write(input);
                // Standard input is closed even without input, so a child that reads stdin sees
                // end of input instead of waiting.
                p.StandardInput.Close();
                // Output is read to the end before WaitForExit, so a child filling the pipe cannot
                // block both sides; a non-zero exit fails the calling test.
                String output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
                return output;
            }
        }

        /// <summary>Runs print and returns the text of each page of the PDF it leaves in ~/PDF.</summary>
        public static String[] PrintedPages(Action print)
        {
            String dir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            Directory.CreateDirectory(dir);
            HashSet<String> before = new HashSet<String>(Directory.GetFiles(dir, "*.pdf"));
            print();
            // Up to 120 passes with a 500 ms sleep after each, plus the per-file checks, before
            // giving up.
            for (int i = 0; i < 120; i++, Thread.Sleep(500))
                foreach (String pdf in Directory.GetFiles(dir, "*.pdf"))
                {
                    if (before.Contains(pdf))
                        continue;
                    long size = new FileInfo(pdf).Length;
                    Thread.Sleep(500);
                    // A new PDF counts only once it is non-empty and its size is unchanged over
                    // 500 ms, so a file still being written is skipped until a later pass.
                    if (size == 0 || size != new FileInfo(pdf).Length)
                        continue;
                    String[] pages = Run("pdftotext", "-layout \"" + pdf + "\" -").Split('\f');
                    // Each page ends with a form feed, so the split leaves a trailing piece after
                    // the last page, which Take drops.
                    return pages.Take(pages.Length - 1).ToArray();
                }
            throw new TimeoutException("No PDF appeared in " + dir);
        }

        public static T Field<T>(Object owner, String name)
        {
            // Only fields declared on the runtime type are found; an unknown name makes GetField
            // return null, so GetValue throws.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        public static void Click(Object control, int x, int y)
        {
            // Calling the protected handler directly raises the control's MouseClick handling for
            // one left click at x, y without real input.
            typeof(System.Windows.Forms.Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new Object[] { new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, x, y, 0) });
        }
    }
}
