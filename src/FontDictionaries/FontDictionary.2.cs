/*
 * Wraps a font dictionary, exposes its BaseFont entry as a FontObject, and can build a new
 * dictionary with fixed Type and Subtype names plus BaseFont and Encoding names chosen by the
 * caller.
 */
namespace FontDictionaries
{
    internal class FontDictionary : DictionaryBases.DictionaryBase
    {
        public static FontDictionary CreateFromPOS(PdfDictionaries.PdfDictionary dict)
        {
            if (dict.GetWrapper() == null)
            {
                dict.SetWrapper(new FontDictionary(dict));
            }
            return (FontDictionary)(object)dict.GetWrapper();
        }

        /// <summary>
        /// All four name entries are set and the dictionary is registered before it is wrapped.
        /// Type is always Font and Subtype is always Type1.
        /// </summary>
        public static FontDictionary CreateWithEntries(
            PdfKeys.KeyNames baseFont, PdfKeys.KeyNames encoding)
        {
            PdfDictionaries.PdfDictionary dict = new PdfDictionaries.PdfDictionary();
            dict.SetEntry(PdfKeys.KeyNames.Type,
                new PdfNameObjects.DictEntry(PdfKeys.KeyNames.Font));
            dict.SetEntry(PdfKeys.KeyNames.Subtype,
                new PdfNameObjects.DictEntry(PdfKeys.KeyNames.Type1));
            dict.SetEntry(PdfKeys.KeyNames.BaseFont,
                new PdfNameObjects.DictEntry(baseFont));
            dict.SetEntry(PdfKeys.KeyNames.Encoding,
                new PdfNameObjects.DictEntry(encoding));
            dict.Register();
            return CreateFromPOS(dict);
        }

        /// <summary>
        /// Unlike the factory, this constructor does not attach itself to the dictionary. Only
        /// CreateFromPOS stores the wrapper.
        /// </summary>
        internal FontDictionary(PdfDictionaries.PdfDictionary dict)
        {
            SetPdfDictionary(dict);
        }

        public FontObjects.FontObject BaseFont
        {
            get
            {
                PdfNameObjects.DictEntry entry =
                GetPdfObject().GetNameEntry(PdfKeys.KeyNames.BaseFont);
                if (entry != null)
                {
                    return FontObjects.FontObject.CreateFromPOS(entry);
                }
                return null;
            }
            // Writes the FontObject's reference, or null when cleared, while the getter reads the
            // entry back as a name.
            set
            {
                GetPdfObject().SetEntry(PdfKeys.KeyNames.BaseFont,
                    value == null ? null : value.GetReference());
            }
        }
    }
}
