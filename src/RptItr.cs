/*
 * An A4 DevExpress report that lays out a company header and client details, built in the
 * constructor.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace WhatsAppMessApi
{
    public partial class RptItr : DevExpress.XtraReports.UI.XtraReport
    {
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;

        public RptItr()
        {
            // Creates every band and label; until it runs, the public label fields are null.
            InitializeComponent();
         
        }        
    }
}
