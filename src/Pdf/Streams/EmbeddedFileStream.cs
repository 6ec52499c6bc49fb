/*
 * Wraps a keyed stream node that holds an embedded file's bytes. CreateNew builds a dictionary
 * with Type and Subtype names over an empty byte buffer and wraps it. Reads return the decoded
 * bytes, and writes store new bytes while updating the Length entry to match.
 */
using System;
using Model3;
using Sys = System;
using Crypto.Core;
using PdfNames;
using PdfEncodedStreams;
using App.Caching2;
using PdfIntegers;

namespace Pdf.Streams
{
    internal class EmbeddedFileStream : PdfObject
    {
        internal static EmbeddedFileStream CreateFromPOS(Tree.Core.TreeNode node)
        {
            // Only keyed nodes are accepted, which lets GetLength and SetLength call AsKeyed
            // later. Any other node throws before an annotation is attached.
            if (!node.IsKeyed())
            {
                throw new Sys.Exception(ResourceKeyProvider.StringLookup.GetMessage(453529152 ^ 453602508));
            }

            if (node.GetAnnotation() == null)
            {
                node.SetAnnotation(new EmbeddedFileStream(node));
            }

            return (EmbeddedFileStream) node.GetAnnotation();
        }

        public static EmbeddedFileStream CreateNew()
        {
            ObjectTree.TreeNode dict = new ObjectTree.TreeNode();
            dict.SetChild(CacheKey.Type, new PdfName(CacheKey.EmbeddedFile));
            dict.SetChild(CacheKey.Subtype, new PdfName(CacheKey.EmbeddedFileSubtype));
            // The zero-length buffer means a new stream starts empty until SetLength supplies
            // data.
            PdfEncodedStream created = new PdfEncodedStream(dict, new ChunkedByteArray(0L));
            PdfEncodedStream stream = created;
            return CreateFromPOS(stream);
        }

        private EmbeddedFileStream(Tree.Core.TreeNode node)
        {
            SetDictionary(node);
        }

        public ChunkedByteArray GetLength()
        {
            return GetDictionary().AsKeyed().GetDecodedData();
        }

        public void SetLength(ChunkedByteArray data)
        {
            if (GetDictionary().IsKeyed())
            {
                GetDictionary().AsKeyed().SetDecodedData(data);
                // Length is written from data.Length cast to int, which keeps the dictionary in
                // step with the bytes just stored.
                GetDictionary().AsKeyed().GetStreamDictionary().SetChild(CacheKey.Length,
                    new PdfInteger((int) data.Length));
            }
            else
            {
                throw new Sys.Exception(ResourceKeyProvider.StringLookup.GetMessage(1858944183 ^ 1858870897));
            }
        }
    }
}
