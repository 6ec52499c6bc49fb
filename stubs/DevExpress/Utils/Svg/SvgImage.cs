// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: an SVG picture read from the bytes it is given (a stream, or a resource through StreamObjectConverter); the SVG package draws it.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

namespace DevExpress.Utils.Svg
{
    [TypeConverter(typeof(StreamObjectConverter))]
    public class SvgImage
    {
        private readonly global::Svg.SvgDocument document;

        public SvgImage(Stream stream)
        {
            document = global::Svg.SvgDocument.Open<global::Svg.SvgDocument>(stream);
            SizeF size = document.GetDimensions();
            Width = size.Width;
            Height = size.Height;
        }

        public double Width { get; }

        public double Height { get; }

        /// <summary>
        /// Draws the picture scaled to fill the bounds.
        /// </summary>
        internal void Draw(Graphics graphics, RectangleF bounds)
        {
            if (Width <= 0 || Height <= 0 || bounds.Width <= 0 || bounds.Height <= 0)
                return;
            GraphicsState state = graphics.Save();
            try
            {
                graphics.TranslateTransform(bounds.X, bounds.Y);
                graphics.ScaleTransform(bounds.Width / (float)Width, bounds.Height / (float)Height);
                lock (document)
                    document.Draw(graphics);
            }
            finally
            {
                graphics.Restore(state);
            }
        }

        /// <summary>
        /// Draws the picture as large as fits in the bounds, keeping its proportions, centred.
        /// </summary>
        internal void DrawFitted(Graphics graphics, RectangleF bounds, bool enlarge)
        {
            if (Width <= 0 || Height <= 0)
                return;
            float scale = System.Math.Min(bounds.Width / (float)Width, bounds.Height / (float)Height);
            if (!enlarge)
                scale = System.Math.Min(scale, 1f);
            float width = (float)Width * scale;
            float height = (float)Height * scale;
            Draw(graphics, new RectangleF(bounds.X + (bounds.Width - width) / 2f, bounds.Y + (bounds.Height - height) / 2f, width, height));
        }
    }
}
