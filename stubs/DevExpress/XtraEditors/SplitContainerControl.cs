// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: two panels side by side (Horizontal) or one above the other, with a splitter between them that the mouse drags unless IsSplitterFixed; SplitterPosition is the size of the fixed panel (Panel1 unless FixedPanel says otherwise), and with FixedPanel None both panels share a resize.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SplitContainerControl : Control, ISupportInitialize
    {
        private const int SplitterSize = 5;

        private bool horizontal = true;
        private int splitterPosition = 100;
        private SplitFixedPanel fixedPanel = SplitFixedPanel.Panel1;
        private int laidOutLength;
        private bool dragging;

        public SplitContainerControl()
        {
            Controls.Add(Panel1);
            Controls.Add(Panel2);
        }

        public SplitGroupPanel Panel1 { get; } = new SplitGroupPanel();

        public SplitGroupPanel Panel2 { get; } = new SplitGroupPanel();

        public bool Horizontal
        {
            get => horizontal;
            set { horizontal = value; PerformLayout(); }
        }

        public bool IsSplitterFixed { get; set; }

        public SplitFixedPanel FixedPanel
        {
            get => fixedPanel;
            set { fixedPanel = value; PerformLayout(); }
        }

        public int SplitterPosition
        {
            get => splitterPosition;
            set { splitterPosition = Math.Max(0, value); PerformLayout(); }
        }

        private int Length => horizontal ? ClientSize.Width : ClientSize.Height;

        /// <summary>
        /// The SplitterSize gap between the panels is left to the control's background and nothing
        /// is painted in it here, unlike DevExpress, which draws a visible splitter bar there.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int length = Length;
            if (fixedPanel == SplitFixedPanel.None && laidOutLength > 0 && length > 0 && length != laidOutLength)
                splitterPosition = (int)((long)splitterPosition * length / laidOutLength);
            if (length > 0)
                laidOutLength = length;
            int first = fixedPanel == SplitFixedPanel.Panel2 ? length - SplitterSize - splitterPosition : splitterPosition;
            first = Math.Max(0, Math.Min(first, length - SplitterSize));
            int second = Math.Max(0, length - first - SplitterSize);
            if (horizontal)
            {
                Panel1.Bounds = new Rectangle(0, 0, first, ClientSize.Height);
                Panel2.Bounds = new Rectangle(first + SplitterSize, 0, second, ClientSize.Height);
            }
            else
            {
                Panel1.Bounds = new Rectangle(0, 0, ClientSize.Width, first);
                Panel2.Bounds = new Rectangle(0, first + SplitterSize, ClientSize.Width, second);
            }
        }

        private bool OnSplitter(Point point)
        {
            int at = horizontal ? point.X : point.Y;
            int start = horizontal ? Panel1.Right : Panel1.Bottom;
            return at >= start && at < start + SplitterSize;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            dragging = !IsSplitterFixed && e.Button == MouseButtons.Left && OnSplitter(e.Location);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!IsSplitterFixed && (dragging || OnSplitter(e.Location)))
                Cursor = horizontal ? Cursors.VSplit : Cursors.HSplit;
            else
                Cursor = Cursors.Default;
            if (!dragging)
                return;
            int first = Math.Max(0, Math.Min(horizontal ? e.X : e.Y, Length - SplitterSize));
            SplitterPosition = fixedPanel == SplitFixedPanel.Panel2 ? Length - SplitterSize - first : first;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragging = false;
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
