/*
 * Presents a four-number TransformMatrix as a rectangle, treating its A, B, C and D entries as
 * left, bottom, right and top. Wrap attaches one instance to a matrix through the matrix's tag so
 * every caller shares it, and the setters change the matrix's numbers in place instead of
 * replacing them.
 */
using PdfGeometry;

namespace App.Geometry
{
    internal class Rectangle2
    {
        /// <summary>
        /// The only state; every getter and setter goes through it, so this wrapper holds no copy
        /// of the edges.
        /// </summary>
        private readonly TransformMatrix _matrix;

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

        /// <summary>
        /// The arguments are passed in the same left, bottom, right, top order that the getters
        /// read back as A, B, C and D.
        /// </summary>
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
            return GetInner().GetA().Number.GetDoubleValue();
        }

        public void SetLeft(double value)
        {
            // The existing number object is updated rather than replaced, so every holder of this
            // matrix, including the instance shared through Wrap, sees the new value.
            GetInner().GetA().Number.SetDoubleValue(value);
        }

        public double GetBottom()
        {
            return GetInner().GetB().Number.GetDoubleValue();
        }

        public void SetBottom(double value)
        {
            GetInner().GetB().Number.SetDoubleValue(value);
        }

        public double GetRight()
        {
            return GetInner().GetC().Number.GetDoubleValue();
        }

        public void SetRight(double value)
        {
            GetInner().GetC().Number.SetDoubleValue(value);
        }

        public double GetTop()
        {
            return GetInner().GetD().Number.GetDoubleValue();
        }

        public void SetTop(double value)
        {
            GetInner().GetD().Number.SetDoubleValue(value);
        }
    }
}
