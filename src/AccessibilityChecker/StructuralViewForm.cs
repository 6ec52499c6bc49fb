/*
 * Shows accessibility check results as a tree on the left and, for the selected issue, a drawn
 * page preview on the right. The constructor builds the tree once through the recursive AddToTree,
 * which stores either the rule set, a caption string or the issue object in each node's Tag.
 * Focusing a node updates the header caption and tooltip, remembers a help link and repaints the
 * preview panel. The paint handler reads the focused node's issue, fetches the page and bitmap
 * from the shared page cache by the issue's code, and draws a thumbnail beside a zoomed crop of
 * the flagged area. The help icon and caption then open either that link or an error dialog
 * listing the collected exceptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using PAC.Properties;
using PdfPageCache;
using IndexedSequences;
using ValidationReport;
using DiagnosticMessages;
using TreeListExtensions;
using Geometry5;
using Geometry6;
using PAC.Validation;
using IssueSets;

namespace AccessibilityChecker
{
  using Keys = System.Windows.Forms.Keys;

  internal partial class StructuralViewForm : XtraForm
  {
    /// <summary>
    /// Gives the page and its bitmap for an issue's code; used only while painting the preview.
    /// </summary>
    readonly PageCache pageCache;
    /// <summary>
    /// Passed to the error dialog when the help icon is clicked and no help link is set.
    /// </summary>
    readonly IEnumerable<Exception> exceptions;
    /// <summary>
    /// Set only when an issue node gains focus; null means a click opens the error dialog instead
    /// of a link.
    /// </summary>
    string helpUrl;

    IContainer components;
    TreeList pageIssueTreeList;
    TreeListColumn captionTreeListColumn;
    SplitContainerControl splitContainerControl;
    SvgImageCollection svgImageCollection;
    TreeListColumn passedTreeListColumn;
    TreeListColumn warnedTreeListColumn;
    TreeListColumn failedTreeListColumn;
    SplitContainerControl errorSplitContainerControl;
    PanelControl headerPanelControl;
    PanelControl viewPanelControl;
    SvgImageBox questionSvgImageBox;
    LabelControl captionLabelControl;
    PanelControl previewPanelControl;
    PanelControl previewBorderPanelControl;
    PanelControl errorPanelControl;

    /// <summary>
    /// The rule set a root of the results tree belongs to; kept in the root node's Tag.
    /// </summary>
    internal enum ConformanceStandard
    {
      PdfUa,
      Wcag,
      Quality
    }

    /// <summary>
    /// Each tuple is one top-level result tree with its rule set and the number of levels to
    /// expand; selectedId names the node to focus, if any.
    /// </summary>
    internal StructuralViewForm(IEnumerable<(IIndexedSequence page, ConformanceStandard standard, int level)> pageResults,
      IEnumerable<Exception> exceptions, PageCache pageCache, string selectedId)
    {
      this.pageCache = pageCache;
      this.exceptions = exceptions;

      InitializeComponent();

      // Batches all node additions so the tree list does not refresh after each one.
      pageIssueTreeList.BeginUnboundLoad();
      // Clears focus so that only a node whose Id matches selectedId ends up focused.
      pageIssueTreeList.FocusedNode = null;

      foreach (var (page, standard, level) in pageResults)
      {
        // The dictionary from GetFlattenChilds is passed down the whole recursion as the caption
        // lookup for identified nodes.
        AddToTree(null, page, standard, TreeListNodeExtensions.GetFlattenChilds(page), level, selectedId);
      }

      pageIssueTreeList.EndUnboundLoad();

      // Replaces the designer splitter position of 589 with half the current width.
      splitContainerControl.SplitterPosition = splitContainerControl.Width / 2;
    }

    /// <summary>
    /// Adds one result node, then its sub-results recursively, then its issues as leaf rows. level
    /// counts the remaining depth to expand and drops by one per recursion: with level 2 the root
    /// and its children start expanded, but grandchildren do not.
    /// </summary>
    void AddToTree(
      TreeListNode parentNode, CheckResult page, ConformanceStandard standard,
      IDictionary<string, string> captions, int level, string selectedId)
    {
      object[] values = new object[] { page.Caption, page.PassedCount, page.WarnedCount, page.FailedCount };
      TreeListNode node;

      // Only a root node stores the rule set in its Tag; GetRootRecord is later given a node to
      // find that rule set.
      if (parentNode == null)
      {
        node = pageIssueTreeList.AppendNode(values, -1, -1, -1, GetStateImageIndex(page));
        node.Tag = standard;
      }
      else
      {
        node = parentNode.Nodes.Add(values);
        node.ImageIndex = -1;
        node.SelectImageIndex = -1;
        node.StateImageIndex = GetStateImageIndex(page);
      }

      // Sub-result nodes are added before issue rows, so issues are listed after the children of
      // their parent.
      foreach (var subPage in page)
      {
        AddToTree(node, subPage, standard, captions, level - 1, selectedId);
      }

      node.Expanded = level > 0;

      // For an identified node the Tag set above is replaced by the caption looked up by Id; the
      // lookup fails if the Id is missing from the dictionary.
      if (page is IdentifiedNode taggedPage)
      {
        node.Tag = captions[taggedPage.Id];

        foreach (var issue in taggedPage.Issues)
        {
          // Issue rows leave the three count columns empty; the issue itself goes into the Tag for
          // the focus and paint handlers.
          TreeListNode issueNode = node.Nodes.Add(new object[] { issue.Caption, "", "", "" });
          issueNode.ImageIndex = -1;
          issueNode.SelectImageIndex = -1;
          issueNode.StateImageIndex = GetStateImageIndex(issue);
          issueNode.Tag = issue;
        }
      }

      // The matching node is expanded and focused even if its level would leave it collapsed.
      if (page.Id == selectedId)
      {
        node.Expanded = true;
        pageIssueTreeList.FocusedNode = node;
      }
    }

    /// <summary>
    /// Maps a severity to a position in svgImageCollection, the tree's state image list; unknown
    /// severities use index 0 like Passed. The indices depend on the order of the Add calls in
    /// InitializeComponent.
    /// </summary>
    int GetStateImageIndex(CheckResult page)
    {
      int index;

      switch (page.Severity)
      {
        case CheckSeverity.Failed: index = 4; break;
        case CheckSeverity.Passed: index = 0; break;
        case CheckSeverity.Warned: index = 2; break;
        case CheckSeverity.Failed_Filtered: index = 1; break;
        case CheckSeverity.Missing: index = 5; break;
        default: index = 0; break;
      }

      return index;
    }

    /// <summary>
    /// Same severity-to-image mapping as the CheckResult overload, applied to a single issue row.
    /// </summary>
    int GetStateImageIndex(IDiagnosticEntry issue)
    {
      int index;

      switch (issue.Severity)
      {
        case CheckSeverity.Failed: index = 4; break;
        case CheckSeverity.Passed: index = 0; break;
        case CheckSeverity.Warned: index = 2; break;
        case CheckSeverity.Failed_Filtered: index = 1; break;
        case CheckSeverity.Missing: index = 5; break;
        default: index = 0; break;
      }

      return index;
    }

    void PageIssueTreeList_OnFocusChanged(object sender, FocusedNodeChangedEventArgs e)
    {
      // Repaints the preview at once so it reflects the newly focused node.
      errorPanelControl.Refresh();

      if (e.Node.Tag is IDiagnosticEntry issue)
      {
        captionLabelControl.Visible = true;
        captionLabelControl.Text = issue.Caption;
        questionSvgImageBox.Visible = true;
        // Missing issues get no help link, so a click on the icon shows the error dialog.
        helpUrl = issue.Severity == CheckSeverity.Missing ? null : TreeListNodeExtensions.GetDenyText(e.Node);

        CheckSeverity severity = issue.Severity;
        ConformanceStandard standard = TreeListNodeExtensions.GetRootRecord(e.Node);
        string helpToolTip;

        // The tooltip text depends on the rule set of the tree the issue belongs to; Missing
        // issues get none.
        if (severity != CheckSeverity.Missing)
        {
          switch (standard)
          {
            case ConformanceStandard.PdfUa:
              helpToolTip = Resources.HelpToolTipPDFUA;
              break;
            case ConformanceStandard.Wcag:
              helpToolTip = Resources.HelpToolTipWCAG;
              break;
            case ConformanceStandard.Quality:
              helpToolTip = Resources.HelpToolTipQuality;
              break;
            default:
              helpToolTip = "";
              break;
          }
        }
        else
        {
          helpToolTip = string.Empty;
        }

        captionLabelControl.ToolTip = helpToolTip;
        questionSvgImageBox.ToolTip = helpToolTip;
      }
      else
      {
        // Non-issue nodes hide the header but leave helpUrl unchanged; the hidden controls cannot
        // be clicked.
        captionLabelControl.Visible = false;
        questionSvgImageBox.Visible = false;
      }
    }

    /// <summary>
    /// Lays out two squares side by side: the whole page on the left and a zoom of the issue's area
    /// on the right. Nothing is drawn unless the focused node holds an issue whose code is not -1.
    /// </summary>
    void ErrorPanelControl_OnPaint(object sender, PaintEventArgs e)
    {
      Cursor = Cursors.WaitCursor;

      e.Graphics.Clear(Color.White);

      IDiagnosticEntry issue = pageIssueTreeList.FocusedNode.Tag as IDiagnosticEntry;
      if (issue != null && issue.GetCode() != -1)
      {
        // Leaves 24 pixels under the squares for the page label. The side is the smaller of that
        // height and half the width; for a 800×324 panel, side = 300, horizontalOffset = (800 −
        // 600) / 2 = 100, squareOffset = 400, verticalOffset = 0.
        int borderHeight = errorPanelControl.Height - 24;
        int borderWidth = errorPanelControl.Width;
        int squareSide = borderHeight > borderWidth / 2 ? borderWidth / 2 : borderHeight;
        int horizontalOffset = (borderWidth - (squareSide * 2)) / 2;
        int squareOffset = horizontalOffset + squareSide;
        int verticalOffset = (borderHeight - squareSide) / 2;

        TallComponents.PDF.Rasterizer.Page page = pageCache.GetPage(issue.GetCode());
        Bitmap bitmap = pageCache.GetBitmap(issue.GetCode());

        if (bitmap != null)
        {
          float scale = (float)bitmap.Width / (float)bitmap.Height;
          float bitmapWidth;
          float bitmapHeight;

          // Fits the longer side into the square less 10 pixels and keeps the aspect ratio; an
          // 850×1100 bitmap in a 300 square draws at about 224×290.
          if (bitmap.Height > bitmap.Width)
          {
            bitmapHeight = squareSide - 10;
            bitmapWidth = bitmapHeight * scale;
          }
          else
          {
            bitmapWidth = squareSide - 10;
            bitmapHeight = bitmapWidth / scale;
          }

          // Screen pixels per page unit in the thumbnail, used to place the highlight on it.
          float bitmapExpand = (float)(bitmapHeight / page.Height);

          e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
          e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
          e.Graphics.DrawImage(bitmap,
            horizontalOffset + ((squareSide - bitmapWidth) / 2f),
            verticalOffset + ((squareSide - bitmapHeight) / 2f),
            bitmapWidth,
            bitmapHeight);

          e.Graphics.DrawRectangle(new Pen(Color.Black), horizontalOffset + ((squareSide - bitmapWidth) / 2f), verticalOffset + ((squareSide - bitmapHeight) / 2f), bitmapWidth, bitmapHeight);

          using (Font font = new Font("Arial", 8f))
          {
            SolidBrush brush = new SolidBrush(Color.Black);
            // The code is zero-based, so 1 is added to the page number shown; the label is centred
            // 7 pixels below the thumbnail.
            string text = String.Format("{0} {1}", Resources.StructuralView_backgroundWorker1_DoWork_Page_, issue.GetCode() + 1);
            SizeF textSize = e.Graphics.MeasureString(text, font);

            float textX = horizontalOffset + ((squareSide - bitmapWidth) / 2f) + ((bitmapWidth - textSize.Width) / 2f);
            float textY = verticalOffset + ((squareSide - bitmapHeight) / 2f) + bitmapHeight + 7f;

            e.Graphics.DrawString(text, font, brush, textX, textY);
          }

          if (issue.GetBounds() != null)
          {
            Rectangle2 bounds = RectExtensions.NormalizeRect(issue.GetBounds());
            // The crop box, else the media box, gives the page origin that is subtracted from the
            // issue coordinates.
            TallComponents.PDF.Rasterizer.Rectangle rectangle = page.CropBox ?? page.MediaBox;
            float minX = 0.0f;
            float minY = 0.0f;

            if (rectangle != null)
            {
              minX = (float)rectangle.Left;
              minY = (float)rectangle.Bottom;
            }

            (double, double, double, double) area;

            // Rotates the issue rectangle into the orientation the page is displayed in; 90 and
            // 270 swap width and height.
            switch (page.Orientation)
            {
              case TallComponents.PDF.Rasterizer.Orientation.Rotate0:
                area = (bounds.GetLeft(), bounds.GetBottom(), bounds.Width, bounds.Height);
                break;
              case TallComponents.PDF.Rasterizer.Orientation.Rotate90:
                area = (page.Width - bounds.GetBottom(), bounds.GetRight(), bounds.Height, bounds.Width);
                break;
              case TallComponents.PDF.Rasterizer.Orientation.Rotate180:
                area = (page.Width - bounds.GetRight(), page.Height - bounds.GetTop(), bounds.Width, bounds.Height);
                break;
              case TallComponents.PDF.Rasterizer.Orientation.Rotate270:
                area = (bounds.GetTop(), page.Height - bounds.GetLeft(), bounds.Height, bounds.Width);
                break;
              default:
                throw new ArgumentOutOfRangeException();
            }

            var (areaX, areaY, areaWidth, areaHeight) = area;

            float left = (float)((areaX - minX) * bitmapExpand);
            // Page y grows upward and screen y grows downward, so the offset is subtracted from
            // the thumbnail height.
            float top = bitmapHeight - (float)((areaY - minY) * bitmapExpand);
            float width = (float)(areaWidth * bitmapExpand);
            float height = (float)(areaHeight * bitmapExpand);

            // The highlight is drawn one pixel outside the area on each side so it does not cover
            // the area's edge.
            e.Graphics.DrawRectangle(new Pen(Color.FromArgb(209, 65, 41), 1f),
              horizontalOffset + left - 1f + ((squareSide - bitmapWidth) / 2f),
              verticalOffset + top - 1f + ((squareSide - bitmapHeight) / 2f), width + 2f, height + 2f);

            Rectangle resultRectangle = new Rectangle(
              squareOffset + 5,
              verticalOffset + 5,
              squareSide - 10,
              squareSide - 10);

            // Bitmap pixels per page unit, used to cut the crop out of the full-size bitmap.
            float resizeFactor = (float)(bitmap.Height / page.Height);

            float factor;

            // factor is page units per zoomed pixel, chosen so the longer side of the area fills
            // squareSide − 20. For a 100×50 area in a 300 square, factor ≈ 0.357, the target is
            // 280×140 and the padding ≈ 1.8 units.
            if (areaWidth > areaHeight)
            {
              factor = (float)(areaWidth / (squareSide - 20));
            }
            else
            {
              factor = (float)(areaHeight / (squareSide - 20));
            }

            float padding = 5f * factor;
            float targetAreaWidth = (float)(areaWidth / factor);
            float targetAreaHeight = (float)(areaHeight / factor);

            float resizedCropX;
            float resizedCropY;
            float cropSize;
            float dx;
            float dy;

            // The crop is a square of cropSize bitmap pixels around the area; dx or dy centres the
            // highlight along the shorter side, so 140 high gives dy = (290 − 140) / 2 = 75.
            if (areaWidth > areaHeight)
            {
              // Nearest-neighbour sampling is used when the crop is enlarged, keeping pixels sharp
              // instead of smoothed.
              if (areaWidth * resizeFactor < resultRectangle.Width)
                e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;

              resizedCropX = (float)(areaX - minX - padding) * resizeFactor;
              cropSize = (float)(areaWidth + 2f * padding) * resizeFactor;
              float cropHeight = (float)(areaHeight + padding) * resizeFactor;
              resizedCropY = (float)(bitmap.Height - (areaY - minY + padding) * resizeFactor - (cropSize - cropHeight) / 2f);
              dx = 5f;
              dy = (squareSide - 10 - targetAreaHeight) / 2f;
            }
            else
            {
              if (areaHeight * resizeFactor < resultRectangle.Height)
                e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;

              resizedCropY = (float)(bitmap.Height - (areaY - minY + padding) * resizeFactor);
              cropSize = (float)(areaHeight + 2f * padding) * resizeFactor;
              float cropWidth = (float)(areaWidth - padding) * resizeFactor;
              resizedCropX = (float)((areaX - minX + padding) * resizeFactor - (cropSize - cropWidth) / 2f);
              dy = 5f;
              dx = (squareSide - 10 - targetAreaWidth) / 2f;
            }

            e.Graphics.DrawImage(bitmap,
              resultRectangle,
              resizedCropX,
              resizedCropY,
              cropSize,
              cropSize,
              GraphicsUnit.Pixel);

            e.Graphics.DrawRectangle(new Pen(Color.Black),
               squareOffset + 5,
               verticalOffset + 5,
               squareSide - 10,
               squareSide - 10);

            e.Graphics.DrawRectangle(new Pen(Color.FromArgb(209, 65, 41), 2f),
              squareOffset + 5 + dx - 1f,
              verticalOffset + 5 + dy - 1f,
              targetAreaWidth + 2f,
              targetAreaHeight + 2f);

            // Four lines join the corners of the thumbnail highlight to those of the zoomed
            // highlight.
            Color circleColor = Color.Red;
            Color outlineCircleColor = Color.FromArgb(64, circleColor);

            float sourceLeft = horizontalOffset + left - 1f + ((squareSide - bitmapWidth) / 2f);
            float sourceTop = verticalOffset + top - 1f + ((squareSide - bitmapHeight) / 2f);
            float targetLeft = squareOffset + 5 + dx - 1f;
            float targetTop = verticalOffset + 5 + dy - 1f;

            using (Pen dashedPen = new Pen(circleColor, 1.5f))
            {
              // The lines are first drawn in solid red with the zoomed highlight excluded by the
              // clip, then redrawn at alpha 64 clipped to that highlight only, so they show
              // faintly across it.
              Region maskWithoutRegion = new Region(new RectangleF(0f, 0f, errorPanelControl.Width, errorPanelControl.Height));
              Region regionToAdd = new Region(new RectangleF(targetLeft, targetTop, targetAreaWidth + 2f, targetAreaHeight + 2f));
              maskWithoutRegion.Exclude(regionToAdd);
              e.Graphics.Clip = maskWithoutRegion;

              e.Graphics.DrawLine(dashedPen, sourceLeft, sourceTop, targetLeft, targetTop);
              e.Graphics.DrawLine(dashedPen, sourceLeft, sourceTop + height + 2f, targetLeft, targetTop + targetAreaHeight + 2f);
              e.Graphics.DrawLine(dashedPen, sourceLeft + width + 2f, sourceTop, targetLeft + targetAreaWidth + 2f, targetTop);
              e.Graphics.DrawLine(dashedPen, sourceLeft + width + 2f, sourceTop + height + 2f, targetLeft + targetAreaWidth + 2f, targetTop + targetAreaHeight + 2f);
            }

            using (Pen outlinePen = new Pen(outlineCircleColor, 1.5f))
            {
              Region regionToAdd = new Region(new RectangleF(targetLeft, targetTop, targetAreaWidth + 2f, targetAreaHeight + 2f));
              e.Graphics.Clip = regionToAdd;

              e.Graphics.DrawLine(outlinePen, sourceLeft, sourceTop, targetLeft, targetTop);
              e.Graphics.DrawLine(outlinePen, sourceLeft, sourceTop + height + 2f, targetLeft, targetTop + targetAreaHeight + 2f);
              e.Graphics.DrawLine(outlinePen, sourceLeft + width + 2f, sourceTop, targetLeft + targetAreaWidth + 2f, targetTop);
              e.Graphics.DrawLine(outlinePen, sourceLeft + width + 2f, sourceTop + height + 2f, targetLeft + targetAreaWidth + 2f, targetTop + targetAreaHeight + 2f);
            }
          }
        }
      }

      Cursor = Cursors.Default;
    }

    void ErrorPanelControl_Resize(object sender, EventArgs e)
    {
      // The layout depends on the panel size, so any resize redraws it.
      errorPanelControl.Refresh();
    }

    void PageIssueTreeList_OnKeyDown(object sender, KeyEventArgs e)
    {
      var focusedNode = pageIssueTreeList.FocusedNode;

      // Leaf rows keep the tree list's default Left and Right handling.
      if (!focusedNode.HasChildren)
      {
        return;
      }

      // Left collapses and Right expands the focused node; Handled stops the default action for
      // that key press.
      if (e.KeyCode == Keys.Left && focusedNode.Expanded)
      {
        focusedNode.Expanded = false;
        e.Handled = true;
        return;
      }

      if (e.KeyCode == Keys.Right && !focusedNode.Expanded)
      {
        focusedNode.Expanded = true;
        e.Handled = true;
      }
    }

    void QuestionSvgImageBox_OnClick(object sender, EventArgs e)
    {
      // helpUrl is null before any issue has focus and for Missing issues.
      if (helpUrl == null)
      {
        using (ErrorDialog.ErrorForm errorForm = new ErrorDialog.ErrorForm(exceptions))
          errorForm.ShowDialog();
      }
      else
      {
        System.Diagnostics.Process.Start(helpUrl);
      }
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      // Escape closes the form, and the key is still passed on to the base class.
      if (keyData == Keys.Escape)
      {
        Close();
      }

      return base.ProcessCmdKey(ref msg, keyData);
    }

    protected override void Dispose(bool disposing)
    {
      // components owns the SVG image collection created with it in InitializeComponent.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the control tree: the results tree in the left split panel, and on the right a fixed
    /// 62-pixel header (caption and help icon) above the painted preview. Each BeginInit and
    /// SuspendLayout is paired with an EndInit and ResumeLayout at the end. The order of the
    /// svgImageCollection Add calls fixes the indices returned by GetStateImageIndex, and the
    /// caption label shares the help icon's click handler.
    /// </summary>
    void InitializeComponent()
    {
      components = new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(StructuralViewForm));
      errorSplitContainerControl = new SplitContainerControl();
      headerPanelControl = new PanelControl();
      viewPanelControl = new PanelControl();
      questionSvgImageBox = new SvgImageBox();
      captionLabelControl = new LabelControl();
      previewPanelControl = new PanelControl();
      previewBorderPanelControl = new PanelControl();
      errorPanelControl = new PanelControl();
      splitContainerControl = new SplitContainerControl();
      pageIssueTreeList = new TreeList();
      captionTreeListColumn = new TreeListColumn();
      passedTreeListColumn = new TreeListColumn();
      warnedTreeListColumn = new TreeListColumn();
      failedTreeListColumn = new TreeListColumn();
      svgImageCollection = new SvgImageCollection(components);
      ((ISupportInitialize)errorSplitContainerControl).BeginInit();
      ((ISupportInitialize)errorSplitContainerControl.Panel1).BeginInit();
      errorSplitContainerControl.Panel1.SuspendLayout();
      ((ISupportInitialize)errorSplitContainerControl.Panel2).BeginInit();
      errorSplitContainerControl.Panel2.SuspendLayout();
      errorSplitContainerControl.SuspendLayout();
      ((ISupportInitialize)headerPanelControl).BeginInit();
      headerPanelControl.SuspendLayout();
      ((ISupportInitialize)viewPanelControl).BeginInit();
      viewPanelControl.SuspendLayout();
      ((ISupportInitialize)questionSvgImageBox).BeginInit();
      ((ISupportInitialize)previewPanelControl).BeginInit();
      previewPanelControl.SuspendLayout();
      ((ISupportInitialize)previewBorderPanelControl).BeginInit();
      previewBorderPanelControl.SuspendLayout();
      ((ISupportInitialize)errorPanelControl).BeginInit();
      ((ISupportInitialize)splitContainerControl).BeginInit();
      ((ISupportInitialize)splitContainerControl.Panel1).BeginInit();
      splitContainerControl.Panel1.SuspendLayout();
      ((ISupportInitialize)splitContainerControl.Panel2).BeginInit();
      splitContainerControl.Panel2.SuspendLayout();
      splitContainerControl.SuspendLayout();
      ((ISupportInitialize)pageIssueTreeList).BeginInit();
      ((ISupportInitialize)svgImageCollection).BeginInit();
      SuspendLayout();
      // 
      // errorSplitContainerControl
      // 
      resources.ApplyResources(errorSplitContainerControl, "errorSplitContainerControl");
      errorSplitContainerControl.Horizontal = false;
      errorSplitContainerControl.IsSplitterFixed = true;
      errorSplitContainerControl.Name = "errorSplitContainerControl";
      // 
      // errorSplitContainerControl.Panel1
      // 
      errorSplitContainerControl.Panel1.Controls.Add(headerPanelControl);
      resources.ApplyResources(errorSplitContainerControl.Panel1, "errorSplitContainerControl.Panel1");
      // 
      // errorSplitContainerControl.Panel2
      // 
      errorSplitContainerControl.Panel2.Controls.Add(previewPanelControl);
      resources.ApplyResources(errorSplitContainerControl.Panel2, "errorSplitContainerControl.Panel2");
      errorSplitContainerControl.SplitterPosition = 62;
      // 
      // headerPanelControl
      // 
      headerPanelControl.Controls.Add(viewPanelControl);
      resources.ApplyResources(headerPanelControl, "headerPanelControl");
      headerPanelControl.Name = "headerPanelControl";
      // 
      // viewPanelControl
      // 
      viewPanelControl.Appearance.BackColor = Color.White;
      viewPanelControl.Appearance.Options.UseBackColor = true;
      viewPanelControl.BorderStyle = BorderStyles.NoBorder;
      viewPanelControl.Controls.Add(questionSvgImageBox);
      viewPanelControl.Controls.Add(captionLabelControl);
      resources.ApplyResources(viewPanelControl, "viewPanelControl");
      viewPanelControl.Name = "viewPanelControl";
      // 
      // questionSvgImageBox
      // 
      questionSvgImageBox.Cursor = Cursors.Hand;
      resources.ApplyResources(questionSvgImageBox, "questionSvgImageBox");
      questionSvgImageBox.Name = "questionSvgImageBox";
      questionSvgImageBox.SvgImage = Resources.question_icon;
      questionSvgImageBox.Click += QuestionSvgImageBox_OnClick;
      // 
      // captionLabelControl
      // 
      captionLabelControl.Appearance.Font = ((Font)resources.GetObject("captionLabelControl.Appearance.Font"));
      captionLabelControl.Appearance.Options.UseFont = true;
      captionLabelControl.Appearance.Options.UseTextOptions = true;
      captionLabelControl.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
      captionLabelControl.AppearanceHovered.Font = ((Font)resources.GetObject("captionLabelControl.AppearanceHovered.Font"));
      captionLabelControl.AppearanceHovered.Options.UseFont = true;
      resources.ApplyResources(captionLabelControl, "captionLabelControl");
      captionLabelControl.Cursor = Cursors.Hand;
      captionLabelControl.Name = "captionLabelControl";
      captionLabelControl.Click += QuestionSvgImageBox_OnClick;
      // 
      // previewPanelControl
      // 
      previewPanelControl.Controls.Add(previewBorderPanelControl);
      resources.ApplyResources(previewPanelControl, "previewPanelControl");
      previewPanelControl.Name = "previewPanelControl";
      // 
      // previewBorderPanelControl
      // 
      previewBorderPanelControl.Appearance.BackColor = Color.White;
      previewBorderPanelControl.Appearance.Options.UseBackColor = true;
      previewBorderPanelControl.BorderStyle = BorderStyles.NoBorder;
      previewBorderPanelControl.Controls.Add(errorPanelControl);
      resources.ApplyResources(previewBorderPanelControl, "previewBorderPanelControl");
      previewBorderPanelControl.Name = "previewBorderPanelControl";
      // 
      // errorPanelControl
      // 
      resources.ApplyResources(errorPanelControl, "errorPanelControl");
      errorPanelControl.Name = "errorPanelControl";
      errorPanelControl.Paint += ErrorPanelControl_OnPaint;
      errorPanelControl.Resize += ErrorPanelControl_Resize;
      // 
      // splitContainerControl
      // 
      resources.ApplyResources(splitContainerControl, "splitContainerControl");
      splitContainerControl.FixedPanel = SplitFixedPanel.None;
      splitContainerControl.Name = "splitContainerControl";
      // 
      // splitContainerControl.Panel1
      // 
      splitContainerControl.Panel1.Controls.Add(pageIssueTreeList);
      // 
      // splitContainerControl.Panel2
      // 
      splitContainerControl.Panel2.Controls.Add(errorSplitContainerControl);
      splitContainerControl.SplitterPosition = 589;
      splitContainerControl.TabStop = true;
      // 
      // pageIssueTreeList
      // 
      pageIssueTreeList.Columns.AddRange(new TreeListColumn[] { captionTreeListColumn, passedTreeListColumn, warnedTreeListColumn, failedTreeListColumn });
      resources.ApplyResources(pageIssueTreeList, "pageIssueTreeList");
      pageIssueTreeList.Name = "pageIssueTreeList";
      pageIssueTreeList.OptionsBehavior.AllowExpandOnDblClick = false;
      pageIssueTreeList.OptionsBehavior.Editable = false;
      pageIssueTreeList.OptionsCustomization.AllowColumnMoving = false;
      pageIssueTreeList.OptionsCustomization.AllowQuickHideColumns = false;
      pageIssueTreeList.OptionsCustomization.AllowSort = false;
      pageIssueTreeList.OptionsFilter.FilterMode = FilterMode.ExtendedContains;
      pageIssueTreeList.OptionsView.FocusRectStyle = DrawFocusRectStyle.RowFocus;
      pageIssueTreeList.OptionsView.ShowHorzLines = false;
      pageIssueTreeList.OptionsView.ShowVertLines = false;
      pageIssueTreeList.StateImageList = svgImageCollection;
      pageIssueTreeList.TreeLevelWidth = 24;
      pageIssueTreeList.FocusedNodeChanged += PageIssueTreeList_OnFocusChanged;
      pageIssueTreeList.KeyDown += PageIssueTreeList_OnKeyDown;
      // 
      // captionTreeListColumn
      // 
      resources.ApplyResources(captionTreeListColumn, "captionTreeListColumn");
      captionTreeListColumn.FieldName = "Caption";
      captionTreeListColumn.Name = "captionTreeListColumn";
      // 
      // passedTreeListColumn
      // 
      passedTreeListColumn.AppearanceCell.Options.UseTextOptions = true;
      passedTreeListColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
      passedTreeListColumn.AppearanceHeader.Options.UseTextOptions = true;
      passedTreeListColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Far;
      resources.ApplyResources(passedTreeListColumn, "passedTreeListColumn");
      passedTreeListColumn.FieldName = "Passed";
      passedTreeListColumn.Name = "passedTreeListColumn";
      passedTreeListColumn.OptionsColumn.AllowEdit = false;
      // 
      // warnedTreeListColumn
      // 
      warnedTreeListColumn.AppearanceCell.Options.UseTextOptions = true;
      warnedTreeListColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
      warnedTreeListColumn.AppearanceHeader.Options.UseTextOptions = true;
      warnedTreeListColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Far;
      resources.ApplyResources(warnedTreeListColumn, "warnedTreeListColumn");
      warnedTreeListColumn.FieldName = "Warned";
      warnedTreeListColumn.Name = "warnedTreeListColumn";
      warnedTreeListColumn.OptionsColumn.AllowEdit = false;
      // 
      // failedTreeListColumn
      // 
      failedTreeListColumn.AppearanceCell.Options.UseTextOptions = true;
      failedTreeListColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
      failedTreeListColumn.AppearanceHeader.Options.UseTextOptions = true;
      failedTreeListColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Far;
      resources.ApplyResources(failedTreeListColumn, "failedTreeListColumn");
      failedTreeListColumn.FieldName = "Failed";
      failedTreeListColumn.Name = "failedTreeListColumn";
      failedTreeListColumn.OptionsColumn.AllowEdit = false;
      // 
      // svgImageCollection
      // 
      svgImageCollection.Add("Failed", "Failed", typeof(Resources));
      svgImageCollection.Add("PassedWithManual", "PassedWithManual", typeof(Resources));
      svgImageCollection.Add("Passed", "Passed", typeof(Resources));
      svgImageCollection.Add("SuccesFailed", "SuccesFailed", typeof(Resources));
      svgImageCollection.Add("Default", "Default", typeof(Resources));
      svgImageCollection.Add("Enhanced", (SvgImage)resources.GetObject("svgImageCollection.InnerCollection4"));
      // 
      // StructuralViewForm
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Dpi;
      Controls.Add(splitContainerControl);
      IconOptions.ShowIcon = false;
      MinimizeBox = false;
      Name = "StructuralViewForm";
      ShowInTaskbar = false;
      SizeGripStyle = SizeGripStyle.Show;
      ((ISupportInitialize)errorSplitContainerControl.Panel1).EndInit();
      errorSplitContainerControl.Panel1.ResumeLayout(false);
      ((ISupportInitialize)errorSplitContainerControl.Panel2).EndInit();
      errorSplitContainerControl.Panel2.ResumeLayout(false);
      ((ISupportInitialize)errorSplitContainerControl).EndInit();
      errorSplitContainerControl.ResumeLayout(false);
      ((ISupportInitialize)headerPanelControl).EndInit();
      headerPanelControl.ResumeLayout(false);
      ((ISupportInitialize)viewPanelControl).EndInit();
      viewPanelControl.ResumeLayout(false);
      ((ISupportInitialize)questionSvgImageBox).EndInit();
      ((ISupportInitialize)previewPanelControl).EndInit();
      previewPanelControl.ResumeLayout(false);
      ((ISupportInitialize)previewBorderPanelControl).EndInit();
      previewBorderPanelControl.ResumeLayout(false);
      ((ISupportInitialize)errorPanelControl).EndInit();
      ((ISupportInitialize)splitContainerControl.Panel1).EndInit();
      splitContainerControl.Panel1.ResumeLayout(false);
      ((ISupportInitialize)splitContainerControl.Panel2).EndInit();
      splitContainerControl.Panel2.ResumeLayout(false);
      ((ISupportInitialize)splitContainerControl).EndInit();
      splitContainerControl.ResumeLayout(false);
      ((ISupportInitialize)pageIssueTreeList).EndInit();
      ((ISupportInitialize)svgImageCollection).EndInit();
      ResumeLayout(false);
    }
  }
}
