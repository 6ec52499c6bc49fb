using PdfGeometry;

namespace App.Geometry
{
    /// <summary>
    /// Rectangle view over a four-number matrix read as left, bottom, right, top, in that order.
    /// </summary>
    internal class Rectangle2
    {
        private readonly TransformMatrix _matrix;

        /// <summary>
        /// The wrapper is stored in the matrix's tag, so repeated calls on one matrix return the
        /// same instance; a tag already holding another type makes the cast fail.
        /// </summary>
        public static Rectangle2 Wrap(TransformMatrix matrix)
        {
            if (matrix.GetTag() == null)
            {
                matrix.SetTag(new Rectangle2(matrix));
            }

            return (Rectangle2)matrix.GetTag();
        }

        private Rectangle2(TransformMatrix matrix)
        {
            _matrix = matrix;
        }

        public Rectangle2(double left, double bottom, double right, double top)
        {
            _matrix = TransformMatrix.FromNumbers(left, bottom, right, top);
        }

        public TransformMatrix GetInner()
        {
            return _matrix;
        }

        public double GetLeft()
        {
            return GetInner().GetA().GetNumber().GetDouble();
        }

        /// <summary>
        /// Setters write straight into the underlying number objects, so every holder of this
        /// matrix sees the new edge.
        /// </summary>
        public void SetLeft(double value)
        {
            GetInner().GetA().GetNumber().SetDouble(value);
        }

        public double GetBottom()
        {
            return GetInner().GetB().GetNumber().GetDouble();
        }

        public void SetBottom(double value)
        {
            GetInner().GetB().GetNumber().SetDouble(value);
        }

        public double GetRight()
        {
            return GetInner().GetC().GetNumber().GetDouble();
        }

        public void SetRight(double value)
        {
            GetInner().GetC().GetNumber().SetDouble(value);
        }

        public double GetTop()
        {
            return GetInner().GetD().GetNumber().GetDouble();
        }

        public void SetTop(double value)
        {
            GetInner().GetD().GetNumber().SetDouble(value);
        }
    }
}
