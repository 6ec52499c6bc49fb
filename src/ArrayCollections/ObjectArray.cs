/*
 * Presents the elements of a PdfArray as item objects, letting callers add, insert, find, remove
 * and replace them, with each change going straight to the underlying array. Items are stored
 * through their GetPdfObject value, while removal and lookup search for their GetReference value.
 * Reads turn an element's resolved dictionary into a direct, indirect or reference item according
 * to its subtype entries.
 */
using System.Reflection;

namespace ArrayCollections
{
    [DefaultMember("Item")]
    internal class ObjectArray : ArrayBases.ArrayBase
    {
        /// <summary>
        /// Reuses the wrapper already stored on the array. If a wrapper of another type was stored
        /// there, the cast throws InvalidCastException.
        /// </summary>
        internal static ObjectArray CreateFromPOS(PdfArrays.PdfArray array)
        {
            if (array.GetWrapper() == null)
            {
                array.SetWrapper(new ObjectArray(array));
            }
            return (ObjectArray)(object)array.GetWrapper();
        }

        /// <summary>
        /// The wrapper is attached before Register is called, so the registered array already
        /// carries this ObjectArray.
        /// </summary>
        public static ObjectArray CreateEmpty()
        {
            ObjectArray objectArray = CreateFromPOS(new PdfArrays.PdfArray());
            objectArray.GetPdfArray().Register();
            return objectArray;
        }

        private ObjectArray(PdfArrays.PdfArray array)
        {
            SetPdfArray(array);
        }

        public int Count
        {
            get
            {
                return GetPdfArray().Count;
            }
        }

        public void Add(ItemBases.ItemBase item)
        {
            GetPdfArray().Add(item.GetPdfObject());
        }

        public void Add(ReferenceItems.ReferenceItem item)
        {
            GetPdfArray().Add(item.GetPdfObject());
        }

        public void Insert(int index, ItemBases.ItemBase item)
        {
            GetPdfArray().Insert(index, item.GetPdfObject());
        }

        public void Insert(int index, ReferenceItems.ReferenceItem item)
        {
            GetPdfArray().Insert(index, item.GetPdfObject());
        }

        public void RemoveAt(int index)
        {
            GetPdfArray().RemoveAt(index);
        }

        /// <summary>
        /// Only DirectItem and IndirectItem are handled. Any other ItemBase leaves the array
        /// unchanged and raises no error.
        /// </summary>
        public void Remove(ItemBases.ItemBase item)
        {
            if ((object)item is DirectItems.DirectItem)
            {
                GetPdfArray().Remove(((DirectItems.DirectItem)(object)item).GetReference());
            }
            else if ((object)item is IndirectItems.IndirectItem)
            {
                GetPdfArray().Remove(((IndirectItems.IndirectItem)(object)item).GetReference());
            }
        }

        public void Remove(ReferenceItems.ReferenceItem item)
        {
            GetPdfArray().Remove(item.GetReference());
        }

        /// <summary>
        /// The type tests run in the order direct, indirect, reference, and the first match decides
        /// which reference is searched for. An item of none of these types gives -1 without
        /// touching the array.
        /// </summary>
        public int IndexOf(ItemBases.ItemBase item)
        {
            if ((object)item is DirectItems.DirectItem)
            {
                return GetPdfArray().IndexOf(((DirectItems.DirectItem)(object)item).GetReference());
            }
            else if ((object)item is IndirectItems.IndirectItem)
            {
                return GetPdfArray().IndexOf(((IndirectItems.IndirectItem)(object)item).GetReference());
            }
            else if ((object)item is ReferenceItems.ReferenceItem)
            {
                return GetPdfArray().IndexOf(((ReferenceItems.ReferenceItem)(object)item).GetReference());
            }
            return -1;
        }

        /// <summary>
        /// GetItem and SetItem act as the accessors of the default member named Item by the
        /// attribute on the class.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public PdfBases.DictionaryElementBase GetItem(int index)
        {
            PdfDictionaries.PdfDictionary dictionary =
                GetPdfArray().GetAt(index).ResolveDictionary();
            // With no Subtype entry the element is a plain item. For example, a dictionary holding
            // only a Type key returns a DirectItem.
            if (dictionary.GetEntry
                (PdfKeys.KeyNames.Subtype) != null)
            {
                // The Subtype symbol and ReferenceSubtype are compared as objects, so a match
                // depends on identity. A Subtype with any other value falls through to the
                // exception.
                if ((object)dictionary.GetNameEntry
                    (PdfKeys.KeyNames.Subtype).Symbol
                    == (object)PdfKeys.KeyNames.ReferenceSubtype)
                {
                    // Inside the reference subtype, only the presence of IndirectKey picks
                    // IndirectItem over ReferenceItem.
                    if (dictionary.GetEntry
                        (PdfKeys.KeyNames.IndirectKey) != null)
                    {
                        return IndirectItems.IndirectItem.CreateFromPOS(dictionary);
                    }
                    return ReferenceItems.ReferenceItem.CreateFromPOS(dictionary);
                }
                throw new PdfExceptions.ResourceNotFoundException(Localization.StringResources.GetString(48112));
            }
            return DirectItems.DirectItem.CreateFromPOS(dictionary);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetItem(int index, PdfBases.DictionaryElementBase item)
        {
            GetPdfArray().SetAt(index, item.GetPdfObject());
        }

        public void Clear()
        {
            GetPdfArray().Clear();
        }
    }
}
