namespace App.DocumentStructure
{
    internal partial class StructuralViewForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(App.DocumentStructure.StructuralViewForm));
            this.splitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.detailTabs = new DevExpress.XtraTab.XtraTabControl();
            this.pagesTab = new DevExpress.XtraTab.XtraTabPage();
            this.pageTree = new DevExpress.XtraTreeList.TreeList();
            this.pageTreeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.svgIcons = new DevExpress.Utils.SvgImageCollection(this.components);
            this.symbolsTab = new DevExpress.XtraTab.XtraTabPage();
            this.symbolTree = new DevExpress.XtraTreeList.TreeList();
            this.symbolNameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.svgIconsLarge = new DevExpress.Utils.SvgImageCollection(this.components);
            this.mainTabs = new DevExpress.XtraTab.XtraTabControl();
            this.structureTab = new DevExpress.XtraTab.XtraTabPage();
            this.detailTree = new DevExpress.XtraTreeList.TreeList();
            this.detailTreeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.detailValueColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.pagePanel = new DevExpress.XtraTab.XtraTabPage();
            this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.rolesTab = new DevExpress.XtraTab.XtraTabPage();
            this.rolesTree = new DevExpress.XtraTreeList.TreeList();
            this.rolesKeyColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.rolesValueColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.loadWorker = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer.Panel1)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer.Panel2)).BeginInit();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.detailTabs)).BeginInit();
            this.detailTabs.SuspendLayout();
            this.pagesTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pageTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgIcons)).BeginInit();
            this.symbolsTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.symbolTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgIconsLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainTabs)).BeginInit();
            this.mainTabs.SuspendLayout();
            this.structureTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.detailTree)).BeginInit();
            this.pagePanel.SuspendLayout();
            this.rolesTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rolesTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "snASRnRAUj");
            this.splitContainer.Name = "snASRnRAUj";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.detailTabs);
            resources.ApplyResources(this.splitContainer.Panel1, "snASRnRAUj.Panel1");
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.mainTabs);
            resources.ApplyResources(this.splitContainer.Panel2, "snASRnRAUj.Panel2");
            this.splitContainer.SplitterPosition = 313;
            // 
            // detailTabs
            // 
            resources.ApplyResources(this.detailTabs, "TBiSPaAJHp");
            this.detailTabs.AccessibleRole = System.Windows.Forms.AccessibleRole.PageTabList;
            this.detailTabs.Name = "TBiSPaAJHp";
            this.detailTabs.SelectedTabPage = this.pagesTab;
            this.detailTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pagesTab,
            this.symbolsTab});
            // 
            // pagesTab
            // 
            this.pagesTab.Controls.Add(this.pageTree);
            resources.ApplyResources(this.pagesTab, "KE4SJgWoon");
            this.pagesTab.Name = "KE4SJgWoon";
            // 
            // pageTree
            // 
            this.pageTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.pageTreeColumn});
            resources.ApplyResources(this.pageTree, "WY5SgCi2u6");
            this.pageTree.Name = "WY5SgCi2u6";
            this.pageTree.OptionsBehavior.Editable = false;
            this.pageTree.OptionsSelection.InvertSelection = true;
            this.pageTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.CellFocus;
            this.pageTree.OptionsView.ShowColumns = false;
            this.pageTree.OptionsView.ShowHorzLines = false;
            this.pageTree.OptionsView.ShowIndicator = false;
            this.pageTree.OptionsView.ShowVertLines = false;
            this.pageTree.SvgImageCollection = this.svgIcons;
            this.pageTree.TreeLevelWidth = 24;
            this.pageTree.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(this.OnTreeBeforeExpand);
            this.pageTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnStructureFocusChanged);
            this.pageTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnTreeMouseDown);
            // 
            // pageTreeColumn
            // 
            resources.ApplyResources(this.pageTreeColumn, "rmdSFDQUOc");
            this.pageTreeColumn.FieldName = "FileName";
            this.pageTreeColumn.Name = "rmdSFDQUOc";
            this.pageTreeColumn.OptionsColumn.ReadOnly = true;
            // 
            // svgIcons
            // 
            this.svgIcons.Add("archive", "image_svg_601db7124ffaa5ddaf9fe8c19344d53a", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("bin", "image_svg_d820f70cf462ea374084c243b25614f1", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("doc", "image_svg_efa64f2a0f4c56b74f12657ba180fc1f", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("dwf", "image_svg_ab47379a5a647ca8791b124e25a75576", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("dwfx", "image_svg_5a3f5a3b7de8a1e13072309d4afdcf14", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("dwg", "image_svg_5fb814223cdadb12e41dcf535ef3fd48", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("edrw", "image_svg_c506caa369c908b4bce0f52af7c6b68d", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("html", "image_svg_b7c24d10b59a4fa3b79e28132ff988d3", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("jpeg", "image_svg_30a9f3a3d4d5a50228c36e070b3fcd39", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("jpg", "image_svg_cb7f40e435b58135c079b90ef330b322", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("lay", "image_svg_d034cd654ce84b16cd62a02fd21ed87f", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("lay6", "image_svg_adbcf4985686d1c9dadb9cb23e09065d", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("mp4", "image_svg_6f6f6081107538427d7a3011f172355e", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("pdf", "image_svg_3fec9ad1a49c171b3cbc80d43fe79db2", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("png", "image_svg_b0f3e68fd0198964dd726b1e9eec6c1a", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("ppt", "image_svg_8c6a7bf3a0e463b4fd9749bcc1fa22c2", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("project", "image_svg_12b79fd9056ce59ca761505827b3aafa", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("propprj", "image_svg_c2358f320b2499e094b873c3c2b08294", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("props", "image_svg_144c199d74200241515d85086ba78eda", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("psd", "image_svg_0bda093ef49caacc6363698c4fc2cc35", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("pub", "image_svg_d425058e4d1a960b11cca72c5c96eef9", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("rar", "image_svg_67675786c61d9039c582c4b664db104f", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("settings", "image_svg_0a0a0a0b77a65e8c309541e4d25de255", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("skp", "image_svg_01b032678d1c935de6e411984dde8fac", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("step", "image_svg_83f21c40e20fb7878edaeef6d1cd8712", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("tmplt", "image_svg_9cf6375f1880a3da6e8cae01e977dffb", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("txt", "image_svg_2906cf27c110b58b9e8aadd89e12ffa6", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("vsdx", "image_svg_c035e4ab93c28b7f65b857578198b5f9", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("xls", "image_svg_7ca5a24f59a52ee64f6226b35456deea", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("xml", "image_svg_d6586fb7647389fc687d6ad6307eff91", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("zip", "image_svg_5874d1f8f4c52d80a54765044f5f4989", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_32", "image_svg_file_type_32", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_33", "image_svg_file_type_33", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_34", "image_svg_file_type_34", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_35", "image_svg_file_type_35", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_36", "image_svg_file_type_36", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_37", "image_svg_file_type_37", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_38", "image_svg_file_type_38", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_39", "image_svg_file_type_39", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_40", "image_svg_file_type_40", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_41", "image_svg_file_type_41", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_42", "image_svg_file_type_42", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_43", "image_svg_file_type_43", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_44", "image_svg_file_type_44", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_45", "image_svg_file_type_45", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_46", "image_svg_file_type_46", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_47", "image_svg_file_type_47", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_48", "image_svg_file_type_48", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_49", "image_svg_file_type_49", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_50", "image_svg_file_type_50", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_51", "image_svg_file_type_51", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_52", "image_svg_file_type_52", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_53", "image_svg_file_type_53", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_54", "image_svg_file_type_54", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_55", "image_svg_file_type_55", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_56", "image_svg_file_type_56", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_57", "image_svg_file_type_57", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_58", "image_svg_file_type_58", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_59", "image_svg_file_type_59", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_60", "image_svg_file_type_60", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_61", "image_svg_file_type_61", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_62", "image_svg_file_type_62", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_63", "image_svg_file_type_63", typeof(PAC.Properties.Resources));
            this.svgIcons.Add("file_type_64", "image_svg_file_type_64", typeof(PAC.Properties.Resources));
            // 
            // symbolsTab
            // 
            this.symbolsTab.Controls.Add(this.symbolTree);
            resources.ApplyResources(this.symbolsTab, "jmPSLmhawC");
            this.symbolsTab.Name = "jmPSLmhawC";
            // 
            // symbolTree
            // 
            this.symbolTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.symbolNameColumn});
            resources.ApplyResources(this.symbolTree, "gObSzamFRu");
            this.symbolTree.Name = "gObSzamFRu";
            this.symbolTree.OptionsBehavior.Editable = false;
            this.symbolTree.OptionsSelection.InvertSelection = true;
            this.symbolTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFullFocus;
            this.symbolTree.OptionsView.ShowColumns = false;
            this.symbolTree.OptionsView.ShowHorzLines = false;
            this.symbolTree.OptionsView.ShowIndicator = false;
            this.symbolTree.OptionsView.ShowVertLines = false;
            this.symbolTree.SvgImageCollection = this.svgIconsLarge;
            this.symbolTree.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(this.OnBeforeExpand);
            this.symbolTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnTreeFocusChanged);
            // 
            // symbolNameColumn
            // 
            resources.ApplyResources(this.symbolNameColumn, "Gp2q0FGPBa");
            this.symbolNameColumn.FieldName = "Name";
            this.symbolNameColumn.Name = "Gp2q0FGPBa";
            this.symbolNameColumn.OptionsColumn.ReadOnly = true;
            // 
            // svgIconsLarge
            // 
            this.svgIconsLarge.Add("CADApp", "image_svg_504fa8505e30f56cdf91de6742e62e52", typeof(PAC.Properties.Resources));
            this.svgIconsLarge.Add("CADApp_document_72x72", "image_svg_10f4eb9691504c292596012323660100", typeof(PAC.Properties.Resources));
            // 
            // mainTabs
            // 
            resources.ApplyResources(this.mainTabs, "MBbSXgJJTZ");
            this.mainTabs.AccessibleRole = System.Windows.Forms.AccessibleRole.PageTabList;
            this.mainTabs.Name = "MBbSXgJJTZ";
            this.mainTabs.SelectedTabPage = this.pagePanel;
            this.mainTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pagePanel,
            this.structureTab,
            this.rolesTab});
            // 
            // structureTab
            // 
            this.structureTab.Controls.Add(this.detailTree);
            resources.ApplyResources(this.structureTab, "BClSmVcM7L");
            this.structureTab.Name = "BClSmVcM7L";
            // 
            // detailTree
            // 
            this.detailTree.ActiveFilterEnabled = false;
            this.detailTree.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.detailTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.detailTreeColumn,
            this.detailValueColumn});
            resources.ApplyResources(this.detailTree, "FIiSyWlmWm");
            this.detailTree.Name = "FIiSyWlmWm";
            this.detailTree.OptionsBehavior.Editable = false;
            this.detailTree.OptionsMenu.EnableColumnMenu = false;
            this.detailTree.OptionsMenu.EnableFooterMenu = false;
            this.detailTree.OptionsMenu.EnableNodeMenu = false;
            this.detailTree.OptionsSelection.InvertSelection = true;
            this.detailTree.OptionsView.ShowIndicator = false;
            this.detailTree.OptionsView.ShowVertLines = false;
            // 
            // detailTreeColumn
            // 
            resources.ApplyResources(this.detailTreeColumn, "NcZS6kJHFP");
            this.detailTreeColumn.FieldName = "Indicator";
            this.detailTreeColumn.Name = "NcZS6kJHFP";
            // 
            // detailValueColumn
            // 
            resources.ApplyResources(this.detailValueColumn, "CmKSKg6NY8");
            this.detailValueColumn.FieldName = "Text";
            this.detailValueColumn.Name = "CmKSKg6NY8";
            // 
            // pagePanel
            // 
            this.pagePanel.Controls.Add(this.progressPanel);
            resources.ApplyResources(this.pagePanel, "EK4SVsDGWg");
            this.pagePanel.Name = "EK4SVsDGWg";
            this.pagePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPreviewPaint);
            this.pagePanel.Resize += new System.EventHandler(this.OnPanelResize);
            // 
            // progressPanel
            // 
            this.progressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel.Appearance.Options.UseBackColor = true;
            this.progressPanel.AppearanceCaption.Font = ((System.Drawing.Font)(resources.GetObject("QS9SeuIDcA.AppearanceCaption.Font")));
            this.progressPanel.AppearanceCaption.Options.UseFont = true;
            this.progressPanel.AppearanceDescription.Font = ((System.Drawing.Font)(resources.GetObject("QS9SeuIDcA.AppearanceDescription.Font")));
            this.progressPanel.AppearanceDescription.Options.UseFont = true;
            this.progressPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.progressPanel.CaptionToDescriptionDistance = 8;
            resources.ApplyResources(this.progressPanel, "QS9SeuIDcA");
            this.progressPanel.Name = "QS9SeuIDcA";
            this.progressPanel.ShowCaption = false;
            this.progressPanel.ShowDescription = false;
            // 
            // rolesTab
            // 
            this.rolesTab.Controls.Add(this.rolesTree);
            resources.ApplyResources(this.rolesTab, "fwRSiEVpE3");
            this.rolesTab.Name = "fwRSiEVpE3";
            // 
            // rolesTree
            // 
            this.rolesTree.ActiveFilterEnabled = false;
            this.rolesTree.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rolesTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.rolesKeyColumn,
            this.rolesValueColumn});
            resources.ApplyResources(this.rolesTree, "k5KSj0MSMI");
            this.rolesTree.Name = "k5KSj0MSMI";
            this.rolesTree.OptionsBehavior.Editable = false;
            this.rolesTree.OptionsMenu.EnableColumnMenu = false;
            this.rolesTree.OptionsMenu.EnableFooterMenu = false;
            this.rolesTree.OptionsMenu.EnableNodeMenu = false;
            this.rolesTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.rolesTree.OptionsView.ShowIndicator = false;
            this.rolesTree.OptionsView.ShowRoot = false;
            this.rolesTree.OptionsView.ShowVertLines = false;
            // 
            // rolesKeyColumn
            // 
            resources.ApplyResources(this.rolesKeyColumn, "n8dSD2h7q2");
            this.rolesKeyColumn.FieldName = "FileName";
            this.rolesKeyColumn.Name = "n8dSD2h7q2";
            this.rolesKeyColumn.OptionsColumn.AllowEdit = false;
            // 
            // rolesValueColumn
            // 
            resources.ApplyResources(this.rolesValueColumn, "Qw6SUUNXFS");
            this.rolesValueColumn.FieldName = "KeyIndex";
            this.rolesValueColumn.Name = "Qw6SUUNXFS";
            this.rolesValueColumn.OptionsColumn.AllowEdit = false;
            // 
            // imageCollection
            // 
            resources.ApplyResources(this.imageCollection, "gvQSn37E2o");
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("gvQSn37E2o.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "image_00");
            this.imageCollection.Images.SetKeyName(1, "image_01");
            this.imageCollection.Images.SetKeyName(2, "image_02");
            this.imageCollection.Images.SetKeyName(3, "image_03");
            this.imageCollection.Images.SetKeyName(4, "image_04");
            this.imageCollection.Images.SetKeyName(5, "image_05");
            this.imageCollection.Images.SetKeyName(6, "image_06");
            this.imageCollection.Images.SetKeyName(7, "image_07");
            this.imageCollection.Images.SetKeyName(8, "image_08");
            this.imageCollection.Images.SetKeyName(9, "image_09");
            this.imageCollection.Images.SetKeyName(10, "image_10");
            this.imageCollection.Images.SetKeyName(11, "image_11");
            this.imageCollection.Images.SetKeyName(12, "image_12");
            this.imageCollection.Images.SetKeyName(13, "image_13");
            this.imageCollection.Images.SetKeyName(14, "image_14");
            this.imageCollection.Images.SetKeyName(15, "image_15");
            this.imageCollection.Images.SetKeyName(16, "image_16");
            this.imageCollection.Images.SetKeyName(17, "image_17");
            this.imageCollection.Images.SetKeyName(18, "image_18");
            this.imageCollection.Images.SetKeyName(19, "image_19");
            this.imageCollection.Images.SetKeyName(20, "image_20");
            this.imageCollection.Images.SetKeyName(21, "image_21");
            this.imageCollection.Images.SetKeyName(22, "image_22");
            this.imageCollection.Images.SetKeyName(23, "image_23");
            this.imageCollection.Images.SetKeyName(24, "image_24");
            this.imageCollection.Images.SetKeyName(25, "image_25");
            this.imageCollection.Images.SetKeyName(26, "image_26");
            this.imageCollection.Images.SetKeyName(27, "image_27");
            this.imageCollection.Images.SetKeyName(28, "image_28");
            this.imageCollection.Images.SetKeyName(29, "image_29");
            this.imageCollection.Images.SetKeyName(30, "image_30");
            this.imageCollection.Images.SetKeyName(31, "image_31");
            this.imageCollection.Images.SetKeyName(32, "image_32");
            this.imageCollection.Images.SetKeyName(33, "image_33");
            this.imageCollection.Images.SetKeyName(34, "image_34");
            this.imageCollection.Images.SetKeyName(35, "image_35");
            this.imageCollection.Images.SetKeyName(36, "image_36");
            this.imageCollection.Images.SetKeyName(37, "image_37");
            this.imageCollection.Images.SetKeyName(38, "image_38");
            this.imageCollection.Images.SetKeyName(39, "image_39");
            this.imageCollection.Images.SetKeyName(40, "image_40");
            this.imageCollection.Images.SetKeyName(41, "image_41");
            this.imageCollection.Images.SetKeyName(42, "image_42");
            this.imageCollection.Images.SetKeyName(43, "image_43");
            this.imageCollection.Images.SetKeyName(44, "image_44");
            this.imageCollection.Images.SetKeyName(45, "image_45");
            this.imageCollection.Images.SetKeyName(46, "image_46");
            this.imageCollection.Images.SetKeyName(47, "image_47");
            this.imageCollection.Images.SetKeyName(48, "image_48");
            this.imageCollection.Images.SetKeyName(49, "image_49");
            this.imageCollection.Images.SetKeyName(50, "image_50");
            this.imageCollection.Images.SetKeyName(51, "image_51");
            this.imageCollection.Images.SetKeyName(52, "image_52");
            this.imageCollection.Images.SetKeyName(53, "image_53");
            this.imageCollection.Images.SetKeyName(54, "image_54");
            this.imageCollection.Images.SetKeyName(55, "image_55");
            this.imageCollection.Images.SetKeyName(56, "image_56");
            this.imageCollection.Images.SetKeyName(57, "image_57");
            this.imageCollection.Images.SetKeyName(58, "image_58");
            this.imageCollection.Images.SetKeyName(59, "image_59");
            this.imageCollection.Images.SetKeyName(60, "image_60");
            this.imageCollection.Images.SetKeyName(61, "image_61");
            this.imageCollection.Images.SetKeyName(62, "image_62");
            this.imageCollection.Images.SetKeyName(63, "image_63");
            // 
            // loadWorker
            // 
            this.loadWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.RenderPage);
            this.loadWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnRenderCompleted);
            // 
            // StructuralViewForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.splitContainer);
            this.IconOptions.ShowIcon = false;
            this.MinimizeBox = false;
            this.Name = "PI472wh6qkigVcQCGus";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer.Panel1)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer.Panel2)).EndInit();
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.detailTabs)).EndInit();
            this.detailTabs.ResumeLayout(false);
            this.pagesTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pageTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgIcons)).EndInit();
            this.symbolsTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.symbolTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgIconsLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainTabs)).EndInit();
            this.mainTabs.ResumeLayout(false);
            this.structureTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.detailTree)).EndInit();
            this.pagePanel.ResumeLayout(false);
            this.rolesTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rolesTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
