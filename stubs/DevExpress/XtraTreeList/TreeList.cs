// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: a tree of rows in columns, drawn by the control itself.
// Its rows are the records of a bound list (DataSource, rebuilt when the list changes) or nodes
// added in code with one value per column. It draws column headers, an indicator column, indents,
// expand buttons, state and node images and grid lines; the mouse and keys move the focus and
// expand or collapse nodes; a scroll bar and the wheel scroll it. A click is raised with its
// mouse position.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// Unlike the library's TreeList, this control has no sorting, filtering or in-place editing.
    /// Rows keep the order they were added in, every record of a bound list becomes a root row, and
    /// a click only moves the focus or expands and collapses. Its ISupportInitialize methods are
    /// empty, so nothing waits for EndInit as it does in the library's TreeList during designer
    /// initialization.
    /// </summary>
    public class TreeList : Control, ISupportInitialize
    {
        private const int ImageSize = 16;

        private readonly Dictionary<int, TreeListNode> nodesById = new Dictionary<int, TreeListNode>();
        private readonly VScrollBar scrollBar = new VScrollBar { Visible = false };
        private List<TreeListNode> visibleRows;
        private int nextId;
        private int topRow;
        private int updateCount;
        private object dataSource;
        private TreeListNode focusedNode;
        private int treeLevelWidth = 18;
        private BorderStyles borderStyle;
        private bool mouseDownInside;
        // Whether the scroll bar is wanted; its Visible reads false while the tree is not on screen.
        private bool scrollBarShown;

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;

        public event BeforeExpandEventHandler BeforeExpand;

        public event EventHandler<GetStateImageEventArgs> GetStateImage;

        public event EventHandler<PopupMenuShowingEventArgs> PopupMenuShowing;

        public TreeList()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            // Click and double click are raised here, with the mouse position.
            SetStyle(ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, false);
            BackColor = SystemColors.Window;
            TabStop = true;
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this, null);
            ViewInfo = new TreeListViewInfo(this);
            scrollBar.Scroll += (sender, e) =>
            {
                topRow = e.NewValue;
                Invalidate();
            };
            Controls.Add(scrollBar);
        }

        public TreeListColumnCollection Columns { get; }

        public TreeListNodes Nodes { get; }

        public TreeListViewInfo ViewInfo { get; }

        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();

        public TreeListOptionsCustomization OptionsCustomization { get; } = new TreeListOptionsCustomization();

        public TreeListOptionsFilter OptionsFilter { get; } = new TreeListOptionsFilter();

        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();

        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();

        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();

        /// <summary>
        /// Kept only: the stand-in has no filter.
        /// </summary>
        public bool ActiveFilterEnabled { get; set; } = true;

        /// <summary>
        /// The images of StateImageIndex: an SvgImageCollection, an ImageCollection or an
        /// ImageList.
        /// </summary>
        public object StateImageList { get; set; }

        /// <summary>
        /// The images of ImageIndex (SelectImageIndex on the focused row).
        /// </summary>
        public SvgImageCollection SvgImageCollection { get; set; }

        public int TreeLevelWidth
        {
            get => treeLevelWidth;
            set { treeLevelWidth = value; Invalidate(); }
        }

        public BorderStyles BorderStyle
        {
            get => borderStyle;
            set { borderStyle = value; Invalidate(); }
        }

        /// <summary>
        /// A list (IList) whose records become the rows; a list that reports its changes
        /// (IBindingList) rebuilds them on each change.
        /// </summary>
        public object DataSource
        {
            get => dataSource;
            set
            {
                if (dataSource is IBindingList oldList)
                    oldList.ListChanged -= OnListChanged;
                dataSource = value;
                if (dataSource is IBindingList newList)
                    newList.ListChanged += OnListChanged;
                LoadDataSource();
            }
        }

        public TreeListNode FocusedNode
        {
            get => focusedNode;
            set
            {
                if (value == focusedNode)
                    return;
                TreeListNode old = focusedNode;
                focusedNode = value;
                EnsureVisible(value);
                Invalidate();
                FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, value));
            }
        }

        private int RowHeight => Math.Max(Font.Height + 6, ImageSize + 4);

        private int HeaderHeight => OptionsView.ShowColumns ? RowHeight : 0;

        private int IndicatorWidth => OptionsView.ShowIndicator ? 14 : 0;

        private int Border => borderStyle == BorderStyles.NoBorder ? 0 : 1;

        private Rectangle RowsArea
        {
            get
            {
                int right = ClientSize.Width - Border - (scrollBarShown ? scrollBar.Width : 0);
                return Rectangle.FromLTRB(Border, Border + HeaderHeight, Math.Max(Border, right), Math.Max(Border + HeaderHeight, ClientSize.Height - Border));
            }
        }

        private int PageRows => Math.Max(1, RowsArea.Height / RowHeight);

        private List<TreeListNode> VisibleRows
        {
            get
            {
                if (visibleRows == null)
                {
                    visibleRows = new List<TreeListNode>();
                    AddVisible(Nodes, visibleRows);
                }
                return visibleRows;
            }
        }

        private static void AddVisible(TreeListNodes nodes, List<TreeListNode> rows)
        {
            foreach (TreeListNode node in nodes)
            {
                rows.Add(node);
                if (node.Expanded)
                    AddVisible(node.Nodes, rows);
            }
        }

        public TreeListNode AppendNode(object nodeData, int parentNodeId) =>
            AppendNode(nodeData, nodesById.TryGetValue(parentNodeId, out TreeListNode parent) ? parent : null);

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode) =>
            CreateNode(parentNode == null ? Nodes : parentNode.Nodes, parentNode, nodeData);

        public TreeListNode AppendNode(object nodeData, int parentNodeId, int imageIndex, int selectImageIndex, int stateImageIndex)
        {
            TreeListNode node = AppendNode(nodeData, parentNodeId);
            node.ImageIndex = imageIndex;
            node.SelectImageIndex = selectImageIndex;
            node.StateImageIndex = stateImageIndex;
            return node;
        }

        public void BeginUpdate() => updateCount++;

        public void EndUpdate()
        {
            updateCount = Math.Max(0, updateCount - 1);
            Changed();
        }

        public void BeginUnboundLoad() => BeginUpdate();

        public void EndUnboundLoad() => EndUpdate();

        /// <summary>
        /// No column is sorted in the stand-in, so sorting keeps the order and only batches the
        /// redraw.
        /// </summary>
        public void BeginSort() => BeginUpdate();

        public void EndSort() => EndUpdate();

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            if (point.Y >= Border && point.Y < Border + HeaderHeight)
                return new TreeListHitInfo(HitInfoType.Column, null);
            Rectangle area = RowsArea;
            int row = point.Y >= area.Top ? topRow + (point.Y - area.Top) / RowHeight : -1;
            if (row < 0 || row >= VisibleRows.Count || !area.Contains(point))
                return new TreeListHitInfo(HitInfoType.Empty, null);
            TreeListNode node = VisibleRows[row];
            if (point.X < area.Left + IndicatorWidth)
                return new TreeListHitInfo(HitInfoType.RowIndicator, node);
            int x = area.Left + IndicatorWidth + Indent(node);
            if (node.HasChildren && ShowsButton(node) && point.X >= x - treeLevelWidth && point.X < x)
                return new TreeListHitInfo(HitInfoType.Button, node);
            if (point.X >= x && point.X < x + ImageSize + 2 && StateImageIndex(node, out _) >= 0)
                return new TreeListHitInfo(HitInfoType.StateImage, node);
            return new TreeListHitInfo(HitInfoType.Cell, node);
        }

        internal int DataLeft(TreeListNode node) => RowsArea.Left + IndicatorWidth + Indent(node);

        internal Rectangle? GetRowBounds(TreeListNode node)
        {
            int row = VisibleRows.IndexOf(node);
            if (row < 0)
                return null;
            Rectangle area = RowsArea;
            return new Rectangle(area.Left, area.Top + (row - topRow) * RowHeight, area.Width, RowHeight);
        }

        internal TreeListNode CreateNode(TreeListNodes nodes, TreeListNode parent, object nodeData)
        {
            var node = new TreeListNode(this, parent, nextId++, nodeData);
            nodesById[node.Id] = node;
            nodes.Items.Add(node);
            Changed();
            return node;
        }

        internal void ClearNodes(TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes.ToList())
                Forget(node);
            nodes.Items.Clear();
            if (nodes == Nodes)
                nextId = 0;
            // A cleared focused row loses the focus without an event; the next focus raises one.
            if (focusedNode != null && !nodesById.ContainsKey(focusedNode.Id))
                focusedNode = null;
            Changed();
        }

        private void Forget(TreeListNode node)
        {
            nodesById.Remove(node.Id);
            foreach (TreeListNode child in node.Nodes)
                Forget(child);
        }

        internal void SetExpanded(TreeListNode node, bool value)
        {
            if (value == node.Expanded)
                return;
            if (value)
                BeforeExpand?.Invoke(this, new BeforeExpandEventArgs(node));
            node.SetExpandedState(value);
            // A focused row that disappears in the collapse hands the focus to the collapsed node.
            if (!value && focusedNode != null && IsDescendant(focusedNode, node))
                FocusedNode = node;
            Changed();
        }

        private static bool IsDescendant(TreeListNode node, TreeListNode ancestor)
        {
            for (TreeListNode parent = node.ParentNode; parent != null; parent = parent.ParentNode)
            {
                if (parent == ancestor)
                    return true;
            }
            return false;
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            // Only a change of the records themselves leaves the rows as they are.
            if (e.ListChangedType == ListChangedType.ItemChanged)
                Invalidate();
            else
                LoadDataSource();
        }

        /// <summary>
        /// One root row per record of the list, its Id the record's index.
        /// </summary>
        private void LoadDataSource()
        {
            int focusedIndex = focusedNode?.Id ?? -1;
            BeginUpdate();
            ClearNodes(Nodes);
            // Every record becomes a root row here. The library's TreeList instead nests bound
            // records by the values of the properties named by KeyFieldName and ParentFieldName,
            // so a list meant to form a tree shows flat in this stub.
            if (dataSource is IList list)
            {
                foreach (object record in list)
                    CreateNode(Nodes, null, record);
            }
            EndUpdate();
            if (focusedIndex >= 0 && nodesById.TryGetValue(focusedIndex, out TreeListNode node))
                FocusedNode = node;
        }

        /// <summary>
        /// Called after each change of the rows: outside an update, the view is rebuilt, and a
        /// tree with rows and no focus focuses its first row.
        /// </summary>
        private void Changed()
        {
            visibleRows = null;
            if (updateCount > 0)
                return;
            UpdateScrollBar();
            Invalidate();
            if (focusedNode == null && Nodes.Count > 0)
                FocusedNode = Nodes[0];
        }

        private void UpdateScrollBar()
        {
            int rows = VisibleRows.Count;
            scrollBarShown = rows * RowHeight > ClientSize.Height - 2 * Border - HeaderHeight;
            scrollBar.Visible = scrollBarShown;
            scrollBar.Bounds = new Rectangle(ClientSize.Width - Border - scrollBar.Width, Border, scrollBar.Width, Math.Max(0, ClientSize.Height - 2 * Border));
            int maxTop = Math.Max(0, rows - PageRows);
            topRow = Math.Max(0, Math.Min(topRow, maxTop));
            scrollBar.Minimum = 0;
            scrollBar.Maximum = Math.Max(0, rows - 1);
            scrollBar.LargeChange = PageRows;
            scrollBar.SmallChange = 1;
            scrollBar.Value = Math.Min(topRow, scrollBar.Maximum);
        }

        private void EnsureVisible(TreeListNode node)
        {
            int row = node == null ? -1 : VisibleRows.IndexOf(node);
            if (row < 0)
                return;
            if (row < topRow)
                topRow = row;
            else if (row >= topRow + PageRows)
                topRow = row - PageRows + 1;
            if (updateCount == 0)
                UpdateScrollBar();
        }

        private bool ShowsButton(TreeListNode node) => OptionsView.ShowRoot || node.Level > 0;

        /// <summary>
        /// Space before a row's images and text in the first column: one level width per level,
        /// and one for the expand buttons where they are shown.
        /// </summary>
        private int Indent(TreeListNode node) => (node.Level + (OptionsView.ShowRoot ? 1 : 0)) * treeLevelWidth;

        private int StateImageIndex(TreeListNode node, out int nodeImageIndex)
        {
            nodeImageIndex = node == focusedNode && node.SelectImageIndex >= 0 ? node.SelectImageIndex : node.ImageIndex;
            var args = new GetStateImageEventArgs(node, node.StateImageIndex, nodeImageIndex);
            GetStateImage?.Invoke(this, args);
            nodeImageIndex = args.NodeImageIndex;
            return args.StateImageIndex;
        }

        private List<(TreeListColumn Column, int Left, int Width)> ColumnLayout()
        {
            List<TreeListColumn> shown = Columns.Where(column => column.Visible)
                .OrderBy(column => column.VisibleIndex < 0 ? int.MaxValue : column.VisibleIndex)
                .ThenBy(column => column.AbsoluteIndex).ToList();
            var layout = new List<(TreeListColumn, int, int)>();
            Rectangle area = RowsArea;
            int left = area.Left + IndicatorWidth;
            int available = Math.Max(0, area.Right - left);
            int total = shown.Sum(column => Math.Max(1, column.Width));
            // The columns share the width in proportion to their own widths.
            for (int i = 0; i < shown.Count; i++)
            {
                // These columns always stretch to fill the rows area. The library's TreeList does
                // that only while OptionsView.AutoWidth is on; otherwise it keeps each column's
                // own Width and scrolls horizontally.
                int width = i == shown.Count - 1 ? area.Right - left : available * Math.Max(1, shown[i].Width) / total;
                layout.Add((shown[i], left, width));
                left += width;
            }
            return layout;
        }

        private static TextFormatFlags Flags(AppearanceObject appearance)
        {
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
            HorzAlignment alignment = appearance.HasTextOptions ? appearance.TextOptions.HAlignment : HorzAlignment.Default;
            return flags | (alignment == HorzAlignment.Far ? TextFormatFlags.Right : alignment == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left);
        }

        private static void DrawImage(Graphics graphics, object images, int index, Rectangle bounds)
        {
            if (index < 0)
                return;
            switch (images)
            {
                case SvgImageCollection svgImages:
                    svgImages[index]?.DrawFitted(graphics, bounds, true);
                    break;
                case ImageCollection imageCollection:
                    if (imageCollection.Images[index] is Image picture)
                        graphics.DrawImage(picture, bounds);
                    break;
                case ImageList imageList:
                    if (index < imageList.Images.Count)
                        graphics.DrawImage(imageList.Images[index], bounds);
                    break;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics graphics = e.Graphics;
            List<(TreeListColumn Column, int Left, int Width)> columns = ColumnLayout();
            Rectangle area = RowsArea;
            Color lineColor = SystemColors.ControlLight;
            if (OptionsView.ShowColumns)
            {
                var header = new Rectangle(Border, Border, area.Right - Border, HeaderHeight);
                graphics.FillRectangle(SystemBrushes.Control, header);
                foreach (var (column, left, width) in columns)
                {
                    var cell = new Rectangle(left, header.Top, width, header.Height);
                    ControlPaint.DrawBorder(graphics, cell, SystemColors.ControlDark, ButtonBorderStyle.Solid);
                    TextRenderer.DrawText(graphics, column.HeaderText, column.AppearanceHeader.HasFont ? column.AppearanceHeader.Font : Font, Rectangle.Inflate(cell, -4, 0), ForeColor, Flags(column.AppearanceHeader));
                }
            }
            graphics.SetClip(area);
            List<TreeListNode> rows = VisibleRows;
            for (int row = topRow; row < rows.Count && (row - topRow) * RowHeight < area.Height; row++)
                DrawRow(graphics, rows[row], new Rectangle(area.Left, area.Top + (row - topRow) * RowHeight, area.Width, RowHeight), columns, lineColor);
            graphics.ResetClip();
            if (Border > 0)
                ControlPaint.DrawBorder(graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        private void DrawRow(Graphics graphics, TreeListNode node, Rectangle bounds, List<(TreeListColumn Column, int Left, int Width)> columns, Color lineColor)
        {
            bool focused = node == focusedNode && OptionsView.FocusRectStyle != DrawFocusRectStyle.None;
            bool highlighted = focused && !OptionsSelection.InvertSelection;
            Color textColor = highlighted ? SystemColors.HighlightText : ForeColor;
            if (highlighted)
                graphics.FillRectangle(SystemBrushes.Highlight, Rectangle.FromLTRB(bounds.Left + IndicatorWidth, bounds.Top, bounds.Right, bounds.Bottom));
            if (focused && IndicatorWidth > 0)
            {
                int middle = bounds.Top + bounds.Height / 2;
                graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(bounds.Left + 4, middle - 4), new Point(bounds.Left + 8, middle), new Point(bounds.Left + 4, middle + 4) });
            }
            int stateImage = StateImageIndex(node, out int nodeImage);
            for (int i = 0; i < columns.Count; i++)
            {
                var (column, left, width) = columns[i];
                var cell = new Rectangle(left, bounds.Top, width, bounds.Height);
                int textLeft = cell.Left + 2;
                if (i == 0)
                {
                    textLeft = cell.Left + Indent(node);
                    if (node.HasChildren && ShowsButton(node))
                        DrawButton(graphics, new Rectangle(textLeft - treeLevelWidth, cell.Top, treeLevelWidth, cell.Height), node.Expanded);
                    if (stateImage >= 0)
                    {
                        DrawImage(graphics, StateImageList, stateImage, new Rectangle(textLeft, cell.Top + (cell.Height - ImageSize) / 2, ImageSize, ImageSize));
                        textLeft += ImageSize + 2;
                    }
                    if (nodeImage >= 0 && SvgImageCollection != null)
                    {
                        DrawImage(graphics, SvgImageCollection, nodeImage, new Rectangle(textLeft, cell.Top + (cell.Height - ImageSize) / 2, ImageSize, ImageSize));
                        textLeft += ImageSize + 2;
                    }
                }
                string text = column.Format.Format(node.GetValue(column));
                Font font = column.AppearanceCell.HasFont ? column.AppearanceCell.Font : Font;
                Color color = !highlighted && column.AppearanceCell.HasForeColor ? column.AppearanceCell.ForeColor : textColor;
                TextRenderer.DrawText(graphics, text, font, Rectangle.FromLTRB(textLeft, cell.Top, cell.Right - 2, cell.Bottom), color, Flags(column.AppearanceCell));
                if (OptionsView.ShowVertLines)
                {
                    using (var pen = new Pen(lineColor))
                        graphics.DrawLine(pen, cell.Right - 1, cell.Top, cell.Right - 1, cell.Bottom - 1);
                }
            }
            if (OptionsView.ShowHorzLines)
            {
                using (var pen = new Pen(lineColor))
                    graphics.DrawLine(pen, bounds.Left + IndicatorWidth, bounds.Bottom - 1, bounds.Right, bounds.Bottom - 1);
            }
        }

        private static void DrawButton(Graphics graphics, Rectangle space, bool expanded)
        {
            var box = new Rectangle(space.Left + (space.Width - 9) / 2, space.Top + (space.Height - 9) / 2, 8, 8);
            graphics.FillRectangle(SystemBrushes.Window, box);
            graphics.DrawRectangle(SystemPens.ControlDark, box);
            int middle = box.Top + 4;
            graphics.DrawLine(SystemPens.ControlText, box.Left + 2, middle, box.Right - 2, middle);
            if (!expanded)
                graphics.DrawLine(SystemPens.ControlText, box.Left + 4, box.Top + 2, box.Left + 4, box.Bottom - 2);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            UpdateScrollBar();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateScrollBar();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            Changed();
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageUp:
                case Keys.PageDown:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// The KeyDown handlers come first; keys they leave unhandled move the focus (arrows,
        /// Home, End, page keys) or collapse and expand (left and right arrows).
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || VisibleRows.Count == 0)
                return;
            int row = focusedNode == null ? -1 : VisibleRows.IndexOf(focusedNode);
            switch (e.KeyCode)
            {
                case Keys.Up:
                    row = Math.Max(0, row - 1);
                    break;
                case Keys.Down:
                    row = Math.Min(VisibleRows.Count - 1, row + 1);
                    break;
                case Keys.PageUp:
                    row = Math.Max(0, row - PageRows);
                    break;
                case Keys.PageDown:
                    row = Math.Min(VisibleRows.Count - 1, row + PageRows);
                    break;
                case Keys.Home:
                    row = 0;
                    break;
                case Keys.End:
                    row = VisibleRows.Count - 1;
                    break;
                case Keys.Left:
                    if (focusedNode != null && focusedNode.Expanded)
                        focusedNode.Expanded = false;
                    else if (focusedNode?.ParentNode != null)
                        FocusedNode = focusedNode.ParentNode;
                    e.Handled = true;
                    return;
                case Keys.Right:
                    if (focusedNode != null && focusedNode.HasChildren && !focusedNode.Expanded)
                        focusedNode.Expanded = true;
                    e.Handled = true;
                    return;
                default:
                    return;
            }
            FocusedNode = VisibleRows[Math.Max(0, row)];
            e.Handled = true;
        }

        /// <summary>
        /// The MouseDown handlers come first; then a click on an expand button expands or
        /// collapses its node, a click on a row focuses it, a double click expands or collapses it
        /// (where allowed), and a right click raises PopupMenuShowing.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            mouseDownInside = true;
            Focus();
            TreeListHitInfo hit = CalcHitInfo(e.Location);
            if (e.Button == MouseButtons.Right)
            {
                if (hit.Node != null)
                    FocusedNode = hit.Node;
                PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs());
                return;
            }
            if (e.Button != MouseButtons.Left || hit.Node == null)
                return;
            if (hit.HitInfoType == HitInfoType.Button)
            {
                hit.Node.Expanded = !hit.Node.Expanded;
                return;
            }
            // A click here only focuses the row. The library's TreeList can also open an in-place
            // editor in the clicked cell where editing is allowed.
            FocusedNode = hit.Node;
            if (e.Clicks == 2)
            {
                OnDoubleClick(e);
                OnMouseDoubleClick(e);
                if (OptionsBehavior.AllowExpandOnDblClick && hit.Node.HasChildren)
                    hit.Node.Expanded = !hit.Node.Expanded;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!mouseDownInside || !ClientRectangle.Contains(e.Location))
                return;
            mouseDownInside = false;
            OnClick(e);
            OnMouseClick(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            topRow -= e.Delta / 120 * 3;
            UpdateScrollBar();
            Invalidate();
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
