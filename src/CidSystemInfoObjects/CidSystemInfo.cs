/*
 * Wraps a CIDSystemInfo dictionary with typed accessors for its Registry, Ordering and Supplement
 * entries. Instances come only from CreateFromPOS, because the constructor is private.
 * CreateFromPOS stores the wrapper on the dictionary itself, so each later call for the same
 * dictionary returns the same object. Each getter reads the raw entry and wraps it, and each
 * setter writes the wrapped object's underlying PDF object back.
 */
namespace CidSystemInfoObjects {
    /// <summary>
    /// Represents a CIDSystemInfo dictionary.
    /// </summary>
    internal class CidSystemInfo : PdfBases.DictionaryElementBase {
        /// <summary>
        /// Creates a representing object from a Pos dictionary object.
        /// </summary>
        internal static CidSystemInfo CreateFromPOS(PdfDictionaries.PdfDictionary dict) {
            // The wrapper is created once and cached on the dictionary; the cast below assumes
            // that any wrapper already attached is a CidSystemInfo.
            if (dict.GetWrapper() == null) {
                dict.SetWrapper(new CidSystemInfo(dict));
            }
            return (CidSystemInfo)dict.GetWrapper();
        }

        private CidSystemInfo(PdfDictionaries.PdfDictionary dict) {
            this.SetDictionary(dict);
        }

        /// <summary>
        /// Gets or sets the registry.
        /// </summary>
        public PdfStrings.PdfString Registry {
            get {
                var value = this.GetDictionary().GetStringValue(PdfKeys.KeyNames.Registry);
                // When GetStringValue yields null, the property returns null rather than a
                // wrapper.
                if (value != null) {
                    return PdfStrings.PdfString.CreateFromPOS(value);
                }
                return null;
            }

            // A null value is passed straight to Set instead of being unwrapped, so clearing needs
            // no wrapper object.
            set => this.GetDictionary().Set(PdfKeys.KeyNames.Registry, value == null ? null : value.GetPdfObject());
        }

        /// <summary>
        /// Gets or sets the ordering.
        /// </summary>
        public PdfStrings.PdfString Ordering {
            get {
                var value = this.GetDictionary().GetStringValue(PdfKeys.KeyNames.Ordering);
                if (value != null) {
                    return PdfStrings.PdfString.CreateFromPOS(value);
                }
                return null;
            }

            set => this.GetDictionary().Set(PdfKeys.KeyNames.Ordering, value == null ? null : value.GetPdfObject());
        }

        /// <summary>
        /// Gets the supplement.
        /// </summary>
        public PdfFontInfo.IntegerValue Supplement {
            get {
                var value = this.GetDictionary().GetNumber(PdfKeys.KeyNames.Supplement);
                if (value != null) {
                    return PdfFontInfo.IntegerValue.CreateFromPOS(value);
                }
                return null;
            }

            set => this.GetDictionary().Set(PdfKeys.KeyNames.Supplement, value == null ? null : value.GetPdfObject());
        }
    }
}
