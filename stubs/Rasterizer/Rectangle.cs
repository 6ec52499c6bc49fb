// Stand-in for TallComponents.PDF.Rasterizer (not served here): a page box in PDF units, made
// from a box array of the file (its corners in either order).
namespace TallComponents.PDF.Rasterizer
{
    public class Rectangle
    {
        internal Rectangle(double x1, double y1, double x2, double y2)
        {
            Left = System.Math.Min(x1, x2);
            Right = System.Math.Max(x1, x2);
            Bottom = System.Math.Min(y1, y2);
            Top = System.Math.Max(y1, y2);
        }

        public double Left { get; }

        public double Bottom { get; }

        public double Right { get; }

        public double Top { get; }

        public double Width => Right - Left;

        public double Height => Top - Bottom;
    }
}
