/*
 * Holds red, green and blue components, each clamped to 0..1, and computes three output values
 * from the calibrated RGB space's gamma, white point and matrix. Values pass through the
 * overridden indexer, so the constructor and every property setter apply the clamp.
 */
using CalRgbModel;
using Colors.Models;
using ColorConversions.CalRgb;

namespace Colors.CalRgb
{
	internal class CalRgbColor : ColorModel
	{
		internal CalRgbColor(double a, double b, double c, CalRgbConversion d) : base(d)
		{
			// The array has to exist before the property setters below run, since they write into
			// it through the indexer.
			components = new double[3];
			Red = a;
			Green = b;
			Blue = c;
		}

		public override double this[int a]
		{
			// For example 1.3 is stored as 1 and -0.5 as 0.
			set => base[a] = value > 1 ? 1 : value < 0 ? 0 : value;
			get => base[a];
		}

		/// <summary>
		/// Every channel uses its own gamma and white point entry, then a nine-entry matrix, whose
		/// entries come in x, y, z threes per channel, turns them into x, y and z.
		/// </summary>
		public override double[] GetOutputValues()
		{
			var calRgb = (CalRgbSpace) colorSpaceValue.GetSource();

			var whitePoint = calRgb.WhitePoint;
			var gamma = calRgb.Gamma;
			var matrix = calRgb.Matrix;

			var red = FolderHolder.Invoke(Red, gamma.GetArray().GetNumberChild(0).GetDoubleValue(), FolderHolder.Slot4) * whitePoint.GetArray().GetNumberChild(0).GetDoubleValue();
			var green = FolderHolder.Invoke(Green, gamma.GetArray().GetNumberChild(1).GetDoubleValue(), FolderHolder.Slot4) * whitePoint.GetArray().GetNumberChild(1).GetDoubleValue();
			var blue = FolderHolder.Invoke(Blue, gamma.GetArray().GetNumberChild(2).GetDoubleValue(), FolderHolder.Slot4) * whitePoint.GetArray().GetNumberChild(2).GetDoubleValue();

			// With the matrix 1 0 0 0 1 0 0 0 1, x is red, y is green and z is blue, each already
			// scaled by its white point entry.
			var x = red * matrix.GetArray().GetNumberChild(0).GetDoubleValue() + green * matrix.GetArray().GetNumberChild(3).GetDoubleValue() + blue * matrix.GetArray().GetNumberChild(6).GetDoubleValue();
			var y = red * matrix.GetArray().GetNumberChild(1).GetDoubleValue() + green * matrix.GetArray().GetNumberChild(4).GetDoubleValue() + blue * matrix.GetArray().GetNumberChild(7).GetDoubleValue();
			var z = red * matrix.GetArray().GetNumberChild(2).GetDoubleValue() + green * matrix.GetArray().GetNumberChild(5).GetDoubleValue() + blue * matrix.GetArray().GetNumberChild(8).GetDoubleValue();

			return new double[] { x, y, z };
		}

		public double Red
		{
			set => this[0] = value;
			get => this[0];
		}

		public double Green
		{
			set => this[1] = value;
			get => this[1];
		}

		public double Blue
		{
			set => this[2] = value;
			get => this[2];
		}
	}
}
