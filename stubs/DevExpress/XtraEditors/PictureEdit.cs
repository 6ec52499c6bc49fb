// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: a picture box that fits its image, keeping the image's proportions. It has no menu of its own; a right click raises PopupMenuShowing for the handlers.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Events;

namespace DevExpress.XtraEditors
{
    public class PictureEdit : PictureBox, ISupportInitialize
    {
        public event EventHandler<PopupMenuShowingEventArgs> PopupMenuShowing;

        public PictureEdit()
        {
            SizeMode = PictureBoxSizeMode.Zoom;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Right)
                PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs());
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
