namespace Pdf.Rendering
{
    /// <summary>
    /// The clip that a W or W* operator asks for, installed at the next path painting.
    /// </summary>
    internal enum ClipMode
    {
        None = 0,
        NonZero,
        EvenOdd,
    }
}
