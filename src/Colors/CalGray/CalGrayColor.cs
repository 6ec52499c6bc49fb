/*
 * Holds one gray component clamped to 0..1. It produces three output values by scaling the
 * calibrated gray space's white point X, Y and Z by one level derived from the gray value and the
 * gamma.
 */
using CalGrayModel;
using Colors.Models;
using ColorConversions.CalGray;

namespace Colors.CalGray
{
	internal class CalGrayColor : ColorModel
	{
		internal CalGrayColor(double a, CalGrayConversion b) : base(b)
		{
			components = new double[1];
			Gray = a;
		}

		public override double this[int a]
		{
			// Clamps every write, so 1.2 is stored as 1 and -0.3 as 0.
			set => base[a] = value > 1 ? 1 : value < 0 ? 0 : value;
			get => base[a];
		}

		public override double[] GetOutputValues()
		{
			var calGray = (CalGraySpace) colorSpaceValue.GetSource();
			var whitePoint = calGray.WhitePoint;
			var gamma = calGray.Gamma;

			var whiteX = whitePoint.GetArray().GetNumberChild(0).GetDoubleValue();
			var whiteY = whitePoint.GetArray().GetNumberChild(1).GetDoubleValue();
			var whiteZ = whitePoint.GetArray().GetNumberChild(2).GetDoubleValue();

			// A space without a gamma entry uses exponent 1.
			var exponent = gamma != null ? gamma.Number.GetDoubleValue() : 1;

			var level = FolderHolder.Invoke(Gray, exponent, FolderHolder.Slot4);
			var x = whiteX * level;
			var y = whiteY * level;
			var z = whiteZ * level;

			return new double[] { x, y, z };
		}

		public double Gray
		{
			set => this[0] = value;
			get => this[0];
		}
	}
}
