// Stand-in for the maker's LDAddonModules library: the holding and open-position reports, with the labels that
// WhatsAppMessApi fills, printed once above the rows.
using DevExpress.XtraReports.UI;

namespace LDAddonModules.Report
{
    public class RptRkHolding : RkReport
    {
        public string p_nserate;
    }

    public class RptRkPosition : RkReport
    {
        public XRLabel LblSebiHeader;

        public RptRkPosition() { LblSebiHeader = AddLabel(); }
    }

    public abstract class RkReport : XtraReport
    {
        readonly GroupHeaderBand header = new GroupHeaderBand();
        public XRLabel ClientCode, ClientName, xrLabel8, CompAddress, CompOfficer, CompTel, CompEmail, CompCin, LblHeader;

        protected RkReport()
        {
            Bands.AddRange(new Band[] { new TopMarginBand { HeightF = 100F }, header, new DetailBand() });
            foreach (var field in typeof(RkReport).GetFields())
                field.SetValue(this, AddLabel());
        }

        protected XRLabel AddLabel()
        {
            var label = new XRLabel { LocationFloat = new DevExpress.Utils.PointFloat(0F, header.HeightF), SizeF = new System.Drawing.SizeF(650F, 20F) };
            header.Controls.Add(label);
            header.HeightF += 20F;
            return label;
        }
    }
}
