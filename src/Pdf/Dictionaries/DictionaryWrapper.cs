/*
 * DictionaryWrapper wraps a PostScript XObject, and Wrap keeps at most one wrapper per object by
 * storing it in the object's tag. The wrapper reads the object's decoded data lazily and caches
 * it, and SetDictionary writes new data through to the object.
 */
namespace Pdf.Dictionaries
{
    using System;
    internal class DictionaryWrapper : PdfObjectBases.PdfObjectBase
    {
        private Crypto.Core.ChunkedByteArray dictionary;
        /// <summary>
        /// The first call stores a new wrapper in the tag, and later calls return that same
        /// instance, so every caller shares one data cache.
        /// </summary>
        public static DictionaryWrapper Wrap(Pdf.XObjects.PostScriptXObject annotation)
        {
            if (annotation.GetTag() == default)
            {
                annotation.SetTag(new DictionaryWrapper(annotation));
            }
            return (DictionaryWrapper)annotation.GetTag();
        }
        private DictionaryWrapper(Pdf.XObjects.PostScriptXObject annotation)
            : base(annotation)
        {
        }
        public Pdf.XObjects.PostScriptXObject GetUnderlying2()
        {
            return (Pdf.XObjects.PostScriptXObject)this.wrappedDictionary;
        }
        /// <summary>
        /// Read once and cached; SetDictionary drops the cache, so after a set this reads the new
        /// value.
        /// </summary>
        public Crypto.Core.ChunkedByteArray GetDictionary5()
        {
            if (this.dictionary is null)
            {
                this.dictionary = this.GetUnderlying2().GetDecodedData();
            }
            return this.dictionary;
        }
        public void SetDictionary(Crypto.Core.ChunkedByteArray value)
        {
            // Null throws before anything is written. The cache is cleared only after the
            // underlying object holds the new data.
            this.GetUnderlying2().SetDecodedData(value ?? throw new NullReferenceException());
            this.dictionary = null;
        }
    }
}
