// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: the pictures of an ImageCollection as a resource holds them: one picture file (any format System.Drawing reads) holding square images side by side, each as high as the picture.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;

namespace DevExpress.Utils
{
    [TypeConverter(typeof(StreamObjectConverter))]
    public class ImageCollectionStreamer
    {
        public ImageCollectionStreamer(Stream stream)
        {
            using (var strip = new Bitmap(stream))
            {
                int side = strip.Height;
                for (int x = 0; side > 0 && x + side <= strip.Width; x += side)
                    Images.Add(strip.Clone(new Rectangle(x, 0, side, side), strip.PixelFormat));
            }
        }

        internal List<Image> Images { get; } = new List<Image>();
    }
}
