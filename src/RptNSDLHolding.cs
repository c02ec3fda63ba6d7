/*
 * Builds a holding statement report from a list of modHoldingXReport rows and produces it in the
 * output chosen by a HoldingReportParam: PDF files on disk for email, a rendered document for PDF
 * or Word, or a text file. CreateDocument reads that parameter first, then adjusts the header for
 * pre-printed stationery, wires optional dual-printing handlers and per-client nominee row
 * visibility, and finally sets grouping through ApplySorting before rendering or exporting. For
 * client-wise email output it narrows the data source to one client at a time and exports a
 * separate PDF for each. Any exception during this sequence is passed to
 * ExceptionFormating.SendException rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using Model.MainReports;
using System.IO;
using LDNSDL.Report.Helper;
using System.Configuration;
using Model;
using Model.Settings;


namespace WhatsAppMessApi
{
    public partial class RptNSDLHolding : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Set from the parameterObject report parameter at the start of CreateDocument. Its values
        /// decide the header mode, dual printing, grouping order and output type.
        /// </summary>
        public HoldingReportParam _HoldingReportParam;
        /// <summary>
        /// Holds the full data source for client-wise email export, so each client's rows can be
        /// filtered from it after base.DataSource has been replaced.
        /// </summary>
        List<modHoldingXReport> _HoldingList;
        /// <summary>
        /// Created only when dual printing is turned on.
        /// </summary>
        private DualPrintingHelper _DualPrintingHelper;
        private DetailBand Detail;
        private XRTable XrTable1;
        private XRTableRow XrTableRow1;
        private XRTableCell TblISINCode;
        private XRTableCell TblHoldingDesc;
        private XRTableCell TblQuantity;
        private XRTableCell Rate;
        private XRTableCell Value;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private GroupHeaderBand GroupHeaderCompanyDetails;
        public XRPictureBox CompanyLogo;
        private XRLabel CTxtRptHeader;
        private XRLine xrLine2;
        private XRLabel txtCompanyAddress2;
        private DevExpress.XtraReports.Parameters.Parameter CompanyAddress2;
        private XRLabel txtCompanyAddress;
        private DevExpress.XtraReports.Parameters.Parameter CompanyAddress1;
        private XRLabel lblContact;
        private DevExpress.XtraReports.Parameters.Parameter Contact;
        private XRLabel txtCompanyState;
        private DevExpress.XtraReports.Parameters.Parameter State;
        private XRLabel txtCompanyPincode;
        private DevExpress.XtraReports.Parameters.Parameter Pincode;
        private XRLabel txtCompanyAddress3;
        private DevExpress.XtraReports.Parameters.Parameter CompanyAddress3;
        private XRLabel txtDPID;
        private DevExpress.XtraReports.Parameters.Parameter DPID;
        private XRLabel txtCompanyName;
        private DevExpress.XtraReports.Parameters.Parameter CompanyName;
        private XRLabel lblDPID;
        private GroupHeaderBand GroupHeaderClientDetails;
        private XRTable xrTable3;
        private XRTableRow xrTableRow7;
        private XRTableCell xrTableCell13;
        private XRTableCell txtFromDate;
        private DevExpress.XtraReports.Parameters.Parameter HoldingDate;
        private XRTableCell xrTableCell41;
        private XRTableCell xrTableCell16;
        private XRTableCell xrTableCell15;
        private DevExpress.XtraReports.Parameters.Parameter ClosingDate;
        private XRTableRow xrTableRow14;
        private XRTableCell lblBranchName;
        private XRTableCell txtBranchName;
        private XRTableCell xrTableCell28;
        private XRTableCell lblFamilyName;
        private XRTableCell txtFamilyName;
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell3;
        private XRTableCell txtClientName;
        private XRTableCell xrTableCell18;
        private XRTableCell xrTableCell20;
        private XRTableCell txtBOID;
        private GroupHeaderBand GroupHeader2;
        private XRTable xrTable7;
        private XRTableRow xrTableRow13;
        private XRTableCell xrTableCell37;
        private XRTableCell txtAddress;
        private XRTableCell xrTableCell44;
        private XRTableCell xrTableCell39;
        private XRTableCell txtType;
        private XRTableRow xrTableRow11;
        private XRTableCell xrTableCell29;
        private XRTableCell txtAddress2;
        private XRTableCell xrTableCell45;
        private XRTableCell xrTableCell31;
        private XRTableCell txtSubType;
        private XRTableRow xrTableRow12;
        private XRTableCell xrTableCell33;
        private XRTableCell txtAddress3;
        private XRTableCell xrTableCell46;
        private XRTableCell xrTableCell35;
        private XRTableCell txtStatusDesc;
        private XRTableRow xrTableRow8;
        private XRTableCell xrTableCell17;
        private XRTableCell txtCity;
        private XRTableCell xrTableCell22;
        private XRTableCell xrTableCell26;
        private XRTableCell xrTableCell32;
        private XRTableRow xrTableRow15;
        private XRTableCell xrTableCell34;
        private XRTableCell txtPincode;
        private XRTableCell xrTableCell40;
        private XRTableCell xrTableCell42;
        private XRTableCell xrTableCell48;
        private XRTableRow xrTableRow9;
        private XRTableCell xrTableCell21;
        private XRTableCell txtSecondHolder;
        private XRTableCell xrTableCell47;
        private XRTableCell xrTableCell23;
        private XRTableCell txtThirdHolder;
        private XRTableRow xrTableRow16;
        private XRTableCell xrTableCell25;
        private XRTableCell txtNomineeName;
        private XRTableCell xrTableCell30;
        private XRTableCell xrTableCell36;
        private XRTableCell txtGuardianName;
        private XRTableRow xrTableRow17;
        private XRTableCell xrTableCell27;
        private XRTableCell txtSecondNomineeName;
        private XRTableCell xrTableCell43;
        private XRTableCell xrTableCell49;
        private XRTableCell xrTableCell50;
        private XRTableRow xrTableRow18;
        private XRTableCell xrTableCell38;
        private XRTableCell xrTableCell51;
        private XRTableCell xrTableCell52;
        private XRTableCell xrTableCell53;
        private XRTableCell txtThirdGuardianName;
        private GroupHeaderBand GroupHeader3;
        private XRTable xrTable6;
        private XRTableRow xrTableRow6;
        private XRTableCell xrTableCell8;
        private XRTableCell xrTableCell9;
        private XRTableCell xrTableCell10;
        private XRTableCell xrTableCell11;
        private XRTableCell xrTableCell12;
        private GroupHeaderBand GroupHeader4;
        private XRTable xrTable5;
        private XRTableRow xrTableRow5;
        private XRTableCell xrTableCell6;
        private XRTableCell txtHoldingDescription;
        private GroupFooterBand GroupFooter1;
        private XRTable xrTable2;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell1;
        private XRTableCell xrTableCell5;
        private XRTableCell xrTableCell2;
        private XRTableCell xrTableCell4;
        private GroupFooterBand GroupFooter2;
        private XRTable xrTable4;
        private XRTableRow xrTableRow4;
        private XRTableCell xrTableCell7;
        private XRTableCell xrTableCell14;
        private XRTableCell xrTableCell19;
        private XRTableCell xrTableCell24;
        private GroupFooterBand GroupFooter3;
        private XRLabel xrLabel4;
        private XRTable xrTable8;
        private XRTableRow xrTableRow10;
        private XRTableCell lblNotes1;
        private XRLabel lblLadger;
        private XRLabel xrLabel1;
        private XRLabel xrLabel5;
        private XRLabel xrLabel3;
        private XRLine xrLine3;
        private PageFooterBand PageFooter;
        private XRPageInfo txtRunTime;
        private XRLabel lblRunDate;
        private XRPageInfo XrPageInfo3;
        private XRLabel XrNoOfPage;
        private XRPageInfo txtRunDate;
        private XRLabel lblRunTime;
        private XRControlStyle ReportHeaderStyle;
        private XRControlStyle PageHeaderLable;
        private XRControlStyle PageHeaderData;
        private XRControlStyle GroupHeaderLableStyle;
        private XRControlStyle GroupHeaderDataStyle;
        private XRControlStyle DetailHeaderFooterStyle;
        private XRControlStyle DetailHeader2;
        private XRControlStyle ReportFooterStyle;
        private XRControlStyle evenStyle;
        private XRControlStyle oddStyle;
        /// <summary>
        /// FilePath and FileName build the output paths for email export. margin is read by
        /// PrePrintedHeader. ClientwisePDF picks one PDF per client or a single PDF.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter FileName;
        private DevExpress.XtraReports.Parameters.Parameter margin;
        private DevExpress.XtraReports.Parameters.Parameter Notes;
        private DevExpress.XtraReports.Parameters.Parameter NotesFileName;
        private DevExpress.XtraReports.Parameters.Parameter parameterObject;
        private DevExpress.XtraReports.Parameters.Parameter Password;
        private DevExpress.XtraReports.Parameters.Parameter ClientwisePDF;
        private DevExpress.XtraReports.Parameters.Parameter EmailParameter;
        private DevExpress.XtraReports.Parameters.Parameter FilePath;
        string DigitalPassword = string.Empty, Error=string.Empty;
        private System.ComponentModel.IContainer components = null;

        public RptNSDLHolding()
        {
            // Builds the bands, cells and parameters that CreateDocument and PrePrintedHeader
            // read. Those fields are null until this has run.
            InitializeComponent();

        }
        /// <summary>
        /// The buildPagesInBackground argument is not used. The report type from the parameter
        /// object decides whether pages build in the background, and email output exports files
        /// without calling the base CreateDocument at all.
        /// </summary>
        public override void CreateDocument(bool buildPagesInBackground)
        {
            try
            {
                // If the parameter holds another type, the as cast yields null and the first
                // member access below throws, which ends up in the catch block.
                _HoldingReportParam = this.parameterObject.Value as HoldingReportParam;
                lblNotes1.Text = Convert.ToString(this.NotesFileName.Value);

                // AppDomain.CurrentDomain.BaseDirectory normally ends with a separator, so none is
                // added before Logo. For example, a base of C:\App\ and a setting value of X1 give
                // C:\App\Logo\X1.jpg.
                CompanyLogo.ImageUrl = string.Format("{0}Logo\\{1}.jpg", AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["NSDLDpid"]);
                // Adds one line with the base directory and the same setting to a text file in the
                // base directory on every call. The file is created on first use and only ever
                // grows.
                File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "NSLDError.txt", "Path " + AppDomain.CurrentDomain.BaseDirectory + "  " + ConfigurationManager.AppSettings["NSDLDpid"] + "\r\n");

                // Runs before any rendering or export, so the cleared company values and hidden
                // logo apply to every output type.
                PrePrintedHeader(_HoldingReportParam.PrePrintedHeader);

                // Dual Printing
                if (_HoldingReportParam.DualPrinting)
                {
                    // The handlers are attached here and not in the designer, so they only fire
                    // when dual printing is on.
                    _DualPrintingHelper = new DualPrintingHelper();
                    this.txtBOID.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.txtBOID_BeforePrint);
                    this.txtBOID.PrintOnPage += new DevExpress.XtraReports.UI.PrintOnPageEventHandler(this.txtBOID_PrintOnPage);
                    this.AfterPrint += new EventHandler(HoldingStatementReport_AfterPrint);
                }

                // These values are read as each client's nominee table prints, so the row
                // visibility chosen below follows each client.
                xrTable7.BeforePrint += (sender, e) =>
                {
                    // GetCurrentColumnValue reads the row currently printing. Convert.ToString
                    // turns a null column value into an empty string, which the IsNullOrWhiteSpace
                    // checks then treat as absent.
                    string NomineeName2 = Convert.ToString(GetCurrentColumnValue("C2ndNOMINEENAME"));
                    string NomineeName3 = Convert.ToString(GetCurrentColumnValue("C3rdNOMINEENAME"));

                    // Each client starts from the designer visibility, both rows shown. With no second
                    // nominee, both extra nominee rows are hidden. When the second and third are both
                    // present, neither branch runs and both rows stay shown.
                    xrTableRow17.Visible = xrTableRow18.Visible = true;
                    if (string.IsNullOrWhiteSpace(NomineeName2))
                    {
                        xrTableRow17.Visible = false;
                        xrTableRow18.Visible = false;
                    }

                    // Example: a second nominee of A and a blank third nominee show row 17 and
                    // hide row 18.
                    if ((!string.IsNullOrWhiteSpace(NomineeName2)) && string.IsNullOrWhiteSpace(NomineeName3))
                    {
                        xrTableRow17.Visible = true;
                        xrTableRow18.Visible = false;
                    }
                };

                // Email output never calls base.CreateDocument. ExportToPdf builds the pages it
                // needs for each file.
                if (_HoldingReportParam.ReportType == ReportType.Email)
                {
                    string fileNames;
                    List<modHoldingXReport> HoldingList;
                    string filePath;

                    // Reads the same parameter as the ClientwisePDF field, by name.
                    // Convert.ToBoolean of a null value gives false, which leads to the
                    // single-file branch.
                    if (Convert.ToBoolean(Parameters["ClientwisePDF"].Value))
                    {
                        fileNames = string.Empty;
                        // If the data source is not a List<modHoldingXReport>, this is null and
                        // the GroupBy below throws into the catch block.
                        _HoldingList = base.DataSource as List<modHoldingXReport>;
                        // Keeps the first row of each INDEX, in order of first appearance. For
                        // example, INDEX values 1, 1, 2 yield two items, one for 1 and one for 2.
                        HoldingList = _HoldingList.GroupBy(p => p.INDEX).Select(t => t.First()).ToList();

                        foreach (var item in HoldingList)
                        {
                            // The source is cleared before the filtered list is assigned, so the
                            // report rebinds to the new client's rows.
                            base.DataSource = null;
                            base.DataSource = _HoldingList.Where(p => p.INDEX == item.INDEX).ToList();
                            // Called on every pass. ApplySorting clears the group fields before
                            // adding them, so repeated calls do not stack fields.
                            ApplySorting(_HoldingReportParam.SortOrder);

                            // The file is named from the first row's CCLIENTBOID. Two INDEX groups
                            // that share a BOID would target the same path.
                            filePath = string.Format(@"{0}\Holding_{1}.pdf", FilePath.Value, item.CCLIENTBOID);
                            base.ExportToPdf(filePath);
                            // Collects every exported path, one per line, for the list file
                            // written after the loop.
                            fileNames = fileNames + filePath + Environment.NewLine;
                            // Drops the pages built for this client so the next export starts from
                            // an empty document.
                            base.Pages.Clear();
                        }

                        // AppendAllText creates the list file or adds to an existing one, so a
                        // second run with the same names adds its paths after the earlier ones.
                        var fileListPath = string.Format(@"{0}\{1}.txt", FilePath.Value, FileName.Value);
                        File.AppendAllText(fileListPath, fileNames);
                    }
                    else
                    {
                        ApplySorting(_HoldingReportParam.SortOrder);
                        // Exports the whole data source, grouped by ApplySorting, as a single file
                        // named from FileName.
                        filePath = string.Format("{0}\\{1}.pdf", FilePath.Value, FileName.Value);
                        base.ExportToPdf(filePath);
                    }
                }
                else if (_HoldingReportParam.ReportType == ReportType.PDF)
                {
                    ApplySorting(_HoldingReportParam.SortOrder);
                    // Builds pages in the background for PDF output.
                    base.CreateDocument(true);
                }
                else if (_HoldingReportParam.ReportType == ReportType.Word)
                {
                    ApplySorting(_HoldingReportParam.SortOrder);
                    // Builds pages on the calling thread for Word output.
                    base.CreateDocument(false);
                }
                else if (_HoldingReportParam.ReportType == ReportType.TextFile)
                {
                    // No ApplySorting call is made before this branch.
                    CreateDigitalFile();
                }
            }
            catch (Exception exe)
            {
                // The exception is reported and not rethrown, so the caller sees a normal return.
                // Any PDFs or list entries written before the failure stay on disk.
                ExceptionFormating.SendException("Error: " + exe.ToString());
            }
        }

        /// <summary>
        /// Replaces the group fields of the company header band, which decides how clients are
        /// grouped and, because DevExpress group fields sort ascending by default, their order too.
        /// A value outside 0 to 10 matches no case and leaves the existing group fields as they
        /// are.
        /// </summary>
        void ApplySorting(int sortOrder)
        {
            switch (sortOrder)
            {
                // BOID
                case 0:
                    // Clearing first means only the fields of the chosen order remain, even after
                    // earlier calls.
                    GroupHeaderCompanyDetails.GroupFields.Clear();
                    GroupHeaderCompanyDetails.GroupFields.Add(new GroupField("CCLIENTBOID"));
                    break;
                // BONAME
                case 1:
                    GroupHeaderCompanyDetails.GroupFields.Clear();
                    GroupHeaderCompanyDetails.GroupFields.Add(new GroupField("CCLIENTNAME"));
                    break;
                // BOPIN
                case 2:
                    GroupHeaderCompanyDetails.GroupFields.Clear();
                    GroupHeaderCompanyDetails.GroupFields.Add(new GroupField("CCLIENTPINCODE"));
                    break;

                case 3:
                    GroupHeaderCompanyDetails.GroupFields.Clear();
                    // Groups on CLDCLIENTCODE alone.
                    GroupHeaderCompanyDetails.GroupFields.Add(new GroupField("CLDCLIENTCODE"));
                    break;

                // BRANCH
                case 4:
                    GroupHeaderCompanyDetails.GroupFields.Clear();
                    GroupHeaderCompanyDetails.GroupFields.Add(new GroupField("CBRANCHNAME"));
                    break;

                // BRANCH BONAME
                case 5:
                    GroupHeaderCompanyDetails.GroupFields.Clear();
                    // Two fields give nested grouping. Rows are ordered by CBRANCHNAME, then by
                    // CCLIENTNAME within each branch.
                    GroupHeaderCompanyDetails.GroupFields.Add(new GroupField("CBRANCHNAME"));
                    GroupHeaderCompanyDetails.GroupFields.Add(new GroupField("CCLIENTNAME"));
                    break;

                // BRANCH BOPIN
                case 6:
                    GroupHeaderCompanyDetails.GroupFields.Clear();
                    GroupHeaderCompanyDetails.GroupFields.Add(new GroupField("CBRANCHNAME"));
                    GroupHeaderCompanyDetails.GroupFields.Add(new GroupField("CCLIENTPINCODE"));
                    break;

                case 7:
                    GroupHeaderCompanyDetails.GroupFields.Clear();
                    // Groups on branch, then on CLDCLIENTCODE within each branch.
                    GroupHeaderCompanyDetails.GroupFields.Add(new GroupField("CBRANCHNAME"));
                    GroupHeaderCompanyDetails.GroupFields.Add(new GroupField("CLDCLIENTCODE"));
                    break;

                case 8:
                    GroupHeaderCompanyDetails.GroupFields.Clear();
                    // Groups on branch, then on family name within each branch.
                    GroupHeaderCompanyDetails.GroupFields.Add(new GroupField("CBRANCHNAME"));
                    GroupHeaderCompanyDetails.GroupFields.Add(new GroupField("CFAMILYNAME"));
                    break;

                // FAMILY BRANCH PIN
                case 9:
                    GroupHeaderCompanyDetails.GroupFields.Clear();
                    // Three levels: branch, then family within branch, then CCLIENTPINCODE within
                    // family.
                    GroupHeaderCompanyDetails.GroupFields.Add(new GroupField("CBRANCHNAME"));
                    GroupHeaderCompanyDetails.GroupFields.Add(new GroupField("CFAMILYNAME"));
                    GroupHeaderCompanyDetails.GroupFields.Add(new GroupField("CCLIENTPINCODE"));
                    break;

                case 10:
                    GroupHeaderCompanyDetails.GroupFields.Clear();
                    // Three levels: branch, then family within branch, then CLDCLIENTCODE within
                    // family.
                    GroupHeaderCompanyDetails.GroupFields.Add(new GroupField("CBRANCHNAME"));
                    GroupHeaderCompanyDetails.GroupFields.Add(new GroupField("CFAMILYNAME"));
                    GroupHeaderCompanyDetails.GroupFields.Add(new GroupField("CLDCLIENTCODE"));
                    break;


            }
        }

     
        /// <summary>
        /// When the flag is false nothing changes and the designer header is used. When it is true,
        /// the company details are blanked for stationery that already carries them.
        /// </summary>
        public void PrePrintedHeader(bool IsPrintedHeader)
        {
            if (IsPrintedHeader == true)
            {
                // Sets every company detail parameter to null in one chained assignment.
                this.CompanyName.Value = this.Pincode.Value = this.State.Value = this.DPID.Value = this.CompanyAddress1.Value = this.CompanyAddress2.Value = this.CompanyAddress3.Value = this.Contact.Value = null;

                // Hides the DPID label and the logo. The logo path set earlier in CreateDocument
                // is then never shown.
                lblDPID.Visible = CompanyLogo.Visible = false;

                // Convert.ToInt32 of a null parameter value gives 0, which keeps the designer
                // margin. A non-numeric string throws FormatException, which CreateDocument's
                // catch block handles.
                if (Convert.ToInt32(this.Parameters["margin"].Value) > 0)
                {
                    // Example: a margin of 120 sets the top margin height to 120 report units.
                    // Zero or a negative value keeps the designer height.
                    TopMargin.HeightF = Convert.ToInt32(this.Parameters["margin"].Value);
                }
            }
        }
    }
}
