// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: the image a LabelControl shows beside its text.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class LabelControlImageOptions
    {
        private readonly Control owner;
        private Image image;

        internal LabelControlImageOptions(Control owner)
        {
            this.owner = owner;
        }

        public Image Image
        {
            get => image;
            set
            {
                image = value;
                owner.Invalidate();
            }
        }
    }
}
