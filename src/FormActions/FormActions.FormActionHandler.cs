/*
 * Delegate for handlers that receive one FormXObject and return nothing.
 */
namespace FormActions
{
    internal delegate void FormActionHandler(Pdf.FormXObjects2.FormXObject form);
}
