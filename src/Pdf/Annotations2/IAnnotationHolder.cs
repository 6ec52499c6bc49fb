namespace Pdf.Annotations2
{
    /// <summary>
    /// Marks a page-content shape that stands for an annotation's appearance.
    /// </summary>
    internal interface IAnnotationHolder
    {
    }
}
