/*
 * Represents a floating-point number value. Construction rejects NaN and infinities through
 * Validate. The number can also be read as a truncated integer, converted through operators, and
 * serialized to text by Write. Clone and Copy both build a fresh, independent instance with the
 * same value.
 */
namespace RealNumbers
{
    [System.Diagnostics.DebuggerDisplay("({Real})")]
    internal class RealNumber : Timing.PdfValue
    {
        private double number;

        public RealNumber(double a)
        {
            // Validation runs before the field is set, so a rejected value never reaches the
            // instance.
            Validate(a);
            number = a;
        }

        public override double Real
        {
            get
            {
                return number;
            }

            // This setter does not call Validate, so NaN or infinity can still be stored here
            // after construction.
            set
            {
                number = value;
            }
        }

        public override int Integer
        {
            get
            {
                // The cast truncates toward zero: 2.7 gives 2 and -2.7 gives -2.
                return (int)Real;
            }

            set
            {
                // Validate receives the int widened to a double, which is always finite, so the
                // check cannot fail on this path.
                Validate(value);
                Real = value;
            }
        }

        public override bool IsNumber
        {
            get
            {
                return true;
            }
        }

        public override bool IsInteger
        {
            get
            {
                return false;
            }
        }

        public override bool IsBoolean
        {
            get
            {
                return false;
            }
        }

        protected internal override void Seal()
        {
            SetSealed(true);
        }

        public override Values.ParsedValue Clone()
        {
            return new RealNumber(Real);
        }

        public override Values.ParsedValue Copy()
        {
            return new RealNumber(Real);
        }

        public override void Write(Output.OutputStream a)
        {
            // The number is formatted under an explicitly chosen culture, so the output does not
            // depend on the machine's current culture.
            System.Globalization.CultureInfo b = CultureProxy.Invoke(Runtime.StringDecoder.Decode(-1552190987 ^ -1552259741), CultureProxy.Lookup);
            string c;
            byte[] d;
            double e = Real;
            c = NumberFormatProxy.Invoke(ref e, Runtime.StringDecoder.Decode(unchecked(-(-1671063401)) ^ 1671132109), b, NumberFormatProxy.Format);
            // The formatted text is then trimmed of '0' characters, either trailing ones followed
            // by a possible '.', or leading ones, depending on this search result.
            if (Strings.Invoke(c, Runtime.StringDecoder.Decode(1023733082 ^ 1023690108), Strings.Search))
            {
                c = TrimProxy.Invoke(c, new char[] { '0' }, TrimProxy.TrailingZeros);
                if (StringMatcher.Invoke(c, Runtime.StringDecoder.Decode(723066453 ^ 723105395), System.StringComparison.Ordinal, StringMatcher.Suffix))
                {
                    c = TrimProxy.Invoke(c, new char[] { '.' }, TrimProxy.TrailingPoint);
                }
            }
            else
            {
                c = TrimProxy.Invoke(c, new char[] { '0' }, TrimProxy.LeadingZeros);
            }

            // If trimming leaves an empty string, a fixed replacement text is written instead, so
            // Write never emits zero bytes.
            c = StringComparer.Invoke(c, StringComparer.EmptyCheck) ? Runtime.StringDecoder.Decode(-927011692 ^ -927046630) : c;
            d = BytesProxy.Invoke(EncodingProxy.Invoke(EncodingProxy.Default), c, BytesProxy.GetBytes);
            a.Write(d, 0, d.Length);
        }

        public override void Accept(Visitors.ValueVisitor a)
        {
            a.Visit(this);
        }

        /// <summary>
        /// The operand itself is changed, and a new instance with the same value is returned. Any
        /// other reference to the original object therefore also sees the incremented value.
        /// </summary>
        public static RealNumber operator ++(RealNumber a)
        {
            RealNumber c = a;
            double b = c.Real + 1d;
            c.Real = b;
            return new RealNumber(b);
        }

        public static RealNumber operator --(RealNumber a)
        {
            RealNumber c = a;
            double b = c.Real - 1d;
            c.Real = b;
            return new RealNumber(b);
        }

        public static explicit operator int(RealNumber a)
        {
            // This goes through Integer, so the conversion truncates just as that getter does.
            return a.Integer;
        }

        public static implicit operator double(RealNumber a)
        {
            return a.Real;
        }

        public static explicit operator Numbers.PdfInteger(RealNumber a)
        {
            return new Numbers.PdfInteger(a.Integer);
        }

        /// <summary>
        /// Validate throws ArgumentException with a separate message for NaN and for infinite
        /// values.
        /// </summary>
        private static void Validate(double a)
        {
            if (DoubleCheckProxy.Invoke(a, DoubleCheckProxy.NotANumber))
            {
                throw new System.ArgumentException(Runtime.StringDecoder.Decode(688953343 ^ 1787355969 ^ 1134125062));
            }

            if (DoubleCheckProxy.Invoke(a, DoubleCheckProxy.Infinite))
            {
                throw new System.ArgumentException(Runtime.StringDecoder.Decode(1023733082 ^ 1023801736));
            }
        }
    }
}
