// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: the settings of a CheckEdit; its caption is the check box's text.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckEdit : ISupportInitialize
    {
        private readonly Control owner;

        internal RepositoryItemCheckEdit(Control owner)
        {
            this.owner = owner;
        }

        public string Caption
        {
            get => owner.Text;
            set => owner.Text = value;
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
