/*
 * Exposes the dictionary of an encoded stream as typed graphics-state properties. CreateFromPOS
 * binds one view per stream through the stream's annotation. Each getter reads its CacheKey entry
 * from the stream dictionary on every call and wraps the node it finds, returning null when the
 * entry is absent. Setters write the value's node back under the same key and pass null through
 * when the value is null.
 */
using App.Caching2;
using App.GraphicStates;
using App.Text;
using Model3;
using Naming;
using Payloads;
using PdfFunctions;
using PdfIntegers;
using PdfIntegerNumbers;
using Tree.Numerics;

namespace PdfPictures
{
    internal class PdfGraphicsStateView : GraphicStateBase
    {
        public static PdfGraphicsStateView CreateFromPOS(PdfEncodedStreams.PdfEncodedStream stream)
        {
            if (stream.GetAnnotation() == null)
            {
                stream.SetAnnotation(new PdfGraphicsStateView(stream));
            }
            return (PdfGraphicsStateView)stream.GetAnnotation();
        }

        private PdfGraphicsStateView(PdfEncodedStreams.PdfEncodedStream stream)
        {
            InitializeFromStream(stream);
        }

        public PdfEncodedStreams.PdfEncodedStream GetStream()
        {
            // Returns the bound node as a keyed stream; every property below goes through it to
            // reach the stream dictionary.
            return GetDictionary().AsKeyed();
        }

        protected void InitializeFromStream(PdfEncodedStreams.PdfEncodedStream stream)
        {
            SetDictionary(stream);
        }

        public TextBinding HalftoneName
        {
            get
            {
                BlobNode node = GetStream().GetStreamDictionary().GetString(CacheKey.HalftoneName);
                return node == null ? null : TextBinding.CreateFromPOS(node);
            }

            set
            {
                GetStream().GetStreamDictionary().SetChild(CacheKey.HalftoneName, value?.GetDictionary());
            }
        }

        public PdfIntegerNumber Width
        {
            get
            {
                // GetInteger returns the integer entry; absence gives a null property value.
                PdfInteger integer = GetStream().GetStreamDictionary().GetInteger(CacheKey.Width);
                // The cast to NumericNode only selects the null comparison; a present entry is
                // wrapped through PdfIntegerNumber's annotation cache.
                return (NumericNode)integer == null ? null : PdfIntegerNumber.CreateFromPOS(integer);
            }

            set
            {
                GetStream().GetStreamDictionary().SetChild(CacheKey.Width, value?.GetDictionary());
            }
        }

        public PdfIntegerNumber Height
        {
            get
            {
                PdfInteger integer = GetStream().GetStreamDictionary().GetInteger(CacheKey.Height);
                return (NumericNode)integer == null ? null : PdfIntegerNumber.CreateFromPOS(integer);
            }

            set
            {
                GetStream().GetStreamDictionary().SetChild(CacheKey.Height, value?.GetDictionary());
            }
        }

        public PdfObject TransferFunction
        {
            get
            {
                Tree.Core.TreeNode node = GetStream().GetStreamDictionary().GetChild(CacheKey.TransferFunction);
                if (node == null) return null;

                // An indexed entry whose Symbol equals CacheKey.Identity is returned as a
                // NameWrapper; any other entry, including an indexed one with a different symbol,
                // is handed to PdfFunction.CreateFromPOS.
                if (node.IsIndexed() && node.AsIndexed().Symbol == CacheKey.Identity) return NameWrapper.CreateFromPOS(node.AsIndexed());
                return PdfFunction.CreateFromPOS(node);
            }

            set
            {
                GetStream().GetStreamDictionary().SetChild(CacheKey.TransferFunction, value?.GetDictionary());
            }
        }
    }
}
