// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: space around a layout item or inside a group, given left, right, top, bottom.
namespace DevExpress.XtraLayout.Utils
{
    public struct Padding
    {
        public Padding(int all)
            : this(all, all, all, all)
        {
        }

        public Padding(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; set; }

        public int Right { get; set; }

        public int Top { get; set; }

        public int Bottom { get; set; }

        internal System.Drawing.Rectangle Deflate(System.Drawing.Rectangle bounds) =>
            System.Drawing.Rectangle.FromLTRB(bounds.Left + Left, bounds.Top + Top, System.Math.Max(bounds.Left + Left, bounds.Right - Right), System.Math.Max(bounds.Top + Top, bounds.Bottom - Bottom));
    }
}
