namespace Pdf.FormXObjects2
{
    using Pdf.Geometry;

    /// <summary>
    /// Number view over a six-element matrix array (a, b, c, d, e, f), as a form's Matrix entry
    /// holds it. One view per array, kept in the array's tag.
    /// </summary>
    internal class PdfMatrix
    {
        private readonly TransformMatrix matrix;

        public static PdfMatrix Wrap(TransformMatrix matrix)
        {
            if (matrix.GetTag() == null)
            {
                matrix.SetTag(new PdfMatrix(matrix));
            }
            return (PdfMatrix)matrix.GetTag();
        }

        private PdfMatrix(TransformMatrix matrix)
        {
            this.matrix = matrix;
        }

        public TransformMatrix GetInner()
        {
            return matrix;
        }

        public double A => matrix.ScaleX.GetDoubleValue();

        public double B => matrix.ShearY.GetDoubleValue();

        public double C => matrix.ShearX.GetDoubleValue();

        public double D => matrix.ScaleY.GetDoubleValue();

        public double E => matrix.TranslateX.GetDoubleValue();

        public double F => matrix.TranslateY.GetDoubleValue();
    }
}
