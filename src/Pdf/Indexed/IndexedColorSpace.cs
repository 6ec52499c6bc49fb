/*
 * Reads an indexed colour space from a sequence node by position: the base space at 1, the highest
 * index at 2 and the lookup data at 3. A missing child gives null, and each child that is found is
 * wrapped through a CreateFromPOS that caches the wrapper on that child.
 */
using Pdf.Indexed;
using PdfIntegerNumbers;
using Model3;
using ColorSpaceObjects;
using Tree.Core;
using PdfIntegers;
using App.Text;
using App.Streams;
using NodeModel;

namespace Pdf.Indexed
{
    internal class IndexedColorSpace : ColorSpaceObject
    {
        internal static IndexedColorSpace CreateFromPOS(SequenceNode array)
        {
            if (array.GetAnnotation() == null)
                array.SetAnnotation(new IndexedColorSpace(array));
            return (IndexedColorSpace)(object)array.GetAnnotation();
        }

        private IndexedColorSpace(SequenceNode array) : base()
        {
            this.SetDictionary(array);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public override bool IsIndexed()
        {
            return true;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public ColorSpaceObject GetBaseSpace()
        {
            // The base space is wrapped as the general ColorSpaceObject, so
            // ColorSpaceObject.CreateFromPOS chooses its concrete family.
            TreeNode baseNode = this.GetDictionary().AsList().GetChild(1);
            if (baseNode == null)
                return null;
            ColorSpaceObject baseSpace = ColorSpaceObject.CreateFromPOS(baseNode);
            return baseSpace;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public PdfIntegerNumber GetHighValue()
        {
            PdfInteger hival = this.GetDictionary().AsList().GetIntegerChild(2);
            if (hival == null)
                return null;
            PdfIntegerNumber highValue = PdfIntegerNumber.CreateFromPOS(hival);
            return highValue;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public PdfObject GetLookupData()
        {
            TreeNode lookupNode = this.GetDictionary().AsList().GetChild(3);
            if (lookupNode == null)
                return null;
            // A slot child becomes a TextBinding and a keyed child becomes a StreamNode. Any other
            // kind of node returns null, the same result as a missing child.
            if (lookupNode.IsSlot())
                return TextBinding.CreateFromPOS(lookupNode.AsSlot());
            else if (lookupNode.IsKeyed())
                return StreamNode.CreateFromPOS(lookupNode.AsKeyed());
            return null;
        }
    }
}
