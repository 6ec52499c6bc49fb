using Runtime;
using HexData;
using Payloads;
using Model3;

namespace App.Text
{
    /// <summary>
    /// A stream object, like a string object, is a sequence of bytes.
    /// </summary>
    internal class TextBinding : PdfObject
    {
        /// <summary>
        /// Creates a <see cref="TextBinding"/> instance from a blob node.
        /// </summary>
        /// <param name="str">The node to create the instance from.</param>
        public static TextBinding CreateFromPOS(BlobNode str)
        {
            // The node's annotation caches the wrapper, so each blob node yields a single
            // TextBinding.
            if (str.GetAnnotation() == null)
            {
                str.SetAnnotation(new TextBinding(str));
            }
            return (TextBinding)str.GetAnnotation();
        }

        /// <summary>
        /// Creates a <see cref="TextBinding"/> instance from a byte array.
        /// </summary>
        /// <param name="a">The byte array to create the instance from.</param>
        public static TextBinding FromBytes(byte[] a)
        {
            // The bytes are wrapped in a new HexString, so each call produces a fresh node and
            // therefore a fresh wrapper rather than reusing an earlier one.
            BlobNode dispStr = new HexString(a);

            return CreateFromPOS(dispStr);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextBinding"/> class.
        /// </summary>
        protected TextBinding(BlobNode a)
        {
            StartupController.Initialize();
            InitializeBuffer(a);
        }

        /// <summary>
        /// The actual byte contents of the stream.
        /// </summary>
        public BlobNode Buffer()
        {
            return GetDictionary().AsSlot();
        }

        /// <summary>
        /// The actual byte contents of the stream.
        /// </summary>
        public void InitializeBuffer(BlobNode a)
        {
            // Calling this again replaces the node the wrapper reads from, but the annotation of
            // the earlier node still points at this wrapper.
            SetDictionary(a);
        }
    }
}
