/*
 * Pattern colour space whose colours carry a pattern resource plus optional components.
 * CreateFromComponents therefore always throws, and callers go through CreateWithParameters.
 * Instance builds a fresh object over a default source on each call, and the component count is
 * reported as -1.
 */
using System;
using ColorSpaces;
using Colors.Models;
using Pdf.Pattern;
using PatternColors;
using Runtime;

namespace ColorConversions.Pattern;

internal class PatternConversion : ColorSpaceBase
{
	internal PatternConversion(PatternColorSpace colorSpace)
		: base(colorSpace)
	{
		StartupController.Initialize();
	}

	public static PatternConversion Instance()
	{
		PatternColorSpace colorSpace = PatternColorSpace.CreateDefault();
		return new PatternConversion(colorSpace);
	}

	public override ColorModel CreateBlank()
	{
		return new PatternColor(Array.Empty<double>(), null, this);
	}

	public override ColorModel CreateFromComponents(double[] components)
	{
		throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(2057200209 ^ 2057217051));
	}

	public override int GetComponentCount()
	{
		return -1;
	}

	public ColorModel CreateWithParameters(double[] components, PatternResource scope)
	{
		// Shading patterns take no components. Tiling patterns take none when PaintType is 1. Any
		// other tiling PaintType accepts components of any length.
		if ((object)scope.GetSource() is ShadingPattern && components.Length != 0)
		{
			throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(1092951121 >> 4 ^ 68327295));
		}
		if ((object)scope.GetSource() is TilingPattern && ((object)scope.GetSource() as TilingPattern).PaintType.GetInteger().GetIntValue() == 1 && components.Length != 0)
		{
			throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(1547788197 ^ 1547802801));
		}
		return new PatternColor(components, scope, this);
	}

	public ColorSpaceBase GetUnderlyingSpace()
	{
		// Gives a new wrapper built from the source's underlying space on each call, or null when
		// the source has none.
		if (source.AsPattern().GetUnderlyingSpace() != null)
		{
			return ColorSpaceBase.FromSource(source.AsPattern().GetUnderlyingSpace());
		}
		return null;
	}

	public override bool IsPatternConversion()
	{
		return true;
	}
}
