/*
 * Wraps a PdfName in one NameWrapper cached on that name, built from an existing name, from a
 * string or from a cache key; the object the wrapper stores is the name itself.
 */
namespace Naming
{
    class NameWrapper : Model3.PdfObject
    {
        public static NameWrapper CreateFromPOS(PdfNames.PdfName name)
        {
            if (name.GetAnnotation() == null) name.SetAnnotation(new NameWrapper(name));
            return (NameWrapper)name.GetAnnotation();
        }

        public static NameWrapper FromString(string text)
        {
            var name = new PdfNames.PdfName(text);
            return CreateFromPOS(name);
        }

        public static NameWrapper FromKey(App.Caching2.CacheKey key)
        {
            var name = new PdfNames.PdfName(key);
            name.SetAnnotation(CreateFromPOS(name));
            return (NameWrapper)name.GetAnnotation();
        }

        protected NameWrapper(PdfNames.PdfName name)
            : base()
        {
            // The constructor sends the name through the Value setter, so SetDictionary stores it
            // and the getter reads it back through AsIndexed.
            Value = name;
        }
        public PdfNames.PdfName Value
        {
            // return name
            get { return GetDictionary().AsIndexed(); }
            // set name
            set { SetDictionary(value); }
        }
    }
}
