// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: a borderless form shown while the program works; its caption is the window's text and its description is kept, for the forms built on it to show.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraWaitForm
{
    public class WaitForm : XtraForm
    {
        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }

        protected string Description { get; private set; }

        public virtual void SetCaption(string caption)
        {
            Text = caption;
        }

        public virtual void SetDescription(string description)
        {
            Description = description;
        }

        /// <summary>
        /// A command sent to the form by whoever shows it; the base form knows none.
        /// </summary>
        public virtual void ProcessCommand(Enum cmd, object arg)
        {
        }
    }
}
