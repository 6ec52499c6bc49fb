// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: what every part of a LayoutControl has: a place and size in its group (or cells of a table group), padding, spacing, a caption text and whether it is shown.
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout
{
    public class BaseLayoutItem : Component, ISupportInitialize
    {
        private string text = "";
        private bool textVisible = true;
        private Size textSize;
        private Point location;
        private Size size;
        private Utils.Padding padding = new Utils.Padding(2);
        private Utils.Padding spacing;
        private LayoutVisibility visibility;

        public string Name { get; set; }

        public string Text
        {
            get => text;
            set { text = value ?? ""; Changed(); }
        }

        public bool TextVisible
        {
            get => textVisible;
            set { textVisible = value; Changed(); }
        }

        /// <summary>
        /// The size of the caption's place; a width of 0 takes the caption's own width.
        /// </summary>
        public Size TextSize
        {
            get => textSize;
            set { textSize = value; Changed(); }
        }

        public Point Location
        {
            get => location;
            set { location = value; Changed(); }
        }

        public Size Size
        {
            get => size;
            set { size = value; Changed(); }
        }

        public Utils.Padding Padding
        {
            get => padding;
            set { padding = value; Changed(); }
        }

        public Utils.Padding Spacing
        {
            get => spacing;
            set { spacing = value; Changed(); }
        }

        public LayoutVisibility Visibility
        {
            get => visibility;
            set { visibility = value; Changed(); }
        }

        public OptionsTableLayoutItem OptionsTableLayoutItem { get; } = new OptionsTableLayoutItem();

        internal LayoutControl Owner { get; set; }

        /// <summary>
        /// Where the last layout put the item, in the layout control.
        /// </summary>
        internal Rectangle Bounds { get; set; }

        internal bool HasCaption => textVisible && text.Length > 0;

        internal void Changed() => Owner?.OnItemChanged();

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
