/*
 * Displays the results of a checking run in three tree lists and manages the window's size, title
 * and temporary files. The constructor creates three issue sequences and joins them into one named
 * aggregate. It wraps each sequence in a SummaryRecords set and binds that set to its own tree.
 * OnLoad caps the height at the screen's working area and may add an instance number to the title,
 * while OnShown fits the current height into that area. UpdateControlStates puts the form back
 * into its normal interactive state, and closing the form removes the temporary directory,
 * ignoring any failure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ButtonExtensions;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraWaitForm;
using ErrorDialog;
using IndexedSequences;
using Summaries;
using PAC.Validation;
using PdfPageCache;
using StartupApp;
using TallComponents.PDF.Rasterizer;
using WebViewHost;
using PdfFiles;

namespace App.PdfUaValidation
{
    internal partial class MainForm : XtraForm
    {
        private PageCache document;

        private IPdfFile document2;

        private TallComponents.PDF.Rasterizer.Document rasterDocument;

        private string filePath;

        /// <summary>
        /// Removed recursively, with all its contents, when the form closes; a null or missing path
        /// raises no error because the delete swallows every exception.
        /// </summary>
        private string tempDirectory;

        private Uri previewUri;

        private WebViewForm previewForm;

        /// <summary>
        /// Created once in the constructor and readonly, so every caller locking on it shares the
        /// same instance for the form's lifetime.
        /// </summary>
        private readonly object syncLock;

        /// <summary>
        /// Reset to Guid.Empty by the constructor before any component is initialised.
        /// </summary>
        private Guid sessionId;

        private bool isBusy;

        private bool clickEnabled;

        private IContainer components;

        private OpenFileDialog openPdfDialog;

        protected SimpleButton ButtonReport;

        private LabelControl titleLabel;

        private LabelControl pageCountLabel;

        private LabelControl fileSizeLabel;

        private LabelControl statusLabel;

        private LabelControl pathLabel;

        private SimpleButton buttonCancel;

        private TreeList errorTree;

        private TreeListColumn errorCodeColumn;

        private TreeListColumn errorMessageColumn;

        private TreeListColumn errorLineColumn;

        private TreeListColumn errorSeverityColumn;

        private LabelControl progressLabel;

        private SaveFileDialog saveFileDialog;

        private TreeList detailTree;

        private TreeListColumn warningCodeColumn;

        private TreeListColumn warningMessageColumn;

        private TreeListColumn warningLineColumn;

        private TreeListColumn warningSeverityColumn;

        private ProgressPanel loadingPanel;

        private SimpleButton buttonExpandAll;

        private SimpleButton buttonCollapseAll;

        private TreeList footerTree;

        private TreeListColumn infoCodeColumn;

        private TreeListColumn infoMessageColumn;

        private TreeListColumn infoLineColumn;

        private TreeListColumn infoSeverityColumn;

        private SvgImageBox logoImage;

        private SvgImageCollection iconCollection;

        private PictureEdit pictureLogo;

        private SimpleButton buttonPrevious;

        private SimpleButton buttonNext;

        private SimpleButton buttonSave;

        private SimpleButton buttonOpen;

        private SimpleButton buttonClose;

        private SimpleButton buttonPrint;

        private SimpleButton buttonExport;

        private SimpleButton buttonSearch;

        private SimpleButton buttonCopy;

        private SimpleButton buttonPaste;

        private SimpleButton buttonHelp;

        private SimpleButton helpButton;

        private LayoutControl mainLayout;

        private LayoutControlGroup mainLayoutGroup;

        private LayoutControlItem filePathItem;

        private LayoutControlItem headerItem;

        private LayoutControl detailsLayout;

        private LayoutControlGroup detailsGroup;

        private TextEdit nameEdit;

        private TextEdit authorEdit;

        private TextEdit countEdit;

        private TextEdit amountEdit;

        private TextEdit noteEdit;

        private TextEdit creatorEdit;

        private LayoutControlItem titleItem;

        private LayoutControlItem authorItem;

        private LayoutControlItem subjectItem;

        private LayoutControlItem keywordsItem;

        private LayoutControlItem producerItem;

        private LayoutControlItem creatorItem;

        private LayoutControlItem pageCountItem;

        private LayoutControlItem versionItem;

        private LayoutControlItem createdItem;

        private LayoutControl treesLayout;

        private LayoutControlGroup treesRootGroup;

        private TabbedControlGroup treeTabs;

        private LayoutControlGroup errorsGroup;

        private LayoutControlGroup groupTags;

        private LayoutControlGroup groupDetails;

        private LayoutControlItem errorsTreeItem;

        private LayoutControlItem warningsTreeItem;

        private LayoutControlItem infoTreeItem;

        private LayoutControlItem errorButtonsItem;

        private LayoutControlItem warningButtonsItem;

        private LayoutControlItem infoButtonsItem;

        private LayoutControlItem selectButtonsItem;

        private LayoutControlItem moveButtonsItem;

        private LayoutControlItem removeButtonsItem;

        private LayoutControlItem exportItem;

        private LayoutControlItem saveItem;

        private LayoutControlItem copyItem;

        private LayoutControlItem printItem;

        private LayoutControlItem refreshItem;

        private LayoutControlItem helpItem;

        private LayoutControlItem expandItem;

        private LayoutControlItem collapseItem;

        private LayoutControlItem clearItem;

        private LayoutControlItem openItem;

        private LayoutControlItem cancelItem;

        private LayoutControlItem reloadItem;

        private LayoutControlItem statusItem;

        private SimpleButton buttonRefresh;

        private LayoutControlItem cancelButtonItem;

        private LabelControl fileSizeCaption;

        private LayoutControlItem fileSizeItem;

        private LabelControl pathCaption;

        private LayoutControlItem pathCaptionItem;

        private LabelControl detailsCaption;

        private LayoutControlItem itemDetails;

        private SimpleButton buttonStructuralView;

        private LayoutControlItem progressPanelItem;

        private EmptySpaceItem spacerItem;

        private int lastRefreshTime;

        private CancellationTokenSource cancellation;

        /// <summary>
        /// Aggregate built with an empty name over errorIssues, detailSummaryItem and
        /// footerSummaryItem, in that order.
        /// </summary>
        private IIndexedSequence allIssues;

        /// <summary>
        /// Binding source for errorTree over errorIssues, constructed with 2 as its second argument
        /// like reportBinding, while infoTreeSource uses 1.
        /// </summary>
        private SummaryRecords errorTreeSource;

        private IIndexedSequence errorIssues;

        private SummaryRecords reportBinding;

        private IIndexedSequence detailSummaryItem;

        private SummaryRecords infoTreeSource;

        private IIndexedSequence footerSummaryItem;

        /// <summary>
        /// Collected exceptions that ShowLoadErrors hands to ErrorForm; the list is created with
        /// the form and only its contents change.
        /// </summary>
        private readonly List<Exception> exceptions = new List<Exception>();

        protected override void OnLoad(EventArgs a)
        {
            base.OnLoad(a);
            int workingHeight = Screen.PrimaryScreen.WorkingArea.Height;
            // Size is a struct, so the property returns a copy that must be edited and assigned
            // back; changing base.MaximumSize.Height in place would not compile.
            Size maximumSize = base.MaximumSize;
            // For example, a working height of 1040 and a maximum of 1200 gives 1040. A maximum of
            // 0, which WinForms treats as no limit, stays 0, so an unbounded form remains
            // unbounded.
            maximumSize.Height = Math.Min(workingHeight, base.MaximumSize.Height);
            base.MaximumSize = maximumSize;
            // When no value is present the title is left unchanged and the method returns early.
            System.Nullable<int> instanceNumber = Program.DefaultExitCode;
            if (!instanceNumber.HasValue)
            {
                return;
            }
            int valueOrDefault = instanceNumber.GetValueOrDefault();
            // The resource message is used as a format string, with the instance number filling
            // its placeholder, and the result is appended to the existing title.
            Text = Text + string.Format(ResourceKeyProvider.StringLookup.GetMessage(25314), valueOrDefault);
        }

        protected override void OnClosing(CancelEventArgs a)
        {
            // The folder is deleted before base.OnClosing raises the Closing event. If a handler
            // then cancels the close, the folder is already gone while the form stays open.
            TryDeleteTempFolder(tempDirectory);
            base.OnClosing(a);
        }

        public MainForm()
        {
            // Set up before InitializeComponent, so the lock object and session id already exist
            // if designer code triggers any events.
            syncLock = new object();
            sessionId = Guid.Empty;
            // Must run first, because the trees and buttons used below are created here; binding
            // before this call would dereference null controls.
            InitializeComponent();
            errorIssues = IssueFactoryNs.CheckFactory.CreateDefault();
            detailSummaryItem = IssueFactoryNs.CheckFactory.CreateExtended();
            footerSummaryItem = IssueFactoryNs.CheckFactory.CreateBasic();
            // The three sequences are created independently and only then grouped, so each tree
            // can bind to its own part while allIssues spans all three.
            allIssues = IssueFactoryNs.CheckFactory.CreateNamed(string.Empty, new IIndexedSequence[3] { errorIssues, detailSummaryItem, footerSummaryItem });
            errorTreeSource = new SummaryRecords(errorIssues, 2);
            errorTree.DataSource = errorTreeSource;
            reportBinding = new SummaryRecords(detailSummaryItem, 2);
            detailTree.DataSource = reportBinding;
            infoTreeSource = new SummaryRecords(footerSummaryItem, 1);
            footerTree.DataSource = infoTreeSource;
            // Makes buttonCancel and the four listed buttons share one width so they line up in
            // the layout.
            ButtonGroupExtensions.MatchButtonWidths(buttonCancel, new BaseButton[] { buttonExpandAll, buttonPrevious, buttonCollapseAll, buttonNext });
        }

        protected override void OnShown(EventArgs a)
        {
            base.OnShown(a);
            // The height is clamped between the minimum and the working area, with the minimum
            // applied last, so it wins if the screen is smaller than the minimum. For example,
            // with a working area of 1040 and a minimum of 600, a height of 1300 becomes 1040 and
            // a height of 500 becomes 600.
            int height = Math.Min(base.Size.Height, Screen.PrimaryScreen.WorkingArea.Height);
            height = Math.Max(base.MinimumSize.Height, height);
            Size size = base.Size;
            size.Height = height;
            base.Size = size;
        }

        /// <summary>
        /// The optional parameters let this run both as a hyperlink click handler and as a direct
        /// call with no arguments. The dialog is modal, and the using block disposes it after it
        /// closes.
        /// </summary>
        private void ShowLoadErrors(object _ = null, HyperlinkClickEventArgs __ = null)
        {
            using (ErrorForm errorForm = new ErrorForm(exceptions))
            {
                errorForm.ShowDialog();
            }
        }

        private void TryDeleteTempFolder(string path)
        {
            try
            {
                // Recursive, so files and subfolders are removed together; a locked file or a bad
                // path makes the whole call end silently.
                Directory.Delete(path, recursive: true);
            }
            catch (Exception)
            {
            }
        }

        private void UpdateControlStates()
        {
            // Re-shows the layout items that hold the file size, path caption and details.
            fileSizeItem.Visibility = LayoutVisibility.Always;
            pathCaptionItem.Visibility = LayoutVisibility.Always;
            itemDetails.Visibility = LayoutVisibility.Always;
            loadingPanel.Visible = false;
            // These two buttons depend on results: each is enabled only when its sequence reports
            // a severity other than None. For example, an empty error sequence leaves
            // buttonExpandAll disabled even after a run.
            buttonExpandAll.Enabled = errorIssues.Severity != CheckSeverity.None;
            buttonCollapseAll.Enabled = detailSummaryItem.Severity != CheckSeverity.None;
            noteEdit.Visible = true;
            creatorEdit.Visible = true;
            amountEdit.Visible = true;
            countEdit.Visible = true;
            nameEdit.Visible = true;
            authorEdit.Visible = true;
            // Re-enables the whole form, so any earlier call that disabled it is undone here
            // before the individual buttons are switched on.
            Enabled = true;
            ButtonReport.Enabled = true;
            buttonCancel.Enabled = true;
            buttonPrevious.Enabled = true;
            buttonNext.Enabled = true;
            buttonSave.Enabled = true;
            buttonSearch.Enabled = true;
            buttonHelp.Enabled = true;
            buttonClose.Enabled = true;
            buttonExport.Enabled = true;
            buttonPaste.Enabled = true;
            buttonOpen.Enabled = true;
            buttonPrint.Enabled = true;
            buttonCopy.Enabled = true;
            buttonRefresh.Enabled = true;
            buttonStructuralView.Enabled = true;
        }
    }
}
