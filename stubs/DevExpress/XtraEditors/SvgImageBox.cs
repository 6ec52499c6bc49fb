// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: a control that shows an SvgImage, with a tool tip.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Svg;

namespace DevExpress.XtraEditors
{
    public class SvgImageBox : Control, ISupportInitialize
    {
        private SvgImage svgImage;
        private SvgImageSizeMode sizeMode;
        private string toolTip;

        public SvgImageBox()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public SvgImage SvgImage
        {
            get => svgImage;
            set { svgImage = value; Invalidate(); }
        }

        public SvgImageSizeMode SizeMode
        {
            get => sizeMode;
            set { sizeMode = value; Invalidate(); }
        }

        public string ToolTip
        {
            get => toolTip;
            set { toolTip = value; ToolTips.Set(this, value); }
        }

        /// <summary>
        /// The picture's own size; without a picture, the box's.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize) =>
            svgImage == null ? Size : new Size((int)System.Math.Ceiling(svgImage.Width), (int)System.Math.Ceiling(svgImage.Height));

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (svgImage == null)
                return;
            if (sizeMode == SvgImageSizeMode.Squeeze)
                svgImage.DrawFitted(e.Graphics, ClientRectangle, false);
            else
                svgImage.Draw(e.Graphics, new RectangleF(0f, 0f, (float)svgImage.Width, (float)svgImage.Height));
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
