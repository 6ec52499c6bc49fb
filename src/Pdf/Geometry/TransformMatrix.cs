/*
 * Wraps a six-element numeric array as a transformation matrix, mapping each named component to a
 * fixed index from 0 to 5. FromComponents builds the array in that order and hands it to
 * CreateFromPOS, which caches one wrapper per array node as its annotation.
 */
using PdfArrayBases;
using NodeModel;
using PdfNumeric;
using Tree.Numerics;

namespace Pdf.Geometry
{
    internal class TransformMatrix : PdfArrayBase
    {
        internal static TransformMatrix CreateFromPOS(SequenceNode array)
        {
            if (array.GetAnnotation() == null)
            {
                array.SetAnnotation(new TransformMatrix(array));
            }

            return (TransformMatrix) array.GetAnnotation();
        }

        private TransformMatrix(SequenceNode array)
        {
            InitializeFrom(array);
        }

        /// <summary>
        /// The parameter order matches the stored order. FromComponents(1, 0, 0, 1, 10, 20) stores
        /// [1 0 0 1 10 20], so TranslateX later reads index 4 as 10 and TranslateY reads index 5 as
        /// 20.
        /// </summary>
        public static TransformMatrix FromComponents(double scaleX, double shearY, double shearX, double scaleY, double translateX, double translateY)
        {
            SequenceNode components = new SequenceNode();
            // components and rectField are the same node. Each value is appended as a real, so
            // integer arguments are stored as reals too.
            SequenceNode rectField = components;
            rectField.Add(new PdfReal(scaleX));
            rectField.Add(new PdfReal(shearY));
            rectField.Add(new PdfReal(shearX));
            rectField.Add(new PdfReal(scaleY));
            rectField.Add(new PdfReal(translateX));
            rectField.Add(new PdfReal(translateY));
            return CreateFromPOS(rectField);
        }

        public NumericNode ScaleX
        {
            // Reading an index beyond the stored elements depends on GetNumberChild; a short array
            // from a file is not padded here.
            get => GetArray().GetNumberChild(0);
            // Each setter replaces the element at its fixed index, so these indexes must stay in
            // step with the order used in FromComponents.
            set => GetArray().SetChild(0, value);
        }

        public NumericNode ShearY
        {
            get => GetArray().GetNumberChild(1);
            set => GetArray().SetChild(1, value);
        }

        public NumericNode ShearX
        {
            get => GetArray().GetNumberChild(2);
            set => GetArray().SetChild(2, value);
        }

        public NumericNode ScaleY
        {
            get => GetArray().GetNumberChild(3);
            set => GetArray().SetChild(3, value);
        }

        public NumericNode TranslateX
        {
            get => GetArray().GetNumberChild(4);
            set => GetArray().SetChild(4, value);
        }

        public NumericNode TranslateY
        {
            get => GetArray().GetNumberChild(5);
            set => GetArray().SetChild(5, value);
        }
    }
}
