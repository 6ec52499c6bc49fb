using System;
using IndexedColors;
using ColorSpaces;
using Colors.Models;
using Crypto.Core;
using Model3;
using Pdf.Indexed;
using Runtime;

namespace ColorConversions.Indexed;

/// <summary>
/// Indexed colour space: each colour is a table index, resolved through a byte lookup table into
/// the base space.
/// </summary>
internal class IndexedConversion : ColorSpaceBase
{
	private readonly byte[] lookup;

	private ColorSpaceBase baseSpace;

	public IndexedConversion(IndexedColorSpace indexed)
		: base(indexed)
	{
		StartupController.Initialize();
		SetBaseSpace(ColorSpaceBase.FromSource(indexed.GetBaseSpace()));
		PdfObject lookupData = indexed.GetLookupData();
		// Lookup data comes either directly as a byte string or copied out of keyed stream data;
		// any other form throws.
		if (lookupData.GetDictionary().IsSlot())
		{
			lookup = lookupData.GetDictionary().AsSlot().GetData();
			return;
		}
		if (!lookupData.GetDictionary().IsKeyed())
		{
			throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(~-1058987069 ^ 1058937292));
		}
		ChunkedByteArray data = lookupData.GetDictionary().AsKeyed().GetDecodedData();
		// The stream length is cast to int, so tables are limited to int-sized arrays.
		lookup = new byte[(int)data.Length];
		ChunkedByteArray.CopyTo(data, 0L, lookup, 0, (int)data.Length);
	}

	public override ColorModel CreateBlank()
	{
		return new IndexedColor(0, this);
	}

	public override ColorModel CreateFromComponents(double[] components)
	{
		// Only the first component is used, truncated toward zero as the index.
		return new IndexedColor((int)components[0], this);
	}

	public override int GetComponentCount()
	{
		return GetBaseSpace().GetComponentCount();
	}

	public ColorSpaceBase GetBaseSpace()
	{
		return baseSpace;
	}

	private void SetBaseSpace(ColorSpaceBase value)
	{
		baseSpace = value;
	}

	public override bool IsIndexedConversion()
	{
		return true;
	}

	public ColorModel GetSample(int index)
	{
		return GetBaseSpace().CreateFromComponents(GetSampleComponents(index));
	}

	private double[] GetSampleComponents(int index)
	{
		double[] values = new double[GetComponentCount()];
		double[] minimums = new double[GetComponentCount()];
		double[] maximums = new double[GetComponentCount()];
		// Entries hold one byte per base component; with 3 components index 5 starts at byte 15.
		// The long product avoids int overflow.
		long offset = (long)index * values.Length;
		for (int i = 0; i < values.Length; i++)
		{
			long position = offset + i;
			// Positions outside the table read as 0 instead of throwing.
			int sample = (position >= 0 && position < lookup.Length) ? (lookup[position] & 0xFF) : 0;
			values[i] = sample;
			minimums[i] = 0.0;
			maximums[i] = 255.0;
		}
		// Raw bytes 0..255 are rescaled into the base space's own component ranges.
		return GetBaseSpace().Normalize(minimums, maximums, values);
	}

	public override double[] Normalize(double[] sourceMin, double[] sourceMax, double[] values)
	{
		return GetBaseSpace().Normalize(sourceMin, sourceMax, values);
	}
}
