/*
 * A mutable float rectangle: X and Y give its position, and the constructor sets all four fields
 * together.
 */
namespace Geometry2
{
    struct RectF
    {
        public RectF(float x, float y, float width, float height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public float X;

        public float Y;

        public float Width;

        public float Height;
    }
}
