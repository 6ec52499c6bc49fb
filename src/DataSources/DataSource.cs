namespace DataSources
{
    /// <summary>
    /// How a path is painted: not at all, stroked, filled (nonzero winding or even-odd), or both.
    /// The files that use it spell some values differently; each spelling is kept as an alias.
    /// </summary>
    internal enum DataSource
    {
        None = 0,
        Stroke,
        Fill,
        FillEvenOdd,
        FillStroke,
        FillStrokeEvenOdd,
        NoPaint = None,
        EoFill = FillEvenOdd,
        EoFillStroke = FillStrokeEvenOdd,
        EvenOddFillStroke = FillStrokeEvenOdd,
    }
}
