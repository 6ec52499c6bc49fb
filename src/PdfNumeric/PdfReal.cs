/*
 * Wraps a finite double as a numeric tree node, rejecting NaN and infinities through Validate
 * whenever the value is constructed or assigned. Write renders the value as decimal text with at
 * most six fractional digits, cut off rather than rounded, with trailing zeros dropped. The
 * increment and decrement operators change the operand in place and also return a separate new
 * instance holding the same result.
 */
namespace PdfNumeric;

using System;
using System.Diagnostics;
using Tree.Numerics;
using PdfIntegers;
using ByteSinks;
using Visitors;

// Real number object
[DebuggerDisplay("({Real})")]
internal class PdfReal : NumericNode
{
   // Value of the number
   private double value;

   public PdfReal(double value)
   {
      Validate(value);
      this.value = value;
   }

   [System.Runtime.CompilerServices.SpecialName]
   public override double GetDoubleValue()
   {
      return value;
   }

   [System.Runtime.CompilerServices.SpecialName]
   public override void SetDoubleValue(double a)
   {
      Validate(a);
      value = a;
   }

   [System.Runtime.CompilerServices.SpecialName]
   public override int GetIntValue()
   {
      // The cast drops the fractional part toward zero, so 2.9 gives 2 and -2.9 gives -2.
      return (int)GetDoubleValue();
   }

   [System.Runtime.CompilerServices.SpecialName]
   public override void SetIntValue(int a)
   {
      SetDoubleValue(a);
   }

   [System.Runtime.CompilerServices.SpecialName]
   public override bool IsDouble()
   {
      return true;
   }

   [System.Runtime.CompilerServices.SpecialName]
   public override bool IsRaw()
   {
      return false;
   }

   [System.Runtime.CompilerServices.SpecialName]
   public override bool IsEmpty()
   {
      return false;
   }

   protected internal override void Freeze()
   {
      SetFrozen(true);
   }

   public override Tree.Core.TreeNode Clone()
   {
      return new PdfReal(GetDoubleValue());
   }

   public override Tree.Core.TreeNode DeepCopy()
   {
      return new PdfReal(GetDoubleValue());
   }

   public override void Write(IByteSink sink)
   {
      // Truncation splits off the integral part: 3.25 gives 3, and the fraction step below gives
      // 3250000 - 3000000 = 250000, the fractional part scaled by a million and truncated.
      long integral = (long)GetDoubleValue();
      if (integral == long.MinValue || integral == long.MaxValue)
      {
         throw new NotImplementedException(string.Format("Number {0} cannot be written!", (object)integral));
      }

      // fractional part with six decimal places
      long fraction = (long)(GetDoubleValue() * Math.Pow(10d, 6d) - integral * Math.Pow(10d, 6d));
      if (integral == 0L && fraction == 0L)
      {
         sink.WriteByte((byte)'0');
         return;
      }

      // The fraction is tested too because a value between -1 and 0, such as -0.5, truncates to
      // integral 0 while its fraction is -500000. Both parts are then made positive so the digit
      // loops see only non-negative numbers.
      if (integral < 0L || fraction < 0L)
      {
         sink.WriteByte((byte)'-');
         integral = Math.Abs(integral);
         fraction = Math.Abs(fraction);
      }

      // integral digits
      int digitCount = (int)Math.Log10(integral) + 1;
      for (int i = 0; i < digitCount; i++)
      {
         long digit = integral / (long)Math.Pow(10d, digitCount - 1 - i) % 10L;
         sink.WriteByte((byte)('0' + digit));
      }

      if (fraction == 0L)
      {
         return;
      }

      // fractional digits without trailing zeros
      digitCount = (int)Math.Log10(fraction) + 1;
      // Leading zeros of the six-digit field are held back until a non-zero digit appears. For
      // example, 2.0625 gives fraction 62500, which has five digits, so one zero is pending and
      // the output is ".0625".
      int pendingZeros = Math.Max(6 - digitCount, 0);
      bool pointWritten = false;
      for (int i = 0; i < digitCount; i++)
      {
         long digit = fraction / (long)Math.Pow(10d, digitCount - 1 - i) % 10L;
         if (digit == 0L)
         {
            // Zeros are only counted here and written before the next non-zero digit, so trailing
            // zeros never appear and fraction 250000 prints as ".25".
            pendingZeros++;
            continue;
         }

         if (!pointWritten)
         {
            sink.WriteByte((byte)'.');
            pointWritten = true;
         }

         for (int z = 0; z < pendingZeros; z++)
         {
            sink.WriteByte((byte)'0');
         }

         pendingZeros = 0;
         sink.WriteByte((byte)('0' + digit));
      }
   }

   public override void Accept(IPdfVisitor visitor)
   {
      visitor.Visit(this);
   }

   public static PdfReal operator ++(PdfReal real)
   {
      // The operand is mutated, and a distinct object with the same value is returned, so the
      // result is never the same instance as the operand.
      double incremented = real.GetDoubleValue() + 1d;
      real.SetDoubleValue(incremented);
      return new PdfReal(incremented);
   }

   public static PdfReal operator --(PdfReal real)
   {
      double decremented = real.GetDoubleValue() - 1d;
      real.SetDoubleValue(decremented);
      return new PdfReal(decremented);
   }

   public static explicit operator int(PdfReal real)
   {
      return real.GetIntValue();
   }

   public static implicit operator double(PdfReal real)
   {
      return real.GetDoubleValue();
   }

   public static explicit operator PdfInteger(PdfReal real)
   {
      return new PdfInteger(real.GetIntValue());
   }

   private static void Validate(double value)
   {
      if (double.IsNaN(value))
      {
         throw new ArgumentException("Value is not a number!");
      }

      if (double.IsInfinity(value))
      {
         throw new ArgumentException("Value is infinite!");
      }
   }
}
