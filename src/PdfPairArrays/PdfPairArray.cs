/*
 * Views a two-slot sequence node as a pair: slot 0 is read as a NumberArray and slot 1 as a
 * NumberNode, wrapped again on every get and written back by index.
 */
using Arrays;
using Numbers;
using PdfArrayBases;
using Tree.Numerics;

namespace PdfPairArrays
{
    internal class PdfPairArray : PdfArrayBase
    {
        internal static PdfPairArray CreateFromPOS(NodeModel.SequenceNode array)
        {
            if (array.GetAnnotation() == null)
            {
                array.SetAnnotation(new PdfPairArray(array));
            }
            return (PdfPairArray)array.GetAnnotation();
        }

        private PdfPairArray(NodeModel.SequenceNode array)
        {
            InitializeFrom(array);
        }

        public NumberArray GetFirst()
        {
            NodeModel.SequenceNode node = GetArray().GetSequenceChild(0);
            // A null from GetSequenceChild gives a null result rather than a wrapper.
            return node == null ? null : NumberArray.CreateFromPOS(node);
        }

        public void SetFirst(NumberArray value)
        {
            GetArray().SetChild(0, value?.GetDictionary());
        }

        public NumberNode GetSecond()
        {
            NumericNode node = GetArray().GetNumberChild(1);
            return node == null ? null : NumberNode.CreateFromPOS(node);
        }

        public void SetSecond(NumberNode value)
        {
            // A null value is passed on as null to SetChild for slot 1.
            GetArray().SetChild(1, value?.GetDictionary());
        }
    }
}
