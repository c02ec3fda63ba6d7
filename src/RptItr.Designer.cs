namespace WhatsAppMessApi {
    partial class RptItr {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RptItr));
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrLine4 = new DevExpress.XtraReports.UI.XRLine();
            this.ClientAdd = new DevExpress.XtraReports.UI.XRLabel();
            this.LblClientAdd = new DevExpress.XtraReports.UI.XRLabel();
            this.ClientNaME = new DevExpress.XtraReports.UI.XRLabel();
            this.LblClientName = new DevExpress.XtraReports.UI.XRLabel();
            this.Code = new DevExpress.XtraReports.UI.XRLabel();
            this.ClientCode = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLine2 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLine3 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.CompOfficerTel = new DevExpress.XtraReports.UI.XRLabel();
            this.CompOfficer = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLine1 = new DevExpress.XtraReports.UI.XRLine();
            this.CompCin = new DevExpress.XtraReports.UI.XRLabel();
            this.LblCompCin = new DevExpress.XtraReports.UI.XRLabel();
            this.LblCompAddress = new DevExpress.XtraReports.UI.XRLabel();
            this.LblCompame = new DevExpress.XtraReports.UI.XRLabel();
            this.CompLogo = new DevExpress.XtraReports.UI.XRPictureBox();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.CientState = new DevExpress.XtraReports.UI.XRLabel();
            this.ClientCoun = new DevExpress.XtraReports.UI.XRLabel();
            this.xrShape1 = new DevExpress.XtraReports.UI.XRShape();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrShape1,
            this.ClientCoun,
            this.CientState,
            this.xrLine4,
            this.ClientAdd,
            this.LblClientAdd,
            this.ClientNaME,
            this.LblClientName,
            this.Code,
            this.ClientCode,
            this.xrLine2,
            this.xrLine3,
            this.xrLabel2,
            this.CompOfficerTel,
            this.CompOfficer,
            this.xrLabel1,
            this.xrLine1,
            this.CompCin,
            this.LblCompCin,
            this.LblCompAddress,
            this.LblCompame,
            this.CompLogo});
            this.Detail.HeightF = 388.7084F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLine4
            // 
            this.xrLine4.LocationFloat = new DevExpress.Utils.PointFloat(19.89548F, 272F);
            this.xrLine4.Name = "xrLine4";
            this.xrLine4.SizeF = new System.Drawing.SizeF(750.6256F, 2F);
            // 
            // ClientAdd
            // 
            this.ClientAdd.BackColor = System.Drawing.Color.Transparent;
            this.ClientAdd.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.ClientAdd.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.ClientAdd.ForeColor = System.Drawing.Color.Black;
            this.ClientAdd.LocationFloat = new DevExpress.Utils.PointFloat(164.2705F, 207.375F);
            this.ClientAdd.Name = "ClientAdd";
            this.ClientAdd.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            this.ClientAdd.SizeF = new System.Drawing.SizeF(398.5416F, 18.99997F);
            this.ClientAdd.StylePriority.UseBackColor = false;
            this.ClientAdd.StylePriority.UseBorders = false;
            this.ClientAdd.StylePriority.UseFont = false;
            this.ClientAdd.StylePriority.UseForeColor = false;
            this.ClientAdd.StylePriority.UsePadding = false;
            this.ClientAdd.StylePriority.UseTextAlignment = false;
            this.ClientAdd.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // LblClientAdd
            // 
            this.LblClientAdd.BackColor = System.Drawing.Color.Transparent;
            this.LblClientAdd.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.LblClientAdd.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.LblClientAdd.ForeColor = System.Drawing.Color.Black;
            this.LblClientAdd.LocationFloat = new DevExpress.Utils.PointFloat(19.89551F, 207.375F);
            this.LblClientAdd.Name = "LblClientAdd";
            this.LblClientAdd.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            this.LblClientAdd.SizeF = new System.Drawing.SizeF(144.375F, 18.99997F);
            this.LblClientAdd.StylePriority.UseBackColor = false;
            this.LblClientAdd.StylePriority.UseBorders = false;
            this.LblClientAdd.StylePriority.UseFont = false;
            this.LblClientAdd.StylePriority.UseForeColor = false;
            this.LblClientAdd.StylePriority.UsePadding = false;
            this.LblClientAdd.StylePriority.UseTextAlignment = false;
            this.LblClientAdd.Text = "Address";
            this.LblClientAdd.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // ClientNaME
            // 
            this.ClientNaME.BackColor = System.Drawing.Color.Transparent;
            this.ClientNaME.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.ClientNaME.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.ClientNaME.ForeColor = System.Drawing.Color.Black;
            this.ClientNaME.LocationFloat = new DevExpress.Utils.PointFloat(164.2705F, 188.375F);
            this.ClientNaME.Name = "ClientNaME";
            this.ClientNaME.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            this.ClientNaME.SizeF = new System.Drawing.SizeF(398.5417F, 18.99998F);
            this.ClientNaME.StylePriority.UseBackColor = false;
            this.ClientNaME.StylePriority.UseBorders = false;
            this.ClientNaME.StylePriority.UseFont = false;
            this.ClientNaME.StylePriority.UseForeColor = false;
            this.ClientNaME.StylePriority.UsePadding = false;
            this.ClientNaME.StylePriority.UseTextAlignment = false;
            this.ClientNaME.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // LblClientName
            // 
            this.LblClientName.BackColor = System.Drawing.Color.Transparent;
            this.LblClientName.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.LblClientName.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.LblClientName.ForeColor = System.Drawing.Color.Black;
            this.LblClientName.LocationFloat = new DevExpress.Utils.PointFloat(19.89548F, 188.375F);
            this.LblClientName.Name = "LblClientName";
            this.LblClientName.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            this.LblClientName.SizeF = new System.Drawing.SizeF(144.375F, 18.99998F);
            this.LblClientName.StylePriority.UseBackColor = false;
            this.LblClientName.StylePriority.UseBorders = false;
            this.LblClientName.StylePriority.UseFont = false;
            this.LblClientName.StylePriority.UseForeColor = false;
            this.LblClientName.StylePriority.UsePadding = false;
            this.LblClientName.StylePriority.UseTextAlignment = false;
            this.LblClientName.Text = "Name";
            this.LblClientName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // Code
            // 
            this.Code.BackColor = System.Drawing.Color.Transparent;
            this.Code.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Code.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.Code.ForeColor = System.Drawing.Color.Black;
            this.Code.LocationFloat = new DevExpress.Utils.PointFloat(19.89548F, 169.375F);
            this.Code.Name = "Code";
            this.Code.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            this.Code.SizeF = new System.Drawing.SizeF(144.375F, 19F);
            this.Code.StylePriority.UseBackColor = false;
            this.Code.StylePriority.UseBorders = false;
            this.Code.StylePriority.UseFont = false;
            this.Code.StylePriority.UseForeColor = false;
            this.Code.StylePriority.UsePadding = false;
            this.Code.StylePriority.UseTextAlignment = false;
            this.Code.Text = "Code";
            this.Code.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // ClientCode
            // 
            this.ClientCode.BackColor = System.Drawing.Color.Transparent;
            this.ClientCode.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.ClientCode.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.ClientCode.ForeColor = System.Drawing.Color.Black;
            this.ClientCode.LocationFloat = new DevExpress.Utils.PointFloat(164.2705F, 169.375F);
            this.ClientCode.Name = "ClientCode";
            this.ClientCode.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            this.ClientCode.SizeF = new System.Drawing.SizeF(398.5417F, 19F);
            this.ClientCode.StylePriority.UseBackColor = false;
            this.ClientCode.StylePriority.UseBorders = false;
            this.ClientCode.StylePriority.UseFont = false;
            this.ClientCode.StylePriority.UseForeColor = false;
            this.ClientCode.StylePriority.UsePadding = false;
            this.ClientCode.StylePriority.UseTextAlignment = false;
            this.ClientCode.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLine2
            // 
            this.xrLine2.LocationFloat = new DevExpress.Utils.PointFloat(17F, 157.0209F);
            this.xrLine2.Name = "xrLine2";
            this.xrLine2.SizeF = new System.Drawing.SizeF(750.6256F, 6F);
            // 
            // xrLine3
            // 
            this.xrLine3.LocationFloat = new DevExpress.Utils.PointFloat(216.2084F, 85.16667F);
            this.xrLine3.Name = "xrLine3";
            this.xrLine3.SizeF = new System.Drawing.SizeF(551.4172F, 2F);
            // 
            // xrLabel2
            // 
            this.xrLabel2.BackColor = System.Drawing.Color.Transparent;
            this.xrLabel2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel2.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            this.xrLabel2.ForeColor = System.Drawing.Color.Black;
            this.xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(214.8333F, 129.6875F);
            this.xrLabel2.Name = "xrLabel2";
            this.xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            this.xrLabel2.SizeF = new System.Drawing.SizeF(144.375F, 17.04166F);
            this.xrLabel2.StylePriority.UseBackColor = false;
            this.xrLabel2.StylePriority.UseBorders = false;
            this.xrLabel2.StylePriority.UseFont = false;
            this.xrLabel2.StylePriority.UseForeColor = false;
            this.xrLabel2.StylePriority.UsePadding = false;
            this.xrLabel2.StylePriority.UseTextAlignment = false;
            this.xrLabel2.Text = "Compliance Tel No./Email";
            this.xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // CompOfficerTel
            // 
            this.CompOfficerTel.BackColor = System.Drawing.Color.Transparent;
            this.CompOfficerTel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.CompOfficerTel.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            this.CompOfficerTel.ForeColor = System.Drawing.Color.Black;
            this.CompOfficerTel.LocationFloat = new DevExpress.Utils.PointFloat(359.2083F, 129.6875F);
            this.CompOfficerTel.Name = "CompOfficerTel";
            this.CompOfficerTel.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            this.CompOfficerTel.SizeF = new System.Drawing.SizeF(408.4174F, 17.33333F);
            this.CompOfficerTel.StylePriority.UseBackColor = false;
            this.CompOfficerTel.StylePriority.UseBorders = false;
            this.CompOfficerTel.StylePriority.UseFont = false;
            this.CompOfficerTel.StylePriority.UseForeColor = false;
            this.CompOfficerTel.StylePriority.UsePadding = false;
            this.CompOfficerTel.StylePriority.UseTextAlignment = false;
            this.CompOfficerTel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // CompOfficer
            // 
            this.CompOfficer.BackColor = System.Drawing.Color.Transparent;
            this.CompOfficer.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.CompOfficer.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            this.CompOfficer.ForeColor = System.Drawing.Color.Black;
            this.CompOfficer.LocationFloat = new DevExpress.Utils.PointFloat(359.2083F, 111.2083F);
            this.CompOfficer.Name = "CompOfficer";
            this.CompOfficer.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            this.CompOfficer.SizeF = new System.Drawing.SizeF(408.4174F, 17.33333F);
            this.CompOfficer.StylePriority.UseBackColor = false;
            this.CompOfficer.StylePriority.UseBorders = false;
            this.CompOfficer.StylePriority.UseFont = false;
            this.CompOfficer.StylePriority.UseForeColor = false;
            this.CompOfficer.StylePriority.UsePadding = false;
            this.CompOfficer.StylePriority.UseTextAlignment = false;
            this.CompOfficer.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel1
            // 
            this.xrLabel1.BackColor = System.Drawing.Color.Transparent;
            this.xrLabel1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel1.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            this.xrLabel1.ForeColor = System.Drawing.Color.Black;
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(214.8333F, 111.2083F);
            this.xrLabel1.Name = "xrLabel1";
            this.xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            this.xrLabel1.SizeF = new System.Drawing.SizeF(144.375F, 17.04166F);
            this.xrLabel1.StylePriority.UseBackColor = false;
            this.xrLabel1.StylePriority.UseBorders = false;
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.StylePriority.UseForeColor = false;
            this.xrLabel1.StylePriority.UsePadding = false;
            this.xrLabel1.StylePriority.UseTextAlignment = false;
            this.xrLabel1.Text = "Compliance Officer";
            this.xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLine1
            // 
            this.xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(17F, 12F);
            this.xrLine1.Name = "xrLine1";
            this.xrLine1.SizeF = new System.Drawing.SizeF(750.6256F, 6F);
            // 
            // CompCin
            // 
            this.CompCin.BackColor = System.Drawing.Color.Transparent;
            this.CompCin.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.CompCin.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            this.CompCin.ForeColor = System.Drawing.Color.Black;
            this.CompCin.LocationFloat = new DevExpress.Utils.PointFloat(359.2083F, 93.16666F);
            this.CompCin.Name = "CompCin";
            this.CompCin.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            this.CompCin.SizeF = new System.Drawing.SizeF(408.4174F, 17.04168F);
            this.CompCin.StylePriority.UseBackColor = false;
            this.CompCin.StylePriority.UseBorders = false;
            this.CompCin.StylePriority.UseFont = false;
            this.CompCin.StylePriority.UseForeColor = false;
            this.CompCin.StylePriority.UsePadding = false;
            this.CompCin.StylePriority.UseTextAlignment = false;
            this.CompCin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // LblCompCin
            // 
            this.LblCompCin.BackColor = System.Drawing.Color.Transparent;
            this.LblCompCin.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.LblCompCin.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            this.LblCompCin.ForeColor = System.Drawing.Color.Black;
            this.LblCompCin.LocationFloat = new DevExpress.Utils.PointFloat(214.8333F, 93.16667F);
            this.LblCompCin.Name = "LblCompCin";
            this.LblCompCin.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            this.LblCompCin.SizeF = new System.Drawing.SizeF(144.375F, 17.04166F);
            this.LblCompCin.StylePriority.UseBackColor = false;
            this.LblCompCin.StylePriority.UseBorders = false;
            this.LblCompCin.StylePriority.UseFont = false;
            this.LblCompCin.StylePriority.UseForeColor = false;
            this.LblCompCin.StylePriority.UsePadding = false;
            this.LblCompCin.StylePriority.UseTextAlignment = false;
            this.LblCompCin.Text = "CIN Number";
            this.LblCompCin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // LblCompAddress
            // 
            this.LblCompAddress.BackColor = System.Drawing.Color.Transparent;
            this.LblCompAddress.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.LblCompAddress.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.LblCompAddress.ForeColor = System.Drawing.Color.Black;
            this.LblCompAddress.LocationFloat = new DevExpress.Utils.PointFloat(214.8333F, 53.83334F);
            this.LblCompAddress.Name = "LblCompAddress";
            this.LblCompAddress.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            this.LblCompAddress.SizeF = new System.Drawing.SizeF(552.7924F, 23.33333F);
            this.LblCompAddress.StylePriority.UseBackColor = false;
            this.LblCompAddress.StylePriority.UseBorders = false;
            this.LblCompAddress.StylePriority.UseFont = false;
            this.LblCompAddress.StylePriority.UseForeColor = false;
            this.LblCompAddress.StylePriority.UsePadding = false;
            this.LblCompAddress.StylePriority.UseTextAlignment = false;
            this.LblCompAddress.Text = "100 EXAMPLE STREET, UNIT 5, SAMPLE TOWN";
            this.LblCompAddress.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // LblCompame
            // 
            this.LblCompame.BackColor = System.Drawing.Color.Transparent;
            this.LblCompame.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.LblCompame.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.LblCompame.ForeColor = System.Drawing.Color.OrangeRed;
            this.LblCompame.LocationFloat = new DevExpress.Utils.PointFloat(214.8333F, 31F);
            this.LblCompame.Name = "LblCompame";
            this.LblCompame.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            this.LblCompame.SizeF = new System.Drawing.SizeF(552.7924F, 22.83334F);
            this.LblCompame.StylePriority.UseBackColor = false;
            this.LblCompame.StylePriority.UseBorders = false;
            this.LblCompame.StylePriority.UseFont = false;
            this.LblCompame.StylePriority.UseForeColor = false;
            this.LblCompame.StylePriority.UsePadding = false;
            this.LblCompame.StylePriority.UseTextAlignment = false;
            this.LblCompame.Text = "Example Broking Ltd";
            this.LblCompame.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // CompLogo
            // 
            this.CompLogo.Image = ((System.Drawing.Image)(resources.GetObject("CompLogo.Image")));
            this.CompLogo.ImageAlignment = DevExpress.XtraPrinting.ImageAlignment.MiddleCenter;
            this.CompLogo.LocationFloat = new DevExpress.Utils.PointFloat(17F, 31F);
            this.CompLogo.Name = "CompLogo";
            this.CompLogo.SizeF = new System.Drawing.SizeF(187.5F, 80.20833F);
            this.CompLogo.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 0F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 100F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // CientState
            // 
            this.CientState.BackColor = System.Drawing.Color.Transparent;
            this.CientState.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.CientState.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.CientState.ForeColor = System.Drawing.Color.Black;
            this.CientState.LocationFloat = new DevExpress.Utils.PointFloat(164.2705F, 226.375F);
            this.CientState.Name = "CientState";
            this.CientState.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            this.CientState.SizeF = new System.Drawing.SizeF(398.5416F, 18.99997F);
            this.CientState.StylePriority.UseBackColor = false;
            this.CientState.StylePriority.UseBorders = false;
            this.CientState.StylePriority.UseFont = false;
            this.CientState.StylePriority.UseForeColor = false;
            this.CientState.StylePriority.UsePadding = false;
            this.CientState.StylePriority.UseTextAlignment = false;
            this.CientState.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // ClientCoun
            // 
            this.ClientCoun.BackColor = System.Drawing.Color.Transparent;
            this.ClientCoun.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.ClientCoun.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.ClientCoun.ForeColor = System.Drawing.Color.Black;
            this.ClientCoun.LocationFloat = new DevExpress.Utils.PointFloat(164.2705F, 245.6459F);
            this.ClientCoun.Name = "ClientCoun";
            this.ClientCoun.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            this.ClientCoun.SizeF = new System.Drawing.SizeF(398.5416F, 18.99997F);
            this.ClientCoun.StylePriority.UseBackColor = false;
            this.ClientCoun.StylePriority.UseBorders = false;
            this.ClientCoun.StylePriority.UseFont = false;
            this.ClientCoun.StylePriority.UseForeColor = false;
            this.ClientCoun.StylePriority.UsePadding = false;
            this.ClientCoun.StylePriority.UseTextAlignment = false;
            this.ClientCoun.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrShape1
            // 
            this.xrShape1.FillColor = System.Drawing.Color.Gray;
            this.xrShape1.LocationFloat = new DevExpress.Utils.PointFloat(19.89552F, 286.5F);
            this.xrShape1.Name = "xrShape1";
            this.xrShape1.NavigateUrl = "4";
            this.xrShape1.Shape = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            this.xrShape1.SizeF = new System.Drawing.SizeF(130.2083F, 37.5F);
            // 
            // RptItr
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin});
            this.Margins = new System.Drawing.Printing.Margins(15, 9, 0, 100);
            this.PageHeight = 1169;
            this.PageWidth = 827;
            this.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Version = "17.2";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private DevExpress.XtraReports.UI.XRLine xrLine1;
        private DevExpress.XtraReports.UI.XRPictureBox CompLogo;
        public DevExpress.XtraReports.UI.XRLabel LblCompame;
        public DevExpress.XtraReports.UI.XRLabel LblCompAddress;
        public DevExpress.XtraReports.UI.XRLabel LblCompCin;
        public DevExpress.XtraReports.UI.XRLabel CompCin;
        public DevExpress.XtraReports.UI.XRLabel xrLabel2;
        public DevExpress.XtraReports.UI.XRLabel CompOfficerTel;
        public DevExpress.XtraReports.UI.XRLabel CompOfficer;
        public DevExpress.XtraReports.UI.XRLabel xrLabel1;
        public DevExpress.XtraReports.UI.XRLabel ClientAdd;
        public DevExpress.XtraReports.UI.XRLabel LblClientAdd;
        public DevExpress.XtraReports.UI.XRLabel ClientNaME;
        public DevExpress.XtraReports.UI.XRLabel LblClientName;
        public DevExpress.XtraReports.UI.XRLabel Code;
        public DevExpress.XtraReports.UI.XRLabel ClientCode;
        private DevExpress.XtraReports.UI.XRLine xrLine3;
        private DevExpress.XtraReports.UI.XRLine xrLine2;
        public DevExpress.XtraReports.UI.XRLabel CientState;
        public DevExpress.XtraReports.UI.XRLabel ClientCoun;
        private DevExpress.XtraReports.UI.XRLine xrLine4;
        private DevExpress.XtraReports.UI.XRShape xrShape1;
    }
}
