/*
 * Reads and writes a form field's value (V), default value (DV) and maximum length (MaxLen) on top
 * of the field-dictionary base class. Instances are cached on the backing dictionary by
 * CreateFromPOS. V and DV accept either a string or a stream: strings become text strings, streams
 * become text streams, and any other stored type raises a parse exception. MaxLen is an optional
 * integer that reads as null when it is missing or not an integer.
 */
namespace Metadata
{
    internal class FontDescriptor : Forms.FieldDictionary, FormValues.IHasValue, FormLimits.IHasMaxLength
    {
        internal static FontDescriptor CreateFromPOS(Symbols.FontResource dict)
        {
            if (dict.GetWrapper() == null)
            {
                dict.SetWrapper(new FontDescriptor(dict));
            }

            return (FontDescriptor)dict.GetWrapper();
        }

        /// <summary>
        /// All set-up is left to the base constructor, unlike sibling wrappers that call Initialize
        /// themselves.
        /// </summary>
        private FontDescriptor(Symbols.FontResource a) : base(a)
        {
        }

        public override Objects.WrappedObject V
        {
            get
            {
                Values.ParsedValue a = GetDictionary().Get(Syntax.CMapSymbolKind.V);
                if (a == null)
                {
                    return null;
                }

                // The string check comes before the stream check, and a value failing both is
                // rejected rather than returned as null.
                if (a.IsString())
                {
                    return TextValues.TextString.CreateFromPOS(a.AsString());
                }

                if (a.IsStream())
                {
                    return StreamValues.TextStream.CreateFromPOS(a.AsStream());
                }

                // Throwing here means a field with a malformed V entry cannot be read, while a
                // missing V simply reads as null.
                throw new Errors.PdfParseException(Runtime.StringDecoder.Decode(675143325 ^ 675071523));
            }

            set
            {
                GetDictionary().Set(Syntax.CMapSymbolKind.V, value?.ToParsedValue());
            }
        }

        public override Objects.WrappedObject DV
        {
            get
            {
                Values.ParsedValue a = GetDictionary().Get(Syntax.CMapSymbolKind.DV);
                if (a == null)
                {
                    return null;
                }

                if (a.IsString())
                {
                    return TextValues.TextString.CreateFromPOS(a.AsString());
                }

                if (a.IsStream())
                {
                    return StreamValues.TextStream.CreateFromPOS(a.AsStream());
                }

                // DV follows the same string-or-stream rule as V, with its own error message.
                throw new Errors.PdfParseException(Runtime.StringDecoder.Decode(unchecked(121831594 + -1391727253) ^ -1269827925));
            }

            set
            {
                GetDictionary().Set(Syntax.CMapSymbolKind.DV, value?.ToParsedValue());
            }
        }

        public IntegerValues.IntegerValue MaxLen
        {
            get
            {
                Numbers.PdfInteger a = GetDictionary().GetInteger(Syntax.CMapSymbolKind.MaxLen);
                if (a != null)
                {
                    return IntegerValues.IntegerValue.CreateFromPOS(a);
                }

                return null;
            }

            set
            {
                // This setter converts with ToPdfInteger instead of ToParsedValue, unlike the
                // other setters.
                GetDictionary().Set(Syntax.CMapSymbolKind.MaxLen, value?.ToPdfInteger());
            }
        }
    }
}
