/*
 * Holds a color as a color space plus an array of double components, with value equality over
 * both. Two values are equal when their color spaces match under == and their component arrays
 * pass ArrayUtil.S3Wb4Fkx29. The constructor sets only the color space, and components stays null
 * until it is set elsewhere. The indexer and ComponentCount need components to be set.
 */
using System;
using Functions;
using XjDfEmT21Rn3Q5IRkRC;

namespace ColorValues
{
    internal abstract class ColorValue
    {
        protected FunctionBase colorSpace;
        protected double[] components;

        public abstract double[] GetValues();

        protected ColorValue(FunctionBase space)
        {
            colorSpace = space;
        }

        public FunctionBase ColorSpace
        {
            get { return colorSpace; }
        }
        public virtual double this[int index]
        {
            get
            {
                return components[index];
            }
            set
            {
                components[index] = value;
            }
        }

        public int ComponentCount()
        {
            return components.Length;
        }

        public virtual bool Equals(ColorValue other)
        {
            if ((object)other == null)
                return false;

            if ((object)this == (object)other)
                return true;

            // Reaching here means distinct instances, so both the color space (by ==) and the
            // component arrays must match.
            return (other.colorSpace == colorSpace) && ArrayUtil.S3Wb4Fkx29<double>(other.components, components);
        }

        public override bool Equals(object other)
        {
            if (other == null)
                return false;

            if ((object)this == (object)other)
                return true;

            if (!(other is ColorValue))
                return false;

            return Equals((ColorValue)other);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Only the color space and the component count feed the hash, not the component
                // values, so writing through the indexer never changes it. Example: two values in
                // one space with three components each hash alike whatever their numbers.
                return ((colorSpace != null ? colorSpace.GetHashCode() : 0) * 397) ^ (components != null ? components.Length : 0);
            }
        }

        public static bool operator ==(ColorValue a, ColorValue b)
        {
            // Object.Equals treats two nulls as equal and one null as unequal before calling the
            // virtual Equals(object), so neither operator needs its own null guards.
            return Object.Equals(a, b);
        }

        public static bool operator !=(ColorValue a, ColorValue b)
        {
            return !Object.Equals(a, b);
        }

    }
}
