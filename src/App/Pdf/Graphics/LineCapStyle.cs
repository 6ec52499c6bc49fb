namespace App.Pdf.Graphics
{
    /// <summary>
    /// A line cap style (LC). Its numeric value is the integer that the content stream and the
    /// graphics state dictionary hold, so values are cast to and from that integer directly.
    /// </summary>
    internal enum LineCapStyle
    {
    }
}
