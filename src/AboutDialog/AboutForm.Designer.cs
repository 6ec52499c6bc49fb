namespace AboutDialog
{
    partial class AboutForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
            DevExpress.XtraLayout.ColumnDefinition headerColumnLogo = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.ColumnDefinition headerColumnText = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.RowDefinition headerRowTitle = new DevExpress.XtraLayout.RowDefinition();
            DevExpress.XtraLayout.RowDefinition headerRowVersion = new DevExpress.XtraLayout.RowDefinition();
            DevExpress.XtraLayout.ColumnDefinition bodyColumnMoreInformation = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.ColumnDefinition bodyColumnSpacer = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.ColumnDefinition bodyColumnCredits = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.ColumnDefinition bodyColumnFill = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.ColumnDefinition bodyColumnLogo = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.RowDefinition bodyRowLink = new DevExpress.XtraLayout.RowDefinition();
            DevExpress.XtraLayout.RowDefinition bodyRowDescription = new DevExpress.XtraLayout.RowDefinition();
            DevExpress.XtraLayout.RowDefinition bodyRowButtons = new DevExpress.XtraLayout.RowDefinition();

            labelProductTitle = new DevExpress.XtraEditors.LabelControl();
            layoutControlHeader = new DevExpress.XtraLayout.LayoutControl();
            labelVersion = new DevExpress.XtraEditors.LabelControl();
            svgImageProductLogo = new DevExpress.XtraEditors.SvgImageBox();
            layoutControlGroupHeader = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutItemProductLogo = new DevExpress.XtraLayout.LayoutControlItem();
            layoutItemProductTitle = new DevExpress.XtraLayout.LayoutControlItem();
            layoutItemVersion = new DevExpress.XtraLayout.LayoutControlItem();
            labelCompanyLink = new DevExpress.XtraEditors.LabelControl();
            layoutControlBody = new DevExpress.XtraLayout.LayoutControl();
            svgImageCompanyLogo = new DevExpress.XtraEditors.SvgImageBox();
            buttonCredits = new DevExpress.XtraEditors.SimpleButton();
            buttonMoreInformation = new DevExpress.XtraEditors.SimpleButton();
            labelDescription = new DevExpress.XtraEditors.LabelControl();
            layoutControlGroupBody = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutItemCompanyLink = new DevExpress.XtraLayout.LayoutControlItem();
            layoutItemDescription = new DevExpress.XtraLayout.LayoutControlItem();
            layoutItemMoreInformation = new DevExpress.XtraLayout.LayoutControlItem();
            layoutItemCredits = new DevExpress.XtraLayout.LayoutControlItem();
            layoutItemCompanyLogo = new DevExpress.XtraLayout.LayoutControlItem();

            ((System.ComponentModel.ISupportInitialize)(layoutControlHeader)).BeginInit();
            layoutControlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(svgImageProductLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroupHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutItemProductLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutItemProductTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutItemVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlBody)).BeginInit();
            layoutControlBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(svgImageCompanyLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroupBody)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutItemCompanyLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutItemDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutItemMoreInformation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutItemCredits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutItemCompanyLogo)).BeginInit();
            SuspendLayout();
            labelProductTitle.Appearance.ForeColor = DevExpress.LookAndFeel.DXSkinColors.ForeColors.Question;
            labelProductTitle.Appearance.Options.UseFont = true;
            labelProductTitle.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(labelProductTitle, ResourceKeyProvider.StringLookup.GetMessage(1843487677 ^ 1843488743));
            labelProductTitle.Name = ResourceKeyProvider.StringLookup.GetMessage(453529152 ^ 453528090);
            labelProductTitle.StyleController = layoutControlHeader;
            layoutControlHeader.BackColor = System.Drawing.Color.White;
            layoutControlHeader.Controls.Add(labelVersion);
            layoutControlHeader.Controls.Add(labelProductTitle);
            layoutControlHeader.Controls.Add(svgImageProductLogo);
            resources.ApplyResources(layoutControlHeader, ResourceKeyProvider.StringLookup.GetMessage(unchecked(-706963785 - 10735150) ^ -717697797));
            layoutControlHeader.Name = ResourceKeyProvider.StringLookup.GetMessage(~-1058987069 ^ 1058986062);
            layoutControlHeader.Root = layoutControlGroupHeader;
            layoutControlHeader.PopupMenuShowing += new DevExpress.XtraLayout.PopupMenuShowingEventHandler(LayoutControl1_PopupMenuShowing);
            labelVersion.Appearance.BackColor = System.Drawing.Color.Transparent;
            labelVersion.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(labelVersion, ResourceKeyProvider.StringLookup.GetMessage(962029236 >> 1 ^ 481015750));
            labelVersion.Name = ResourceKeyProvider.StringLookup.GetMessage(-1961573098 ^ -75512985 ^ 1886061293);
            labelVersion.StyleController = layoutControlHeader;
            resources.ApplyResources(svgImageProductLogo, ResourceKeyProvider.StringLookup.GetMessage(1878257406 ^ 1878257288));
            svgImageProductLogo.Name = ResourceKeyProvider.StringLookup.GetMessage(-230858528 ^ -230858602);
            svgImageProductLogo.SizeMode = DevExpress.XtraEditors.SvgImageSizeMode.Squeeze;
            svgImageProductLogo.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject(ResourceKeyProvider.StringLookup.GetMessage(958177326 ^ 958177442));
            layoutControlGroupHeader.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroupHeader.GroupBordersVisible = false;
            layoutControlGroupHeader.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                layoutItemProductLogo,
                layoutItemProductTitle,
                layoutItemVersion});
            layoutControlGroupHeader.LayoutMode = DevExpress.XtraLayout.Utils.LayoutMode.Table;
            layoutControlGroupHeader.Name = ResourceKeyProvider.StringLookup.GetMessage(1193642720 >> 1 ^ 596820424);
            headerColumnLogo.SizeType = System.Windows.Forms.SizeType.AutoSize;
            headerColumnLogo.Width = 118d;
            headerColumnText.SizeType = System.Windows.Forms.SizeType.Percent;
            headerColumnText.Width = 100d;
            layoutControlGroupHeader.OptionsTableLayoutGroup.ColumnDefinitions.AddRange(new DevExpress.XtraLayout.ColumnDefinition[] {
                headerColumnLogo,
                headerColumnText});
            headerRowTitle.Height = 100d;
            headerRowTitle.SizeType = System.Windows.Forms.SizeType.Percent;
            headerRowVersion.Height = 100d;
            headerRowVersion.SizeType = System.Windows.Forms.SizeType.Percent;
            layoutControlGroupHeader.OptionsTableLayoutGroup.RowDefinitions.AddRange(new DevExpress.XtraLayout.RowDefinition[] {
                headerRowTitle,
                headerRowVersion});
            layoutControlGroupHeader.Padding = new DevExpress.XtraLayout.Utils.Padding(15, 15, 5, 5);
            layoutControlGroupHeader.Size = new System.Drawing.Size(423, 66);
            layoutControlGroupHeader.TextVisible = false;
            layoutItemProductLogo.Control = svgImageProductLogo;
            layoutItemProductLogo.Location = new System.Drawing.Point(0, 0);
            layoutItemProductLogo.Name = ResourceKeyProvider.StringLookup.GetMessage(-730505182 ^ -730503986);
            layoutItemProductLogo.OptionsTableLayoutItem.RowSpan = 2;
            layoutItemProductLogo.Size = new System.Drawing.Size(118, 56);
            layoutItemProductLogo.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 15, 0, 0);
            layoutItemProductLogo.TextSize = new System.Drawing.Size(0, 0);
            layoutItemProductLogo.TextVisible = false;
            layoutItemProductTitle.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            layoutItemProductTitle.Control = labelProductTitle;
            layoutItemProductTitle.Location = new System.Drawing.Point(118, 0);
            layoutItemProductTitle.Name = ResourceKeyProvider.StringLookup.GetMessage(-1049602413 ^ -1049603191);
            layoutItemProductTitle.OptionsTableLayoutItem.ColumnIndex = 1;
            layoutItemProductTitle.Size = new System.Drawing.Size(275, 28);
            layoutItemProductTitle.TextSize = new System.Drawing.Size(0, 0);
            layoutItemProductTitle.TextVisible = false;
            layoutItemVersion.Control = labelVersion;
            layoutItemVersion.Location = new System.Drawing.Point(118, 28);
            layoutItemVersion.Name = ResourceKeyProvider.StringLookup.GetMessage(2008830229 ^ 2008831071);
            layoutItemVersion.OptionsTableLayoutItem.ColumnIndex = 1;
            layoutItemVersion.OptionsTableLayoutItem.RowIndex = 1;
            layoutItemVersion.Size = new System.Drawing.Size(275, 28);
            layoutItemVersion.TextSize = new System.Drawing.Size(0, 0);
            layoutItemVersion.TextVisible = false;
            labelCompanyLink.AllowHtmlString = true;
            resources.ApplyResources(labelCompanyLink, ResourceKeyProvider.StringLookup.GetMessage(-682392722 ^ -682392048));
            labelCompanyLink.Appearance.Options.UseTextOptions = true;
            labelCompanyLink.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            labelCompanyLink.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            labelCompanyLink.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            labelCompanyLink.Name = ResourceKeyProvider.StringLookup.GetMessage(~1372938299 ^ -1372939590);
            labelCompanyLink.StyleController = layoutControlBody;
            labelCompanyLink.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(LinkLabelEvteto_OpenLink);
            layoutControlBody.Controls.Add(svgImageCompanyLogo);
            layoutControlBody.Controls.Add(buttonCredits);
            layoutControlBody.Controls.Add(buttonMoreInformation);
            layoutControlBody.Controls.Add(labelDescription);
            layoutControlBody.Controls.Add(labelCompanyLink);
            resources.ApplyResources(layoutControlBody, ResourceKeyProvider.StringLookup.GetMessage(-1879865947 ^ -1879867385));
            layoutControlBody.Name = ResourceKeyProvider.StringLookup.GetMessage(~1991359541 ^ -1991358872);
            layoutControlBody.Root = layoutControlGroupBody;
            layoutControlBody.PopupMenuShowing += new DevExpress.XtraLayout.PopupMenuShowingEventHandler(LayoutControl1_PopupMenuShowing);
            resources.ApplyResources(svgImageCompanyLogo, ResourceKeyProvider.StringLookup.GetMessage(1197844854 ^ 1197845694));
            svgImageCompanyLogo.Name = ResourceKeyProvider.StringLookup.GetMessage(-2126818246 >> 2 ^ -531705658);
            svgImageCompanyLogo.SizeMode = DevExpress.XtraEditors.SvgImageSizeMode.Squeeze;
            svgImageCompanyLogo.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-714990286 + 2100243715) ^ 1385254865));
            resources.ApplyResources(buttonCredits, ResourceKeyProvider.StringLookup.GetMessage(-999663717 ^ -999665271));
            buttonCredits.AutoWidthInLayoutControl = true;
            buttonCredits.Name = ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1178809943 + -16790470) ^ -1195600911);
            buttonCredits.StyleController = layoutControlBody;
            buttonCredits.Click += new System.EventHandler(LinkLabelCredit_Click);
            resources.ApplyResources(buttonMoreInformation, ResourceKeyProvider.StringLookup.GetMessage(959750396 ^ 959751884));
            buttonMoreInformation.AutoWidthInLayoutControl = true;
            buttonMoreInformation.Name = ResourceKeyProvider.StringLookup.GetMessage(-168483380 ^ 1515056024 ^ -1346844572);
            buttonMoreInformation.StyleController = layoutControlBody;
            buttonMoreInformation.Click += new System.EventHandler(GlassLabelMoreInformation_Click);
            labelDescription.Appearance.Options.UseTextOptions = true;
            labelDescription.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            labelDescription.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            labelDescription.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(labelDescription, ResourceKeyProvider.StringLookup.GetMessage(~1991359541 ^ -1991359588));
            labelDescription.Name = ResourceKeyProvider.StringLookup.GetMessage(-1036282370 ^ -1036282456);
            labelDescription.StyleController = layoutControlBody;
            layoutControlGroupBody.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroupBody.GroupBordersVisible = false;
            layoutControlGroupBody.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                layoutItemCompanyLink,
                layoutItemDescription,
                layoutItemMoreInformation,
                layoutItemCredits,
                layoutItemCompanyLogo});
            layoutControlGroupBody.LayoutMode = DevExpress.XtraLayout.Utils.LayoutMode.Table;
            layoutControlGroupBody.Name = ResourceKeyProvider.StringLookup.GetMessage(~358974012 ^ -358974563);
            bodyColumnMoreInformation.SizeType = System.Windows.Forms.SizeType.AutoSize;
            bodyColumnMoreInformation.Width = 96d;
            bodyColumnSpacer.SizeType = System.Windows.Forms.SizeType.Absolute;
            bodyColumnSpacer.Width = 10d;
            bodyColumnCredits.SizeType = System.Windows.Forms.SizeType.AutoSize;
            bodyColumnCredits.Width = 49d;
            bodyColumnFill.SizeType = System.Windows.Forms.SizeType.Percent;
            bodyColumnFill.Width = 100d;
            bodyColumnLogo.SizeType = System.Windows.Forms.SizeType.Absolute;
            bodyColumnLogo.Width = 60d;
            layoutControlGroupBody.OptionsTableLayoutGroup.ColumnDefinitions.AddRange(new DevExpress.XtraLayout.ColumnDefinition[] {
                bodyColumnMoreInformation,
                bodyColumnSpacer,
                bodyColumnCredits,
                bodyColumnFill,
                bodyColumnLogo});
            bodyRowLink.Height = 100d;
            bodyRowLink.SizeType = System.Windows.Forms.SizeType.Percent;
            bodyRowDescription.Height = 100d;
            bodyRowDescription.SizeType = System.Windows.Forms.SizeType.Percent;
            bodyRowButtons.Height = 23d;
            bodyRowButtons.SizeType = System.Windows.Forms.SizeType.Absolute;
            layoutControlGroupBody.OptionsTableLayoutGroup.RowDefinitions.AddRange(new DevExpress.XtraLayout.RowDefinition[] {
                bodyRowLink,
                bodyRowDescription,
                bodyRowButtons});
            layoutControlGroupBody.Padding = new DevExpress.XtraLayout.Utils.Padding(15, 15, 15, 15);
            layoutControlGroupBody.Size = new System.Drawing.Size(423, 147);
            layoutControlGroupBody.TextVisible = false;
            layoutItemCompanyLink.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            layoutItemCompanyLink.Control = labelCompanyLink;
            layoutItemCompanyLink.Location = new System.Drawing.Point(0, 0);
            layoutItemCompanyLink.Name = ResourceKeyProvider.StringLookup.GetMessage(1113701143 << 3 ^ 319675958);
            layoutItemCompanyLink.OptionsTableLayoutItem.ColumnSpan = 5;
            layoutItemCompanyLink.Size = new System.Drawing.Size(393, 47);
            layoutItemCompanyLink.TextSize = new System.Drawing.Size(0, 0);
            layoutItemCompanyLink.TextVisible = false;
            layoutItemDescription.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            layoutItemDescription.Control = labelDescription;
            layoutItemDescription.Location = new System.Drawing.Point(0, 47);
            layoutItemDescription.Name = ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(233158382)) ^ -233156648);
            layoutItemDescription.OptionsTableLayoutItem.ColumnSpan = 5;
            layoutItemDescription.OptionsTableLayoutItem.RowIndex = 1;
            layoutItemDescription.Size = new System.Drawing.Size(393, 47);
            layoutItemDescription.TextSize = new System.Drawing.Size(0, 0);
            layoutItemDescription.TextVisible = false;
            layoutItemMoreInformation.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            layoutItemMoreInformation.Control = buttonMoreInformation;
            layoutItemMoreInformation.Location = new System.Drawing.Point(0, 94);
            layoutItemMoreInformation.Name = ResourceKeyProvider.StringLookup.GetMessage(1070714489 ^ -1165978372 ^ -2058265209);
            layoutItemMoreInformation.OptionsTableLayoutItem.RowIndex = 2;
            layoutItemMoreInformation.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutItemMoreInformation.Size = new System.Drawing.Size(96, 23);
            layoutItemMoreInformation.TextSize = new System.Drawing.Size(0, 0);
            layoutItemMoreInformation.TextVisible = false;
            layoutItemCredits.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            layoutItemCredits.Control = buttonCredits;
            layoutItemCredits.Location = new System.Drawing.Point(106, 94);
            layoutItemCredits.Name = ResourceKeyProvider.StringLookup.GetMessage(-1879865947 ^ -1879866633);
            layoutItemCredits.OptionsTableLayoutItem.ColumnIndex = 2;
            layoutItemCredits.OptionsTableLayoutItem.RowIndex = 2;
            layoutItemCredits.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutItemCredits.Size = new System.Drawing.Size(49, 23);
            layoutItemCredits.TextSize = new System.Drawing.Size(0, 0);
            layoutItemCredits.TextVisible = false;
            layoutItemCompanyLogo.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            layoutItemCompanyLogo.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            layoutItemCompanyLogo.Control = svgImageCompanyLogo;
            layoutItemCompanyLogo.Location = new System.Drawing.Point(333, 94);
            layoutItemCompanyLogo.Name = ResourceKeyProvider.StringLookup.GetMessage(1983680229 ^ 1983678839);
            layoutItemCompanyLogo.OptionsTableLayoutItem.ColumnIndex = 4;
            layoutItemCompanyLogo.OptionsTableLayoutItem.RowIndex = 2;
            layoutItemCompanyLogo.Size = new System.Drawing.Size(60, 23);
            layoutItemCompanyLogo.TextSize = new System.Drawing.Size(0, 0);
            layoutItemCompanyLogo.TextVisible = false;
            AccessibleRole = System.Windows.Forms.AccessibleRole.Dialog;
            resources.ApplyResources(this, ResourceKeyProvider.StringLookup.GetMessage(~1991359541 ^ -1991359618));
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(layoutControlBody);
            Controls.Add(layoutControlHeader);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            IconOptions.ShowIcon = false;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = ResourceKeyProvider.StringLookup.GetMessage(-730505182 ^ -730503192);
            ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(layoutControlHeader)).EndInit();
            layoutControlHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(svgImageProductLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroupHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutItemProductLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutItemProductTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutItemVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlBody)).EndInit();
            layoutControlBody.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(svgImageCompanyLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroupBody)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutItemCompanyLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutItemDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutItemMoreInformation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutItemCredits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutItemCompanyLogo)).EndInit();
            ResumeLayout(false);
        }
        #endregion

        private DevExpress.XtraEditors.LabelControl labelProductTitle;
        private DevExpress.XtraEditors.LabelControl labelVersion;
        private DevExpress.XtraEditors.LabelControl labelCompanyLink;
        private DevExpress.XtraEditors.SimpleButton buttonMoreInformation;
        private DevExpress.XtraEditors.LabelControl labelDescription;
        private DevExpress.XtraEditors.SvgImageBox svgImageProductLogo;
        private DevExpress.XtraEditors.SimpleButton buttonCredits;
        private DevExpress.XtraEditors.SvgImageBox svgImageCompanyLogo;

        private DevExpress.XtraLayout.LayoutControl layoutControlHeader;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupHeader;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemProductLogo;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemProductTitle;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemVersion;
        private DevExpress.XtraLayout.LayoutControl layoutControlBody;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupBody;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemCompanyLink;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemDescription;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemMoreInformation;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemCredits;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemCompanyLogo;
    }
}
