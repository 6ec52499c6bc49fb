// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: a place in a layout group for one control, with its caption on the left; the control fills the place, or keeps its own size where an alignment is given (and a button its own width where it asks to).
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraLayout
{
    public class LayoutControlItem : BaseLayoutItem
    {
        private Control control;
        private HorzAlignment contentHorzAlignment;
        private VertAlignment contentVertAlignment;

        public Control Control
        {
            get => control;
            set { control = value; Changed(); }
        }

        public HorzAlignment ContentHorzAlignment
        {
            get => contentHorzAlignment;
            set { contentHorzAlignment = value; Changed(); }
        }

        public VertAlignment ContentVertAlignment
        {
            get => contentVertAlignment;
            set { contentVertAlignment = value; Changed(); }
        }

        /// <summary>
        /// Whether the control was last shown, so that it is shown or hidden only when that
        /// changes and its own Visible is otherwise left to the program.
        /// </summary>
        internal bool? Shown { get; set; }
    }
}
