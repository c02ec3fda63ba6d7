// Stand-in for the maker's LDNSDL library: the branch flag, dual printing of report pages, and the error report.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DevExpress.XtraReports.UI;

namespace LDNSDL
{
    public static class Global
    {
        public static string IsBranch;
    }
}

namespace LDNSDL.Report.Helper
{
    /// <summary>
    /// Keeps the first page each account printed on; after print, puts a blank page after every account whose page
    /// count is odd, so that on two-sided paper each account starts on a new sheet.
    /// </summary>
    public class DualPrintingHelper
    {
        readonly Dictionary<string, int> firstPages = new Dictionary<string, int>();

        public void AddIDandPageIndex(string ID, int PageIndex)
        {
            if (!firstPages.ContainsKey(ID) || firstPages[ID] > PageIndex) firstPages[ID] = PageIndex;
        }

        public void ApplyDualPrinting(XtraReport report)
        {
            var starts = firstPages.Values.Distinct().OrderByDescending(p => p).ToList();
            int end = report.Pages.Count;
            foreach (var start in starts)
            {
                if ((end - start) % 2 == 1) report.Pages.Insert(end, report.PrintingSystem.CreatePage());
                end = start;
            }
        }
    }

    public static class ExceptionFormating
    {
        /// <summary>Appends the message to ExceptionLog.txt in the application's folder.</summary>
        public static void SendException(string message)
        {
            File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "ExceptionLog.txt", DateTime.Now.ToString("s") + " " + message + Environment.NewLine);
        }
    }
}
