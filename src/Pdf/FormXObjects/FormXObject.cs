/*
 * Wraps a PDF stream as a form XObject and exposes its dictionary entries (resources, bounding
 * box, matrix, structure parent keys) and its decoded content as typed properties. Instances come
 * only through CreateFromPOS, which stores the wrapper as the stream's annotation, so later calls
 * for the same stream return the same object. CreateDefault2 builds a new stream with a form
 * subtype, a zero bounding box and empty resources, then wraps it through that same path. Each
 * property reads and writes the stream dictionary directly, so changes show up for anyone holding
 * the stream.
 */
using System.Collections.Generic;
using App.Caching2;
using Crypto.Core;
using Pdf.XObjects;
using PdfIntegers;
using PdfIntegerNumbers;
using PdfEncodedStreams;
using PageResources;

namespace Pdf.FormXObjects
{
    internal class FormXObject : XObject
    {
        internal static FormXObject CreateFromPOS(PdfEncodedStream stream)
        {
            // If the stream already carries an annotation, it is returned after a cast, so an
            // annotation of another type makes the cast throw InvalidCastException.
            if (stream.GetAnnotation() is null)
            {
                stream.SetAnnotation(new FormXObject(stream));
            }
            return (FormXObject)stream.GetAnnotation();
        }

        public static FormXObject CreateDefault2()
        {
            // Starts from content of length 0 and a new dictionary node; the subtype, a BBox of
            // four zero reals and an empty resource node are added before wrapping.
            var stream = new PdfEncodedStream(
                new ChunkedByteArray(0L),
                new Bindings.DeclarationNode(
                    Symbols.ElementKind.Dictionary));

            stream.GetStreamDictionary().AddChild(
                CacheKey.Subtype,
                new PdfNames.PdfName(
                    CacheKey.Form));

            var bbox = new NodeModel.SequenceNode();
            bbox.Add(new PdfNumeric.PdfReal(0d));
            bbox.Add(new PdfNumeric.PdfReal(0d));
            bbox.Add(new PdfNumeric.PdfReal(0d));
            bbox.Add(new PdfNumeric.PdfReal(0d));
            stream.GetStreamDictionary().AddChild(
                CacheKey.BBox,
                bbox);

            stream.GetStreamDictionary().AddChild(
                CacheKey.Resources,
                new ObjectTree.TreeNode());

            return CreateFromPOS(stream);
        }

        private FormXObject(PdfEncodedStream a) => InitializeStream(a);

        public ResourceDictionary Resources
        {
            get
            {
                // The property is null when the Resources entry is missing or is not a tree node;
                // otherwise the node is wrapped through ResourceDictionary.CreateFromPOS.
                return Stream().GetStreamDictionary().GetNode(CacheKey.Resources) is ObjectTree.TreeNode a
                    ? ResourceDictionary.CreateFromPOS(a)
                    : null;
            }
            set
			{
				Stream().GetStreamDictionary().SetChild(CacheKey.Resources, value?.GetDictionary());
			}
        }

		public ChunkedByteArray GetObjectId()
		{
			// Returns the stream's decoded content wrapped in a new ChunkedByteArray; SetObjectId
			// writes content back the same way.
			return new ChunkedByteArray(Stream().GetDecodedData());
		}

		public void SetObjectId(ChunkedByteArray a)
		{
			// Stores a new ChunkedByteArray built from the argument, not the argument object
			// itself.
			Stream().SetDecodedData(new ChunkedByteArray(a));
		}

		public PdfGeometry.TransformMatrix BBox
        {
            get
            {
                // The property is null when the BBox entry is absent or is not a sequence node;
                // Matrix below follows the same rule.
                return Stream().GetStreamDictionary().GetArray(CacheKey.BBox) is NodeModel.SequenceNode a
                    ? PdfGeometry.TransformMatrix.CreateFromPOS(a)
                    : null;
            }
            set
			{
				Stream().GetStreamDictionary().SetChild(CacheKey.BBox, value?.GetDictionary());
			}
        }
        public Pdf.Geometry.TransformMatrix Matrix
        {
            get
            {
                return Stream().GetStreamDictionary().GetArray(CacheKey.Matrix) is NodeModel.SequenceNode a
                    ? Pdf.Geometry.TransformMatrix.CreateFromPOS(a)
                    : null;
            }
            set
			{
				Stream().GetStreamDictionary().SetChild(CacheKey.Matrix, value?.GetDictionary());
			}
        }
        public PdfIntegerNumber StructParents
        {
            get
            {
                PdfInteger a = Stream().GetStreamDictionary().GetInteger(CacheKey.StructParents);
                // A missing integer for this key makes the property null rather than zero;
                // StructParent behaves the same.
                return a != null
                    ? PdfIntegerNumber.CreateFromPOS(a)
                    : null;
            }
            set
			{
				Stream().GetStreamDictionary().SetChild(CacheKey.StructParents, value?.GetDictionary());
			}
        }
        public PdfIntegerNumber StructParent
        {
            get
            {
                PdfInteger a = Stream().GetStreamDictionary().GetInteger(CacheKey.StructParent);
                return a != null
                    ? PdfIntegerNumber.CreateFromPOS(a)
                    : null;
            }
            set
			{
				Stream().GetStreamDictionary().SetChild(CacheKey.StructParent, value?.GetDictionary());
			}
        }

        /// <summary>
        /// Overrides the base kind check so that callers can tell a form apart from the other
        /// XObject kinds.
        /// </summary>
        public override bool IsForm()
        {
            return true;
        }
    }
}
