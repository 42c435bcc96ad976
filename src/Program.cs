/*
 * Starts a report viewer from name=value arguments taken from the command line and, optionally,
 * from a command file. Main fills the shared static collection through AnalyseArgs and sets the UI
 * culture. It then either prints a report directly with ReportBuilder or opens frmReportViewer.
 * Any exception ends in a message box.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Threading;
using System.Globalization;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;

using PellaZo.Report;

namespace PellaZo.ReportViewer
{
    public class StartReportViewer
    {
        /// <summary>
        /// Holds every parsed argument; assigning an existing key replaces its value, so later
        /// sources override earlier ones.
        /// </summary>
        public static NameValueCollection myArgs = new NameValueCollection();

        [STAThread()]
		static void Main()
		{
            try
            {
                //为参数赋值
                AnalyseArgs(System.Environment.GetCommandLineArgs());
                //如果命令行文件存在，则从命令行文件中投递参数
                String cmdFilename = myArgs["commandfile"];
                // The command file is parsed after the command line, so its values win for keys
                // found in both.
                if (cmdFilename != null && File.Exists(cmdFilename))
                {
                    List<String> argsList = new List<String>();

                    // Reads the file with code page 936, one argument per line.
                    using (StreamReader myReader = new StreamReader(cmdFilename, Encoding.GetEncoding(936)))
                    {
                        String line = myReader.ReadLine();
                        while (line != null)
                        {
                            argsList.Add(line);
                            line = myReader.ReadLine();
                        }
                        myReader.Close();
                    }
                    AnalyseArgs(argsList);
                }
                //国际语言参数处理
                String lang = myArgs["language"];
                if (lang != null && lang.Length > 0)
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(lang);
                else
                {
                    // With no language argument, any English UI culture such as en-US is narrowed
                    // to the neutral "en".
                    lang = Thread.CurrentThread.CurrentUICulture.Name;
                    if (lang.StartsWith("en-"))
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
                }
                //工作模式
                Boolean prompt = myArgs["prompt"] != "0";
                // Only the literal "0" selects direct printing; a missing preview argument opens
                // the viewer window.
                if (myArgs["preview"] == "0")
                {//直接打印
                    IDbConnection myConn = null;
                    String dbConn = myArgs["connection"];
                    // Without a connection string, DBConnection is left null.
                    if (dbConn != null && dbConn.Length > 0)
                    {
                        myConn = new OleDbConnection(dbConn);
                        myConn.Open();
                    }

                    ReportBuilder myRunner = new ReportBuilder();
                    myRunner.DBConnection = myConn;
                    // An argument such as "var:Dept=Sales" sets report variable "Dept" to "Sales".
                    foreach (String argkey in myArgs.Keys)
                        if (argkey.StartsWith("var:"))
                            myRunner.SetVariable(argkey.Substring(4), myArgs[argkey]);
                    String filename = myArgs["filename"];
                    if (filename != null && File.Exists(filename))
                    {
                        myRunner.Load(filename);
                        myRunner.Refresh();
                    }

                    // The connection is closed only after the report has been loaded and
                    // refreshed.
                    if (myConn != null)
                        myConn.Close();
                    // Unless print is "1", direct mode ends without printing anything.
                    if (myArgs["print"] == "1")
                    {
                        String pageIndex = myArgs["pageindex"];
                        if (pageIndex != null && pageIndex.Length > 0)
                            myRunner.PrintSpecialPage(prompt, Convert.ToInt32(pageIndex));
                        else
                            myRunner.PrintDocument(prompt);
                    }
                }
                else
                {
                    frmReportViewer myForm = new frmReportViewer();
                    String filename = myArgs["filename"];
                    if (filename != null && File.Exists(filename))
                        myForm.LoadFile(filename, false);
                    myForm.Prompt = prompt;
                    Application.Run(myForm);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(null, "System Error:" + ex.Message, "System Error",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Splits each entry at its first '=' and trims both sides, so "a = b=c" stores key "a"
        /// with value "b=c". Entries with no '=' or starting with '=' are ignored. The program path
        /// from GetCommandLineArgs is therefore skipped unless it contains '='.
        /// </summary>
        private static void AnalyseArgs(IEnumerable args)
        {
            if (args == null) return;

            //为参数赋值
            foreach (String arg in args)
                if (arg != null && arg.Length > 0)
                {
                    int idx = arg.IndexOf('=');
                    if (idx > 0)
                    {
                        String key = arg.Substring(0, idx);
                        String value = arg.Substring(idx + 1);
                        myArgs[key.Trim()] = value.Trim();
                    }
                }
        }
    }
}
