using System.Collections.Generic;
using dQkdEvZjtBMURcP7vAcH;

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
}
