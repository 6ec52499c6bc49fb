namespace Pdf.Utilities
{
    internal partial class TypeValuePair
    {
        /// <summary>
        /// The kind of a lexer token. The readers name some kinds in two ways, so those names are
        /// given twice with the same value.
        /// </summary>
        public enum PairKind
        {
            Keyword,
            Name,
            String,
            HexString,
            Integer,
            Real,
            Boolean,
            Null,
            Comment,
            ArrayStart,
            ArrayEnd,
            DictionaryStart,
            DictionaryEnd,
            Operator = Keyword,
            KeywordOperator = Keyword,
            EndArray = ArrayEnd,
            CloseArray = ArrayEnd,
            BeginDictionary = DictionaryStart,
            EndDictionary = DictionaryEnd,
            CloseDictionary = DictionaryEnd
        }
    }
}
