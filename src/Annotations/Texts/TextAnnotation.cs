/*
 * Wraps a note annotation as a text-subtype annotation; GetText caches the wrapper in the note's
 * tag, so each note yields one shared instance.
 */
using Annotations.Core;
using AnnotationKinds;
using NoteAnnotations;

namespace Annotations.Texts
{
	internal class TextAnnotation : AnnotationBase
	{
		public NoteAnnotation TextObject() => (NoteAnnotation) (object) nativeAnnotation;

		public static TextAnnotation GetText(NoteAnnotation a)
		{
			if (null == a.GetTag())
			{
				a.SetTag(new TextAnnotation(a));
			}
			return (TextAnnotation) a.GetTag();
		}

		private TextAnnotation(NoteAnnotation a) : base(a)
		{
			Type = AnnotationSubtype.Text;
		}
	}
}
