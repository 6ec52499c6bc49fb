/*
 * Base for colors: a subclass fills the components array and supplies GetOutputValues. This class
 * stores the color space and provides indexed access, equality and hashing.
 */
using ColorSpaces;
using MathHelpers;

namespace Colors.Models
{
	internal abstract class ColorModel
	{
		protected ColorSpaceBase colorSpaceValue;
		protected double[] components;

		public abstract double[] GetOutputValues();

		/// <summary>
		/// Simply returns GetOutputValues, so what it yields depends on the subclass.
		/// </summary>
		public double[] ToRgb() => GetOutputValues();

		protected ColorModel(ColorSpaceBase a)
		{
			colorSpaceValue = a;
		}

		public ColorSpaceBase ColorSpace => colorSpaceValue;

		/// <summary>
		/// The subclass must allocate components before any access, or reads and writes here throw.
		/// </summary>
		public virtual double this[int a]
		{
			set => components[a] = value;
			get => components[a];
		}

		public int ComponentCount() => components.Length;

		public virtual bool Equals(ColorModel a)
		{
			if (ReferenceEquals(null, a))
			{
				return false;
			}
			if (ReferenceEquals(this, a))
			{
				return true;
			}
			// Equal only when both hold the very same color space object and their components
			// compare equal through MathHelper.ArrayEquals.
			return ReferenceEquals(a.colorSpaceValue, colorSpaceValue) && MathHelper.ArrayEquals(a.components, components);
		}

		public override bool Equals(object a)
		{
			if (null == a)
			{
				return false;
			}
			if (ReferenceEquals(this, a))
			{
				return true;
			}
			if (!(a is ColorModel))
			{
				return false;
			}
			return Equals((ColorModel) a);
		}

		public override int GetHashCode()
		{
			return (null != colorSpaceValue ? DispatchHolder.Invoke(colorSpaceValue, DispatchHolder.Slot19) : 0) * 397 ^ (null != components ? DispatchHolder.Invoke(components, DispatchHolder.Slot19) : 0);
		}

		public static bool operator ==(ColorModel a, ColorModel b)
		{
			return InstanceHolder57.Invoke(a, b, InstanceHolder57.Slot1);
		}

		public static bool operator !=(ColorModel a, ColorModel b)
		{
			return !InstanceHolder57.Invoke(a, b, InstanceHolder57.Slot1);
		}
	}
}
