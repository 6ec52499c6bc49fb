namespace App.Pdf.Graphics
{
    /// <summary>
    /// The overprint mode of a graphics state. Its numeric value is the integer that the graphics
    /// state dictionary holds, so values are cast to and from that integer directly.
    /// </summary>
    internal enum OverprintMode
    {
    }
}
