/*
 * Delegate type for callbacks that take a PdfDocument and return nothing.
 */
using PdfDocuments2;

namespace Document.Handlers
{
    internal delegate void DocumentHandler(PdfDocument document);
}
