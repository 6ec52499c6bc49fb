/*
 * Presents an encoded stream's dictionary as image-state properties, in the same shape as a
 * graphics-state view over a stream. CreateFromPOS stores one instance in the stream's annotation
 * and returns it on later calls, so every caller shares one view per stream. Getters look up a
 * CacheKey entry in the stream dictionary on each call and wrap the node, or return null if it is
 * absent. Setters write the value's node back under that key.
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

namespace PdfShapes
{
    internal class PdfImageState : GraphicStateBase
    {
        public static PdfImageState CreateFromPOS(PdfEncodedStreams.PdfEncodedStream stream)
        {
            if (stream.GetAnnotation() == null)
            {
                stream.SetAnnotation(new PdfImageState(stream));
            }
            // If the stream's annotation already holds an object of an unrelated type, this cast
            // throws InvalidCastException rather than creating a view.
            return (PdfImageState)stream.GetAnnotation();
        }

        private PdfImageState(PdfEncodedStreams.PdfEncodedStream stream)
        {
            InitializeFromStream(stream);
        }

        public PdfEncodedStreams.PdfEncodedStream BackingStream()
        {
            // Reaches the bound stream through GetDictionary().AsKeyed(); all properties read and
            // write through its stream dictionary.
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
                BlobNode node = BackingStream().GetStreamDictionary().GetString(CacheKey.HalftoneName);
                return node == null ? null : TextBinding.CreateFromPOS(node);
            }

            set
            {
                BackingStream().GetStreamDictionary().SetChild(CacheKey.HalftoneName, value?.GetDictionary());
            }
        }

        public PdfIntegerNumber Width
        {
            get
            {
                // GetInteger returns the integer entry; the cast to
                // NumericNode is only for the null check.
                PdfInteger integer = BackingStream().GetStreamDictionary().GetInteger(CacheKey.Width);
                return (NumericNode)integer == null ? null : PdfIntegerNumber.CreateFromPOS(integer);
            }

            set
            {
                BackingStream().GetStreamDictionary().SetChild(CacheKey.Width, value?.GetDictionary());
            }
        }

        public PdfIntegerNumber Height
        {
            get
            {
                PdfInteger integer = BackingStream().GetStreamDictionary().GetInteger(CacheKey.Height);
                return (NumericNode)integer == null ? null : PdfIntegerNumber.CreateFromPOS(integer);
            }

            set
            {
                BackingStream().GetStreamDictionary().SetChild(CacheKey.Height, value?.GetDictionary());
            }
        }

        /// <summary>
        /// Width2 and Height2 are read and written exactly like Width and Height, under the same
        /// Width and Height keys.
        /// </summary>
        public PdfIntegerNumber Width2
        {
            get
            {
                PdfInteger integer = BackingStream().GetStreamDictionary().GetInteger(CacheKey.Width);
                return (NumericNode)integer == null ? null : PdfIntegerNumber.CreateFromPOS(integer);
            }

            set
            {
                // Because the key is shared, a value assigned here is the one Width then reads
                // back, and the reverse also holds.
                BackingStream().GetStreamDictionary().SetChild(CacheKey.Width, value?.GetDictionary());
            }
        }

        public PdfIntegerNumber Height2
        {
            get
            {
                PdfInteger integer = BackingStream().GetStreamDictionary().GetInteger(CacheKey.Height);
                return (NumericNode)integer == null ? null : PdfIntegerNumber.CreateFromPOS(integer);
            }

            set
            {
                BackingStream().GetStreamDictionary().SetChild(CacheKey.Height, value?.GetDictionary());
            }
        }

        public PdfObject TransferFunction
        {
            get
            {
                Tree.Core.TreeNode node = BackingStream().GetStreamDictionary().GetChild(CacheKey.TransferFunction);
                if (node == null) return null;

                // An entry that is an indexed node with the Identity symbol yields a NameWrapper;
                // every other node, whatever its kind, is wrapped by PdfFunction.CreateFromPOS.
                if (node.IsIndexed() && node.AsIndexed().Symbol == CacheKey.Identity) return NameWrapper.CreateFromPOS(node.AsIndexed());
                return PdfFunction.CreateFromPOS(node);
            }

            set
            {
                // Any PdfObject can be stored here, but the getter returns a NameWrapper only for
                // the Identity name, so any other name comes back through PdfFunction.
                BackingStream().GetStreamDictionary().SetChild(CacheKey.TransferFunction, value?.GetDictionary());
            }
        }
    }
}
