/*
 * Stores one gray component tied to the shared device gray conversion. Every write goes through
 * the clamping indexer, including the constructor's initial value.
 */
using Colors.Models;

namespace Colors.DeviceGray
{
	internal partial class DeviceGrayColor : ColorModel
	{
		public DeviceGrayColor(double a) : base(ColorConversions.DeviceGray.DeviceGrayConversion.Instance())
		{
			components = new double[1];
			Luminance = a;
		}

		public override double this[int a]
		{
			// For example, 1.4 is stored as 1 and -0.3 as 0.
			set => base[a] = value > 1 ? 1 : value < 0 ? 0 : value;
			get => base[a];
		}

		/// <summary>
		/// The single luminance value is repeated for all three components.
		/// </summary>
		public override double[] GetOutputValues() => new double[] { Luminance, Luminance, Luminance };

		public double Luminance
		{
			set => this[0] = value;
			get => this[0];
		}
	}
}
