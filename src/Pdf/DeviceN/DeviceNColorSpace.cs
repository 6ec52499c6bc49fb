/*
 * Exposes a sequence node as a DeviceN colour space, reading its name, alternate space and tint
 * transform from fixed positions 1, 2 and 3 of the underlying list. Each accessor wraps the child
 * it finds through the matching CreateFromPOS, so repeated reads return the wrapper cached in that
 * child's annotation.
 */
using Pdf.DeviceN;
using ColorSpaceObjects;
using Naming;
using PdfFunctions;
using ObjectTree;
using Tree.Core;
using PdfIntegers;
using PdfNames;
using Tree.Leaves;
using NodeModel;

namespace Pdf.DeviceN
{
    internal class DeviceNColorSpace : ColorSpaceObject
    {
        internal static DeviceNColorSpace CreateFromPOS(SequenceNode array)
        {
            // The first call stores a new wrapper in the annotation and later calls reuse it. If
            // the node already carries an annotation of another type, the cast throws
            // InvalidCastException.
            if (array.GetAnnotation() == null)
                array.SetAnnotation(new DeviceNColorSpace(array));
            return (DeviceNColorSpace)(object)array.GetAnnotation();
        }

        private DeviceNColorSpace(SequenceNode array) : base()
        {
            this.SetDictionary(array);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public override bool IsDeviceN()
        {
            return true;
        }
        public NameWrapper Name
        {
            get
            {
                PdfName name = this.GetDictionary().AsList().GetNameChild(1);
                if (name == null)
                    return null;
                return NameWrapper.CreateFromPOS(name);
            }
            set
            {
                // A null value stores a fresh BinaryLeaf at position 1 instead of null.
                this.GetDictionary().AsList().SetChild(1, value == null ? new BinaryLeaf() : value.GetDictionary());
            }
        }
        public ColorSpaceObject Alternate
        {
            get
            {
                Tree.Core.TreeNode node = this.GetDictionary().AsList().GetChild(2);
                if (node == null)
                    return null;
                return ColorSpaceObject.CreateFromPOS(node);
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        public PdfFunction GetTintTransform()
        {
            Tree.Core.TreeNode node = this.GetDictionary().AsList().GetChild(3);
            if (node == null)
                return null;
            return PdfFunction.CreateFromPOS(node);
        }
    }

}
