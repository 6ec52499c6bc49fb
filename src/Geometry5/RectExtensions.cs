using Geometry6;
namespace Geometry5
{
    /// <summary>
    /// Extension helpers for Rectangle2.
    /// </summary>
    internal static class RectExtensions
    {
        // Methods
        public static Rectangle2 NormalizeRect(this Rectangle2 a)
        {
            // A negative width is fixed by rebuilding the rectangle from swapped corner values;
            // height is handled after, on the already rebuilt value.
            if (a.Width < 0.0)
            {
                a = new Rectangle2(a.GetRight(), a.GetTop(), a.GetLeft(), a.GetBottom());
            }
            if (a.Height < 0.0)
            {
                // Runs on the result of the width step, so a rectangle negative in both directions
                // goes through both rebuilds in this order.
                a = new Rectangle2(a.GetLeft(), a.GetBottom(), a.GetRight(), a.GetTop());
            }
            return a;
        }
    }
}
