/*
 * Helpers for one Web API controller that open a connection-library session for a firm and
 * financial year, check dates against the configured financial year, and build PDF reports.
 * Initconnection connects, checks the firm list and can reconnect under a branch code.
 * CheckFinancialYear uses it twice: first to pick or verify a year in Tblfirmoper, then to read
 * that year's dates from tblsetupparameters. After each library call the code reads gcErrormessage
 * through HasError, where only text starting with "99" counts as success. The report helpers
 * export PDFs into a download folder under the application base directory. GetNsdlHolding resolves
 * a depository client code through getDPClientCode before it fetches and unzips holding data.
 */
using BusinessLogicLayer;
using LDAddonModules.Report;
using LdWhatsAppApi;
using Model;
using Model.MainReports;
using Model.Settings;
using Model.User;
using Oracle.ManagedDataAccess.Client;
using Serialization;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Text;
using System.Web;
using System.Web.Http;

namespace WhatsAppMessApi
{
    /// <summary>
    /// The controller has no fields. Session state lives in the ldclasslibrary instance that each
    /// caller passes in, so queries made through Ld_Datatable run on the session the last
    /// Initconnection call opened on that same instance.
    /// </summary>
    public class ValuesController : ApiController
    {

        /// <summary>
        /// Returns false only when the message is non-blank and its first two characters are "99".
        /// Any other text, including a null or blank message, counts as an error. For example,
        /// "99~Ok" gives false and "01 Invalid user" gives true.
        /// </summary>
        bool HasError(string vErrDetails)
        {
            if (!string.IsNullOrWhiteSpace(vErrDetails) && vErrDetails.Substring(0, 2) == "99")
                return false;
            else
                return true;
        }

        /// <summary>
        /// Returns true only for an exact, case-sensitive match with one of the listed firm
        /// numbers; the input is not trimmed. Initconnection calls it after the first successful
        /// connect and throws "Rights details does not exist" when it returns false.
        /// </summary>
        bool FirmCheck(string FirmNumber)
        {
            if (FirmNumber == "MCS-000001" ||
               FirmNumber == "MCL-000001" ||
               FirmNumber == "MAG-000001" ||
               FirmNumber == "GEPL-00001" ||
               FirmNumber == "FOR-000001" ||
               FirmNumber == "NBS-000001" ||
               FirmNumber == "ABM-000001" ||
               FirmNumber == "NSB-000001" ||
               FirmNumber == "PCS-000001" ||
               FirmNumber == "BPL-000004" ||
               FirmNumber == "BEB-000001" ||
               FirmNumber == "ACML-00001" ||
               FirmNumber == "ACM-000001" ||
               FirmNumber == "SRS-000001" ||
               FirmNumber == "SRC-000001" ||
               FirmNumber == "HEMB-00001" ||
               FirmNumber == "HEMN-00001" ||
               FirmNumber == "BMC-000001" ||
               FirmNumber == "BSS-000001" ||
               FirmNumber == "IND-000001" ||
               FirmNumber == "REN-000001" ||
               FirmNumber == "ASK-000001" ||
               FirmNumber == "SSL-000001" ||
               FirmNumber == "GSI-000001" ||
               FirmNumber == "SFSPL-0001" ||
               FirmNumber == "SAM-000001" ||
               FirmNumber == "IFC-000001" ||
               FirmNumber == "IFC-000002" ||
               FirmNumber == "NMV-000001" ||
               FirmNumber == "KNV-000001" ||
               FirmNumber == "ANS-000001" ||
               FirmNumber == "ANC-000001" ||
               FirmNumber == "FRRSS-0001" ||
               FirmNumber == "CUB-000001"
               )
                return true;
            else
                return false;
        }

        /// <summary>
        /// Opens a library session and, when a branch is found, reconnects under it and returns
        /// that branch code. Otherwise it returns the message from the last library Initconnection
        /// call. The caller therefore gets either a branch code or a message, and the calls in this
        /// file ignore the result. The locals below are passed by value, so the library cannot
        /// change them here. lcBrcode changes only through the lookups.
        /// </summary>
        string Initconnection(string DataString, string FinancialYear, string FirmNumber, string tcuserid, string tcuserpassword, string tcClientcode, Ldcommon.ldclasslibrary LDClassLib)
        {
            try
            {
                string tcUserid = tcuserid;
                string tcUserpsw = tcuserpassword;
                string lcBrcode = "";
                string lcErrMessage = string.Empty;
                string lcUserName = "";
                Int16 lnAccessLevel = 0;
                bool lcIsProcess = false;
                string lcFilter = "";
                string lcErrorInLog = "";
                DateTime ldBusinessDate = DateTime.Today;
                int lnDecimals = 0;
                // The LDBO operator takes its branch only from the client code. Any other operator
                // first tries its own row in tbliebranch and falls back to the client code only
                // when no branch row is found.
                if (tcUserid == "LDBO")
                {

                    // The first connect always uses a blank branch code, so the firm check and the
                    // lookups below run on a session with no branch.
                    lcErrMessage = LDClassLib.Initconnection(
                 DataString,
                 tcUserid,
                 tcUserpsw,
                 FirmNumber,
                 FinancialYear,
                 lcErrorInLog,

                 lcUserName,
                 lnAccessLevel,
                 ldBusinessDate,
                 lcBrcode,
                 lcIsProcess,
                 lcFilter,
                 lnDecimals);

                    // The error comes from the library's gcErrormessage property, not from the
                    // returned lcErrMessage.
                    if (HasError(LDClassLib.gcErrormessage))
                        throw new FaultException(LDClassLib.gcErrormessage);


                    // The firm list is checked only after the connection succeeds, so a connection
                    // error is reported before a rights error.
                    if (!FirmCheck(FirmNumber))
                        throw new FaultException("Rights details does not exist");

                    if (!string.IsNullOrWhiteSpace(tcClientcode))
                    {
                        // The client code is upper-cased and its single quotes doubled so it fits
                        // the SQL literal. Only the first row's branch code is used if several
                        // match.
                        DataTable ClientInfon = LDClassLib.Ld_Datatable(@"Select Brcode From Ldfibs Where Firmnumber='" + FirmNumber + @"' and Oowncode='" + tcClientcode.ToUpper().Replace("'", "''") + @"'");

                        // When nothing matches, lcBrcode stays blank and the method falls through
                        // to return the message from the first connect.
                        if (ClientInfon != null && ClientInfon.Rows.Count > 0)
                        {
                            lcBrcode = ClientInfon.Rows[0][0].ToString();

                            // Reconnects under the found branch with the same user, firm and year,
                            // and the result is checked again before the branch is returned.
                            lcErrMessage = LDClassLib.Initconnection(
                            DataString,
                            tcUserid,
                            tcUserpsw,
                            FirmNumber,
                            FinancialYear,
                            lcErrorInLog,

                            lcUserName,
                            lnAccessLevel,
                            ldBusinessDate,
                            lcBrcode,
                            lcIsProcess,
                            lcFilter,
                            lnDecimals);

                            if (HasError(LDClassLib.gcErrormessage))
                                throw new FaultException(LDClassLib.gcErrormessage);

                            return lcBrcode;
                        }
                    }
                }
                else
                {
                    // For operators other than LDBO, the connection and firm checks run in the
                    // same order as in the LDBO branch.
                    lcErrMessage = LDClassLib.Initconnection(
                   DataString,
                   tcUserid,
                   tcUserpsw,
                   FirmNumber,
                   FinancialYear,
                   lcErrorInLog,

                   lcUserName,
                   lnAccessLevel,
                   ldBusinessDate,
                   lcBrcode,
                   lcIsProcess,
                   lcFilter,
                   lnDecimals);

                    if (HasError(LDClassLib.gcErrormessage))
                        throw new FaultException(LDClassLib.gcErrormessage);

                    if (!FirmCheck(FirmNumber))
                        throw new FaultException("Rights details does not exist");

                    // The operator's own branch is found by the upper-cased user id, with quotes
                    // doubled, within the firm.
                    DataTable ClientInfon = LDClassLib.Ld_Datatable(@"Select tbliebranch.cBranchcode From tbliebranch Where cFirmnumber='" + FirmNumber + @"' and cOperator='" + tcUserid.ToUpper().Replace("'", "''") + @"' ");

                    // When the operator has a tbliebranch row, the method reconnects under that
                    // branch and returns it, so the client-code lookup further down is skipped.
                    if (ClientInfon != null && ClientInfon.Rows.Count > 0)
                    {
                        lcBrcode = ClientInfon.Rows[0][0].ToString();

                        lcErrMessage = LDClassLib.Initconnection(
                        DataString,
                        tcUserid,
                        tcUserpsw,
                        FirmNumber,
                        FinancialYear,
                        lcErrorInLog,

                        lcUserName,
                        lnAccessLevel,
                        ldBusinessDate,
                        lcBrcode,
                        lcIsProcess,
                        lcFilter,
                        lnDecimals);

                        if (HasError(LDClassLib.gcErrormessage))
                            throw new FaultException(LDClassLib.gcErrormessage);

                        return lcBrcode;
                    }

                    // Runs only when the operator has no tbliebranch row. It reconnects with the
                    // still-blank branch code, and its message becomes the return value unless the
                    // client lookup below finds a branch.
                    lcErrMessage = LDClassLib.Initconnection(
                    DataString,
                    tcUserid,
                    tcUserpsw,
                    FirmNumber,
                    FinancialYear,
                    lcErrorInLog,

                    lcUserName,
                    lnAccessLevel,
                    ldBusinessDate,
                    lcBrcode,
                    lcIsProcess,
                    lcFilter,
                    lnDecimals);


                    // Same client-code lookup and reconnect as in the LDBO branch, reached only
                    // after the operator-branch lookup has failed.
                    if (!string.IsNullOrWhiteSpace(tcClientcode))
                    {
                        ClientInfon = LDClassLib.Ld_Datatable(@"Select Brcode From Ldfibs Where Firmnumber='" + FirmNumber + @"' and Oowncode='" + tcClientcode.ToUpper().Replace("'", "''") + @"'");

                        if (ClientInfon != null && ClientInfon.Rows.Count > 0)
                        {
                            lcBrcode = ClientInfon.Rows[0][0].ToString();

                            lcErrMessage = LDClassLib.Initconnection(
                            DataString,
                            tcUserid,
                            tcUserpsw,
                            FirmNumber,
                            FinancialYear,
                            lcErrorInLog,

                            lcUserName,
                            lnAccessLevel,
                            ldBusinessDate,
                            lcBrcode,
                            lcIsProcess,
                            lcFilter,
                            lnDecimals);

                            if (HasError(LDClassLib.gcErrormessage))
                                throw new FaultException(LDClassLib.gcErrormessage);

                            return lcBrcode;
                        }
                    }

                }

                // Reached when no branch was resolved. The value is the message text from the last
                // library connect, not a branch code.
                return lcErrMessage;

            }
            catch (Exception ex)
            {
                // Every exception, including the FaultExceptions thrown above, is rethrown as a
                // new FaultException that carries only the message. The original exception type
                // and stack trace are lost.
                throw new FaultException(ex.Message);
            }
        }

        /// <summary>
        /// Returns true only when p_date parses exactly as dd/MM/yy under en-GB. For example,
        /// "05/04/24" passes, while "5/4/24" and "05/04/2024" fail because each part needs exactly
        /// two digits. A null input throws inside the try and also gives false.
        /// </summary>
        private bool CheckValidDate(string p_date)
        {

            try
            {
                DateTime dt = DateTime.ParseExact(p_date, "dd/MM/yy", new CultureInfo("en-GB"));
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }

        }

        /// <summary>
        /// Returns false only when the date or the configured start and end dates fail to parse.
        /// Otherwise it sets lcDbName, and for out-of-range dates also lcFinYear, through the ref
        /// arguments.
        /// </summary>
        private bool CheckValidDateNew(string p_date, ref string lcDbName, ref string lcFinYear)
        {

            try
            {
                DateTime dt = DateTime.ParseExact(p_date, "dd/MM/yy", new CultureInfo("en-GB"));
                // The configured bounds use a four-digit year, dd/MM/yyyy, unlike the two-digit
                // request date. A missing or malformed key throws and makes the method return
                // false.
                DateTime dtStart = DateTime.ParseExact(ConfigurationManager.AppSettings["gcFinStartDate"], "dd/MM/yyyy", new CultureInfo("en-GB"));
                DateTime dtEnd = DateTime.ParseExact(ConfigurationManager.AppSettings["gcFinEndDate"], "dd/MM/yyyy", new CultureInfo("en-GB"));

                string lcKeyDBName = string.Empty;
                string lcKeyFinYear = string.Empty;
                // A date inside the configured current financial year uses the default database
                // and leaves lcFinYear unchanged. Only dates outside that range look up
                // year-specific keys.
                if (dt >= dtStart && dt <= dtEnd)
                {

                    lcKeyDBName = "DBName";
                    lcDbName = ConfigurationManager.AppSettings[lcKeyDBName];
                }
                else
                {
                    // These fixed offsets are reliable only because ParseExact above has already
                    // accepted the exact dd/MM/yy layout. Characters 3–4 are the month and
                    // characters 6–7 the year.
                    if (p_date.Substring(3, 2) == "01" || p_date.Substring(3, 2) == "02" || p_date.Substring(3, 2) == "03")
                    {
                        // January to March belong to the financial year that began the calendar
                        // year before, so the key uses the two-digit year minus one. For example,
                        // "15/02/24" gives "DBName2023" and "gcFinYear2023".
                        lcKeyDBName = @"DBName20" + (Convert.ToInt16(p_date.Substring(6, 2)) - 1).ToString("00");
                        lcKeyFinYear = @"gcFinYear20" + (Convert.ToInt16(p_date.Substring(6, 2)) - 1).ToString("00");
                    }
                    else
                    {
                        // Months April to December use the date's own year. For example,
                        // "10/07/22" gives the keys "DBName2022" and "gcFinYear2022".
                        lcKeyDBName = @"DBName20" + p_date.Substring(6, 2);
                        lcKeyFinYear = @"gcFinYear20" + p_date.Substring(6, 2);

                    }

                    // When no year-specific database key is configured, the default DBName is
                    // used, so an old date still gets a database name.
                    lcDbName = ConfigurationManager.AppSettings[lcKeyDBName];
                    if (string.IsNullOrEmpty(lcDbName))
                        lcDbName = ConfigurationManager.AppSettings["DBName"];


                    // lcFinYear falls back to the default gcFinYear in the same way when the
                    // year-specific key is missing.
                    lcFinYear = ConfigurationManager.AppSettings[lcKeyFinYear];

                    if (string.IsNullOrEmpty(lcFinYear))
                        lcFinYear = ConfigurationManager.AppSettings["gcFinYear"];
                }



                return true;

            }
            catch (Exception ex)
            {
                // Only the parse calls can throw, and they run before any ref assignment. A false
                // result therefore leaves lcDbName and lcFinYear unchanged.
                return false;
            }

        }

        /// <summary>
        /// Connects with the configured user, picks a financial year and reconnects under it, then
        /// fills the ref dates from tblsetupparameters. With a blank p_finYear it takes the
        /// operator's highest year. A given year must exist for the operator, or lcErrMessage lists
        /// the years that do. Any failure, including a FaultException from Initconnection, returns
        /// false with lcErrMessage set instead of throwing.
        /// </summary>
        private bool CheckFinancialYear(string p_finYear,
                                        ref DateTime p_FinStartDate,
                                        ref DateTime p_FinEndDate,
                                        ref DateTime p_GlobalStartDate,
                                        ref DateTime p_GlobalEndDate,
                                        ref DateTime p_LdStartDate,
                                        ref DateTime p_LdEndDate,
                                        ref string p_ldFinYear,
                                        ref string lcErrMessage,
            ref DateTime p_MarketDate,
            Ldcommon.ldclasslibrary LDClassLib
            )
        {
            try
            {
                string lcDataString = ConfigurationManager.AppSettings["DBName"];
                string lcUserid = ConfigurationManager.AppSettings["gcUserName"];
                string lcUserpsw = ConfigurationManager.AppSettings["gcUserPass"];
                string lcFinYear = p_finYear;

                // The configured default year is used only for this first connect. The
                // year-selection query below still tests the original p_finYear.
                if (string.IsNullOrWhiteSpace(lcFinYear))
                {
                    lcFinYear = ConfigurationManager.AppSettings["gcFinYear"];
                }
                string lcFirmNumber = ConfigurationManager.AppSettings["gcFirmNumber"];

                Initconnection(lcDataString, lcFinYear, lcFirmNumber, lcUserid, lcUserpsw, "", LDClassLib);

                string ldFinyear = string.Empty;

                // Progress markers are appended to Error.Txt in the application base directory, so
                // the file grows with every call.
                File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Error.Txt", "Enter Here 1 " + Environment.NewLine);


                if (string.IsNullOrWhiteSpace(p_finYear))
                {
                    // max on the text column picks the latest year when values follow the
                    // YYYY-YYYY form. For example, "2023-2024" sorts above "2022-2023". With no
                    // matching rows, max still returns one row holding NULL, which becomes an
                    // empty string. The setup query then finds nothing and the method reports
                    // "Financial Parameter Not Set".
                    string lcSqlCom = " " +
                                    @"  Select max(cLdfy) as cLdfy from Tblfirmoper"
                                        + @" Where cFirmNumber = '" + lcFirmNumber + "' "
                                        + @" and cOperator = '" + lcUserid + "'"
                         ;

                    DataTable loDTable = LDClassLib.Ld_Datatable(lcSqlCom);
                    if (HasError(LDClassLib.gcErrormessage))
                        throw new FaultException(LDClassLib.gcErrormessage);

                    ldFinyear = loDTable.Rows[0]["cLdfy"].ToString();

                }
                else
                {

                    // The requested year is trimmed and its quotes doubled before being matched
                    // exactly against cLdfy.
                    var lcSqlCom = " " +
                                       @"  Select cLdfy from Tblfirmoper"
                                           + @" Where cFirmNumber = '" + lcFirmNumber + "' "
                                           + @" and cOperator = '" + lcUserid + "'"
                                            + @" and cLdfy = '" + p_finYear.Trim().Replace("'", "''") + "'";

                    DataTable loDTable = LDClassLib.Ld_Datatable(lcSqlCom);
                    if (HasError(LDClassLib.gcErrormessage))
                        throw new FaultException(LDClassLib.gcErrormessage);

                    // An unknown year fails the whole call. The message explains the expected
                    // format and, below, lists the years the operator can use.
                    if (loDTable.Rows.Count == 0)
                    {
                        lcErrMessage = @"*Invalid Financial Year*. Enter financial year in *YYYY-YYYY* format. For eg.If you want ";
                        lcErrMessage = lcErrMessage + "details for previous Year , enter  financial year as 2019-2020." + Environment.NewLine;
                        // Reconnects with the same year used at the start before running the
                        // listing query.
                        Initconnection(lcDataString, lcFinYear, lcFirmNumber, lcUserid, lcUserpsw, "", LDClassLib);

                        lcSqlCom = "" + @"  " +
                                          "select " + "cLdfy" + "  from " + "Tblfirmoper" + " ";
                        lcSqlCom = lcSqlCom + "Where " + "cOperator" + " = '" + lcUserid + "' ";
                        lcSqlCom = lcSqlCom + "and " + "cFirmNumber" + " = '" + lcFirmNumber + "' ";

                        loDTable = LDClassLib.Ld_Datatable(lcSqlCom);
                        if (HasError(LDClassLib.gcErrormessage))
                            throw new FaultException(LDClassLib.gcErrormessage);

                        if (loDTable.Rows.Count > 0)
                        {
                            lcErrMessage = lcErrMessage + @"Data is available for below finanfial years." + Environment.NewLine;
                            // Each available year goes on its own line between asterisks, matching
                            // the *...* markers in the message text above.
                            for (int i = 0; i <= loDTable.Rows.Count - 1; i++)

                            {

                                lcErrMessage += @"*" + loDTable.Rows[i]["cLdfy"].ToString().Trim() + "*" + Environment.NewLine;
                            }
                        }

                        // Returning here leaves every ref date and p_ldFinYear unchanged.
                        return false;
                    }

                    // The stored cLdfy value is used from here on, not the trimmed request text.
                    ldFinyear = loDTable.Rows[0]["cLdfy"].ToString();

                }

                File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Error.Txt", "Enter Here 2 INit" + Environment.NewLine);

                // The second connect switches the session to the chosen year, so the setup query
                // below reads that year's parameters.
                Initconnection(lcDataString, ldFinyear, lcFirmNumber, lcUserid, lcUserpsw, "", LDClassLib);
                File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Error.Txt", "Enter Here 3 INit" + Environment.NewLine);

                // Trunc removes the time of day, so the ref dates below come back as midnight
                // values.
                var lcSql = "" +
                               @"  Select Trunc(dfinancialStartDate) as dfinancialStartDate,"
                                +
                               @"  Trunc(dFinancialEndDate) as dFinancialEndDate ,"
                                +
                              @"  Trunc(dglobalstartdate) as dglobalstartdate , Trunc(dglobalenddate) as dglobalenddate ,"
                                +
                               @"  Trunc(dldstartdate) as dldstartdate , Trunc(dldenddate) as dldenddate "
                                 + @"    from tblsetupparameters"
                                + @"  Where cFirmNumber= '" + lcFirmNumber + "' "
                                + @"  and cfayear = '" + ldFinyear + "'"
                                 ;

                var loDataTable = LDClassLib.Ld_Datatable(lcSql);
                if (HasError(LDClassLib.gcErrormessage))
                    throw new FaultException(LDClassLib.gcErrormessage);

                // With no setup row, the method returns false before any ref argument is assigned.
                if (loDataTable.Rows.Count == 0)
                {
                    lcErrMessage = "Financial Parameter Not Set  ";
                    return false;
                }


                if (loDataTable.Rows.Count > 0)
                {

                    p_ldFinYear = ldFinyear;
                    // A NULL in any of these columns makes Field<DateTime> throw, and the catch
                    // turns that into false. Ref arguments assigned before the throw keep their
                    // new values.
                    p_FinStartDate = loDataTable.Rows[0].Field<DateTime>("dfinancialStartDate");
                    p_FinEndDate = loDataTable.Rows[0].Field<DateTime>("dFinancialEndDate");
                    p_GlobalStartDate = loDataTable.Rows[0].Field<DateTime>("dglobalstartdate");
                    p_GlobalEndDate = loDataTable.Rows[0].Field<DateTime>("dglobalenddate");
                    p_LdStartDate = loDataTable.Rows[0].Field<DateTime>("dldstartdate");
                    p_LdEndDate = loDataTable.Rows[0].Field<DateTime>("dldenddate");
                    // The market date is the year's end date capped at today. A year ending
                    // 31/03/2025 queried on 10/01/2025 gives 10/01/2025, while a year that has
                    // already closed keeps its end date.
                    p_MarketDate = loDataTable.Rows[0].Field<DateTime>("dFinancialEndDate");
                    if (p_MarketDate > DateTime.Today)
                    {
                        p_MarketDate = DateTime.Today;
                    }
                }
                else
                {
                    lcErrMessage = "Financial Date Not Found   ";
                    return false;
                }

                File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Error.Txt", "Enter Here 3" + Environment.NewLine);

                return true;

            }
            catch (Exception ex)
            {
                // The message and stack trace go to the same Error.Txt as the progress markers
                // before the message is handed back through lcErrMessage.
                File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Error.Txt", ex.Message + Environment.NewLine);
                File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Error.Txt", ex.StackTrace + Environment.NewLine);
                lcErrMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Returns true when the from date is on or after the configured start and the to date is
        /// on or before the configured end. With bounds 01/04/2024–31/03/2025, "01/04/24" to
        /// "31/03/25" passes and "31/03/24" to "30/06/24" fails. Any parse failure also gives
        /// false.
        /// </summary>
        private bool CheckFinancialDate(string p_Fromdate, string p_Todate)
        {

            try
            {
                DateTime dtFromdate = DateTime.ParseExact(p_Fromdate, "dd/MM/yy", new CultureInfo("en-GB"));
                DateTime dtTodate = DateTime.ParseExact(p_Todate, "dd/MM/yy", new CultureInfo("en-GB"));

                DateTime dtStart = DateTime.ParseExact(ConfigurationManager.AppSettings["gcFinStartDate"], "dd/MM/yyyy", new CultureInfo("en-GB"));
                DateTime dtEnd = DateTime.ParseExact(ConfigurationManager.AppSettings["gcFinEndDate"], "dd/MM/yyyy", new CultureInfo("en-GB"));

                if (dtFromdate < dtStart || dtTodate > dtEnd)
                {
                    return false;
                }

                return true;

            }
            catch (Exception ex)
            {
                return false;
            }

        }

        /// <summary>
        /// Builds a derivative open-position PDF from fixed client codes and the configured firm,
        /// then writes it to the download folder. Nothing is returned, and any exception is
        /// swallowed by the empty catch.
        /// </summary>
        private void CheckDataPosition()
        {
            try
            {
                LdWhatsAppApi.WhatsAppApi whatsAppApi = new WhatsAppApi();


                string lcDataStringApi = ConfigurationManager.AppSettings["LdRkDatastring"];
                string lcUserid = ConfigurationManager.AppSettings["LdRkUserName"];
                string lcUserpsw = ConfigurationManager.AppSettings["LdRkUserPass"];
                string lcFirmfilter = ConfigurationManager.AppSettings["gcFirmNumber"];
                string lcSebiRegistration = ConfigurationManager.AppSettings["SebiRegistration"];

                DataTable dtRes = whatsAppApi.getPosition("A106918", lcUserid, lcUserpsw, lcDataStringApi);
                // The computed column marks each row from the sign of NBFQTY. For example, -50
                // gives "Sell", while 50 and 0 both give "Buy".
                dtRes.Columns.Add("CBUYSELL");
                dtRes.Columns["CBUYSELL"].Expression = "IIf(NBFQTY < 0,'Sell','Buy')";

                RptRkPosition rptRkPosition = new RptRkPosition();
                rptRkPosition.DataSource = dtRes;
                // Adding the current tick count gives each export its own file name, so repeated
                // calls do not overwrite earlier files.
                string reportName = "PositioneFile" + DateTime.Now.Ticks.ToString() + ".pdf";
                DataTable dtClient = whatsAppApi.getClientDetails("101R051", lcFirmfilter);
                // When no client row is found, the client header labels keep the report's own
                // default text.
                if (dtClient.Rows.Count > 0)
                {
                    rptRkPosition.ClientCode.Text = dtClient.Rows[0]["oowncode"].ToString();
                    rptRkPosition.ClientName.Text = dtClient.Rows[0]["fibsacct"].ToString();
                }

                DataTable dtCompany = whatsAppApi.getCompanyDetails(lcFirmfilter);

                if (dtCompany.Rows.Count > 0)
                {
                    rptRkPosition.xrLabel8.Text = dtCompany.Rows[0]["CFIRMNAME"].ToString();
                    // The three address lines are trimmed and joined with single spaces, leaving a
                    // trailing space.
                    rptRkPosition.CompAddress.Text = dtCompany.Rows[0]["CADDRESS1"].ToString().Trim() + ' ' + dtCompany.Rows[0]["CADDRESS2"].ToString().Trim() + ' ' + dtCompany.Rows[0]["CADDRESS3"].ToString().Trim() + ' ';
                    rptRkPosition.CompOfficer.Text = dtCompany.Rows[0]["CCOMPLIANCEOFFICER"].ToString();
                    rptRkPosition.CompTel.Text = dtCompany.Rows[0]["CCOMPLIANCECONTACT"].ToString();
                    rptRkPosition.CompEmail.Text = dtCompany.Rows[0]["CCOMPLIANCEEMAILID"].ToString();
                    rptRkPosition.CompCin.Text = dtCompany.Rows[0]["CCINNUMBER"].ToString();
                }

                rptRkPosition.LblHeader.Text = "Derivative Open Position " + DateTime.Now.ToString("dd/MM/yyyy");
                rptRkPosition.LblSebiHeader.Text = lcSebiRegistration;

                // The export path is the application base directory plus the DownLoad folder,
                // which must already exist for the file to be written.
                rptRkPosition.ExportToPdf(AppDomain.CurrentDomain.BaseDirectory + "DownLoad\\" + reportName);

            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Builds a stock-holding PDF in the same way as CheckDataPosition, from fixed client codes
        /// and the configured firm. Any exception is again swallowed.
        /// </summary>
        private void CheckDataHolding()
        {
            try
            {
                LdWhatsAppApi.WhatsAppApi whatsAppApi = new WhatsAppApi();


                string lcDataStringApi = ConfigurationManager.AppSettings["LdRkDatastring"];
                string lcUserid = ConfigurationManager.AppSettings["LdRkUserName"];
                string lcUserpsw = ConfigurationManager.AppSettings["LdRkUserPass"];
                string lcFirmfilter = ConfigurationManager.AppSettings["gcFirmNumber"];
                string lcSebiRegistration = ConfigurationManager.AppSettings["SebiRegistration"];

                string lcMarkPrice = "0";
                // getHolding returns the market price through the ref argument. It starts at "0"
                // and is passed to the report's p_nserate after the call.
                DataTable dtRes = whatsAppApi.getHolding("R89556", lcUserid, lcUserpsw, lcDataStringApi, ref lcMarkPrice);

                RptRkHolding rptRkHolding = new RptRkHolding();
                rptRkHolding.p_nserate = lcMarkPrice;
                rptRkHolding.DataSource = dtRes;
                string reportName = "HoldingFile" + DateTime.Now.Ticks.ToString() + ".pdf";
                DataTable dtClient = whatsAppApi.getClientDetails("013C338", lcFirmfilter);
                if (dtClient.Rows.Count > 0)
                {
                    rptRkHolding.ClientCode.Text = dtClient.Rows[0]["oowncode"].ToString();
                    rptRkHolding.ClientName.Text = dtClient.Rows[0]["fibsacct"].ToString();
                }

                DataTable dtCompany = whatsAppApi.getCompanyDetails(lcFirmfilter);

                if (dtCompany.Rows.Count > 0)
                {
                    rptRkHolding.xrLabel8.Text = dtCompany.Rows[0]["CFIRMNAME"].ToString();
                    rptRkHolding.CompAddress.Text = dtCompany.Rows[0]["CADDRESS1"].ToString().Trim() + ' ' + dtCompany.Rows[0]["CADDRESS2"].ToString().Trim() + ' ' + dtCompany.Rows[0]["CADDRESS3"].ToString().Trim() + ' ';
                    rptRkHolding.CompOfficer.Text = dtCompany.Rows[0]["CCOMPLIANCEOFFICER"].ToString();
                    rptRkHolding.CompTel.Text = dtCompany.Rows[0]["CCOMPLIANCECONTACT"].ToString();
                    rptRkHolding.CompEmail.Text = dtCompany.Rows[0]["CCOMPLIANCEEMAILID"].ToString();
                    rptRkHolding.CompCin.Text = dtCompany.Rows[0]["CCINNUMBER"].ToString();
                }

                rptRkHolding.LblHeader.Text = "Live Stock Holding as on " + DateTime.Now.ToString("dd/MM/yyyy") + " ( POA + Beneficiary Stock)";

                rptRkHolding.ExportToPdf(AppDomain.CurrentDomain.BaseDirectory + "DownLoad\\" + reportName);

            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Maps a client code to cClientBoid in tblclmast on the depository database named in
        /// configuration, always filtering on firm 2. It returns the first row's first column, or
        /// "2-&lt;message&gt;^" for any failure, for example "2-Client code does not exist in
        /// Master^", and never throws.
        /// </summary>
        public string getDPClientCode(string cClientCode, string p_FirmNumber, string lcDPId, Ldcommon.ldclasslibrary LDClassLib)
        {
            DataTable dtRecords = new DataTable();
            try
            {

                string lcSql = string.Empty;
                lcSql = lcSql + @"     Select cClientBoid from tblclmast ";
                lcSql = lcSql + @"     Where nFirmnumber = 2";
                lcSql = lcSql + @"     and  cLdClientCode = :ClientCode";
                string lcDataString = string.Format("Data Source={0};User Id={1};Password={2};Pooling=False;",
                   ConfigurationManager.AppSettings["NSDLDBName"],
                  ConfigurationManager.AppSettings["NSDLUser"],
                  ConfigurationManager.AppSettings["NSDLPass"]);

                // Storing the adapter on LDClassLib replaces any adapter that instance held. Fill
                // opens and closes the adapter's own connection, and Pooling=False makes that a
                // new physical connection on each call.
                LDClassLib.moDataadapter = new OracleDataAdapter(lcSql, lcDataString);
                // The code is bound as a parameter. A null code binds DBNull, which matches no row
                // and leads to the not-found message.
                LDClassLib.moDataadapter.SelectCommand.Parameters.Add("ClientCode", (object)cClientCode ?? DBNull.Value);

                LDClassLib.moDataadapter.Fill(dtRecords);


                if (dtRecords.Rows.Count > 0)
                {
                    if (dtRecords != null && dtRecords.Rows.Count > 0)
                        return Convert.ToString(dtRecords.Rows[0][0]);

                    else throw new Exception("Client code does not exist in Master");
                }
                else
                    throw new Exception("Client code does not exist in Master");
              
            }
            catch (Exception ex)
            {

                // Callers recognise this form by its "2-" prefix, as GetNsdlHolding does.
                return "2-" + ex.Message + "^";
            }


        }

        /// <summary>
        /// Sends a GET request to the link-shortening service and returns the whole response body,
        /// read as text and unchanged.
        /// </summary>
        private string CreateShortlink(string p_url)
        {
            // The URL is not URL-encoded, so an "&" in p_url ends the url parameter.
            string lcUrl = "http://tinyurl.com/api-create.php?url=" + p_url;

            HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create(lcUrl);


            webRequest.Method = "GET";
            // Network or HTTP errors are not caught here and propagate to the caller, after the
            // response and its reader are disposed.
            using (HttpWebResponse httpWebResponse = (HttpWebResponse)webRequest.GetResponse())
            using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
            {
                string lcResponse = streamReader.ReadToEnd();
                streamReader.Close();
                httpWebResponse.Close();
                webRequest.Abort();
                return lcResponse;
            }
        }

        /// <summary>
        /// Runs p_Sql as given against the main database from configuration, with no parameters.
        /// The affected-row count is discarded.
        /// </summary>
        private void ExecuteQuery(string p_Sql)
        {


            string lcDataString = ConfigurationManager.AppSettings["DBName"];
            string lcUserid = ConfigurationManager.AppSettings["gcUserName"];
            string lcUserpsw = ConfigurationManager.AppSettings["gcUserPass"];
            string lcDataStringApi = string.Format("Data Source={0};User Id={1};Password={2};Pooling=False;",
                                           lcDataString,
                                          lcUserid,
                                         lcUserpsw);

            // The connection is disposed, and so closed, even when ExecuteNonQuery throws.
            using (OracleConnection oraConnect = new OracleConnection(lcDataStringApi))
            {
                // A newly created connection starts closed, so Open always runs here.
                if (oraConnect.State == ConnectionState.Closed)
                {
                    oraConnect.Open();
                }

                OracleCommand oCom = oraConnect.CreateCommand();
                oCom.CommandText = p_Sql;
                oCom.Connection = oraConnect;
                oCom.ExecuteNonQuery();
                oraConnect.Close();
            }
        }

        /// <summary>
        /// Writes one access-audit row for the firm, user and option, stamped with the caller's
        /// address. HttpContext.Current must be set, which holds only while an ASP.NET request is
        /// being served.
        /// </summary>
        private void UpdateApiAccess(string tcFirmNumber, string tcUserName, string tcOptionName)
        {
            string tcIPAddress = HttpContext.Current.Request.UserHostAddress;
            string lcDataString = ConfigurationManager.AppSettings["DBName"];
            string lcUserid = ConfigurationManager.AppSettings["gcUserName"];
            string lcUserpsw = ConfigurationManager.AppSettings["gcUserPass"];

            string lcSQL = @"Insert into tblOptionaccess (cFirmnumber,cOperator,cMenuLevelname,cMenuname,nAspuniqueid,cLoginComputer,nAccessedfrom) values ";

            // nvl stores a single space when the address is null. The menu level name is always a
            // space, and the two numeric columns are fixed at 1 and 10.
            lcSQL = lcSQL + "(:FirmNumber,:UserName,' ',:OptionName,1,nvl(:IPAddress,' '),10)";



            string lcDataStringApi = string.Format("Data Source={0};User Id={1};Password={2};Pooling=False;",
                                          lcDataString,
                                         lcUserid,
                                        lcUserpsw);

            // The connection is disposed, and so closed, even when the insert fails.
            using (OracleConnection oraConnect = new OracleConnection(lcDataStringApi))
            {
                if (oraConnect.State == ConnectionState.Closed)
                {
                    oraConnect.Open();
                }

                OracleCommand oCom = oraConnect.CreateCommand();
                oCom.CommandText = lcSQL;
                // Without BindByName, the Oracle provider binds parameters by position. Setting it
                // lets the names above match the placeholders whatever their order.
                oCom.BindByName = true;
                oCom.Parameters.Add("FirmNumber", (object)tcFirmNumber ?? DBNull.Value);
                oCom.Parameters.Add("UserName", (object)tcUserName ?? DBNull.Value);
                oCom.Parameters.Add("OptionName", (object)tcOptionName ?? DBNull.Value);
                oCom.Parameters.Add("IPAddress", (object)tcIPAddress ?? DBNull.Value);
                oCom.Connection = oraConnect;
                oCom.ExecuteNonQuery();
                oraConnect.Close();
            }


        }

        /// <summary>
        /// Logs in to the depository system, resolves the depository client code, fetches that
        /// client's zipped holding for one date, and exports it as a PDF. On success it returns
        /// "99~Succedss" and sets lcFileName to the full path. Every other result is a plain
        /// message, and lcFileName is then left unchanged.
        /// </summary>
        private string GetNsdlHolding(string p_ClientCode, DateTime p_ForDate, ref string lcFileName)
        {

            string p_DBString = ConfigurationManager.AppSettings["NSDLDBName"];
            string p_UserName = ConfigurationManager.AppSettings["NSDLUser"];
            string p_Password = ConfigurationManager.AppSettings["NSDLPass"];
            string p_FinancialYear = ConfigurationManager.AppSettings["NSDLFinyear"];
            string lcFirmfilter = ConfigurationManager.AppSettings["gcFirmNumber"];
            Ldcommon.ldclasslibrary p_LDClassLib = new Ldcommon.ldclasslibrary();

            APC_Login loAPc = new APC_Login();
            string lcMessage;
            // The login uses firm 2, the same firm number used by getDPClientCode's query and the
            // modUsers object below.
            if (!loAPc.Login(p_UserName, p_Password, p_DBString, @"ASPClient", 2, out lcMessage))
                return lcMessage;

            WhatsAppApi wapi = new WhatsAppApi();
            DataTable dtCompany = wapi.getCompanyDetails(lcFirmfilter);

            var oHoldingReportParam = new HoldingReportParam();



            // The new ldclasslibrary serves only as the holder for getDPClientCode's data adapter.
            // No Initconnection runs on it.
            string lcNSDlClientCode = getDPClientCode(p_ClientCode, lcFirmfilter, ConfigurationManager.AppSettings["NSDLDpid"], p_LDClassLib);

            // getDPClientCode answers a missing client with "2-message^" rather than blank.
            if (string.IsNullOrWhiteSpace(lcNSDlClientCode) || lcNSDlClientCode.StartsWith("2-"))
            {
                return "NSDL Client Not Found";
            }

            oHoldingReportParam.FromClientCode = lcNSDlClientCode;
            oHoldingReportParam.ToClientCode = lcNSDlClientCode;

            oHoldingReportParam.FromDate = p_ForDate;
            oHoldingReportParam.ToDate = p_ForDate;
            oHoldingReportParam.IsClosingDate = true;
            oHoldingReportParam.FinancialYear = p_FinancialYear;
            oHoldingReportParam.ReportType = ReportType.POA;
            oHoldingReportParam.ReportType1 = ReportType1.Holding;
            // This is process-wide static state, so the setting also applies to other code that
            // reads LDNSDL.Global.
            LDNSDL.Global.IsBranch = "N";

            // The password is turned into UTF-16 little-endian bytes and then Base64. For example,
            // "ab" gives bytes 61 00 62 00 and the text "YQBiAA==".
            var textBytesPass = System.Text.Encoding.Unicode.GetBytes(p_Password);
            var pass64 = System.Convert.ToBase64String(textBytesPass);

            var modUsers = new modUsers { LoginName = p_UserName, Password = pass64, DataString = p_DBString, FirmNumber = 2, FinancialYear = p_FinancialYear, FiredFrom = @"ASPClient" };

            modUsers.IsDisableMask = false;
            // The user object is also stored in the static bllHelper._User, which is shared across
            // the process, before the holding call.
            bllHelper._User = modUsers;

            Model.Settings.modZipClass result;

            try
            {
                // Any exception from the holding fetch becomes the message "NSDL Holding Not
                // Found".
                result = new bllHolding(modUsers).GetClientwiseHolding(oHoldingReportParam);
            }
            catch (Exception e)
            {
                return "NSDL Holding Not Found";
            }
            // The zipped result is unpacked into a ListContainer. Entries are then read by type
            // and index: the notes string here and the holding rows further down.
            ListContainer holdingContainer = Serialization.Client.UnZipFile<Model.ListContainer>(result);

            string loHoldNotes = holdingContainer.GetSourceOfType<string>(0);

            RptNSDLHolding rptHolding = new RptNSDLHolding();

            // Rows[0] is read without a count check, so an empty company table throws here and the
            // exception leaves the method.
            rptHolding.Parameters["CompanyName"].Value = dtCompany.Rows[0]["CFIRMNAME"].ToString();
            rptHolding.Parameters["ClosingDate"].Value = p_ForDate;
            rptHolding.Parameters["HoldingDate"].Value = p_ForDate;
            rptHolding.Parameters["DPID"].Value = ConfigurationManager.AppSettings["NSDLDpid"];
            rptHolding.Parameters["CompanyAddress1"].Value = dtCompany.Rows[0]["CADDRESS1"].ToString().Trim() + ' ';
            rptHolding.Parameters["CompanyAddress2"].Value = dtCompany.Rows[0]["CADDRESS2"].ToString().Trim() + ' ';
            rptHolding.Parameters["CompanyAddress3"].Value = dtCompany.Rows[0]["CADDRESS3"].ToString().Trim() + ' ';

            rptHolding.Parameters["NotesFileName"].Value = loHoldNotes;
            // The logo is loaded from the Logo folder under the base directory, using the
            // configured depository id as the file name, for example Logo\<dpid>.jpg.
            rptHolding.CompanyLogo.ImageUrl = string.Format(@"{0}Logo\{1}.jpg", AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["NSDLDpid"]);

            string reportName = "NSDLHoldingFile" + DateTime.Now.Ticks.ToString() + ".pdf";
            rptHolding.DataSource = holdingContainer.GetSourceOfType<List<modHoldingXReport>>(0);

            rptHolding.ExportToPdf(AppDomain.CurrentDomain.BaseDirectory + "Download\\" + reportName);

            // The path assigned here is the same one used for the export above, so the caller can
            // open the exported file.
            lcFileName = AppDomain.CurrentDomain.BaseDirectory + "Download\\" + reportName;
            return "99~Succedss";
        }

    }
}
