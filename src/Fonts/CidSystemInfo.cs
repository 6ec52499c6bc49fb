/*
 * Exposes a CID system-info dictionary through typed Registry, Ordering and Supplement properties.
 * CreateFromPOS stores the wrapper on the underlying dictionary and reuses it on later calls, so
 * one dictionary yields one shared wrapper. Getters convert the stored string or integer into
 * wrapper values and return null when the key is absent or has a different type. Setters convert
 * back through ToParsedValue and pass null through unchanged.
 */
namespace Fonts
{
    internal class CidSystemInfo : Wrappers.DictionaryBackedObject
    {
        internal static CidSystemInfo CreateFromPOS(Symbols.FontResource dict)
        {
            // Only the first call constructs a wrapper. Later calls return the cached one, so
            // state kept on the wrapper is shared by all callers.
            if (dict.GetWrapper() == null)
            {
                dict.SetWrapper(new CidSystemInfo(dict));
            }

            return (CidSystemInfo)dict.GetWrapper();
        }

        private CidSystemInfo(Symbols.FontResource a)
        {
            Initialize(a);
        }

        public TextValues.TextString Registry
        {
            get
            {
                // GetString yields null both for a missing key and for a value of another type,
                // and both cases reach the null return.
                StringObjects.PdfString a = GetDictionary().GetString(Syntax.CMapSymbolKind.Registry);
                if (a != null)
                {
                    return TextValues.TextString.CreateFromPOS(a);
                }

                return null;
            }

            set
            {
                GetDictionary().Set(Syntax.CMapSymbolKind.Registry, value?.ToParsedValue());
            }
        }

        public TextValues.TextString Ordering
        {
            get
            {
                StringObjects.PdfString a = GetDictionary().GetString(Syntax.CMapSymbolKind.Ordering);
                if (a != null)
                {
                    return TextValues.TextString.CreateFromPOS(a);
                }

                return null;
            }

            set
            {
                GetDictionary().Set(Syntax.CMapSymbolKind.Ordering, value?.ToParsedValue());
            }
        }

        public IntegerValues.IntegerValue Supplement
        {
            get
            {
                // Supplement is read only as an integer entry, so other types read as absent.
                Numbers.PdfInteger a = GetDictionary().GetInteger(Syntax.CMapSymbolKind.Supplement);
                if (a != null)
                {
                    return IntegerValues.IntegerValue.CreateFromPOS(a);
                }

                return null;
            }

            set
            {
                GetDictionary().Set(Syntax.CMapSymbolKind.Supplement, value?.ToParsedValue());
            }
        }
    }
}
