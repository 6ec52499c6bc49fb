/*
 * Converts between a text-backed binding and a DateTimeOffset by reading and writing date strings
 * of the form D:YYYYMMDDHHmmSS, followed by Z or a signed HH'mm' offset. GetInstance keeps one
 * wrapper per binding in the binding's tag, so later calls for the same binding get the same
 * object. FromDateTimeOffset starts from an empty binding and fills it through SetDateTimeOffset,
 * which writes ASCII bytes into the binding's buffer. ToDateTimeOffset parses that text back,
 * giving defaults to any trailing fields that are missing.
 */
using System;
using System.Text;
using System.Globalization;
using App.Text;
using PdfTextValues;

namespace Asn1Encoding
{
    internal class Asn1UtcTime : PdfTextString
    {
        /// <summary>
        /// The first call creates the wrapper and stores it in the tag. Later calls return the
        /// stored object, so the cast expects the tag to hold an Asn1UtcTime.
        /// </summary>
        public static Asn1UtcTime GetInstance(TextBinding a)
        {
            if (a.GetTag() == null)
            {
                a.SetTag(new Asn1UtcTime(a));
            }
            return (Asn1UtcTime)a.GetTag();
        }

        public static Asn1UtcTime FromDateTimeOffset(DateTimeOffset value)
        {
            Asn1UtcTime ms = GetInstance(TextBinding.FromBytes(new byte[] { }));
            ms.SetDateTimeOffset(value);
            return ms;
        }

        private Asn1UtcTime(TextBinding binding):base(binding)
        {
        }

        public TextBinding GetBinding()
        {
            return innerObject;
        }

        public DateTimeOffset ToDateTimeOffset()
        {
            string text = Wrap(innerObject).GetText();
            // The D: prefix is optional. Removing it lets both prefixed and bare strings be read
            // from index 0.
            if (text.Substring(0, 2) == "D:")
                text = text.Substring(2);
            try
            {
                // The four-digit year is the only required field.
                if (text.Length < 4)
                {
                    throw new FormatException("r2Ooo8QQPux9VH0A".Replace("2", "").Replace("8", "t").Replace("V", "h").Replace("9", "e").Replace("H", "s").Replace("A", "T").Replace("x", "r").Replace("Q", "i").Replace("P", "n").Replace("0", "g").Replace("u", "F").Replace("r", "o").Replace("o", "m").Replace("i", "a").Replace("O", "t").Replace("Q", "d").Replace("E", "c").Replace("u", "l").Replace("s", "u").Replace("Q", "b").Replace("x", "e"));
                }
                int year = int.Parse(text.Substring(0, 4), NumberFormatInfo.InvariantInfo);
                // Each later field is read only if the text is long enough to hold it. Otherwise
                // month and day default to 1 and the time fields to 0, so a bare year gives the
                // first of January at midnight.
                int month = text.Length >= 6 ? int.Parse(text.Substring(4, 2), NumberFormatInfo.InvariantInfo) : 1;
                int day = text.Length >= 8 ? int.Parse(text.Substring(6, 2), NumberFormatInfo.InvariantInfo) : 1;
                int hour = text.Length >= 10 ? int.Parse(text.Substring(8, 2), NumberFormatInfo.InvariantInfo) : 0;
                int minute = text.Length >= 12 ? int.Parse(text.Substring(10, 2), NumberFormatInfo.InvariantInfo) : 0;
                int second = text.Length >= 14 ? int.Parse(text.Substring(12, 2), NumberFormatInfo.InvariantInfo) : 0;
                // If the text has no zone designator, the local machine's current offset is used.
                TimeSpan offset = DateTimeOffset.Now.Offset;
                if (text.Length >= 15)
                {
                    if (text.Substring(14, 1) == "Z")
                    {
                        offset = TimeSpan.Zero;
                    }
                    else if (text.Substring(14, 1) == "+" ||
                             text.Substring(14, 1) == "-")
                    {
                        bool positive = text.Substring(14, 1) == "+";
                        // Offset hours sit at indices 15-16. Minutes sit at 18-19, which skips the
                        // apostrophe at 17 that SetDateTimeOffset writes, so "+05'30'" gives 5:30.
                        int offsetHours = int.Parse(text.Substring(15, 2), NumberFormatInfo.InvariantInfo);
                        int offsetMinutes = text.Length >= 20 ? int.Parse(text.Substring(18, 2), NumberFormatInfo.InvariantInfo) : 0;
                        offset = new TimeSpan(offsetHours, offsetMinutes, 0);
                        // The magnitude is built first and the sign is applied afterwards, so
                        // "-05'30'" gives -5:30.
                        if (!positive) {offset= offset.Negate();}
                    }
                    else
                    {
                        throw new FormatException("lI{ZgrclQRkLnReIyy".Replace("l", "0").Replace("I", "D").Replace("y", "m").Replace("Z", "i").Replace("Q", "t").Replace("C", "e").Replace("N", "r").Replace("8", "n").Replace("2", "i").Replace("&", "i").Replace("g", "o").Replace("B", "c").Replace("6", "d").Replace("c", "n").Replace("1", "t").Replace("O", "g").Replace("L", "h").Replace("A", "x").Replace("u", "g").Replace("k", "e"));
                    }
                }

                return new DateTimeOffset(year, month, day, hour, minute, second, offset);
            }
            catch (FormatException)
            {
                // Only FormatException is caught here. It is replaced by one uniform
                // FormatException that drops the original exception.
                throw new FormatException("9dgMNPNp33dnL3xCOO".Replace("N", "T").Replace("d", "a").Replace("p", "r").Replace("O", "i").Replace("9", "f").Replace("1", "o").Replace("M", "m").Replace("L", "d").Replace("3", "t").Replace("x", "e").Replace("g", "c").Replace("C", "l").Replace("e", "n").Replace("o", "f"));
            }
        }

        public void SetDateTimeOffset(DateTimeOffset value)
        {
            // The text is built in the same layout that ToDateTimeOffset parses.
            StringBuilder ms2 = new StringBuilder("D:");
            ms2.Append(PadWithZeros(value.Year, 4) + PadWithZeros(value.Month, 2) + PadWithZeros(value.Day, 2) + PadWithZeros(value.Hour, 2)
                + PadWithZeros(value.Minute, 2) + PadWithZeros(value.Second, 2));
            // A zero offset is written as Z, and ToDateTimeOffset maps Z back to TimeSpan.Zero.
            if (value.Offset == TimeSpan.Zero)
            {
                ms2.Append("Z");
            }
            else
            {
                if (value.Offset < TimeSpan.Zero)
                {
                    ms2.Append("-");
                }
                else
                {
                    ms2.Append("+");
                }
                // The sign is written separately, so hours and minutes use absolute values. An
                // offset of -3:30 becomes "-03'30'".
                ms2.Append(PadWithZeros(Math.Abs(value.Offset.Hours), 2));
                ms2.Append("'");
                ms2.Append(PadWithZeros(Math.Abs(value.Offset.Minutes), 2));
                ms2.Append("'");
            }
            // The ASCII bytes replace the data in the binding's buffer, so the new value shows
            // through every wrapper of this binding.
            innerObject.Buffer().SetData(Encoding.ASCII.GetBytes(ms2.ToString()));
        }

        /// <summary>
        ///     this method pad the ZeroChar to the input string to given length. and return the padded string.
        /// </summary>
        private static string PadWithZeros(int value, int length)
        {
            // Invariant formatting keeps culture-specific digits out of the output. Values already
            // at the given length or longer stay as they are, so a five-digit year keeps all five
            // digits.
            string result = value.ToString(NumberFormatInfo.InvariantInfo);
            while (result.Length < length)
                result = "0" + result;
            return result;
        }
    }
}
