// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: a tab control; a page chosen before it is added is selected once it is.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private XtraTabPage selectedTabPage;

        public XtraTabPage SelectedTabPage
        {
            get => SelectedTab as XtraTabPage ?? selectedTabPage;
            set
            {
                selectedTabPage = value;
                if (value != null && TabPages.Contains(value))
                    SelectedTab = value;
            }
        }

        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            foreach (TabPage page in TabPages)
                (page as XtraTabPage)?.RecreateEarlyHandle();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control == selectedTabPage)
                SelectedTab = selectedTabPage;
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
