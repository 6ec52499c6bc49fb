/*
 * Exposes ten entries of a wrapped dictionary, each read as a name tree and written as that tree's
 * reference. Each getter fetches the entry as a dictionary and returns the NameTree wrapper for
 * it, or null when the entry is absent. Each setter stores the given tree's GetReference value, or
 * passes null when given null. The IDS and URLS entries use explicit getter and setter methods
 * instead of properties but follow the same pattern. Because the constructor is private, instances
 * come only from CreateFromPOS or CreateDefault.
 */
namespace CatalogDictionaries
{
    internal class DocumentCatalog : PdfBases.DictionaryElementBase
    {
        /// <summary>
        /// Returns the wrapper already attached to the dictionary when there is one. The
        /// constructor attaches itself as well, so the SetWrapper call here stores the same
        /// instance a second time.
        /// </summary>
        internal static DocumentCatalog CreateFromPOS(PdfDictionaries.PdfDictionary dict)
        {
            if (dict.GetWrapper() == null)
            {
                dict.SetWrapper(new DocumentCatalog(dict));
            }
            return (DocumentCatalog)(object)dict.GetWrapper();
        }

        private DocumentCatalog(PdfDictionaries.PdfDictionary dict)
        {
            SetPdfDictionary(dict);
            // The dictionary points back at this catalog as soon as construction ends, before
            // CreateFromPOS returns.
            GetPdfObject().SetWrapper(this);
        }

        /// <summary>
        /// Builds the catalog on a new empty dictionary and sets no entries. Unlike
        /// ObjectArray.CreateEmpty, it makes no Register call.
        /// </summary>
        public static DocumentCatalog CreateDefault()
        {
            return CreateFromPOS(new PdfDictionaries.PdfDictionary());
        }

        public NameTrees.NameTree Dests
        {
            get
            {
                // The entry is fetched as a dictionary and wrapped through NameTree.CreateFromPOS,
                // so repeated reads of the same dictionary go through that factory's wrapper
                // handling.
                PdfDictionaries.PdfDictionary dictionary =
                    GetPdfObject().GetDictionaryEntry(PdfKeys.KeyNames.Dests);
                if (dictionary != null)
                {
                    return NameTrees.NameTree.CreateFromPOS(dictionary);
                }
                return null;
            }
            // Stores the tree's reference rather than its dictionary. Assigning null passes null
            // to SetEntry for this key.
            set
            {
                GetPdfObject().SetEntry(PdfKeys.KeyNames.Dests,
                    value == null ? null : value.GetReference());
            }
        }

        /// <summary>
        /// Works the same way as Dests, but keyed by AP.
        /// </summary>
        public NameTrees.NameTree AP
        {
            get
            {
                PdfDictionaries.PdfDictionary dictionary =
                    GetPdfObject().GetDictionaryEntry(PdfKeys.KeyNames.AP);
                if (dictionary != null)
                {
                    return NameTrees.NameTree.CreateFromPOS(dictionary);
                }
                return null;
            }
            set
            {
                GetPdfObject().SetEntry(PdfKeys.KeyNames.AP,
                    value == null ? null : value.GetReference());
            }
        }

        /// <summary>
        /// Same read and write pattern as Dests, keyed by JavaScript.
        /// </summary>
        public NameTrees.NameTree JavaScript
        {
            get
            {
                PdfDictionaries.PdfDictionary dictionary =
                    GetPdfObject().GetDictionaryEntry(PdfKeys.KeyNames.JavaScript);
                if (dictionary != null)
                {
                    return NameTrees.NameTree.CreateFromPOS(dictionary);
                }
                return null;
            }
            set
            {
                GetPdfObject().SetEntry(PdfKeys.KeyNames.JavaScript,
                    value == null ? null : value.GetReference());
            }
        }

        /// <summary>
        /// The result is read as a name tree like the other entries, keyed by Pages.
        /// </summary>
        public NameTrees.NameTree Pages
        {
            get
            {
                PdfDictionaries.PdfDictionary dictionary =
                    GetPdfObject().GetDictionaryEntry(PdfKeys.KeyNames.Pages);
                if (dictionary != null)
                {
                    return NameTrees.NameTree.CreateFromPOS(dictionary);
                }
                return null;
            }
            set
            {
                GetPdfObject().SetEntry(PdfKeys.KeyNames.Pages,
                    value == null ? null : value.GetReference());
            }
        }

        /// <summary>
        /// Same pattern, keyed by Templates. The getter returns null when the entry is missing.
        /// </summary>
        public NameTrees.NameTree Templates
        {
            get
            {
                PdfDictionaries.PdfDictionary dictionary =
                    GetPdfObject().GetDictionaryEntry(PdfKeys.KeyNames.Templates);
                if (dictionary != null)
                {
                    return NameTrees.NameTree.CreateFromPOS(dictionary);
                }
                return null;
            }
            set
            {
                GetPdfObject().SetEntry(PdfKeys.KeyNames.Templates,
                    value == null ? null : value.GetReference());
            }
        }

        /// <summary>
        /// This method pair covers the IDS entry instead of a property. It reads and writes exactly
        /// as the properties do.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public NameTrees.NameTree GetSpecialEntry()
        {
            PdfDictionaries.PdfDictionary
                dictionary = GetPdfObject().GetDictionaryEntry(PdfKeys.KeyNames.IDS);
            if (dictionary != null)
            {
                return NameTrees.NameTree.CreateFromPOS(dictionary);
            }
            return null;
        }

        /// <summary>
        /// A null argument passes null to SetEntry for IDS. Otherwise the tree's reference is
        /// stored.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSpecialEntry(NameTrees.NameTree value)
        {
            GetPdfObject().SetEntry(PdfKeys.KeyNames.IDS, value == null ? null :
                value.GetReference());
        }

        /// <summary>
        /// Reads the URLS entry the same way, returning null when no dictionary is found under that
        /// key.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public NameTrees.NameTree GetSecondaryEntry()
        {
            PdfDictionaries.PdfDictionary dictionary =
                GetPdfObject().GetDictionaryEntry(PdfKeys.KeyNames.URLS);
            if (dictionary != null)
            {
                return NameTrees.NameTree.CreateFromPOS(dictionary);
            }
            return null;
        }

        /// <summary>
        /// Writes the URLS entry with the tree's reference, or null to clear it.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSecondaryEntry(NameTrees.NameTree value)
        {
            GetPdfObject().SetEntry(PdfKeys.KeyNames.URLS, value == null ? null :
                value.GetReference());
        }

        /// <summary>
        /// Same name-tree pattern, keyed by EmbeddedFiles.
        /// </summary>
        public NameTrees.NameTree EmbeddedFiles
        {
            get
            {
                PdfDictionaries.PdfDictionary dictionary =
                    GetPdfObject().GetDictionaryEntry(PdfKeys.KeyNames.EmbeddedFiles);
                if (dictionary != null)
                {
                    return NameTrees.NameTree.CreateFromPOS(dictionary);
                }
                return null;
            }
            set
            {
                GetPdfObject().SetEntry(PdfKeys.KeyNames.EmbeddedFiles,
                    value == null ? null : value.GetReference());
            }
        }

        /// <summary>
        /// Same name-tree pattern, keyed by AlternatePresentations.
        /// </summary>
        public NameTrees.NameTree AlternatePresentations
        {
            get
            {
                PdfDictionaries.PdfDictionary dictionary =
                    GetPdfObject().GetDictionaryEntry(PdfKeys.KeyNames.AlternatePresentations);
                if (dictionary != null)
                {
                    return NameTrees.NameTree.CreateFromPOS(dictionary);
                }
                return null;
            }
            set
            {
                GetPdfObject().SetEntry(PdfKeys.KeyNames.AlternatePresentations,
                    value == null ? null : value.GetReference());
            }
        }

        /// <summary>
        /// Same name-tree pattern, keyed by Renditions.
        /// </summary>
        public NameTrees.NameTree Renditions
        {
            get
            {
                PdfDictionaries.PdfDictionary dictionary =
                    GetPdfObject().GetDictionaryEntry(PdfKeys.KeyNames.Renditions);
                if (dictionary != null)
                {
                    return NameTrees.NameTree.CreateFromPOS(dictionary);
                }
                return null;
            }
            set
            {
                GetPdfObject().SetEntry(PdfKeys.KeyNames.Renditions,
                    value == null ? null : value.GetReference());
            }
        }
    }
}
