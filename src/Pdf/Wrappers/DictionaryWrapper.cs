using System;
using App.Streams;
using Crypto.Core;
using Pdf.XObjects;
using PdfObjectBases;

namespace Pdf.Wrappers
{
    class DictionaryWrapper
    {
        protected StreamNode wrappedDictionary;

		/// <summary>
		/// The wrapper is cached in the node's tag, so every call for the same node returns the
		/// same instance; XObject nodes get a PdfObjectBase wrapper instead of a plain one.
		/// </summary>
		public static DictionaryWrapper Wrap(StreamNode node)
		{
		    if (node.GetTag() == null) {
		        if (node is XObject) {
		            node.SetTag(PdfObjectBase.Create((XObject)node));
		        } else {
		            node.SetTag(new DictionaryWrapper(node));
		        }
		    }
		    return (DictionaryWrapper)node.GetTag();
		}
        public static DictionaryWrapper CreateNew()
        {
		    return Wrap(StreamNode.CreateDefault());
		}

        protected DictionaryWrapper(StreamNode node)
        {
		    Runtime.StartupController.Initialize();
		    wrappedDictionary = node;
        }

        public StreamNode GetDictionary()
        {
            return wrappedDictionary;
        }

        public ChunkedByteArray GetValue()
        {
            return wrappedDictionary.GetDecodedData();
        }

        public void SetValue(ChunkedByteArray value)
        {
            // A null value throws NullReferenceException, so the wrapped node never holds null
            // decoded data.
            wrappedDictionary.SetDecodedData(value != null ? value : throw new System.NullReferenceException());
        }
    }
}
