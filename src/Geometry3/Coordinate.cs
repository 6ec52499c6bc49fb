using Colors.Models;

namespace Geometry3
{
    /// <summary>
    /// A paint colour of a graphics state: the colour value (PDF) in its own colour space.
    /// Two of them are equal when their colour values are.
    /// </summary>
    internal class Coordinate
    {
        private readonly ColorModel color;

        public Coordinate(ColorModel a)
        {
            color = a;
        }

        public ColorModel PDF => color;

        /// <summary>
        /// A device RGB colour from its three components.
        /// </summary>
        public static Coordinate Create(double red, double green, double blue)
        {
            return new Coordinate(new DeviceRgbColors.DeviceRgbColor(red, green, blue));
        }

        public override bool Equals(object obj)
        {
            return obj is Coordinate other && Equals(other.color, color);
        }

        public override int GetHashCode()
        {
            return color != null ? color.GetHashCode() : 0;
        }
    }
}
