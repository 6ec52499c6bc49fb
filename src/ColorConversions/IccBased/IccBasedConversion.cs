/*
 * Models an ICC-based colour space. The constructor fixes an alternate space once. Each
 * component's bounds come from the source's Range sequence and fall back to 0..1. Blank and
 * supplied components are clamped into those bounds, and Normalize rescales values from a
 * caller-given source range into them. The component count is read from the source on every call
 * rather than stored.
 */
using System;
using ColorSpaces;
using ColorSpaceObjects;
using Colors.Models;
using Pdf.IccBased;
using PdfIntegerNumbers;
using Runtime;
using IccBasedColors;

namespace ColorConversions.IccBased;

/// <summary>
/// Colour space whose alternate space is the source's Alternate when present, otherwise a fixed space
/// chosen from the declared component count.
/// </summary>
internal class IccBasedConversion : ColorSpaceBase
{
	/// <summary>
	/// Assigned only in the constructor, from the source's Alternate or from the component count.
	/// </summary>
	private ColorSpaceBase alternate;

	public IccBasedConversion(IccBasedColorSpace colorSpace)
		: base(colorSpace)
	{
		StartupController.Initialize();
		ColorSpaceObject alternate = colorSpace.Alternate;
		if (alternate != null)
		{
			SetAlternate(ColorSpaceBase.FromSource(alternate));
			return;
		}
		// With no alternate, the component count is required; only 1, 3 and 4 map to a fixed alternate
		// space and any other count throws.
		PdfIntegerNumber count = colorSpace.ComponentCount;
		if (count == null)
		{
			throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(-1515396042 ^ -1515446130));
		}
		switch (count.GetInteger().GetIntValue())
		{
		case 1:
			SetAlternate(ColorConversions.DeviceGray.DeviceGrayConversion.Instance());
			break;
		case 3:
			SetAlternate(ColorConversions.DeviceRgb.DeviceRgbConversion.Instance());
			break;
		case 4:
			SetAlternate(ColorConversions.DeviceCmyk.DeviceCmykConversion.Instance());
			break;
		default:
			throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-985358134 + 179921555) ^ -805386675));
		}
	}

	public override ColorModel CreateBlank()
	{
		// Starts from zeros and clamps them, so a Range of [0.2 0.8] for a component makes its
		// blank value 0.2, not 0.
		double[] values = new double[(int)GetSource().AsIccBased().ComponentCount.GetInteger()];
		for (int i = 0; i < values.Length; i++)
		{
			values[i] = Clamp(i, values[i]);
		}
		return new IccBasedColor(values, this);
	}

	public override ColorModel CreateFromComponents(double[] components)
	{
		// A length that differs from the declared count throws, and the message carries both
		// counts.
		if (components.Length != (int)GetSource().AsIccBased().ComponentCount.GetInteger())
		{
			throw new Exception(HeaderHolder.Invoke(ResourceKeyProvider.StringLookup.GetMessage(959750396 ^ 959735164), (object)GetSource().AsIccBased().ComponentCount.GetInteger().GetIntValue(), (object)components.Length, HeaderHolder.Secondary));
		}
		// The caller's array itself is overwritten in place with the clamped values before it is
		// passed on.
		for (int i = 0; i < components.Length; i++)
		{
			components[i] = Clamp(i, components[i]);
		}
		return new IccBasedColor(components, this);
	}

	public override int GetComponentCount()
	{
		return source.AsIccBased().ComponentCount.GetInteger().GetIntValue();
	}

	/// <summary>
	/// With bounds 0..1, 1.3 becomes 1.0, -0.2 becomes 0.0 and 0.5 is kept.
	/// </summary>
	internal double Clamp(int index, double value)
	{
		if (value < LowerBound(index))
		{
			return LowerBound(index);
		}
		if (value > UpperBound(index))
		{
			return UpperBound(index);
		}
		return value;
	}

	public double LowerBound(int index)
	{
		// An index outside 0..count-1 throws instead of reading Range.
		if (index >= (int)GetSource().AsIccBased().ComponentCount.GetInteger() || index < 0)
		{
			throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-714990286 + 2100243715) ^ 1385271269));
		}
		NodeModel.SequenceNode range = GetSource().AsIccBased().Range?.GetArray();
		// Range is used only when it holds exactly two entries per component. Otherwise each lower
		// bound is 0.0. Lower bounds sit at even positions: with Range [0 1 -128 127 -128 127],
		// index 1 reads position 2, giving -128.
		if (range == null || range.Count != 2 * (int)GetSource().AsIccBased().ComponentCount.GetInteger())
		{
			return 0.0;
		}
		return range.GetNumberChild(index * 2).GetDoubleValue();
	}

	public double UpperBound(int index)
	{
		if (index >= (int)GetSource().AsIccBased().ComponentCount.GetInteger() || index < 0)
		{
			throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(357414664 ^ 357397208));
		}
		NodeModel.SequenceNode range = GetSource().AsIccBased().Range?.GetArray();
		// Uses the same size check as LowerBound. Upper bounds sit at odd positions, so index 1 in
		// the example above reads position 3, giving 127. The default is 1.0.
		if (range == null || range.Count != 2 * (int)GetSource().AsIccBased().ComponentCount.GetInteger())
		{
			return 1.0;
		}
		return range.GetNumberChild(index * 2 + 1).GetDoubleValue();
	}

	public override bool IsIccBasedConversion()
	{
		return true;
	}

	public override double[] Normalize(double[] sourceMin, double[] sourceMax, double[] values)
	{
		double[] result = new double[GetComponentCount()];
		// A value array of the wrong length gives all zeros rather than throwing.
		if (values.Length != GetComponentCount())
		{
			for (int i = 0; i < GetComponentCount(); i++)
			{
				result[i] = 0.0;
			}
		}
		else
		{
			double[,] ranges = GetRanges();
			for (int i = 0; i < GetComponentCount(); i++)
			{
				double sourceSpan = sourceMax[i] - sourceMin[i];
				double targetSpan = ranges[i, 1] - ranges[i, 0];
				// Linear map from the source span onto the component's bounds. Source 0..255,
				// value 51 and bounds 0..1 give 51/255*1+0 = 0.2. sourceMin and sourceMax need at
				// least one entry per component.
				result[i] = (values[i] - sourceMin[i]) / sourceSpan * targetSpan + ranges[i, 0];
			}
		}
		return result;
	}

	private double[,] GetRanges()
	{
		// Rebuilt from LowerBound and UpperBound on each Normalize call, so it follows the current
		// source Range.
		double[,] ranges = new double[GetComponentCount(), 2];
		for (int i = 0; i < GetComponentCount(); i++)
		{
			ranges[i, 0] = LowerBound(i);
			ranges[i, 1] = UpperBound(i);
		}
		return ranges;
	}

	public ColorSpaceBase GetAlternate()
	{
		return alternate;
	}

	private void SetAlternate(ColorSpaceBase value)
	{
		alternate = value;
	}
}
