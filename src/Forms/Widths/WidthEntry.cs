/*
 * Presents an annotation's Border number as a nullable width, reusing one wrapper per annotation
 * stored in its tag.
 */
using Numbers;
using PdfAnnotations;

namespace Forms.Widths
{
	internal class WidthEntry
	{
		private readonly PdfAnnotation widthSource;

		public static WidthEntry GetWidthEntry(PdfAnnotation a)
		{
			if (null == a.GetTag())
			{
				a.SetTag(new WidthEntry(a));
			}
			return (WidthEntry) a.GetTag();
		}

		public static WidthEntry CreateDefault()
		{
			return GetWidthEntry(PdfAnnotation.CreateAnnotation());
		}

		private WidthEntry(PdfAnnotation a)
		{
			widthSource = a;
		}
		public PdfAnnotation WidthSource() => widthSource;

		public double? Width
		{
			// Null removes the Border entry, and the getter then reports null instead of reading a
			// number.
			set => WidthSource().Border = (value == null) ? null : NumberNode.FromDouble((double) value);
			get => WidthSource().Border == null? (double?) null : WidthSource().Border.Number.GetDoubleValue();
		}
	}
}
