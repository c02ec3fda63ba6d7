// Stand-in for the maker's Model library: the report parameters, report rows, zipped results and user settings that
// WhatsAppMessApi passes around, with the members it reads and sets.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Model
{
    public enum ReportType { PDF, Word, Email, TextFile, POA }
    public enum ReportType1 { Holding }

    /// <summary>The sources of one result: texts and row lists, each kind taken by its own index.</summary>
    [Serializable]
    public class ListContainer
    {
        public List<object> Sources { get; set; } = new List<object>();
        public T GetSourceOfType<T>(int index) { return Sources.OfType<T>().ElementAt(index); }
    }
}

namespace Model.MainReports
{
    [Serializable]
    public class HoldingReportParam
    {
        public string FromClientCode { get; set; }
        public string ToClientCode { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public bool IsClosingDate { get; set; }
        public string FinancialYear { get; set; }
        public ReportType ReportType { get; set; }
        public ReportType1 ReportType1 { get; set; }
        public int SortOrder { get; set; }
        public bool PrePrintedHeader { get; set; }
        public bool DualPrinting { get; set; }
        public bool ShowBranchandFamily { get; set; }
        public bool ShowRunDateandTime { get; set; }
    }

    /// <summary>One holding of one depository account, with the account's details.</summary>
    [Serializable]
    public class modHoldingXReport
    {
        public int INDEX { get; set; }
        public string CCLIENTBOID { get; set; }
        public string CLDCLIENTCODE { get; set; }
        public string CCLIENTNAME { get; set; }
        public string CADDRESS1 { get; set; }
        public string CADDRESS2 { get; set; }
        public string CADDRESS3 { get; set; }
        public string CCITY { get; set; }
        public string CCLIENTPINCODE { get; set; }
        public string CBRANCHNAME { get; set; }
        public string CFAMILYNAME { get; set; }
        public string CTYPE { get; set; }
        public string CSUBTYPE { get; set; }
        public string CSTATUSDESC { get; set; }
        public string CITPANNUMBER { get; set; }
        public DateTime? DDATEOFBIRTH { get; set; }
        public string C2ndHOLDERNAME { get; set; }
        public string C3rdHOLDERNAME { get; set; }
        public string CNOMINEENAME { get; set; }
        public string CGUARDIANNAME { get; set; }
        public string C2ndNOMINEENAME { get; set; }
        public string C2ndGUARDIANNAME { get; set; }
        public string C3rdNOMINEENAME { get; set; }
        public string C3rdGUARDIANNAME { get; set; }
        public string CHOLDINGDESCRIPTION { get; set; }
        public string CISINCODE { get; set; }
        public string CISINNAME { get; set; }
        public decimal NQUANTITY { get; set; }
        public decimal NRATE { get; set; }
        public decimal NVALUE { get; set; }
        public decimal? NLEDGERBALANCE { get; set; }
    }
}

namespace Model.Settings
{
    /// <summary>A result zipped for transfer.</summary>
    [Serializable]
    public class modZipClass
    {
        public byte[] ZipData { get; set; }
    }
}

namespace Model.User
{
    public class modUsers
    {
        public string LoginName { get; set; }
        /// <summary>Base64 of the password's UTF-16 bytes.</summary>
        public string Password { get; set; }
        public string DataString { get; set; }
        public int FirmNumber { get; set; }
        public string FinancialYear { get; set; }
        public string FiredFrom { get; set; }
        public bool IsDisableMask { get; set; }
    }
}
