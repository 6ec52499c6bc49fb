/*
 * Wraps a stamp annotation as a popup-subtype annotation; GetPopup stores the wrapper in the
 * stamp's tag on first use, so later calls return that same instance.
 */
using Annotations.Core;
using AnnotationKinds;
using StampAnnotations;

namespace Annotations.Popups
{
	internal class PopupAnnotation : AnnotationBase
	{
		public StampAnnotation PopupObject() => (StampAnnotation) (object) nativeAnnotation;

		public static PopupAnnotation GetPopup(StampAnnotation a)
		{
			if (null == a.GetTag())
			{
				a.SetTag(new PopupAnnotation(a));
			}
			return (PopupAnnotation) a.GetTag();
		}

		private PopupAnnotation(StampAnnotation a) : base(a)
		{
			Type = AnnotationSubtype.Popup;
		}
	}
}
