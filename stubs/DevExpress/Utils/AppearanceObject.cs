// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: colours, font and text options of a control or part of one; a value counts once its Options.UseXxx is set, and the owner is told of each change.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class AppearanceObject
    {
        private Color backColor;
        private Color foreColor;
        private Font font;

        public AppearanceObject()
        {
            Options.Changed += (sender, e) => OnChanged();
            TextOptions.Changed += (sender, e) => OnChanged();
        }

        internal event EventHandler Changed;

        public AppearanceOptions Options { get; } = new AppearanceOptions();

        public TextOptions TextOptions { get; } = new TextOptions();

        public Color BackColor
        {
            get => backColor;
            set { backColor = value; OnChanged(); }
        }

        public Color ForeColor
        {
            get => foreColor;
            set { foreColor = value; OnChanged(); }
        }

        public Font Font
        {
            get => font;
            set { font = value; OnChanged(); }
        }

        internal bool HasBackColor => Options.UseBackColor && !backColor.IsEmpty;

        internal bool HasForeColor => Options.UseForeColor && !foreColor.IsEmpty;

        internal bool HasFont => Options.UseFont && font != null;

        internal bool HasTextOptions => Options.UseTextOptions;

        /// <summary>
        /// Gives the control each value that is in use.
        /// </summary>
        internal void ApplyTo(Control control)
        {
            if (HasBackColor)
                control.BackColor = backColor;
            if (HasForeColor)
                control.ForeColor = foreColor;
            if (HasFont)
                control.Font = font;
        }

        private void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
    }
}
