// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: text alignment and wrapping of an appearance.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class TextOptions
    {
        private HorzAlignment hAlignment;
        private VertAlignment vAlignment;
        private WordWrap wordWrap;

        internal event EventHandler Changed;

        public HorzAlignment HAlignment
        {
            get => hAlignment;
            set { hAlignment = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public VertAlignment VAlignment
        {
            get => vAlignment;
            set { vAlignment = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public WordWrap WordWrap
        {
            get => wordWrap;
            set { wordWrap = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        /// <summary>
        /// The alignment as a WinForms content alignment; Default counts as near and top.
        /// </summary>
        internal ContentAlignment ToContentAlignment()
        {
            int row = vAlignment == VertAlignment.Center ? 1 : vAlignment == VertAlignment.Bottom ? 2 : 0;
            int column = hAlignment == HorzAlignment.Center ? 1 : hAlignment == HorzAlignment.Far ? 2 : 0;
            return (ContentAlignment)(1 << (row * 4 + column));
        }

        internal TextFormatFlags ToTextFormatFlags()
        {
            TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
            flags |= hAlignment == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : hAlignment == HorzAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left;
            flags |= vAlignment == VertAlignment.Top ? TextFormatFlags.Top : vAlignment == VertAlignment.Bottom ? TextFormatFlags.Bottom : TextFormatFlags.VerticalCenter;
            if (wordWrap == WordWrap.Wrap)
                flags |= TextFormatFlags.WordBreak;
            else
                flags |= TextFormatFlags.SingleLine;
            return flags;
        }
    }
}
