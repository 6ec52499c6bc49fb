// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: layout groups shown one at a time as the pages of a tab strip; a click on a tab, or SelectedTabPageIndex, chooses the page.
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.XtraLayout
{
    public class TabbedControlGroup : BaseLayoutItem
    {
        private int selectedTabPageIndex;

        public TabbedControlGroup()
        {
            TabPages = new LayoutGroupItemCollection(this);
        }

        /// <summary>
        /// The pages, each a LayoutControlGroup whose text is the tab's caption.
        /// </summary>
        public LayoutGroupItemCollection TabPages { get; }

        public int SelectedTabPageIndex
        {
            get => selectedTabPageIndex;
            set { selectedTabPageIndex = value; Changed(); }
        }

        /// <summary>
        /// Where the last layout drew each tab.
        /// </summary>
        internal List<Rectangle> TabBounds { get; } = new List<Rectangle>();
    }
}
