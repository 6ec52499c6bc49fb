// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: draws an SvgImage onto a Graphics at its own size times a scale factor.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.Utils.Svg
{
    public class SvgBitmap
    {
        private readonly SvgImage image;

        private SvgBitmap(SvgImage image)
        {
            this.image = image;
        }

        public static SvgBitmap Create(SvgImage image) => new SvgBitmap(image);

        /// <summary>
        /// The palette argument (every caller passes null) is not used; smoothing True or Default
        /// draws anti-aliased.
        /// </summary>
        public void RenderToGraphics(Graphics graphics, object palette, double scaleFactor, DefaultBoolean smoothing)
        {
            SmoothingMode mode = graphics.SmoothingMode;
            graphics.SmoothingMode = smoothing == DefaultBoolean.False ? SmoothingMode.None : SmoothingMode.AntiAlias;
            image.Draw(graphics, new RectangleF(0f, 0f, (float)(image.Width * scaleFactor), (float)(image.Height * scaleFactor)));
            graphics.SmoothingMode = mode;
        }
    }
}
