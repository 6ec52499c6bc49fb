namespace PdfWrappers
{
    using System;
    /// <summary>
    /// One wrapper per direct object, cached in its tag like the other wrappers.
    /// </summary>
    internal class ObjectWrapper : PdfObjectBases.PdfObjectBase
    {
        public static ObjectWrapper Wrap(Pdf.DirectObjects.DirectObject directObject)
        {
            if (directObject.GetTag() == default)
            {
                directObject.SetTag(new ObjectWrapper(directObject));
            }
            return (ObjectWrapper)directObject.GetTag();
        }
        private ObjectWrapper(Pdf.DirectObjects.DirectObject directObject)
            : base(directObject)
        {
        }
        public Pdf.DirectObjects.DirectObject GetDirectObject()
        {
            return (Pdf.DirectObjects.DirectObject)this.wrappedDictionary;
        }
        public override System.Boolean IsArray()
        {
            return true;
        }
    }
}
