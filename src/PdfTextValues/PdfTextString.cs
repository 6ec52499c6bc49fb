/*
 * Wraps a TextBinding's byte buffer as a PDF text string and reads or writes it in one of two
 * forms: UTF-16BE after an FE FF byte order mark, or single-byte through CharacterClassifier. Wrap
 * stores the wrapper in the binding's tag, so every later Wrap of the same binding returns that
 * same instance. Create wraps a binding over an empty buffer and fills it through SetText.
 */
using System;
using System.IO;
using System.Text;
using App.Errors;
using App.Text;

namespace PdfTextValues
{
    internal class PdfTextString
    {
        protected readonly TextBinding innerObject;

        /// <summary>
        /// If the tag already holds an object of another type, the cast on return throws
        /// InvalidCastException.
        /// </summary>
        public static PdfTextString Wrap(TextBinding a)
        {
            if (a.GetTag() == null)
            {
                a.SetTag(new PdfTextString(a));
            }

            return (PdfTextString)a.GetTag();
        }

        public static PdfTextString Create(string a)
        {
            var textString = Wrap(TextBinding.FromBytes(Array.Empty<byte>()));
            textString.SetText(a);
            return textString;
        }

        protected PdfTextString(TextBinding a)
        {
            innerObject = a;
        }

        public TextBinding GetInnerObject()
        {
            return innerObject;
        }

        public string GetText()
        {
            // If the data starts with the two-byte Byte Order Mark "FE FF" (as defined in the Unicode standard), 
            // the text string is encoded in the UTF-16BE encoding; otherwise the content of 
            // the text string is derived from a PDFDocEncoding interpretation of the bytes. 
            if (innerObject.Buffer().GetData().Length >= 2 &&
                innerObject.Buffer().GetData()[0] == 254 &&
                innerObject.Buffer().GetData()[1] == 255)
            {
                return DecodeUtf16BigEndian(innerObject.Buffer().GetData());
            }

            return StartupNs.CharacterClassifier.BytesToString(innerObject.Buffer().GetData());
        }

        public void SetText(string a)
        {
            // If non-PDF string, treat as a UTF-16BE string
            if (StartupNs.CharacterClassifier.CanEncode(a))
            {
                // Strings that CanEncode accepts are stored without a byte order mark, so GetText
                // reads them back through the same single-byte path.
                innerObject.Buffer().SetData(StartupNs.CharacterClassifier.StringToBytes(a));
                return;
            }

            // Otherwise the output is FE FF followed by two bytes per UTF-16 unit; for example,
            // U+4E2D becomes FE FF 4E 2D.
            using (var stream = new MemoryStream())
            {
                stream.WriteByte(254);
                stream.WriteByte(255);
                var bytes = Encoding.BigEndianUnicode.GetBytes(a);
                stream.Write(bytes, 0, bytes.Length);

                innerObject.Buffer().SetData(stream.ToArray());
            }
        }

        private static string DecodeUtf16BigEndian(byte[] a)
        {
            // With an odd length, the last step would read a[i + 1] past the end, so the input is
            // rejected with PageException before the loop.
            if (a.Length % 2 != 0)
            {
                throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(1587827983 ^ 1587855147));
            }

            var inEscape = false;
            var builder = new StringBuilder(a.Length / 2);

            // Step by 2 skipping the BOM
            for (var i = 2; i < a.Length; i += 2)
            {
                // The unit 00 1B opens and closes an escape, and units inside the escape are
                // dropped. For example, FE FF 00 41 00 1B 65 6E 00 1B 00 42 decodes as 0041 to A,
                // 001B to enter, 656E skipped, 001B to leave, 0042 to B, giving "AB".
                if (inEscape)
                {
                    if (a[i] == 0 && a[i + 1] == 27)
                    {
                        inEscape = false;
                    }
                }
                else
                {
                    if (a[i] == 0 && a[i + 1] == 27)
                    {
                        inEscape = true;
                    }
                    else
                    {
                        // Each 16-bit unit becomes one char, so a surrogate pair comes through as
                        // two chars.
                        builder.Append((char)((a[i] << 8) | a[i + 1]));
                    }
                }
            }

            return builder.ToString();
        }
    }
}
