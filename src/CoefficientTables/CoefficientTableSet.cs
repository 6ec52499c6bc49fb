using System;
using System.Collections.Generic;
using System.Globalization;
using StandardGlyphNames;
using FENREZA.Core.Properties;

namespace CoefficientTables;

/// <summary>
/// Pairs width tables. Each numbered array has a matching dictionary that holds values keyed by
/// GlyphName. Both are declared readonly, but the arrays and dictionaries can still be changed
/// in place.
/// </summary>
internal class CoefficientTableSet
{
	public static readonly double[] Coefficients1;

	public static readonly Dictionary<GlyphName, double> CoefficientsByCategory1;

	public static readonly double[] Coefficients2;

	public static readonly Dictionary<GlyphName, double> CoefficientsByCategory2;

	public static readonly double[] Coefficients3;

	public static readonly Dictionary<GlyphName, double> CoefficientsByCategory3;

	public static readonly double[] Coefficients4;

	public static readonly Dictionary<GlyphName, double> CoefficientsByCategory4;

	public static readonly double[] Coefficients5;

	public static readonly Dictionary<GlyphName, double> CoefficientsByCategory5;

	public static readonly double[] Coefficients6;

	public static readonly Dictionary<GlyphName, double> CoefficientsByCategory6;

	public static readonly double[] Coefficients7;

	public static readonly Dictionary<GlyphName, double> CoefficientsByCategory7;

	public static readonly double[] Coefficients8;

	public static readonly Dictionary<GlyphName, double> CoefficientsByCategory8;

	public static readonly double[] Coefficients9;

	public static readonly Dictionary<GlyphName, double> CoefficientsByCategory9;

	public static readonly double[] Coefficients10;

	public static readonly Dictionary<GlyphName, double> CoefficientsByCategory10;

	public static readonly double[] Coefficients11;

	public static readonly Dictionary<GlyphName, double> CoefficientsByCategory11;

	public static readonly double[] Coefficients12;

	public static readonly Dictionary<GlyphName, double> CoefficientsByCategory12;

	public static readonly double[] Coefficients13;

	public static readonly Dictionary<GlyphName, double> CoefficientsByCategory13;

	public static readonly double[] Coefficients14;

	public static readonly Dictionary<GlyphName, double> CoefficientsByCategory14;

	/// <summary>
	/// Fills the tables from FontResources.StandardFontWidths: a line "name code n ..." names the
	/// tables of the width columns in the rows after it; a row gives a glyph, its code (-1: outside
	/// the font's built-in encoding, so it goes to the dictionary under the glyph's name) and its
	/// widths in thousandths of the em.
	/// </summary>
	static CoefficientTableSet()
	{
		var tables = new double[15][];
		var categories = new Dictionary<GlyphName, double>[15];
		for (var i = 1; i < 15; i++)
		{
			tables[i] = new double[256];
			categories[i] = new Dictionary<GlyphName, double>();
		}

		int[] columns = null;
		foreach (var line in FontResources.StandardFontWidths.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
		{
			var fields = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (fields[0] == "name")
			{
				columns = new int[fields.Length - 2];
				for (var c = 0; c < columns.Length; c++)
				{
					columns[c] = int.Parse(fields[c + 2], CultureInfo.InvariantCulture);
				}
				continue;
			}

			var code = int.Parse(fields[1], CultureInfo.InvariantCulture);
			var glyph = GlyphName.FromName(fields[0]);
			for (var c = 0; c < columns.Length; c++)
			{
				var width = int.Parse(fields[c + 2], CultureInfo.InvariantCulture) / 1000d;
				if (code >= 0)
				{
					tables[columns[c]][code] = width;
				}
				else if (!glyph.IsUnknown())
				{
					categories[columns[c]][glyph] = width;
				}
			}
		}

		Coefficients1 = tables[1];
		CoefficientsByCategory1 = categories[1];
		Coefficients2 = tables[2];
		CoefficientsByCategory2 = categories[2];
		Coefficients3 = tables[3];
		CoefficientsByCategory3 = categories[3];
		Coefficients4 = tables[4];
		CoefficientsByCategory4 = categories[4];
		Coefficients5 = tables[5];
		CoefficientsByCategory5 = categories[5];
		Coefficients6 = tables[6];
		CoefficientsByCategory6 = categories[6];
		Coefficients7 = tables[7];
		CoefficientsByCategory7 = categories[7];
		Coefficients8 = tables[8];
		CoefficientsByCategory8 = categories[8];
		Coefficients9 = tables[9];
		CoefficientsByCategory9 = categories[9];
		Coefficients10 = tables[10];
		CoefficientsByCategory10 = categories[10];
		Coefficients11 = tables[11];
		CoefficientsByCategory11 = categories[11];
		Coefficients12 = tables[12];
		CoefficientsByCategory12 = categories[12];
		Coefficients13 = tables[13];
		CoefficientsByCategory13 = categories[13];
		Coefficients14 = tables[14];
		CoefficientsByCategory14 = categories[14];
	}
}
