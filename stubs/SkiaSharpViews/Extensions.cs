// Stand-in for SkiaSharp.Views.Desktop.Common, which NuGet does not serve here: ToBitmap copies
// the pixels of an SKBitmap into a new System.Drawing.Bitmap. Written from this program's calls.
using System.Drawing;
using System.Drawing.Imaging;

namespace SkiaSharp.Views.Desktop
{
    public static class Extensions
    {
        /// <summary>
        /// A bitmap of the same size holding the same pixels, as 32-bit ARGB.
        /// </summary>
        public static Bitmap ToBitmap(this SKBitmap skiaBitmap)
        {
            var bitmap = new Bitmap(skiaBitmap.Width, skiaBitmap.Height, PixelFormat.Format32bppArgb);
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
            try
            {
                // System.Drawing's 32-bit ARGB is BGRA in memory, with straight alpha.
                var info = new SKImageInfo(bitmap.Width, bitmap.Height, SKColorType.Bgra8888, SKAlphaType.Unpremul);
                using (SKPixmap pixels = skiaBitmap.PeekPixels())
                    pixels.ReadPixels(info, data.Scan0, data.Stride, 0, 0);
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            return bitmap;
        }
    }
}
