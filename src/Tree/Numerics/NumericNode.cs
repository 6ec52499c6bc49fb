/*
 * Gives integer and real number nodes a common base with arithmetic, comparison and equality. Each
 * binary operator promotes to doubles and returns a new PdfReal when either side reports IsDouble.
 * Otherwise it works in int and returns a new PdfInteger. No operator changes its operands; each
 * one builds a fresh node. Equals and GetHashCode branch on IsInteger, so integer nodes compare
 * and hash as ints and all others as doubles.
 */
using System.Runtime.CompilerServices;
using Tree.Core;
using PdfIntegers;

namespace Tree.Numerics;

internal abstract class NumericNode : TreeNode
{
    [System.Runtime.CompilerServices.SpecialName]
    public abstract int GetIntValue();

    [System.Runtime.CompilerServices.SpecialName]
    public abstract void SetIntValue(int value);

    [System.Runtime.CompilerServices.SpecialName]
    public abstract double GetDoubleValue();

    [System.Runtime.CompilerServices.SpecialName]
    public abstract void SetDoubleValue(double value);

    [System.Runtime.CompilerServices.SpecialName]
    public override bool IsNumeric()
    {
        return true;
    }

    /// <summary>
    /// Promotion example: integer 2 plus real 0.5 gives PdfReal 2.5, while integer 2 plus integer 3
    /// gives PdfInteger 5.
    /// </summary>
    public static NumericNode operator +(NumericNode left, NumericNode right)
    {
        if (left.IsDouble() || right.IsDouble())
        {
            return new PdfNumeric.PdfReal(left.GetDoubleValue() + right.GetDoubleValue());
        }

        // Int arithmetic here wraps in the default unchecked context, so int.MaxValue + 1 gives
        // int.MinValue unless the build turns on overflow checking.
        return new PdfInteger(left.GetIntValue() + right.GetIntValue());
    }

    public static NumericNode operator +(NumericNode value)
    {
        if (value.IsDouble())
        {
            return new PdfNumeric.PdfReal(value.GetDoubleValue());
        }

        return new PdfInteger(value.GetIntValue());
    }

    public static NumericNode operator -(NumericNode left, NumericNode right)
    {
        if (left.IsDouble() || right.IsDouble())
        {
            return new PdfNumeric.PdfReal(left.GetDoubleValue() - right.GetDoubleValue());
        }

        return new PdfInteger(left.GetIntValue() - right.GetIntValue());
    }

    public static NumericNode operator -(NumericNode value)
    {
        if (value.IsDouble())
        {
            return new PdfNumeric.PdfReal(-value.GetDoubleValue());
        }

        // Written as 0 minus the value; negating int.MinValue gives int.MinValue again in an
        // unchecked context.
        return new PdfInteger(0 - value.GetIntValue());
    }

    public static NumericNode operator *(NumericNode left, NumericNode right)
    {
        if (left.IsDouble() || right.IsDouble())
        {
            return new PdfNumeric.PdfReal(left.GetDoubleValue() * right.GetDoubleValue());
        }

        return new PdfInteger(left.GetIntValue() * right.GetIntValue());
    }

    public static NumericNode operator /(NumericNode left, NumericNode right)
    {
        if (left.IsDouble() || right.IsDouble())
        {
            return new PdfNumeric.PdfReal(left.GetDoubleValue() / right.GetDoubleValue());
        }

        // Integer division truncates toward zero, so 7 / 2 gives 3 and -7 / 2 gives -3. A zero
        // integer divisor throws DivideByZeroException, while the real branch yields infinity or
        // NaN instead.
        return new PdfInteger(left.GetIntValue() / right.GetIntValue());
    }

    public static NumericNode operator %(NumericNode left, NumericNode right)
    {
        if (left.IsDouble() || right.IsDouble())
        {
            return new PdfNumeric.PdfReal(left.GetDoubleValue() % right.GetDoubleValue());
        }

        // The integer remainder takes the sign of the dividend: -7 % 2 gives -1 and 7 % -2 gives
        // 1.
        return new PdfInteger(left.GetIntValue() % right.GetIntValue());
    }

    public static bool operator ==(NumericNode left, NumericNode right)
    {
        // Both null counts as equal and exactly one null as unequal; the casts to object avoid
        // calling this operator recursively.
        if ((object)left == null && (object)right == null)
        {
            return true;
        }

        if ((object)left == null || (object)right == null)
        {
            return false;
        }

        if (left.IsDouble() || right.IsDouble())
        {
            return left.GetDoubleValue() == right.GetDoubleValue();
        }

        return left.GetIntValue() == right.GetIntValue();
    }

    public static bool operator !=(NumericNode left, NumericNode right)
    {
        if ((object)left == null && (object)right == null)
        {
            return false;
        }

        if ((object)left == null || (object)right == null)
        {
            return true;
        }

        if (left.IsDouble() || right.IsDouble())
        {
            return left.GetDoubleValue() != right.GetDoubleValue();
        }

        return left.GetIntValue() != right.GetIntValue();
    }

    /// <summary>
    /// These ordering operators have no null check, so a null operand throws NullReferenceException
    /// when IsDouble is called on it.
    /// </summary>
    public static bool operator >(NumericNode left, NumericNode right)
    {
        if (left.IsDouble() || right.IsDouble())
        {
            return left.GetDoubleValue() > right.GetDoubleValue();
        }

        return left.GetIntValue() > right.GetIntValue();
    }

    public static bool operator >=(NumericNode left, NumericNode right)
    {
        if (left.IsDouble() || right.IsDouble())
        {
            return left.GetDoubleValue() >= right.GetDoubleValue();
        }

        return left.GetIntValue() >= right.GetIntValue();
    }

    public static bool operator <(NumericNode left, NumericNode right)
    {
        if (left.IsDouble() || right.IsDouble())
        {
            return left.GetDoubleValue() < right.GetDoubleValue();
        }

        return left.GetIntValue() < right.GetIntValue();
    }

    public static bool operator <=(NumericNode left, NumericNode right)
    {
        if (left.IsDouble() || right.IsDouble())
        {
            return left.GetDoubleValue() <= right.GetDoubleValue();
        }

        return left.GetIntValue() <= right.GetIntValue();
    }

    public bool IsEqualTo(NumericNode other)
    {
        // A real on either side makes the comparison use doubles, so an integer compared with real
        // 2.5 is not equal to it, and a.Equals(b) agrees with b.Equals(a) and with ==.
        if (!IsInteger() || !other.IsInteger())
        {
            return other.GetDoubleValue() == GetDoubleValue();
        }

        return other.GetIntValue() == GetIntValue();
    }

    /// <summary>
    /// Null and any object that is not a NumericNode are unequal; the same instance is equal
    /// without reading values.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }

        if ((object)this == obj)
        {
            return true;
        }

        if (!(obj is NumericNode other))
        {
            return false;
        }

        return IsEqualTo(other);
    }

    /// <summary>
    /// Integer nodes hash their int value; every other numeric node hashes its double value.
    /// </summary>
    public override int GetHashCode()
    {
        if (!IsInteger())
        {
            double value = GetDoubleValue();
            return value.GetHashCode();
        }

        int value2 = GetIntValue();
        return value2.GetHashCode();
    }

    protected NumericNode()
    {
    }
}
