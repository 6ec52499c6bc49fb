// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: a group of layout items, placed at their own locations or in a table, with a border and caption (and a caption picture) unless its borders are hidden.
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout
{
    public class LayoutControlGroup : BaseLayoutItem
    {
        private LayoutMode layoutMode;
        private bool groupBordersVisible = true;
        private DefaultBoolean enableIndentsWithoutBorders;

        public LayoutControlGroup()
        {
            Items = new LayoutGroupItemCollection(this);
            CaptionImageOptions = new GroupCaptionImageOptions(this);
            Padding = new Utils.Padding(5);
        }

        public LayoutGroupItemCollection Items { get; }

        public GroupCaptionImageOptions CaptionImageOptions { get; }

        public OptionsTableLayoutGroup OptionsTableLayoutGroup { get; } = new OptionsTableLayoutGroup();

        public LayoutMode LayoutMode
        {
            get => layoutMode;
            set { layoutMode = value; Changed(); }
        }

        public bool GroupBordersVisible
        {
            get => groupBordersVisible;
            set { groupBordersVisible = value; Changed(); }
        }

        /// <summary>
        /// Set for a page of a TabbedControlGroup, whose tab shows the caption.
        /// </summary>
        internal bool IsTabPage { get; set; }

        /// <summary>
        /// Whether the group's padding applies while its borders are hidden.
        /// </summary>
        public DefaultBoolean EnableIndentsWithoutBorders
        {
            get => enableIndentsWithoutBorders;
            set { enableIndentsWithoutBorders = value; Changed(); }
        }
    }
}
