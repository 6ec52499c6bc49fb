/*
 * Wraps a four-number array as a rectangle view cached in the array's annotation; FromValues
 * builds such an array from four reals in the order x1, y1, x2, y2.
 */
using System;
using NodeModel;
using Numbers;
using PdfArrayBases;
using PdfNumeric;

namespace Geometry {
    internal class Rectangle2 : PdfArrayBase {
        internal static Rectangle2 CreateFromPOS(SequenceNode array) {
            if (array.GetAnnotation() == null) {
                array.SetAnnotation(new Rectangle2(array));
            }
            return (Rectangle2)array.GetAnnotation();
        }

        public static Rectangle2 FromValues(double x1, double y1, double x2, double y2) {
            SequenceNode cos = new SequenceNode();
            cos.Add(new PdfReal(x1));
            cos.Add(new PdfReal(y1));
            cos.Add(new PdfReal(x2));
            cos.Add(new PdfReal(y2));
            SequenceNode sequence = cos;
            return Rectangle2.CreateFromPOS(sequence);
        }

        private Rectangle2(SequenceNode array) {
            Runtime.StartupController.Initialize();
            // An array whose length is not exactly four is rejected here, so CreateFromPOS on a
            // three- or five-element array throws instead of returning a wrapper.
            if (array.Count != 4) {
                throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(460237974 << 1 ^ 920405032));
            }
            this.InitializeFrom(array);
        }

        public NumberNode this[int index] {
            get {
                // Reads the child at index as a numeric node on every access; the setter writes
                // the NumberNode's Number back into the same slot.
                return NumberNode.CreateFromPOS(this.GetArray().GetChild(index).AsNumeric());
            }
            set {
                this.GetArray().SetChild(index, value.Number);
            }
        }
    }
}
