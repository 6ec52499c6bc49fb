/*
 * Wraps a dictionary whose entries are reached by symbol kind and hands back nested array or
 * dictionary values as wrapper objects. Instances are cached on the dictionary through
 * CreateFromPOS.
 */
namespace Lookups
{
    internal class DictionaryWrapper : Wrappers.DictionaryBackedObject
    {
        internal static DictionaryWrapper CreateFromPOS(Symbols.FontResource dict)
        {
            if (dict.GetWrapper() == null)
            {
                dict.SetWrapper(new DictionaryWrapper(dict));
            }

            return (DictionaryWrapper)dict.GetWrapper();
        }

        private DictionaryWrapper(Symbols.FontResource a)
        {
            Initialize(a);
        }

        /// <summary>
        /// A missing key gives null, an array gives an array wrapper and a dictionary gives a
        /// dictionary wrapper. Any other value type, such as a number or string, throws.
        /// </summary>
        public Objects.WrappedObject GetObject(Syntax.CMapSymbolKind a)
        {
            Values.ParsedValue b = GetDictionary().Get(a);
            if (b == null)
            {
                return null;
            }

            if (b.IsArray())
            {
                return ArrayValues.ArrayValue.CreateFromPOS(b.AsArray());
            }

            if (b.IsDictionary())
            {
                return DictionaryValues.DictionaryValue.CreateFromPOS(b.AsDictionary());
            }

            throw new System.Exception(Runtime.StringDecoder.Decode(-1239533511 >> 1 ^ -619838302));
        }

        /// <summary>
        /// b must be non-null, because ToParsedValue is called on it directly. Unlike the other
        /// wrappers, this writes through Put rather than Set.
        /// </summary>
        public void SetObject(Syntax.CMapSymbolKind a, Objects.WrappedObject b)
        {
            GetDictionary().Put(a, b.ToParsedValue());
        }

        public bool ContainsKey(Syntax.CMapSymbolKind a)
        {
            return GetDictionary().ContainsKey(a);
        }
    }
}
