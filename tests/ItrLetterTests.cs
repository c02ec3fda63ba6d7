/*
 * Fills the text controls of the RptItr letter and exports it straight to PDF, with no
 * CreateDocument call. It then checks that the text holds each value that was set, plus the
 * captions fixed in the letter's design.
 */
using System.IO;
using WhatsAppMessApi;
using Xunit;

public class ItrLetterTests
{
    [Fact]
    public void LetterExportsTheCallersTextsWithTheDesignerCaptions()
    {
        var report = new RptItr();
        report.ClientCode.Text = "CL01";
        report.ClientNaME.Text = "ASHA RAO";
        report.ClientAdd.Text = "12 HILL ROAD";
        report.CientState.Text = "KARNATAKA";
        report.ClientCoun.Text = "INDIA";
        report.CompCin.Text = "U67120KA2001PLC000001";
        report.CompOfficer.Text = "R MENON";
        report.CompOfficerTel.Text = "080-4000000";
        var path = Path.Combine(Pdf.NewFolder(), "itr.pdf");

        report.ExportToPdf(path);

        var text = Pdf.Text(path);
        // The last four strings are never set in this test, so they have to come from the letter's
        // own labels.
        foreach (var expected in new[] { "CL01", "ASHA RAO", "12 HILL ROAD", "KARNATAKA", "INDIA", "U67120KA2001PLC000001", "R MENON",
                                         "080-4000000", "Compliance Officer", "CIN Number", "Example Broking Ltd", "Address" })
            Assert.Contains(expected, text);
    }
}
