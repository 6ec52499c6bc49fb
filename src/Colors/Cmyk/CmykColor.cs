/*
 * Holds cyan, magenta, yellow and black components clamped to 0..1 and converts them to red, green
 * and blue. Black is folded into each of the other three inks. The output then blends fixed colors
 * for every ink combination, weighted by coverage.
 */
using Colors.Models;

namespace Colors.Cmyk
{
	internal partial class CmykColor : ColorModel
	{
		public CmykColor(double a, double b, double c, double d) : base(ColorConversions.DeviceCmyk.DeviceCmykConversion.Instance())
		{
			components = new double[4];
			Cyan = a;
			Magenta = b;
			Yellow = c;
			Black = d;
		}

		public override double this[int a]
		{
			set => base[a] = value > 1 ? 1 : value < 0 ? 0 : value;
			get => base[a];
		}

		public override double[] GetOutputValues()
		{
			var cyan = Cyan;
			var magenta = Magenta;
			var yellow = Yellow;
			var black = Black;

			var c = FolderHolder.Invoke(1d, cyan + black, FolderHolder.Slot5);
			var m = FolderHolder.Invoke(1d, magenta + black, FolderHolder.Slot5);
			var y = FolderHolder.Invoke(1d, yellow + black, FolderHolder.Slot5);

			// The seven weights are products of each ink's coverage or its complement; with c, m
			// and y all 0, white is 1 and the rest are 0, giving 1, 1, 1. The all-ink weight c*m*y
			// is not computed, so it adds nothing to any channel.
			var white = (1 - c) * (1 - m) * (1 - y);
			var cyanPart = c * (1 - m) * (1 - y);
			var magentaPart = (1 - c) * m * (1 - y);
			var yellowPart = (1 - c) * (1 - m) * y;
			var redPart = (1 - c) * m * y;
			var greenPart = c * (1 - m) * y;
			var bluePart = c * m * (1 - y);

			var red = (float) (white + 0.9137 * magentaPart + 0.9961 * yellowPart + 0.9882 * redPart);
			var green = (float) (white + 0.6196 * cyanPart + 1 * yellowPart + 0.5176 * greenPart);
			var blue = (float) (white + 0.7804 * cyanPart + 0.5412 * magentaPart + 0.0667 * redPart + 0.2118 * greenPart + 0.4863 * bluePart);

			return new double[] { red, green, blue };
		}

		public double Cyan
		{
			set => this[0] = value;
			get => this[0];
		}

		public double Magenta
		{
			set => this[1] = value;
			get => components[1];
		}

		public double Yellow
		{
			set => this[2] = value;
			get => this[2];
		}

		public double Black
		{
			set => this[3] = value;
			get => this[3];
		}
	}
}
