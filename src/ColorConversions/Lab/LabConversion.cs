/*
 * Lab colour space with three components. The first is kept within 0..100. The second and third
 * are clamped to bounds read from a four-entry Range on the source, and each bound has its own
 * default of -100 or 100. Normalize rescales values from a caller-given source range into those
 * same ranges.
 */
using System;
using ColorSpaces;
using Colors.Models;
using LabColors;
using Pdf.Lab;
using Runtime;

namespace ColorConversions.Lab;

internal class LabConversion : ColorSpaceBase
{
	public LabConversion(LabColorSpace colorSpace)
		: base(colorSpace)
	{
		StartupController.Initialize();
	}

	public override ColorModel CreateBlank()
	{
		// The first component is 0, and the others are 0 clamped into their ranges, so Range [10
		// 20 -5 5] gives a blank of (0, 10, 0).
		return new LabColor(0.0, ClampFirstRange(0.0), ClampSecondRange(0.0), this);
	}

	public override ColorModel CreateFromComponents(double[] components)
	{
		if (components.Length != 3)
		{
			string message = ResourceKeyProvider.StringLookup.GetMessage(~-1058987069 ^ 1058936910);
			int length = components.Length;
			throw new Exception(SingletonHolder101.CreateBandTemplate(message, SingletonHolder095.Invoke(ref length, SingletonHolder095.Instance2), SingletonHolder101.Instance4));
		}
		// The first component is clamped inline to 0..100, so 120 becomes 100 and -5 becomes 0.
		return new LabColor((components[0] > 100.0) ? 100.0 : ((!(components[0] < 0.0)) ? components[0] : 0.0), ClampFirstRange(components[1]), ClampSecondRange(components[2]), this);
	}

	public override int GetComponentCount()
	{
		return 3;
	}

	internal double ClampFirstRange(double value)
	{
		if (value < LowerFirst())
		{
			return LowerFirst();
		}
		if (value > UpperFirst())
		{
			return UpperFirst();
		}
		return value;
	}

	internal double ClampSecondRange(double value)
	{
		if (value < LowerSecond())
		{
			return LowerSecond();
		}
		if (value > UpperSecond())
		{
			return UpperSecond();
		}
		return value;
	}

	public double LowerFirst()
	{
		NodeModel.SequenceNode range = GetSource().AsLab().Range.GetArray();
		// Each bound checks only its own Range entry. A non-numeric entry falls back to its
		// default while the other bounds still use Range.
		if (range != null && range.Count == 4 && range.GetChild(0).IsNumeric())
		{
			return range.GetChild(0).AsNumeric().GetDoubleValue();
		}
		return -100.0;
	}

	public double UpperFirst()
	{
		NodeModel.SequenceNode range = GetSource().AsLab().Range.GetArray();
		if (range != null && range.Count == 4 && range.GetChild(1).IsNumeric())
		{
			return range.GetChild(1).AsNumeric().GetDoubleValue();
		}
		return 100.0;
	}

	public double LowerSecond()
	{
		NodeModel.SequenceNode range = GetSource().AsLab().Range.GetArray();
		if (range != null && range.Count == 4 && range.GetChild(2).IsNumeric())
		{
			return range.GetChild(2).AsNumeric().GetDoubleValue();
		}
		return -100.0;
	}

	public double UpperSecond()
	{
		NodeModel.SequenceNode range = GetSource().AsLab().Range.GetArray();
		if (range != null && range.Count == 4 && range.GetChild(3).IsNumeric())
		{
			return range.GetChild(3).AsNumeric().GetDoubleValue();
		}
		return 100.0;
	}

	public override bool IsLabConversion()
	{
		return true;
	}

	public override double[] Normalize(double[] sourceMin, double[] sourceMax, double[] values)
	{
		double[] result = new double[3];
		// Any length other than three gives (0, 0, 0) rather than throwing.
		if (values.Length != 3)
		{
			result[0] = 0.0;
			result[1] = 0.0;
			result[2] = 0.0;
		}
		else
		{
			double[,] ranges = GetRanges();
			double span0 = sourceMax[0] - sourceMin[0];
			double span1 = sourceMax[1] - sourceMin[1];
			double span2 = sourceMax[2] - sourceMin[2];
			// Each component maps linearly from its source span. Source 0..255 with first value
			// 255 gives 100, and a second value of 0 with bounds -100..100 gives -100.
			result[0] = (values[0] - sourceMin[0]) / span0 * (ranges[0, 1] - ranges[0, 0]) + ranges[0, 0];
			result[1] = (values[1] - sourceMin[1]) / span1 * (ranges[1, 1] - ranges[1, 0]) + ranges[1, 0];
			result[2] = (values[2] - sourceMin[2]) / span2 * (ranges[2, 1] - ranges[2, 0]) + ranges[2, 0];
		}
		return result;
	}

	private double[,] GetRanges()
	{
		double[,] ranges = new double[3, 2];
		// The first component's range is fixed at 0..100, matching the clamp in
		// CreateFromComponents.
		ranges[0, 0] = 0.0;
		ranges[0, 1] = 100.0;
		ranges[1, 0] = LowerFirst();
		ranges[1, 1] = UpperFirst();
		ranges[2, 0] = LowerSecond();
		ranges[2, 1] = UpperSecond();
		return ranges;
	}
}
