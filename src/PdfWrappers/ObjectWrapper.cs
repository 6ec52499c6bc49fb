/*
 * Wraps an image XObject so it can be used as a PdfObjectBase, keeping one wrapper per object in
 * the object's tag. Wrap creates the wrapper on the first call and returns the cached one on later
 * calls. IsArray answers true, which marks this as the type AsArray casts to.
 */
namespace PdfWrappers
{
    using System;
    /// <summary>
    /// One wrapper per direct object, cached in its tag like the other wrappers.
    /// </summary>
    internal class ObjectWrapper : PdfObjectBases.PdfObjectBase
    {
        public static ObjectWrapper Wrap(Pdf.XObjects.ImageXObject directObject)
        {
            if (directObject.GetTag() == default)
            {
                directObject.SetTag(new ObjectWrapper(directObject));
            }
            return (ObjectWrapper)directObject.GetTag();
        }
        private ObjectWrapper(Pdf.XObjects.ImageXObject directObject)
            : base(directObject)
        {
        }
        public Pdf.XObjects.ImageXObject GetDirectObject()
        {
            // The base constructor stored the image as the wrapped dictionary, so this cast gets
            // back the object passed to Wrap.
            return (Pdf.XObjects.ImageXObject)this.wrappedDictionary;
        }
        public override System.Boolean IsArray()
        {
            return true;
        }
    }
}
