// Stand-in for TallComponents.PDF.Rasterizer (not served here), its own reading of a PDF file:
// a reference "n g R" to an indirect object.
namespace TallComponents.PDF.Rasterizer
{
    internal class PdfReference
    {
        internal PdfReference(int number)
        {
            Number = number;
        }

        internal int Number { get; }
    }
}
