using System;
using ColorSpaces;
using Colors.Models;
using SeparationColors;
using PdfFunctionCore;
using Runtime;
using SeparationModels;

namespace ColorConversions.Separation;

/// <summary>
/// Colour space over a separation source; the component count follows the number of entries in the
/// source's Names sequence.
/// SeparationSpace reads its array with the layout of a DeviceN array (a names array at element 1),
/// and ColorSpaceObject.CreateFromPOS gives it the /Separation arrays; DeviceNConversion has the
/// other side of this crossing.
/// </summary>
internal class SeparationConversion : ColorSpaceBase
{
	private ColorSpaceBase alternate;

	private FunctionBase tintTransform;

	public SeparationConversion(SeparationSpace separation)
		: base(separation)
	{
		// Runs before the alternate space and tint function are built from the source.
		StartupController.Initialize();
		alternate = ColorSpaceBase.FromSource(separation.Alternate);
		SetTintTransform(FunctionBase.Create(separation.TintTransform()));
	}

	public override ColorModel CreateBlank()
	{
		// A blank colour has every component at 1.0, one per name; with no names it is an empty
		// array.
		int count = source.AsSeparation().Names.GetArray().Count;
		double[] values = new double[count];
		for (int i = 0; i < values.Length; i++)
		{
			values[i] = 1.0;
		}
		return new SeparationColor(values, this);
	}

	public override ColorModel CreateFromComponents(double[] components)
	{
		int count = source.AsSeparation().Names.GetArray().Count;
		// The message carries both the expected name count and the received length.
		if (components.Length != count)
		{
			string expected = SingletonHolder095.Invoke(ref count, SingletonHolder095.Instance2);
			string text = ResourceKeyProvider.StringLookup.GetMessage(1252954643 ^ 1252939325);
			int length = components.Length;
			throw new Exception(SingletonHolder126.Invoke(expected, text, SingletonHolder095.Invoke(ref length, SingletonHolder095.Instance2), SingletonHolder126.Instance2));
		}
		return new SeparationColor(components, this);
	}

	public override int GetComponentCount()
	{
		return source.AsSeparation().Names.GetArray().Count;
	}

	public override bool IsSeparationConversion()
	{
		return true;
	}

	public ColorSpaceBase GetAlternate()
	{
		return alternate;
	}

	private void SetAlternate(ColorSpaceBase value)
	{
		alternate = value;
	}

	public FunctionBase GetTintTransform()
	{
		return tintTransform;
	}

	private void SetTintTransform(FunctionBase value)
	{
		tintTransform = value;
	}
}
