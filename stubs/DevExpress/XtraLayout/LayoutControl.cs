// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: a control that places its child controls by the layout
// items of its Root group. The root fills the control. In a regular group each item stands at its
// location inside the group's padding, and the right-most and bottom-most items stretch to the
// group's edges; in a table group each item takes its cells. Group borders, captions, item
// captions and tab strips are drawn by the control; hidden items hide their controls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout
{
    public class LayoutControl : Control, ISupportInitialize
    {
        private const int PictureSize = 16;

        private LayoutControlGroup root;

        public event PopupMenuShowingEventHandler PopupMenuShowing;

        public LayoutControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public LayoutControlGroup Root
        {
            get => root;
            set
            {
                root = value;
                OnItemChanged();
            }
        }

        private int CaptionHeight => Font.Height + 6;

        /// <summary>
        /// A child's text decides its own size where it keeps one, so a change of it lays out
        /// again.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.TextChanged += OnChildTextChanged;
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            e.Control.TextChanged -= OnChildTextChanged;
        }

        private void OnChildTextChanged(object sender, EventArgs e) => PerformLayout();

        internal void OnItemChanged()
        {
            PerformLayout();
            Invalidate();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (root != null)
                Arrange(root, ClientRectangle, true);
        }

        private void Arrange(BaseLayoutItem item, Rectangle bounds, bool shown)
        {
            item.Owner = this;
            item.Bounds = bounds;
            // Only Never hides an item in this stub, while DevExpress also hides
            // OnlyInCustomization items at run time.
            shown &= item.Visibility != LayoutVisibility.Never;
            switch (item)
            {
                case LayoutControlGroup group:
                    ArrangeGroup(group, bounds, shown);
                    break;
                case TabbedControlGroup tabs:
                    ArrangeTabs(tabs, bounds, shown);
                    break;
                case LayoutControlItem controlItem:
                    ArrangeControl(controlItem, bounds, shown);
                    break;
            }
        }

        /// <summary>
        /// A group's caption strip, which a tab page leaves to its tab.
        /// </summary>
        private bool HasCaptionStrip(LayoutControlGroup group) =>
            group.GroupBordersVisible && !group.IsTabPage && (group.HasCaption || group.CaptionImageOptions.HasPicture);

        private Rectangle GroupContent(LayoutControlGroup group, Rectangle bounds)
        {
            if (group.GroupBordersVisible)
            {
                int top = HasCaptionStrip(group) ? CaptionHeight : 1;
                bounds = Rectangle.FromLTRB(bounds.Left + 1, bounds.Top + top, Math.Max(bounds.Left + 1, bounds.Right - 1), Math.Max(bounds.Top + top, bounds.Bottom - 1));
            }
            return group.GroupBordersVisible || group.EnableIndentsWithoutBorders == DefaultBoolean.True ? group.Padding.Deflate(bounds) : bounds;
        }

        private void ArrangeGroup(LayoutControlGroup group, Rectangle bounds, bool shown)
        {
            Rectangle content = GroupContent(group, bounds);
            List<BaseLayoutItem> items = group.Items.ToList();
            if (group.LayoutMode == LayoutMode.Table)
            {
                List<int> columns = Shares(group.OptionsTableLayoutGroup.ColumnDefinitions.Select(c => (c.SizeType, c.Width)).ToList(), content.Left, content.Width);
                List<int> rows = Shares(group.OptionsTableLayoutGroup.RowDefinitions.Select(r => (r.SizeType, r.Height)).ToList(), content.Top, content.Height);
                foreach (BaseLayoutItem item in items)
                {
                    OptionsTableLayoutItem cell = item.OptionsTableLayoutItem;
                    int left = Edge(columns, cell.ColumnIndex, content.Left);
                    int right = Edge(columns, cell.ColumnIndex + Math.Max(1, cell.ColumnSpan), content.Right);
                    int top = Edge(rows, cell.RowIndex, content.Top);
                    int bottom = Edge(rows, cell.RowIndex + Math.Max(1, cell.RowSpan), content.Bottom);
                    Arrange(item, Rectangle.FromLTRB(left, top, Math.Max(left, right), Math.Max(top, bottom)), shown);
                }
                return;
            }
            int maxRight = items.Count == 0 ? 0 : items.Max(i => i.Location.X + i.Size.Width);
            int maxBottom = items.Count == 0 ? 0 : items.Max(i => i.Location.Y + i.Size.Height);
            foreach (BaseLayoutItem item in items)
            {
                var place = new Rectangle(content.Left + item.Location.X, content.Top + item.Location.Y, item.Size.Width, item.Size.Height);
                if (item.Location.X + item.Size.Width >= maxRight)
                    place.Width = Math.Max(0, content.Right - place.Left);
                if (item.Location.Y + item.Size.Height >= maxBottom)
                    place.Height = Math.Max(0, content.Bottom - place.Top);
                Arrange(item, place, shown);
            }
        }

        /// <summary>
        /// The edges of table columns or rows: fixed sizes first, the rest shared by percent.
        /// </summary>
        private static List<int> Shares(List<(SizeType Type, double Size)> definitions, int start, int length)
        {
            double fixedSize = definitions.Where(d => d.Type != SizeType.Percent).Sum(d => d.Size);
            double percent = definitions.Where(d => d.Type == SizeType.Percent).Sum(d => d.Size);
            double rest = Math.Max(0, length - fixedSize);
            var edges = new List<int> { start };
            double position = start;
            foreach (var definition in definitions)
            {
                position += definition.Type == SizeType.Percent ? (percent > 0 ? rest * definition.Size / percent : 0) : definition.Size;
                edges.Add((int)Math.Round(position));
            }
            return edges;
        }

        private static int Edge(List<int> edges, int index, int fallback) => index >= 0 && index < edges.Count ? edges[index] : fallback;

        private void ArrangeTabs(TabbedControlGroup tabs, Rectangle bounds, bool shown)
        {
            tabs.TabBounds.Clear();
            int left = bounds.Left;
            foreach (BaseLayoutItem page in tabs.TabPages)
            {
                bool picture = page is LayoutControlGroup group && group.CaptionImageOptions.HasPicture;
                int width = TextRenderer.MeasureText(page.Text, Font).Width + 16 + (picture ? PictureSize + 4 : 0);
                tabs.TabBounds.Add(new Rectangle(left, bounds.Top, width, CaptionHeight));
                left += width;
            }
            var pageBounds = Rectangle.FromLTRB(bounds.Left, bounds.Top + CaptionHeight, bounds.Right, Math.Max(bounds.Top + CaptionHeight, bounds.Bottom));
            for (int i = 0; i < tabs.TabPages.Count; i++)
            {
                if (tabs.TabPages[i] is LayoutControlGroup page)
                    page.IsTabPage = true;
                Arrange(tabs.TabPages[i], pageBounds, shown && i == tabs.SelectedTabPageIndex);
            }
        }

        private void ArrangeControl(LayoutControlItem item, Rectangle bounds, bool shown)
        {
            Control control = item.Control;
            if (control == null)
                return;
            if (control.Parent != this)
                Controls.Add(control);
            if (item.Shown != shown)
            {
                item.Shown = shown;
                control.Visible = shown;
            }
            Rectangle area = item.Padding.Deflate(item.Spacing.Deflate(bounds));
            if (item.HasCaption)
            {
                int captionWidth = item.TextSize.Width > 0 ? item.TextSize.Width : TextRenderer.MeasureText(item.Text, Font).Width + 4;
                area = Rectangle.FromLTRB(Math.Min(area.Right, area.Left + captionWidth), area.Top, area.Right, area.Bottom);
            }
            Size preferred = control.GetPreferredSize(area.Size);
            // A button's own width is that of its text (WinForms on Mono gives no preferred width
            // for a button that does not size itself).
            if (control is ButtonBase)
                preferred.Width = Math.Max(control.MinimumSize.Width, TextRenderer.MeasureText(control.Text, control.Font).Width + 20);
            if (preferred.Width <= 1)
                preferred.Width = control.Width;
            if (preferred.Height <= 1)
                preferred.Height = control.Height;
            int width = area.Width;
            int height = area.Height;
            int x = area.Left;
            int y = area.Top;
            // A control that sizes itself (an AutoSize label) keeps its size and is only placed.
            bool ownSize = control is Label && control.AutoSize;
            if (ownSize || item.ContentHorzAlignment != HorzAlignment.Default || control is SimpleButton button && button.AutoWidthInLayoutControl)
            {
                width = ownSize ? preferred.Width : Math.Min(area.Width, preferred.Width);
                x += item.ContentHorzAlignment == HorzAlignment.Far ? area.Width - width : item.ContentHorzAlignment == HorzAlignment.Center ? (area.Width - width) / 2 : 0;
            }
            if (ownSize || item.ContentVertAlignment != VertAlignment.Default)
            {
                height = ownSize ? preferred.Height : Math.Min(area.Height, preferred.Height);
                y += item.ContentVertAlignment == VertAlignment.Bottom ? area.Height - height : item.ContentVertAlignment == VertAlignment.Center ? (area.Height - height) / 2 : 0;
            }
            control.Bounds = new Rectangle(x, y, width, height);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (root != null)
                Draw(e.Graphics, root, true);
        }

        private void Draw(Graphics graphics, BaseLayoutItem item, bool shown)
        {
            shown &= item.Visibility != LayoutVisibility.Never;
            if (!shown)
                return;
            Rectangle bounds = item.Bounds;
            switch (item)
            {
                case LayoutControlGroup group:
                    if (group.GroupBordersVisible)
                    {
                        graphics.DrawRectangle(SystemPens.ControlDark, bounds.Left, bounds.Top, Math.Max(0, bounds.Width - 1), Math.Max(0, bounds.Height - 1));
                        if (HasCaptionStrip(group))
                            DrawCaption(graphics, group, new Rectangle(bounds.Left, bounds.Top, bounds.Width, CaptionHeight), false);
                    }
                    foreach (BaseLayoutItem child in group.Items)
                        Draw(graphics, child, true);
                    break;
                case TabbedControlGroup tabs:
                    for (int i = 0; i < tabs.TabPages.Count && i < tabs.TabBounds.Count; i++)
                        DrawCaption(graphics, tabs.TabPages[i], tabs.TabBounds[i], i == tabs.SelectedTabPageIndex);
                    graphics.DrawRectangle(SystemPens.ControlDark, bounds.Left, bounds.Top + CaptionHeight, Math.Max(0, bounds.Width - 1), Math.Max(0, bounds.Height - CaptionHeight - 1));
                    if (tabs.SelectedTabPageIndex >= 0 && tabs.SelectedTabPageIndex < tabs.TabPages.Count)
                        Draw(graphics, tabs.TabPages[tabs.SelectedTabPageIndex], true);
                    break;
                case LayoutControlItem controlItem when controlItem.HasCaption:
                    Rectangle area = controlItem.Padding.Deflate(controlItem.Spacing.Deflate(bounds));
                    int captionWidth = controlItem.TextSize.Width > 0 ? controlItem.TextSize.Width : TextRenderer.MeasureText(controlItem.Text, Font).Width + 4;
                    TextRenderer.DrawText(graphics, controlItem.Text, Font, new Rectangle(area.Left, area.Top, captionWidth, area.Height), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
                    break;
            }
        }

        /// <summary>
        /// A caption strip: a group's title, or a tab (the selected one raised).
        /// </summary>
        private void DrawCaption(Graphics graphics, BaseLayoutItem item, Rectangle bounds, bool selected)
        {
            graphics.FillRectangle(selected ? SystemBrushes.Window : SystemBrushes.Control, bounds);
            graphics.DrawRectangle(SystemPens.ControlDark, bounds.Left, bounds.Top, Math.Max(0, bounds.Width - 1), Math.Max(0, bounds.Height - 1));
            int left = bounds.Left + 8;
            if (item is LayoutControlGroup group && group.CaptionImageOptions.HasPicture)
            {
                group.CaptionImageOptions.Draw(graphics, new Rectangle(left, bounds.Top + (bounds.Height - PictureSize) / 2, PictureSize, PictureSize));
                left += PictureSize + 4;
            }
            if (item.TextVisible)
                TextRenderer.DrawText(graphics, item.Text, Font, Rectangle.FromLTRB(left, bounds.Top, bounds.Right, bounds.Bottom), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
        }

        /// <summary>
        /// A right click raises PopupMenuShowing with fresh arguments, and no menu is shown after
        /// the handlers run, whereas DevExpress's layout control shows its own context menu with
        /// its customization commands.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Right)
            {
                PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs());
                return;
            }
            if (root != null)
                SelectTab(root, e.Location);
        }

        private bool SelectTab(BaseLayoutItem item, Point point)
        {
            if (item.Visibility == LayoutVisibility.Never)
                return false;
            switch (item)
            {
                case TabbedControlGroup tabs:
                    int index = tabs.TabBounds.FindIndex(tab => tab.Contains(point));
                    if (index >= 0)
                    {
                        tabs.SelectedTabPageIndex = index;
                        return true;
                    }
                    return tabs.SelectedTabPageIndex >= 0 && tabs.SelectedTabPageIndex < tabs.TabPages.Count && SelectTab(tabs.TabPages[tabs.SelectedTabPageIndex], point);
                case LayoutControlGroup group:
                    return group.Items.Any(child => SelectTab(child, point));
            }
            return false;
        }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, so each property set between them lays
        /// out and repaints at once, whereas DevExpress holds layout updates until EndInit.
        /// </summary>
        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
