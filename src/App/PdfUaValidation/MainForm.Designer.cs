namespace App.PdfUaValidation
{
    internal partial class MainForm
    {
        // The hidden columns that hold each summary row's state for the state-image handlers.
        private DevExpress.XtraTreeList.Columns.TreeListColumn errorStateColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn warningStateColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn infoStateColumn;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(App.PdfUaValidation.MainForm));
            this.openPdfDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.iconCollection = new DevExpress.Utils.SvgImageCollection(this.components);
            this.mainLayout = new DevExpress.XtraLayout.LayoutControl();
            this.mainLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.logoImage = new DevExpress.XtraEditors.SvgImageBox();
            this.ButtonReport = new DevExpress.XtraEditors.SimpleButton();
            this.buttonRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOpen = new DevExpress.XtraEditors.SimpleButton();
            this.buttonSearch = new DevExpress.XtraEditors.SimpleButton();
            this.buttonHelp = new DevExpress.XtraEditors.SimpleButton();
            this.buttonClose = new DevExpress.XtraEditors.SimpleButton();
            this.buttonStructuralView = new DevExpress.XtraEditors.SimpleButton();
            this.helpButton = new DevExpress.XtraEditors.SimpleButton();
            this.buttonSave = new DevExpress.XtraEditors.SimpleButton();
            this.buttonExport = new DevExpress.XtraEditors.SimpleButton();
            this.buttonPaste = new DevExpress.XtraEditors.SimpleButton();
            this.buttonPrint = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCopy = new DevExpress.XtraEditors.SimpleButton();
            this.pictureLogo = new DevExpress.XtraEditors.PictureEdit();
            this.loadingPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.headerItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.openItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.reloadItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.expandItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.exportItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.printItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.clearItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.refreshItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.helpItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.spacerItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.collapseItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.filePathItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.progressPanelItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.statusItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.detailsLayout = new DevExpress.XtraLayout.LayoutControl();
            this.detailsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.pathLabel = new DevExpress.XtraEditors.LabelControl();
            this.titleLabel = new DevExpress.XtraEditors.LabelControl();
            this.statusLabel = new DevExpress.XtraEditors.LabelControl();
            this.pageCountLabel = new DevExpress.XtraEditors.LabelControl();
            this.fileSizeLabel = new DevExpress.XtraEditors.LabelControl();
            this.progressLabel = new DevExpress.XtraEditors.LabelControl();
            this.noteEdit = new DevExpress.XtraEditors.TextEdit();
            this.creatorEdit = new DevExpress.XtraEditors.TextEdit();
            this.amountEdit = new DevExpress.XtraEditors.TextEdit();
            this.countEdit = new DevExpress.XtraEditors.TextEdit();
            this.nameEdit = new DevExpress.XtraEditors.TextEdit();
            this.authorEdit = new DevExpress.XtraEditors.TextEdit();
            this.subjectItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.keywordsItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.titleItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.creatorItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.producerItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.versionItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.pageCountItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.createdItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.copyItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.saveItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.removeButtonsItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.authorItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.treesLayout = new DevExpress.XtraLayout.LayoutControl();
            this.treesRootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.treeTabs = new DevExpress.XtraLayout.TabbedControlGroup();
            this.errorsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.groupTags = new DevExpress.XtraLayout.LayoutControlGroup();
            this.groupDetails = new DevExpress.XtraLayout.LayoutControlGroup();
            this.errorTree = new DevExpress.XtraTreeList.TreeList();
            this.errorCodeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.errorMessageColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.errorLineColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.errorSeverityColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.errorStateColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.detailTree = new DevExpress.XtraTreeList.TreeList();
            this.warningCodeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.warningMessageColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.warningLineColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.warningSeverityColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.warningStateColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.footerTree = new DevExpress.XtraTreeList.TreeList();
            this.infoCodeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.infoMessageColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.infoLineColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.infoSeverityColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.infoStateColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.fileSizeCaption = new DevExpress.XtraEditors.LabelControl();
            this.pathCaption = new DevExpress.XtraEditors.LabelControl();
            this.detailsCaption = new DevExpress.XtraEditors.LabelControl();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonExpandAll = new DevExpress.XtraEditors.SimpleButton();
            this.buttonPrevious = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCollapseAll = new DevExpress.XtraEditors.SimpleButton();
            this.buttonNext = new DevExpress.XtraEditors.SimpleButton();
            this.fileSizeItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.errorsTreeItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.cancelButtonItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.selectButtonsItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.pathCaptionItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.warningsTreeItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.warningButtonsItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.moveButtonsItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemDetails = new DevExpress.XtraLayout.LayoutControlItem();
            this.infoTreeItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.infoButtonsItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.errorButtonsItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.cancelItem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.iconCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayout)).BeginInit();
            this.mainLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.detailsLayout)).BeginInit();
            this.detailsLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treesLayout)).BeginInit();
            this.treesLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.footerTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // openPdfDialog
            // 
            this.openPdfDialog.DefaultExt = "pdf";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "pdf";
            // 
            // iconCollection: the state pictures of the summary rows, by the state codes that
            // SyncRecords gives (0 warned, 1 failed, 2 incomplete, 10 passed, 11 terminated)
            // 
            this.iconCollection.Add("check_disabled", "check-disabled", typeof(PAC.Properties.Resources));
            this.iconCollection.Add("delete1", "delete1", typeof(PAC.Properties.Resources));
            this.iconCollection.Add("sign_warning1", "sign-warning1", typeof(PAC.Properties.Resources));
            this.iconCollection.Add("check_disabled_on_grey", "check-disabled-on-grey", typeof(PAC.Properties.Resources));
            this.iconCollection.Add("delete_disabled", "delete-disabled", typeof(PAC.Properties.Resources));
            this.iconCollection.Add("sign_forbidden", "sign-forbidden", typeof(PAC.Properties.Resources));
            this.iconCollection.Add("sign_forbidden_disabled", "sign-forbidden-disabled", typeof(PAC.Properties.Resources));
            this.iconCollection.Add("sign_forbidden_disabled_on_grey", "sign-forbidden-disabled-on-grey", typeof(PAC.Properties.Resources));
            this.iconCollection.Add("sign_warning_disabled", "sign-warning-disabled", typeof(PAC.Properties.Resources));
            this.iconCollection.Add("sign_warning_disabled_on_grey", "sign-warning-disabled-on-grey", typeof(PAC.Properties.Resources));
            this.iconCollection.Add("check2", "check2", typeof(PAC.Properties.Resources));
            this.iconCollection.Add("program_error", "program-error", typeof(PAC.Properties.Resources));
            // 
            // mainLayout
            // 
            this.mainLayout.AllowDrop = true;
            this.mainLayout.Controls.Add(this.logoImage);
            this.mainLayout.Controls.Add(this.ButtonReport);
            this.mainLayout.Controls.Add(this.buttonRefresh);
            this.mainLayout.Controls.Add(this.buttonOpen);
            this.mainLayout.Controls.Add(this.buttonSearch);
            this.mainLayout.Controls.Add(this.buttonHelp);
            this.mainLayout.Controls.Add(this.buttonClose);
            this.mainLayout.Controls.Add(this.buttonStructuralView);
            this.mainLayout.Controls.Add(this.helpButton);
            this.mainLayout.Controls.Add(this.pictureLogo);
            this.mainLayout.Controls.Add(this.detailsLayout);
            this.mainLayout.Controls.Add(this.loadingPanel);
            this.mainLayout.Controls.Add(this.treesLayout);
            this.mainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayout.Name = "mainLayout";
            this.mainLayout.Root = this.mainLayoutGroup;
            this.mainLayout.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnFileDragDrop);
            this.mainLayout.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.mainLayout.PopupMenuShowing += new DevExpress.XtraLayout.PopupMenuShowingEventHandler(this.OnLayoutPopupMenuShowing);
            // 
            // mainLayoutGroup: the buttons in a row, the page picture beside the document's
            // fields, the progress panel, then the result trees
            // 
            this.mainLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.mainLayoutGroup.GroupBordersVisible = false;
            this.mainLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.headerItem,
            this.openItem,
            this.reloadItem,
            this.expandItem,
            this.exportItem,
            this.printItem,
            this.clearItem,
            this.refreshItem,
            this.helpItem,
            this.spacerItem,
            this.collapseItem,
            this.filePathItem,
            this.progressPanelItem,
            this.statusItem});
            this.mainLayoutGroup.Name = "mainLayoutGroup";
            // 
            // logoImage
            // 
            this.logoImage.Name = "logoImage";
            this.logoImage.SizeMode = DevExpress.XtraEditors.SvgImageSizeMode.Squeeze;
            this.logoImage.SvgImage = PAC.Properties.Resources.PAC_logo;
            // 
            // ButtonReport: open a file
            // 
            resources.ApplyResources(this.ButtonReport, "ButtonReport");
            this.ButtonReport.Name = "ButtonReport";
            this.ButtonReport.Click += new System.EventHandler(this.OpenPdfAsync);
            // 
            // buttonRefresh: check the file again
            // 
            resources.ApplyResources(this.buttonRefresh, "buttonRefresh");
            this.buttonRefresh.Enabled = false;
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Click += new System.EventHandler((sender, e) => this.ReloadDocument());
            // 
            // buttonOpen: the logical structure
            // 
            resources.ApplyResources(this.buttonOpen, "buttonOpen");
            this.buttonOpen.Enabled = false;
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Click += new System.EventHandler(this.OnStructuralViewClick);
            // 
            // buttonSearch: the screen reader preview
            // 
            resources.ApplyResources(this.buttonSearch, "buttonSearch");
            this.buttonSearch.Enabled = false;
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Click += new System.EventHandler(this.OnPreviewClick);
            // 
            // buttonHelp: the statistics
            // 
            resources.ApplyResources(this.buttonHelp, "buttonHelp");
            this.buttonHelp.Enabled = false;
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Click += new System.EventHandler(this.OnStatisticsClick);
            // 
            // buttonClose: close the file
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Enabled = false;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Click += new System.EventHandler(this.OnPreviewClosed);
            // 
            // buttonStructuralView: the language
            // 
            resources.ApplyResources(this.buttonStructuralView, "buttonStructuralView");
            this.buttonStructuralView.Name = "buttonStructuralView";
            this.buttonStructuralView.Click += new System.EventHandler(this.OnRefreshClick);
            // 
            // helpButton: about
            // 
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.Click += new System.EventHandler(this.ShowAboutDialog);
            // 
            // buttonSave, buttonExport, buttonPaste, buttonPrint, buttonCopy: no job of their
            // own; they follow the file's state with the others and are not placed
            // 
            this.buttonSave.Enabled = false;
            this.buttonSave.Name = "buttonSave";
            this.buttonExport.Enabled = false;
            this.buttonExport.Name = "buttonExport";
            this.buttonPaste.Enabled = false;
            this.buttonPaste.Name = "buttonPaste";
            this.buttonPrint.Enabled = false;
            this.buttonPrint.Name = "buttonPrint";
            this.buttonCopy.Enabled = false;
            this.buttonCopy.Name = "buttonCopy";
            // 
            // pictureLogo: the first page
            // 
            this.pictureLogo.Name = "pictureLogo";
            this.pictureLogo.PopupMenuShowing += new System.EventHandler<DevExpress.XtraEditors.Events.PopupMenuShowingEventArgs>(this.OnEditPopupMenuShowing);
            // 
            // loadingPanel
            // 
            resources.ApplyResources(this.loadingPanel, "loadingPanel");
            this.loadingPanel.Name = "loadingPanel";
            // 
            // headerItem
            // 
            this.headerItem.Control = this.logoImage;
            this.headerItem.Location = new System.Drawing.Point(0, 0);
            this.headerItem.Name = "headerItem";
            this.headerItem.Size = new System.Drawing.Size(150, 40);
            this.headerItem.TextVisible = false;
            // 
            // openItem
            // 
            this.openItem.Control = this.ButtonReport;
            this.openItem.Location = new System.Drawing.Point(150, 0);
            this.openItem.Name = "openItem";
            this.openItem.Size = new System.Drawing.Size(115, 40);
            this.openItem.TextVisible = false;
            // 
            // reloadItem
            // 
            this.reloadItem.Control = this.buttonRefresh;
            this.reloadItem.Location = new System.Drawing.Point(265, 0);
            this.reloadItem.Name = "reloadItem";
            this.reloadItem.Size = new System.Drawing.Size(115, 40);
            this.reloadItem.TextVisible = false;
            // 
            // expandItem
            // 
            this.expandItem.Control = this.buttonOpen;
            this.expandItem.Location = new System.Drawing.Point(380, 0);
            this.expandItem.Name = "expandItem";
            this.expandItem.Size = new System.Drawing.Size(115, 40);
            this.expandItem.TextVisible = false;
            // 
            // exportItem
            // 
            this.exportItem.Control = this.buttonSearch;
            this.exportItem.Location = new System.Drawing.Point(495, 0);
            this.exportItem.Name = "exportItem";
            this.exportItem.Size = new System.Drawing.Size(115, 40);
            this.exportItem.TextVisible = false;
            // 
            // printItem
            // 
            this.printItem.Control = this.buttonHelp;
            this.printItem.Location = new System.Drawing.Point(610, 0);
            this.printItem.Name = "printItem";
            this.printItem.Size = new System.Drawing.Size(115, 40);
            this.printItem.TextVisible = false;
            // 
            // clearItem
            // 
            this.clearItem.Control = this.buttonClose;
            this.clearItem.Location = new System.Drawing.Point(725, 0);
            this.clearItem.Name = "clearItem";
            this.clearItem.Size = new System.Drawing.Size(115, 40);
            this.clearItem.TextVisible = false;
            // 
            // refreshItem
            // 
            this.refreshItem.Control = this.buttonStructuralView;
            this.refreshItem.Location = new System.Drawing.Point(840, 0);
            this.refreshItem.Name = "refreshItem";
            this.refreshItem.Size = new System.Drawing.Size(115, 40);
            this.refreshItem.TextVisible = false;
            // 
            // helpItem
            // 
            this.helpItem.Control = this.helpButton;
            this.helpItem.Location = new System.Drawing.Point(955, 0);
            this.helpItem.Name = "helpItem";
            this.helpItem.Size = new System.Drawing.Size(115, 40);
            this.helpItem.TextVisible = false;
            // 
            // spacerItem
            // 
            this.spacerItem.Location = new System.Drawing.Point(1070, 0);
            this.spacerItem.Name = "spacerItem";
            this.spacerItem.Size = new System.Drawing.Size(10, 40);
            // 
            // collapseItem
            // 
            this.collapseItem.Control = this.pictureLogo;
            this.collapseItem.Location = new System.Drawing.Point(0, 40);
            this.collapseItem.Name = "collapseItem";
            this.collapseItem.Size = new System.Drawing.Size(150, 180);
            this.collapseItem.TextVisible = false;
            // 
            // filePathItem
            // 
            this.filePathItem.Control = this.detailsLayout;
            this.filePathItem.Location = new System.Drawing.Point(150, 40);
            this.filePathItem.Name = "filePathItem";
            this.filePathItem.Size = new System.Drawing.Size(930, 180);
            this.filePathItem.TextVisible = false;
            // 
            // progressPanelItem
            // 
            this.progressPanelItem.Control = this.loadingPanel;
            this.progressPanelItem.Location = new System.Drawing.Point(0, 220);
            this.progressPanelItem.Name = "progressPanelItem";
            this.progressPanelItem.Size = new System.Drawing.Size(1080, 44);
            this.progressPanelItem.TextVisible = false;
            this.progressPanelItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // statusItem
            // 
            this.statusItem.Control = this.treesLayout;
            this.statusItem.Location = new System.Drawing.Point(0, 264);
            this.statusItem.Name = "statusItem";
            this.statusItem.Size = new System.Drawing.Size(1080, 420);
            this.statusItem.TextVisible = false;
            // 
            // detailsLayout
            // 
            this.detailsLayout.AllowDrop = true;
            this.detailsLayout.Controls.Add(this.pathLabel);
            this.detailsLayout.Controls.Add(this.noteEdit);
            this.detailsLayout.Controls.Add(this.titleLabel);
            this.detailsLayout.Controls.Add(this.creatorEdit);
            this.detailsLayout.Controls.Add(this.statusLabel);
            this.detailsLayout.Controls.Add(this.amountEdit);
            this.detailsLayout.Controls.Add(this.pageCountLabel);
            this.detailsLayout.Controls.Add(this.countEdit);
            this.detailsLayout.Controls.Add(this.fileSizeLabel);
            this.detailsLayout.Controls.Add(this.nameEdit);
            this.detailsLayout.Controls.Add(this.progressLabel);
            this.detailsLayout.Controls.Add(this.authorEdit);
            this.detailsLayout.Name = "detailsLayout";
            this.detailsLayout.Root = this.detailsGroup;
            this.detailsLayout.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnFileDragDrop);
            this.detailsLayout.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.detailsLayout.PopupMenuShowing += new DevExpress.XtraLayout.PopupMenuShowingEventHandler(this.OnLayoutPopupMenuShowing);
            // 
            // detailsGroup: the six fields of the document, each under its caption, in two
            // columns of a table
            // 
            this.detailsGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.detailsGroup.GroupBordersVisible = false;
            this.detailsGroup.LayoutMode = DevExpress.XtraLayout.Utils.LayoutMode.Table;
            this.detailsGroup.OptionsTableLayoutGroup.ColumnDefinitions.AddRange(new DevExpress.XtraLayout.ColumnDefinition[] {
            new DevExpress.XtraLayout.ColumnDefinition { SizeType = System.Windows.Forms.SizeType.Percent, Width = 50D },
            new DevExpress.XtraLayout.ColumnDefinition { SizeType = System.Windows.Forms.SizeType.Percent, Width = 50D }});
            this.detailsGroup.OptionsTableLayoutGroup.RowDefinitions.AddRange(new DevExpress.XtraLayout.RowDefinition[] {
            new DevExpress.XtraLayout.RowDefinition { SizeType = System.Windows.Forms.SizeType.Absolute, Height = 22D },
            new DevExpress.XtraLayout.RowDefinition { SizeType = System.Windows.Forms.SizeType.Absolute, Height = 28D },
            new DevExpress.XtraLayout.RowDefinition { SizeType = System.Windows.Forms.SizeType.Absolute, Height = 22D },
            new DevExpress.XtraLayout.RowDefinition { SizeType = System.Windows.Forms.SizeType.Absolute, Height = 28D },
            new DevExpress.XtraLayout.RowDefinition { SizeType = System.Windows.Forms.SizeType.Absolute, Height = 22D },
            new DevExpress.XtraLayout.RowDefinition { SizeType = System.Windows.Forms.SizeType.Absolute, Height = 28D }});
            this.detailsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.subjectItem,
            this.keywordsItem,
            this.titleItem,
            this.creatorItem,
            this.producerItem,
            this.versionItem,
            this.pageCountItem,
            this.createdItem,
            this.copyItem,
            this.saveItem,
            this.removeButtonsItem,
            this.authorItem});
            this.detailsGroup.Name = "detailsGroup";
            // 
            // pathLabel, noteEdit: the file name
            // 
            resources.ApplyResources(this.pathLabel, "pathLabel");
            this.pathLabel.Name = "pathLabel";
            this.noteEdit.Name = "noteEdit";
            this.noteEdit.ReadOnly = true;
            this.noteEdit.BeforeShowMenu += new System.EventHandler<DevExpress.XtraEditors.Controls.BeforeShowMenuEventArgs>(this.OnNoteEditBeforeShowMenu);
            this.subjectItem.Control = this.pathLabel;
            this.subjectItem.Name = "subjectItem";
            this.subjectItem.OptionsTableLayoutItem.RowIndex = 0;
            this.subjectItem.OptionsTableLayoutItem.ColumnIndex = 0;
            this.subjectItem.TextVisible = false;
            this.keywordsItem.Control = this.noteEdit;
            this.keywordsItem.Name = "keywordsItem";
            this.keywordsItem.OptionsTableLayoutItem.RowIndex = 1;
            this.keywordsItem.OptionsTableLayoutItem.ColumnIndex = 0;
            this.keywordsItem.TextVisible = false;
            // 
            // titleLabel, creatorEdit: the title
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            this.creatorEdit.Name = "creatorEdit";
            this.creatorEdit.ReadOnly = true;
            this.creatorEdit.BeforeShowMenu += new System.EventHandler<DevExpress.XtraEditors.Controls.BeforeShowMenuEventArgs>(this.OnTotalEditBeforeShowMenu);
            this.titleItem.Control = this.titleLabel;
            this.titleItem.Name = "titleItem";
            this.titleItem.OptionsTableLayoutItem.RowIndex = 0;
            this.titleItem.OptionsTableLayoutItem.ColumnIndex = 1;
            this.titleItem.TextVisible = false;
            this.creatorItem.Control = this.creatorEdit;
            this.creatorItem.Name = "creatorItem";
            this.creatorItem.OptionsTableLayoutItem.RowIndex = 1;
            this.creatorItem.OptionsTableLayoutItem.ColumnIndex = 1;
            this.creatorItem.TextVisible = false;
            // 
            // statusLabel, amountEdit: the language
            // 
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.Name = "statusLabel";
            this.amountEdit.Name = "amountEdit";
            this.amountEdit.ReadOnly = true;
            this.amountEdit.BeforeShowMenu += new System.EventHandler<DevExpress.XtraEditors.Controls.BeforeShowMenuEventArgs>(this.OnAmountEditBeforeShowMenu);
            this.producerItem.Control = this.statusLabel;
            this.producerItem.Name = "producerItem";
            this.producerItem.OptionsTableLayoutItem.RowIndex = 2;
            this.producerItem.OptionsTableLayoutItem.ColumnIndex = 0;
            this.producerItem.TextVisible = false;
            this.versionItem.Control = this.amountEdit;
            this.versionItem.Name = "versionItem";
            this.versionItem.OptionsTableLayoutItem.RowIndex = 3;
            this.versionItem.OptionsTableLayoutItem.ColumnIndex = 0;
            this.versionItem.TextVisible = false;
            // 
            // pageCountLabel, countEdit: the number of pages
            // 
            resources.ApplyResources(this.pageCountLabel, "pageCountLabel");
            this.pageCountLabel.Name = "pageCountLabel";
            this.countEdit.Name = "countEdit";
            this.countEdit.ReadOnly = true;
            this.countEdit.BeforeShowMenu += new System.EventHandler<DevExpress.XtraEditors.Controls.BeforeShowMenuEventArgs>(this.OnCountEditBeforeShowMenu);
            this.pageCountItem.Control = this.pageCountLabel;
            this.pageCountItem.Name = "pageCountItem";
            this.pageCountItem.OptionsTableLayoutItem.RowIndex = 2;
            this.pageCountItem.OptionsTableLayoutItem.ColumnIndex = 1;
            this.pageCountItem.TextVisible = false;
            this.createdItem.Control = this.countEdit;
            this.createdItem.Name = "createdItem";
            this.createdItem.OptionsTableLayoutItem.RowIndex = 3;
            this.createdItem.OptionsTableLayoutItem.ColumnIndex = 1;
            this.createdItem.TextVisible = false;
            // 
            // fileSizeLabel, nameEdit: the file size
            // 
            resources.ApplyResources(this.fileSizeLabel, "fileSizeLabel");
            this.fileSizeLabel.Name = "fileSizeLabel";
            this.nameEdit.Name = "nameEdit";
            this.nameEdit.ReadOnly = true;
            this.nameEdit.BeforeShowMenu += new System.EventHandler<DevExpress.XtraEditors.Controls.BeforeShowMenuEventArgs>(this.OnNameEditBeforeShowMenu);
            this.copyItem.Control = this.fileSizeLabel;
            this.copyItem.Name = "copyItem";
            this.copyItem.OptionsTableLayoutItem.RowIndex = 4;
            this.copyItem.OptionsTableLayoutItem.ColumnIndex = 0;
            this.copyItem.TextVisible = false;
            this.saveItem.Control = this.nameEdit;
            this.saveItem.Name = "saveItem";
            this.saveItem.OptionsTableLayoutItem.RowIndex = 5;
            this.saveItem.OptionsTableLayoutItem.ColumnIndex = 0;
            this.saveItem.TextVisible = false;
            // 
            // progressLabel, authorEdit: the number of tags
            // 
            resources.ApplyResources(this.progressLabel, "progressLabel");
            this.progressLabel.Name = "progressLabel";
            this.authorEdit.Name = "authorEdit";
            this.authorEdit.ReadOnly = true;
            this.authorEdit.BeforeShowMenu += new System.EventHandler<DevExpress.XtraEditors.Controls.BeforeShowMenuEventArgs>(this.OnValueEditBeforeShowMenu);
            this.removeButtonsItem.Control = this.progressLabel;
            this.removeButtonsItem.Name = "removeButtonsItem";
            this.removeButtonsItem.OptionsTableLayoutItem.RowIndex = 4;
            this.removeButtonsItem.OptionsTableLayoutItem.ColumnIndex = 1;
            this.removeButtonsItem.TextVisible = false;
            this.authorItem.Control = this.authorEdit;
            this.authorItem.Name = "authorItem";
            this.authorItem.OptionsTableLayoutItem.RowIndex = 5;
            this.authorItem.OptionsTableLayoutItem.ColumnIndex = 1;
            this.authorItem.TextVisible = false;
            // 
            // treesLayout
            // 
            this.treesLayout.AllowDrop = true;
            this.treesLayout.Controls.Add(this.fileSizeCaption);
            this.treesLayout.Controls.Add(this.buttonCancel);
            this.treesLayout.Controls.Add(this.buttonExpandAll);
            this.treesLayout.Controls.Add(this.errorTree);
            this.treesLayout.Controls.Add(this.pathCaption);
            this.treesLayout.Controls.Add(this.buttonPrevious);
            this.treesLayout.Controls.Add(this.buttonCollapseAll);
            this.treesLayout.Controls.Add(this.detailTree);
            this.treesLayout.Controls.Add(this.detailsCaption);
            this.treesLayout.Controls.Add(this.buttonNext);
            this.treesLayout.Controls.Add(this.footerTree);
            this.treesLayout.Name = "treesLayout";
            this.treesLayout.Root = this.treesRootGroup;
            this.treesLayout.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnFileDragDrop);
            this.treesLayout.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.treesLayout.PopupMenuShowing += new DevExpress.XtraLayout.PopupMenuShowingEventHandler(this.OnLayoutPopupMenuShowing);
            // 
            // treesRootGroup
            // 
            this.treesRootGroup.GroupBordersVisible = false;
            this.treesRootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.treeTabs});
            this.treesRootGroup.Name = "treesRootGroup";
            // 
            // treeTabs: a page for each set of checks, whose caption picture shows the result
            // 
            this.treeTabs.Location = new System.Drawing.Point(0, 0);
            this.treeTabs.Name = "treeTabs";
            this.treeTabs.SelectedTabPageIndex = 0;
            this.treeTabs.Size = new System.Drawing.Size(1080, 420);
            this.treeTabs.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.errorsGroup,
            this.groupTags,
            this.groupDetails});
            // 
            // errorsGroup: PDF/UA
            // 
            resources.ApplyResources(this.errorsGroup, "errorsGroup");
            this.errorsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.cancelButtonItem,
            this.selectButtonsItem,
            this.fileSizeItem,
            this.errorsTreeItem});
            this.errorsGroup.Name = "errorsGroup";
            // 
            // groupTags: WCAG
            // 
            resources.ApplyResources(this.groupTags, "groupTags");
            this.groupTags.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.warningButtonsItem,
            this.moveButtonsItem,
            this.pathCaptionItem,
            this.warningsTreeItem});
            this.groupTags.Name = "groupTags";
            // 
            // groupDetails: quality
            // 
            resources.ApplyResources(this.groupDetails, "groupDetails");
            this.groupDetails.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.infoButtonsItem,
            this.itemDetails,
            this.infoTreeItem});
            this.groupDetails.Name = "groupDetails";
            // 
            // fileSizeCaption, pathCaption, detailsCaption: the summaries of the three sets; a
            // link in them shows the errors
            // 
            this.fileSizeCaption.AllowHtmlString = true;
            this.fileSizeCaption.Name = "fileSizeCaption";
            this.fileSizeCaption.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.ShowLoadErrors);
            this.pathCaption.AllowHtmlString = true;
            this.pathCaption.Name = "pathCaption";
            this.pathCaption.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.ShowLoadErrors);
            this.detailsCaption.AllowHtmlString = true;
            this.detailsCaption.Name = "detailsCaption";
            this.detailsCaption.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.ShowLoadErrors);
            // 
            // buttonCancel, buttonPrevious, buttonNext: the results in detail of each set;
            // buttonExpandAll, buttonCollapseAll: the PDF/UA and the WCAG report
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Enabled = false;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Click += new System.EventHandler(this.OnReportButtonClick);
            resources.ApplyResources(this.buttonExpandAll, "buttonExpandAll");
            this.buttonExpandAll.Enabled = false;
            this.buttonExpandAll.Name = "buttonExpandAll";
            this.buttonExpandAll.Click += new System.EventHandler(this.SavePdfUaReport);
            resources.ApplyResources(this.buttonPrevious, "buttonPrevious");
            this.buttonPrevious.Enabled = false;
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.Click += new System.EventHandler(this.OnTopSummaryItemClick);
            resources.ApplyResources(this.buttonCollapseAll, "buttonCollapseAll");
            this.buttonCollapseAll.Enabled = false;
            this.buttonCollapseAll.Name = "buttonCollapseAll";
            this.buttonCollapseAll.Click += new System.EventHandler(this.SaveWcagReport);
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.buttonNext.Enabled = false;
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Click += new System.EventHandler(this.OnFooterSummaryItemClick);
            // 
            // errorTree: the PDF/UA summary
            // 
            this.errorTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.errorCodeColumn,
            this.errorMessageColumn,
            this.errorLineColumn,
            this.errorSeverityColumn,
            this.errorStateColumn});
            this.errorTree.Name = "errorTree";
            this.errorTree.OptionsBehavior.Editable = false;
            this.errorTree.OptionsView.ShowIndicator = false;
            this.errorTree.OptionsView.ShowVertLines = false;
            this.errorTree.StateImageList = this.iconCollection;
            this.errorTree.Click += new System.EventHandler(this.OnSummaryTreeClick);
            this.errorTree.GetStateImage += new System.EventHandler<DevExpress.XtraTreeList.GetStateImageEventArgs>(this.OnGetStateImage);
            this.errorTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnSummaryTreeKeyDown);
            this.errorTree.PopupMenuShowing += new System.EventHandler<DevExpress.XtraTreeList.PopupMenuShowingEventArgs>(this.OnSummaryTreePopupMenuShowing);
            resources.ApplyResources(this.errorCodeColumn, "errorCodeColumn");
            this.errorCodeColumn.FieldName = "Caption";
            this.errorCodeColumn.Name = "errorCodeColumn";
            this.errorCodeColumn.Visible = true;
            this.errorCodeColumn.VisibleIndex = 0;
            this.errorCodeColumn.Width = 400;
            resources.ApplyResources(this.errorMessageColumn, "errorMessageColumn");
            this.errorMessageColumn.FieldName = "PassedCount";
            this.errorMessageColumn.Name = "errorMessageColumn";
            this.errorMessageColumn.Visible = true;
            this.errorMessageColumn.VisibleIndex = 1;
            resources.ApplyResources(this.errorLineColumn, "errorLineColumn");
            this.errorLineColumn.FieldName = "WarnedCount";
            this.errorLineColumn.Name = "errorLineColumn";
            this.errorLineColumn.Visible = true;
            this.errorLineColumn.VisibleIndex = 2;
            resources.ApplyResources(this.errorSeverityColumn, "errorSeverityColumn");
            this.errorSeverityColumn.FieldName = "FailedCount";
            this.errorSeverityColumn.Name = "errorSeverityColumn";
            this.errorSeverityColumn.Visible = true;
            this.errorSeverityColumn.VisibleIndex = 3;
            // The row's state, which the state-image handler reads by the column's name.
            this.errorStateColumn.FieldName = "RecordState";
            this.errorStateColumn.Name = ResourceKeyProvider.StringLookup.GetMessage(25530);
            this.errorStateColumn.Visible = false;
            // 
            // detailTree: the WCAG summary
            // 
            this.detailTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.warningCodeColumn,
            this.warningMessageColumn,
            this.warningLineColumn,
            this.warningSeverityColumn,
            this.warningStateColumn});
            this.detailTree.Name = "detailTree";
            this.detailTree.OptionsBehavior.Editable = false;
            this.detailTree.OptionsView.ShowIndicator = false;
            this.detailTree.OptionsView.ShowVertLines = false;
            this.detailTree.StateImageList = this.iconCollection;
            this.detailTree.Click += new System.EventHandler(this.OnDetailTreeEvent);
            this.detailTree.GetStateImage += new System.EventHandler<DevExpress.XtraTreeList.GetStateImageEventArgs>(this.OnGetStateImageCheck);
            this.detailTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnDetailTreeKeyDown);
            this.detailTree.PopupMenuShowing += new System.EventHandler<DevExpress.XtraTreeList.PopupMenuShowingEventArgs>(this.OnSummaryTreePopupMenuShowing);
            resources.ApplyResources(this.warningCodeColumn, "warningCodeColumn");
            this.warningCodeColumn.FieldName = "Caption";
            this.warningCodeColumn.Name = "warningCodeColumn";
            this.warningCodeColumn.Visible = true;
            this.warningCodeColumn.VisibleIndex = 0;
            this.warningCodeColumn.Width = 400;
            resources.ApplyResources(this.warningMessageColumn, "warningMessageColumn");
            this.warningMessageColumn.FieldName = "PassedCount";
            this.warningMessageColumn.Name = "warningMessageColumn";
            this.warningMessageColumn.Visible = true;
            this.warningMessageColumn.VisibleIndex = 1;
            resources.ApplyResources(this.warningLineColumn, "warningLineColumn");
            this.warningLineColumn.FieldName = "WarnedCount";
            this.warningLineColumn.Name = "warningLineColumn";
            this.warningLineColumn.Visible = true;
            this.warningLineColumn.VisibleIndex = 2;
            resources.ApplyResources(this.warningSeverityColumn, "warningSeverityColumn");
            this.warningSeverityColumn.FieldName = "FailedCount";
            this.warningSeverityColumn.Name = "warningSeverityColumn";
            this.warningSeverityColumn.Visible = true;
            this.warningSeverityColumn.VisibleIndex = 3;
            // The row's state, which the state-image handler reads by the column's name.
            this.warningStateColumn.FieldName = "RecordState";
            this.warningStateColumn.Name = ResourceKeyProvider.StringLookup.GetMessage(25530);
            this.warningStateColumn.Visible = false;
            // 
            // footerTree: the quality summary
            // 
            this.footerTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.infoCodeColumn,
            this.infoMessageColumn,
            this.infoLineColumn,
            this.infoSeverityColumn,
            this.infoStateColumn});
            this.footerTree.Name = "footerTree";
            this.footerTree.OptionsBehavior.Editable = false;
            this.footerTree.OptionsView.ShowIndicator = false;
            this.footerTree.OptionsView.ShowVertLines = false;
            this.footerTree.StateImageList = this.iconCollection;
            this.footerTree.Click += new System.EventHandler(this.OnFooterTreeClick);
            this.footerTree.GetStateImage += new System.EventHandler<DevExpress.XtraTreeList.GetStateImageEventArgs>(this.OnTreeGetStateImage);
            this.footerTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnFooterTreeKeyDown);
            this.footerTree.PopupMenuShowing += new System.EventHandler<DevExpress.XtraTreeList.PopupMenuShowingEventArgs>(this.OnSummaryTreePopupMenuShowing);
            resources.ApplyResources(this.infoCodeColumn, "infoCodeColumn");
            this.infoCodeColumn.FieldName = "Caption";
            this.infoCodeColumn.Name = "infoCodeColumn";
            this.infoCodeColumn.Visible = true;
            this.infoCodeColumn.VisibleIndex = 0;
            this.infoCodeColumn.Width = 400;
            resources.ApplyResources(this.infoMessageColumn, "infoMessageColumn");
            this.infoMessageColumn.FieldName = "PassedCount";
            this.infoMessageColumn.Name = "infoMessageColumn";
            this.infoMessageColumn.Visible = true;
            this.infoMessageColumn.VisibleIndex = 1;
            resources.ApplyResources(this.infoLineColumn, "infoLineColumn");
            this.infoLineColumn.FieldName = "WarnedCount";
            this.infoLineColumn.Name = "infoLineColumn";
            this.infoLineColumn.Visible = true;
            this.infoLineColumn.VisibleIndex = 2;
            resources.ApplyResources(this.infoSeverityColumn, "infoSeverityColumn");
            this.infoSeverityColumn.FieldName = "FailedCount";
            this.infoSeverityColumn.Name = "infoSeverityColumn";
            this.infoSeverityColumn.Visible = true;
            this.infoSeverityColumn.VisibleIndex = 3;
            // The row's state, which the state-image handler reads by the column's name.
            this.infoStateColumn.FieldName = "RecordState";
            this.infoStateColumn.Name = ResourceKeyProvider.StringLookup.GetMessage(25530);
            this.infoStateColumn.Visible = false;
            // 
            // the items of the three pages: the buttons and the summary in a row above the tree
            // 
            this.cancelButtonItem.Control = this.buttonCancel;
            this.cancelButtonItem.Location = new System.Drawing.Point(0, 0);
            this.cancelButtonItem.Name = "cancelButtonItem";
            this.cancelButtonItem.Size = new System.Drawing.Size(160, 36);
            this.cancelButtonItem.TextVisible = false;
            this.selectButtonsItem.Control = this.buttonExpandAll;
            this.selectButtonsItem.Location = new System.Drawing.Point(160, 0);
            this.selectButtonsItem.Name = "selectButtonsItem";
            this.selectButtonsItem.Size = new System.Drawing.Size(160, 36);
            this.selectButtonsItem.TextVisible = false;
            this.fileSizeItem.Control = this.fileSizeCaption;
            this.fileSizeItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.fileSizeItem.Location = new System.Drawing.Point(320, 0);
            this.fileSizeItem.Name = "fileSizeItem";
            this.fileSizeItem.Size = new System.Drawing.Size(740, 36);
            this.fileSizeItem.TextVisible = false;
            this.fileSizeItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.errorsTreeItem.Control = this.errorTree;
            this.errorsTreeItem.Location = new System.Drawing.Point(0, 36);
            this.errorsTreeItem.Name = "errorsTreeItem";
            this.errorsTreeItem.Size = new System.Drawing.Size(1060, 340);
            this.errorsTreeItem.TextVisible = false;
            this.warningButtonsItem.Control = this.buttonPrevious;
            this.warningButtonsItem.Location = new System.Drawing.Point(0, 0);
            this.warningButtonsItem.Name = "warningButtonsItem";
            this.warningButtonsItem.Size = new System.Drawing.Size(160, 36);
            this.warningButtonsItem.TextVisible = false;
            this.moveButtonsItem.Control = this.buttonCollapseAll;
            this.moveButtonsItem.Location = new System.Drawing.Point(160, 0);
            this.moveButtonsItem.Name = "moveButtonsItem";
            this.moveButtonsItem.Size = new System.Drawing.Size(160, 36);
            this.moveButtonsItem.TextVisible = false;
            this.pathCaptionItem.Control = this.pathCaption;
            this.pathCaptionItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.pathCaptionItem.Location = new System.Drawing.Point(320, 0);
            this.pathCaptionItem.Name = "pathCaptionItem";
            this.pathCaptionItem.Size = new System.Drawing.Size(740, 36);
            this.pathCaptionItem.TextVisible = false;
            this.pathCaptionItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.warningsTreeItem.Control = this.detailTree;
            this.warningsTreeItem.Location = new System.Drawing.Point(0, 36);
            this.warningsTreeItem.Name = "warningsTreeItem";
            this.warningsTreeItem.Size = new System.Drawing.Size(1060, 340);
            this.warningsTreeItem.TextVisible = false;
            this.infoButtonsItem.Control = this.buttonNext;
            this.infoButtonsItem.Location = new System.Drawing.Point(0, 0);
            this.infoButtonsItem.Name = "infoButtonsItem";
            this.infoButtonsItem.Size = new System.Drawing.Size(160, 36);
            this.infoButtonsItem.TextVisible = false;
            this.itemDetails.Control = this.detailsCaption;
            this.itemDetails.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.itemDetails.Location = new System.Drawing.Point(160, 0);
            this.itemDetails.Name = "itemDetails";
            this.itemDetails.Size = new System.Drawing.Size(900, 36);
            this.itemDetails.TextVisible = false;
            this.itemDetails.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.infoTreeItem.Control = this.footerTree;
            this.infoTreeItem.Location = new System.Drawing.Point(0, 36);
            this.infoTreeItem.Name = "infoTreeItem";
            this.infoTreeItem.Size = new System.Drawing.Size(1060, 340);
            this.infoTreeItem.TextVisible = false;
            this.errorButtonsItem.Name = "errorButtonsItem";
            this.cancelItem.Name = "cancelItem";
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 760);
            this.Controls.Add(this.mainLayout);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(900, 600);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnFileDragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessKeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.iconCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayout)).EndInit();
            this.mainLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.detailsLayout)).EndInit();
            this.detailsLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treesLayout)).EndInit();
            this.treesLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.footerTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
