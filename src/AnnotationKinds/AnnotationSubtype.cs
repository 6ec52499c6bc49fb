/*
 * Enumerates annotation kinds with default numbering, so Text is 0 and Redact is 25.
 */
namespace AnnotationKinds
{
	internal enum AnnotationSubtype
	{
		Text,
		Link,
		FreeText,
		Line,
		Square,
		Circle,
		Polygon,
		PolyLine,
		Highlight,
		Underline,
		Squiggly,
		StrikeOut,
		Stamp,
		Caret,
		Ink,
		Popup,
		FileAttachment,
		Sound,
		Movie,
		Widget,
		Screen,
		PrinterMark,
		TrapNet,
		Watermark,
		ThreeD,
		Redact
	}
}
