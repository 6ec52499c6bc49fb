/*
 * Wraps a PdfName as a Destination that identifies itself through IsName. CreateFromPOS makes a
 * new wrapper on every call and caches nothing, and FromString builds the name from text.
 */
namespace NameObjects
{
    internal class NameObject : 
        Destinations.Destination
    {
        public static NameObject CreateFromPOS(PdfNames.PdfName posName)
        {
            return new NameObject(posName);
        }
        
        public static NameObject FromString(string a)
        {
            return CreateFromPOS(new PdfNames.PdfName(a));
        }

        protected NameObject(PdfNames.PdfName a) : base(a)
        {
        }

        
        public override bool IsName()
        {
            return true;
        }



        /// <summary>
        /// The cast relies on the node having been passed in as a PdfName, which the constructor's
        /// parameter type ensures.
        /// </summary>
        public  PdfNames.PdfName GetName()
        {
            return ((PdfNames.PdfName)this.GetDictionary());
        }

    }
}
