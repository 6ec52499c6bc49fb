// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: which values of an appearance are in use.
using System;

namespace DevExpress.Utils
{
    public class AppearanceOptions
    {
        private bool useBackColor;
        private bool useForeColor;
        private bool useFont;
        private bool useTextOptions;

        internal event EventHandler Changed;

        public bool UseBackColor
        {
            get => useBackColor;
            set { useBackColor = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public bool UseForeColor
        {
            get => useForeColor;
            set { useForeColor = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public bool UseFont
        {
            get => useFont;
            set { useFont = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public bool UseTextOptions
        {
            get => useTextOptions;
            set { useTextOptions = value; Changed?.Invoke(this, EventArgs.Empty); }
        }
    }
}
