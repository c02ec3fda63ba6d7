/*
 * Exports the report's holding rows as one PDF per client BOID, optionally password-protected, and
 * appends each exported path to a text file. The event handlers format labels at print time, hide
 * branch, family and run-time fields according to _HoldingReportParam, and feed
 * _DualPrintingHelper. Each label carrying a BOID stores it in its Tag before printing, then
 * reports it with its page index when placed on a page, and AfterPrint applies dual printing from
 * those pairs. CreateDigitalFile replaces DataSource for each client, so it must start while
 * DataSource still holds the full list.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing.Printing;
using System.Text;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Model.MainReports;
using System.Linq;
using LDNSDL.Report.Helper;

namespace WhatsAppMessApi
{
    public partial class RptNSDLHolding : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Method to Create Digital Signed File
        /// </summary>
        void CreateDigitalFile()
        {
            // Any exception is sent to ExceptionFormating and swallowed, so the text file of paths
            // is not written after a failure.
            try
            {
                // If DataSource is not this list type, the cast gives null and the next line
                // throws into the catch.
                _HoldingList = this.DataSource as List<Model.MainReports.modHoldingXReport>;

                // Takes one row per BOID, picked by lowest INDEX; GroupBy keeps first-seen order,
                // so rows A(1), B(2), A(3) give A then B.
                var GroupList = _HoldingList.OrderBy(p=>p.INDEX).GroupBy(p => p.CCLIENTBOID).Select(t => t.First()).ToList();

                // Only the time is used, with 12-hour "hh" and no date, so the prefix is shared
                // across the whole run.
                string ExportFilename = string.Format("Holding Statement_{0:hh-mm-ss}", DateTime.Now);

                StringBuilder filenameBuilder = new StringBuilder();

                List<Model.MainReports.modHoldingXReport> SearchedList;
                foreach (var item in GroupList)
                {
                    // These rows keep their _HoldingList order, not INDEX order.
                    SearchedList = _HoldingList.Where(p => p.CCLIENTBOID == item.CCLIENTBOID).ToList();

                    if (SearchedList != null && SearchedList.Count > 0)
                    {
                        //Setting DataSource to NULLS
                        DataMember = null;
                        DataSource = null;

                        //Setting DataSource and DataMember to Report
                        this.DataSource = SearchedList;

                        //Setting Company Logo
                        this.CompanyLogo.ImageUrl = string.Format("{0}Logo\\{1}.jpg", AppDomain.CurrentDomain.BaseDirectory, System.Configuration.ConfigurationManager.AppSettings["NSDLDpid"]);

                        // A value of 0 sets no password here, so the PDF uses whatever
                        // ExportOptions already hold.
                        if (Convert.ToInt32(this.Parameters["Password"].Value) != 0)
                        {
                            PdfExportOptions option = this.ExportOptions.Pdf;
                            
                            //if Password Selected is BOID
                            if (Convert.ToInt32(this.Parameters["Password"].Value) == 1)
                                DigitalPassword = item.CCLIENTBOID.Trim();
                            //if Password Selected is PAN
                            else if (Convert.ToInt32(this.Parameters["Password"].Value) == 2)
                                DigitalPassword = item.CITPANNUMBER.Trim();
                            //if Password Selected is DateofBirth
                            else if (Convert.ToInt32(this.Parameters["Password"].Value) == 3)
                                DigitalPassword = item.DDATEOFBIRTH.HasValue ? string.Format("{0:ddMMyyyy}", item.DDATEOFBIRTH) : "00000000";

                            // For option 3, a birth date of 5 March 1990 gives "05031990".
                            option.PasswordSecurityOptions.OpenPassword = DigitalPassword;
                        }
                        // The BOID is used untrimmed; for example, FilePath "C:\Out" gives
                        // "C:\Out\Holding Statement_03-15-42_<BOID>.pdf".
                        string filePath = string.Format(@"{0}\{1}_{2}.pdf", FilePath.Value, ExportFilename, item.CCLIENTBOID);
                        this.ExportToPdf(filePath);
                        filenameBuilder.AppendLine(filePath);
                        // Drops the pages built for this client before the next client's data
                        // source is set.
                        this.Pages.Clear();
                    }
                }
                // Appends one path per line rather than overwriting; it still runs, adding
                // nothing, when no PDF was exported.
                System.IO.File.AppendAllText(string.Format(@"{0}\{1}.txt", FilePath.Value, FileName.Value), filenameBuilder.ToString());
            }
            catch (Exception exe)
            {
                ExceptionFormating.SendException("Error: " + exe.ToString());
            }
        }

        #region Events

        private void lblLadger_BeforePrint(object sender, PrintEventArgs e)
        {
            XRLabel lblLadger = (XRLabel)sender;
            try
            {
                // Empty or "0" means nothing is payable; "1500" becomes "...an amount of 1500 Rs.
                // is payable...".
                if (string.IsNullOrEmpty(lblLadger.Text) || lblLadger.Text == "0")
                {
                    lblLadger.Text = string.Empty;
                }
                else
                {
                    lblLadger.Text = string.Format("It has been observed from our records that an amount of {0} Rs. is payable by you towards the depository services provided by us. You are requested to settle the said amount within 30 days.", lblLadger.Text);
                }
            }
            catch (Exception)
            {
                // On any error the label is blanked rather than printing a partial message.
                lblLadger.Text = string.Empty;
            }
        }

        private void xrLabel5_BeforePrint(object sender, PrintEventArgs e)
        {            
            XRLabel lbl = (XRLabel)sender;
            // The cast throws for a non-label sender, so this check only skips a null sender.
            if (lbl != null)
                lbl.Text = string.Format("Value Calculated on the basis of NSDL rates as on {0} for information purpose only.", lbl.Text);
        }

        private void lblBranchName_BeforePrint(object sender, PrintEventArgs e)
        {
            // These fields are hidden by clearing their text, not by changing visibility.
            if (this._HoldingReportParam.ShowBranchandFamily == false)
            {
                txtBranchName.Text = txtFamilyName.Text = lblFamilyName.Text = lblBranchName.Text = string.Empty;
            }
        }

        private void txtRunDate_BeforePrint(object sender, PrintEventArgs e)
        {
            // This handler hides the value fields; lblRunTime_BeforePrint hides their captions
            // under the same setting.
            if (this._HoldingReportParam.ShowRunDateandTime == false)
                txtRunDate.Visible = txtRunTime.Visible = false;
        }

        private void lblRunTime_BeforePrint(object sender, PrintEventArgs e)
        {
            if (this._HoldingReportParam.ShowRunDateandTime == false)
                lblRunDate.Visible = lblRunTime.Visible = false;
        }

        private void txtBOID_PrintOnPage(object sender, PrintOnPageEventArgs e)
        {
            // The Tag holds the BOID stored by txtBOID_BeforePrint, pairing each client with the
            // page it lands on.
            string ID = Convert.ToString(((XRLabel)sender).Tag);
            _DualPrintingHelper.AddIDandPageIndex(ID, e.PageIndex);
        }

        private void txtBOID_BeforePrint(object sender, PrintEventArgs e)
        {
            ((XRLabel)sender).Tag = this.GetCurrentColumnValue("CCLIENTBOID");
        }

        private void HoldingStatementReport_AfterPrint(object sender, EventArgs e)
        {
            // Runs once printing ends, after every BOID and page index has been recorded.
            _DualPrintingHelper.ApplyDualPrinting(this);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Releases designer components only when called from Dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
