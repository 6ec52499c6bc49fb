// Stand-in for TallComponents.PDF.Rasterizer (not served here): one page, its boxes and rotation
// as the file gives them. It is no renderer: Draw leaves the bitmap as it is.
using SkiaSharp;
using TallComponents.PDF.Rasterizer.Configuration;

namespace TallComponents.PDF.Rasterizer
{
    public class Page
    {
        internal Page(Rectangle mediaBox, Rectangle cropBox, int rotate)
        {
            MediaBox = mediaBox;
            CropBox = cropBox;
            // /Rotate is a multiple of 90, possibly negative or past 270.
            Orientation = (Orientation)(((rotate / 90 % 4) + 4) % 4 * 90);
        }

        public Rectangle MediaBox { get; }

        /// <summary>
        /// Null when neither the page nor a parent of it in the page tree has a crop box.
        /// </summary>
        public Rectangle CropBox { get; }

        public Orientation Orientation { get; }

        /// <summary>
        /// Width and height of the visible box (the crop box, else the media box) before
        /// rotation, in PDF units.
        /// </summary>
        public double Width => (CropBox ?? MediaBox).Width;

        public double Height => (CropBox ?? MediaBox).Height;

        /// <summary>
        /// The matrix from page units to pixels: the boundary's lower-left corner moves to the
        /// origin, then units scale by scaleX and scaleY (a scaleY of 0 repeats scaleX), then x
        /// shifts by offsetX.
        /// </summary>
        public SKMatrix GetTransform(float scaleX, float scaleY, float offsetX, PageBoundary boundary)
        {
            // Both boundaries the callers name stand for the crop box where the page has one.
            Rectangle box = CropBox ?? MediaBox;
            SKMatrix matrix = SKMatrix.CreateTranslation(offsetX, 0f);
            matrix = matrix.PreConcat(SKMatrix.CreateScale(scaleX, scaleY == 0f ? scaleX : scaleY));
            return matrix.PreConcat(SKMatrix.CreateTranslation((float)-box.Left, (float)-box.Bottom));
        }

        /// <summary>
        /// Stands for rendering the page into the bitmap: the page is not drawn and the bitmap
        /// keeps its pixels. Every caller passes null for the last argument.
        /// </summary>
        public void Draw(SKBitmap bitmap, SKMatrix transform, RenderSettings settings, object state = null)
        {
        }
    }
}
