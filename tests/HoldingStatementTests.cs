/*
 * Drives the holding statement report the way its callers do and checks what it produces. Client
 * builds rows, Report wraps them in a RptNSDLHolding with the parameters the report reads, and
 * CreateDocument runs the build. Build then exports the result and reads each page's text back
 * through Pdf.Text. The Email and TextFile tests skip the export and read the files the report
 * writes into the FilePath folder, including a list file named from FileName plus .txt. Two tests
 * read ExceptionLog.txt in the base directory, keeping only text added after its prior length, to
 * show that failures are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Model;
using Model.MainReports;
using WhatsAppMessApi;
using Xunit;

/// <summary>RptNSDLHolding driven as its callers drive it: rows, parameterObject and report parameters, then CreateDocument.</summary>
public class HoldingStatementTests
{
    /// <summary>
    /// Serves as both HoldingDate and ClosingDate, so the printed rate note shows this date in
    /// dd/MM/yyyy form.
    /// </summary>
    static readonly DateTime Closing = new DateTime(2024, 6, 28);

    /// <summary>
    /// Makes one client's rows, one per holding, all sharing INDEX, BOID and account details;
    /// holding n gets ISIN INE00n. Every holding has quantity 10, rate 12.5 and value 125, so k
    /// holdings total 125·k: 2 give a Grand Total of 250.00 and 30 give 3,750.00. The PAN is "PAN"
    /// plus the BOID's last three characters, so IN30000010000001 gives PAN001, which the password
    /// test expects. A ledger balance of 0 produces no payable line.
    /// </summary>
    static List<modHoldingXReport> Client(int index, string boid, string name, string branch = "EAST", string pin = "560001",
        string code = "C1", string family = "F1", int holdings = 1)
    {
        return Enumerable.Range(1, holdings).Select(n => new modHoldingXReport
        {
            INDEX = index, CCLIENTBOID = boid, CCLIENTNAME = name, CBRANCHNAME = branch, CCLIENTPINCODE = pin, CLDCLIENTCODE = code,
            CFAMILYNAME = family, CADDRESS1 = "12 HILL ROAD", CITPANNUMBER = "PAN" + boid.Substring(boid.Length - 3),
            CHOLDINGDESCRIPTION = "BENEFICIARY", CISINCODE = "INE" + n.ToString("000"), CISINNAME = "SECURITY " + n,
            NQUANTITY = 10, NRATE = 12.5m, NVALUE = 125m, NLEDGERBALANCE = 0,
        }).ToList();
    }

    /// <summary>
    /// FilePath stays null unless a folder is given, and FileName "Holdings" names both the
    /// combined PDF and the list file.
    /// </summary>
    static RptNSDLHolding Report(HoldingReportParam param, IEnumerable<modHoldingXReport> rows, string folder = null)
    {
        var report = new RptNSDLHolding { DataSource = rows.ToList() };
        report.Parameters["parameterObject"].Value = param;
        report.Parameters["CompanyName"].Value = "EXAMPLE DP LTD";
        report.Parameters["CompanyAddress1"].Value = "1 MARKET ROAD";
        report.Parameters["DPID"].Value = "IN301234";
        report.Parameters["HoldingDate"].Value = Closing;
        report.Parameters["ClosingDate"].Value = Closing;
        report.Parameters["FilePath"].Value = folder;
        report.Parameters["FileName"].Value = "Holdings";
        return report;
    }

    /// <summary>Builds the report as a caller does and returns the text of each page.</summary>
    static string[] Build(RptNSDLHolding report)
    {
        // The build comes first, as with callers, and the export then writes the built pages to a
        // fresh temp folder.
        report.CreateDocument();
        var path = Path.Combine(Pdf.NewFolder(), "report.pdf");
        report.ExportToPdf(path);
        // pdftotext ends every page with a form feed, so a two-page PDF splits into three pieces,
        // and the empty last piece is dropped.
        var pages = Pdf.Text(path).Split('\f');
        return pages.Take(pages.Length - 1).ToArray();
    }

    [Fact]
    public void PdfAndWordBuildsGiveEachClientItsHeaderDetailsHoldingsAndTotals()
    {
        // The same rows are expected to give the same pages whether the report type is PDF or
        // Word.
        foreach (var type in new[] { ReportType.PDF, ReportType.Word })
        {
            var rows = Client(1, "IN30000010000001", "ASHA RAO", holdings: 2).Concat(Client(2, "IN30000010000002", "RAVI KUMAR"));
            var pages = Build(Report(new HoldingReportParam { ReportType = type }, rows));

            // Each INDEX starts its own page, so two clients give two pages.
            Assert.Equal(2, pages.Length);
            Assert.All(pages, page => Assert.Contains("EXAMPLE DP LTD", page));
            Assert.Contains("ASHA RAO", pages[0]);
            Assert.Contains("IN30000010000001", pages[0]);
            // After Pdf.Text collapses spacing, a holding line reads ISIN, name, quantity, rate
            // and value, with the last two to two decimals.
            Assert.Contains("INE002 SECURITY 2 10 12.50 125.00", pages[0]);
            Assert.Contains("Grand Total : 250.00", pages[0]);
            Assert.Contains("RAVI KUMAR", pages[1]);
            Assert.Contains("Grand Total : 125.00", pages[1]);
            Assert.DoesNotContain("Second Nominee", pages[0]);
            Assert.DoesNotContain("Third Nominee", pages[0]);
        }

        // Nominee rows follow each client: second only, none, then second and third.
        var second = Client(1, "IN30000010000001", "ASHA RAO");
        second[0].C2ndNOMINEENAME = "MEERA RAO";
        var both = Client(3, "IN30000010000003", "USHA DEVI");
        both[0].C2ndNOMINEENAME = "ANIL DEVI";
        both[0].C3rdNOMINEENAME = "RITA DEVI";
        // Three clients give three pages, and a nominee line appears only when that nominee's name
        // is set.
        var nominees = Build(Report(new HoldingReportParam { ReportType = ReportType.PDF }, second.Concat(Client(2, "IN30000010000002", "RAVI KUMAR")).Concat(both)));
        Assert.Contains("Second Nominee : MEERA RAO", nominees[0]);
        Assert.DoesNotContain("Third Nominee", nominees[0]);
        Assert.DoesNotContain("Second Nominee", nominees[1]);
        Assert.Contains("Second Nominee : ANIL DEVI", nominees[2]);
        Assert.Contains("Third Nominee : RITA DEVI", nominees[2]);
    }

    [Fact]
    public void SortOrderOrdersAndGroupsClientsByItsFields()
    {
        // The three clients are set up so each sort key yields a distinct order. By BOID the order
        // is a, b, c; by name it is b, c, a; by pin it is c, b, a; by client code it is c, a, b.
        // With branch first, the EAST clients b and c come before WEST.
        var a = Client(1, "IN30000010000100", "CHARLIE", "WEST", "560003", "C2", "F1");
        var b = Client(2, "IN30000010000200", "ALPHA", "EAST", "560002", "C3", "F2");
        var c = Client(3, "IN30000010000300", "BRAVO", "EAST", "560001", "C1", "F1");
        var expected = new Dictionary<int, string>
        {
            { 0, "ABC" }, { 1, "BCA" }, { 2, "CBA" }, { 3, "CAB" },     // BOID, name, pin, client code
            { 4, "BCA" }, { 5, "BCA" }, { 6, "CBA" }, { 7, "CBA" },     // branch, then name, pin, client code
            { 8, "CBA" }, { 9, "CBA" }, { 10, "CBA" },                  // branch and family, then pin, client code
            { 11, "ABC" },                                             // out of range: the designer's BOID grouping
        };
        foreach (var sort in expected)
        {
            var text = string.Join("\f", Build(Report(new HoldingReportParam { ReportType = ReportType.PDF, SortOrder = sort.Key }, a.Concat(b).Concat(c))));
            // Each client's place is the first position of its BOID in the joined text, and
            // ordering by it spells the printed order. For example, SortOrder 2 sorts by pin, so c
            // with 560001 comes first and the result is "CBA".
            var order = new[] { "A", "B", "C" }.Zip(new[] { a, b, c }, (name, client) => new { name, at = text.IndexOf(client[0].CCLIENTBOID) })
                                               .OrderBy(x => x.at).Select(x => x.name);
            Assert.Equal(sort.Value, string.Concat(order));
        }
        // Grouping by branch alone puts the two EAST clients under one company header.
        var byBranch = string.Concat(Build(Report(new HoldingReportParam { ReportType = ReportType.PDF, SortOrder = 4 }, a.Concat(b).Concat(c))));
        // Splitting on the company name gives one more piece than there are occurrences. EAST and
        // WEST yield two headers for three clients, which means the header comes once per branch
        // group.
        Assert.Equal(2, byBranch.Split(new[] { "EXAMPLE DP LTD" }, StringSplitOptions.None).Length - 1);
    }

    [Fact]
    public void EmailWritesOnePdfPerIndexAndListsThemOrOneCombinedPdf()
    {
        var folder = Pdf.NewFolder();
        // The earlier line must still be first afterwards, which shows the report appends to the
        // list file instead of overwriting it.
        File.WriteAllText(Path.Combine(folder, "Holdings.txt"), "earlier run" + Environment.NewLine);
        var rows = Client(1, "IN30000010000001", "ASHA RAO", holdings: 2).Concat(Client(2, "IN30000010000002", "RAVI KUMAR")).ToList();
        var report = Report(new HoldingReportParam { ReportType = ReportType.Email }, rows, folder);
        // With ClientwisePDF set, the report writes one Holding_<BOID>.pdf per INDEX.
        report.Parameters["ClientwisePDF"].Value = true;

        // No export call is needed, because an Email build writes its PDFs and list entries while
        // it builds.
        report.CreateDocument();

        var first = Pdf.Text(Path.Combine(folder, "Holding_IN30000010000001.pdf"));
        Assert.Contains("ASHA RAO", first);
        Assert.DoesNotContain("RAVI KUMAR", first);
        Assert.Contains("RAVI KUMAR", Pdf.Text(Path.Combine(folder, "Holding_IN30000010000002.pdf")));
        var list = File.ReadAllLines(Path.Combine(folder, "Holdings.txt"));
        Assert.Equal("earlier run", list[0]);
        // Only the end of each list line is checked, so a folder path may come before the file
        // name.
        Assert.EndsWith("Holding_IN30000010000001.pdf", list[1]);
        Assert.EndsWith("Holding_IN30000010000002.pdf", list[2]);

        var combinedFolder = Pdf.NewFolder();
        // Without ClientwisePDF, all clients go into a single PDF named from FileName.
        Report(new HoldingReportParam { ReportType = ReportType.Email }, rows, combinedFolder).CreateDocument();
        var combined = Pdf.Text(Path.Combine(combinedFolder, "Holdings.pdf"));
        Assert.Contains("ASHA RAO", combined);
        Assert.Contains("RAVI KUMAR", combined);
    }

    [Fact]
    public void DigitalFilesGiveOnePdfPerAccountOpenedOnlyByTheChosenPassword()
    {
        var first = Client(1, "IN30000010000001", "ASHA RAO");
        first[0].DDATEOFBIRTH = new DateTime(1980, 3, 7);
        var second = Client(2, "IN30000010000002", "RAVI KUMAR");
        // The key is the Password parameter: 0 means no password, 1 the BOID, 2 the PAN, and 3 the
        // date of birth as ddMMyyyy. The second client has no birth date, so its expected password
        // is eight zeros.
        var passwords = new Dictionary<int, string[]>
        {
            { 0, new string[] { null, null } },
            { 1, new[] { "IN30000010000001", "IN30000010000002" } },
            { 2, new[] { "PAN001", "PAN002" } },
            { 3, new[] { "07031980", "00000000" } },
        };
        foreach (var choice in passwords)
        {
            var folder = Pdf.NewFolder();
            var report = Report(new HoldingReportParam { ReportType = ReportType.TextFile }, first.Concat(second), folder);
            report.Parameters["Password"].Value = choice.Key;

            report.CreateDocument();

            // Splitting on a backslash after GetFileName keeps just the file name, even when the
            // list holds a Windows-style path on a system whose separator is '/'.
            var files = File.ReadAllLines(Path.Combine(folder, "Holdings.txt")).Select(Path.GetFileName).ToArray();
            Assert.Equal(2, files.Length);
            for (int i = 0; i < 2; i++)
            {
                var path = Path.Combine(folder, files[i].Split('\\').Last());
                Assert.EndsWith("_" + new[] { first, second }[i][0].CCLIENTBOID + ".pdf", path);
                // With key 0 the expected password is null, so the file opens without one.
                Assert.Contains(new[] { "ASHA RAO", "RAVI KUMAR" }[i], Pdf.Text(path, choice.Value[i]));
                if (choice.Value[i] != null)
                {
                    // When a password is set, pdftotext fails both without it and with a wrong
                    // one, and Pdf.Text then returns null.
                    Assert.Null(Pdf.Text(path));
                    Assert.Null(Pdf.Text(path, "wrong"));
                }
            }
        }

        // An account without a PAN under the PAN password stops the run, and the failure is reported.
        var log = AppDomain.CurrentDomain.BaseDirectory + "ExceptionLog.txt";
        // The log's current length is noted first, so only text this run appends is checked.
        var before = File.Exists(log) ? File.ReadAllText(log).Length : 0;
        // A missing PAN under password choice 2 is expected to be logged as a
        // NullReferenceException, while CreateDocument itself returns normally.
        second[0].CITPANNUMBER = null;
        var noPan = Report(new HoldingReportParam { ReportType = ReportType.TextFile }, first.Concat(second), Pdf.NewFolder());
        noPan.Parameters["Password"].Value = 2;
        noPan.CreateDocument();
        Assert.Contains("Error: System.NullReferenceException", File.ReadAllText(log).Substring(before));
    }

    [Fact]
    public void PrePrintedStationeryBlanksTheCompanyHeaderAndTakesTheTopMargin()
    {
        var rows = Client(1, "IN30000010000001", "ASHA RAO");
        var report = Report(new HoldingReportParam { ReportType = ReportType.PDF, PrePrintedHeader = true }, rows);
        // With a pre-printed header, the top margin is taken from this parameter; without it, the
        // test expects 40.
        report.Parameters["margin"].Value = 150;

        var page = Build(report)[0];

        // Every company header text, including the DP ID caption and value, is blanked on
        // pre-printed stationery.
        Assert.DoesNotContain("EXAMPLE DP LTD", page);
        Assert.DoesNotContain("1 MARKET ROAD", page);
        Assert.DoesNotContain("DP ID", page);
        Assert.DoesNotContain("IN301234", page);
        Assert.Contains("ASHA RAO", page);
        Assert.Equal(150, report.Margins.Top);

        var noMargin = Report(new HoldingReportParam { ReportType = ReportType.PDF, PrePrintedHeader = true }, rows);
        Build(noMargin);
        Assert.Equal(40, noMargin.Margins.Top);
    }

    [Fact]
    public void PrintTimeTextsFollowTheLedgerAndTheShowOptions()
    {
        // The three ledger cases are a balance of 250, a balance of 0 and a null balance, and only
        // the first should produce the payable line.
        var due = Client(1, "IN30000010000001", "ASHA RAO", "NORTH", family: "RAO FAMILY");
        due[0].NLEDGERBALANCE = 250;
        var nothingDue = Client(2, "IN30000010000002", "RAVI KUMAR");
        var unknown = Client(3, "IN30000010000003", "USHA DEVI");
        unknown[0].NLEDGERBALANCE = null;
        var rows = due.Concat(nothingDue).Concat(unknown).ToList();

        var hidden = Build(Report(new HoldingReportParam { ReportType = ReportType.PDF }, rows));
        Assert.Contains("an amount of 250 Rs. is payable by you", hidden[0]);
        Assert.DoesNotContain("is payable", hidden[1]);
        Assert.DoesNotContain("is payable", hidden[2]);
        Assert.Contains("Value Calculated on the basis of NSDL rates as on 28/06/2024 for information purpose only.", hidden[0]);
        Assert.All(hidden, page => Assert.DoesNotContain("Branch", page));
        Assert.All(hidden, page => Assert.DoesNotContain("Family", page));
        Assert.All(hidden, page => Assert.DoesNotContain("Run Date", page));
        Assert.All(hidden, page => Assert.DoesNotContain("Run Time", page));
        // With the show options off, not even today's date may appear on any page.
        Assert.All(hidden, page => Assert.DoesNotContain(DateTime.Now.ToString("dd/MM/yyyy"), page));

        var shown = Build(Report(new HoldingReportParam { ReportType = ReportType.PDF, ShowBranchandFamily = true, ShowRunDateandTime = true }, rows));
        Assert.Contains("Branch : NORTH", shown[0]);
        Assert.Contains("Family : RAO FAMILY", shown[0]);
        Assert.Contains("Run Date : " + DateTime.Now.ToString("dd/MM/yyyy"), shown[0]);
        Assert.Contains("Run Time :", shown[0]);
    }

    [Fact]
    public void DualPrintingPutsABlankPageAfterEachAccountWithAnOddPageCount()
    {
        // The second client's 30 holdings fill two pages, so the plain build has 3 pages. In the
        // dual build, the first client's single page is odd and gets a blank page after it, while
        // the second client's two pages do not, which gives 4 pages.
        var rows = Client(1, "IN30000010000001", "ASHA RAO").Concat(Client(2, "IN30000010000002", "RAVI KUMAR", holdings: 30)).ToList();

        var plain = Build(Report(new HoldingReportParam { ReportType = ReportType.PDF }, rows));
        var dual = Build(Report(new HoldingReportParam { ReportType = ReportType.PDF, DualPrinting = true }, rows));

        Assert.Equal(3, plain.Length);
        Assert.Equal(4, dual.Length);
        Assert.Contains("ASHA RAO", dual[0]);
        // The inserted page holds nothing but whitespace.
        Assert.Equal("", dual[1].Trim());
        Assert.Contains("RAVI KUMAR", dual[2]);
        Assert.Contains("Grand Total : 3,750.00", dual[3]);
    }

    [Fact]
    public void AParameterObjectOfAnotherTypeIsReportedAndNotThrown()
    {
        var log = AppDomain.CurrentDomain.BaseDirectory + "ExceptionLog.txt";
        var before = File.Exists(log) ? File.ReadAllText(log).Length : 0;
        var report = Report(new HoldingReportParam(), Client(1, "IN30000010000001", "ASHA RAO"));
        // A parameterObject that is not a HoldingReportParam is expected to be logged as a
        // NullReferenceException and to leave the report with no pages.
        report.Parameters["parameterObject"].Value = "not a parameter object";

        report.CreateDocument();

        var reported = File.ReadAllText(log).Substring(before);
        Assert.Contains("Error: System.NullReferenceException", reported);
        Assert.Empty(report.Pages);
    }
}
