/*
 * Wraps a native PDF annotation as a widget-subtype annotation; GetWidget caches the wrapper in
 * the annotation's tag, so repeated calls share one instance.
 */
using Annotations.Core;
using AnnotationKinds;
using PdfAnnotations2;

namespace Annotations.Widgets
{
	internal class WidgetAnnotation : AnnotationBase
	{
		public PdfAnnotation WidgetObject() => (PdfAnnotation) (object) nativeAnnotation;

		public static WidgetAnnotation GetWidget(PdfAnnotation a)
		{
			if (null == a.GetTag())
			{
				a.SetTag(new WidgetAnnotation(a));
			}
			return (WidgetAnnotation) a.GetTag();
		}

		private WidgetAnnotation(PdfAnnotation a) : base(a)
		{
			Type = AnnotationSubtype.Widget;
		}
	}
}
