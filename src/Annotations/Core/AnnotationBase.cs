/*
 * Base wrapper over a native annotation that exposes its rectangle, flag bits, contents text and
 * structure parent as plain .NET values, reading and writing the native fields directly. Wrap is
 * the entry point: it returns the wrapper cached in the native object's tag, or dispatches on the
 * native runtime type to a subclass factory. Only for unmatched types does it build and tag a bare
 * AnnotationBase. Subclasses set Type in their constructors, and the native annotation is fixed at
 * construction and shared by every accessor.
 */
using System;

namespace Annotations.Core
{
    /// <summary>
    /// A PDFAnnotation class that provides access to most of the properties 
    /// of a PDF annotation in a 'friendly' fashion.
    /// </summary>
    class AnnotationBase
    {
        protected readonly Annotations.Annotation nativeAnnotation;
        public static AnnotationBase Wrap( Annotations.Annotation annotation )
        {
            // A cached wrapper takes priority over the type checks, so whatever object a factory
            // stored first is returned unchanged.
            if( annotation.GetTag() != null )
            {
                return (AnnotationBase)annotation.GetTag();
            }
            // The checks run in order and the first match returns, so a native object that
            // satisfies more than one test goes to the earliest branch.
            if( annotation is LinkAnnotations.LinkAnnotation )
            {
                return Annotations.Link.LinkAnnotation.GetOrCreate( annotation as LinkAnnotations.LinkAnnotation );
            }
            if( annotation is PlainAnnotations.PlainAnnotation )
            {
                return Annotations.FreeText.FreeTextAnnotation.GetOrCreate( annotation as PlainAnnotations.PlainAnnotation );
            }
            if( annotation is NoteAnnotations.NoteAnnotation )
            {
                return Annotations.Texts.TextAnnotation.GetText( annotation as NoteAnnotations.NoteAnnotation );
            }
            if( annotation is StampAnnotations.StampAnnotation )
            {
                return Annotations.Popups.PopupAnnotation.GetPopup( annotation as StampAnnotations.StampAnnotation );
            }
            if( annotation is PdfAnnotations2.PdfAnnotation )
            {
                return Annotations.Widgets.WidgetAnnotation.GetWidget( annotation as PdfAnnotations2.PdfAnnotation );
            }
            // This is the fallback for any other native type. Its Type keeps the default
            // AnnotationSubtype value because only subclass constructors assign it.
            AnnotationBase wrapper = new AnnotationBase( annotation );
            annotation.SetTag( wrapper );
            return wrapper;
        }
        protected AnnotationBase( Annotations.Annotation annotation )
        {
            nativeAnnotation = annotation;
        }

        public Annotations.Annotation GetNative()
        {
            return nativeAnnotation;
        }

        private AnnotationKinds.AnnotationSubtype subtype;
        /// <summary>
        /// Returns the type of the annotation.
        /// </summary>
        public AnnotationKinds.AnnotationSubtype Type
        {
            get
            {
                return subtype;
            }
            protected set
            {
                subtype = value;
            }
        }

        public App.Geometry.Rectangle2 GetRect()
        {
            if( nativeAnnotation.Rect != null )
                return App.Geometry.Rectangle2.Wrap( nativeAnnotation.Rect );
            return null;
        }
        public void SetRect( App.Geometry.Rectangle2 rect )
        {
            nativeAnnotation.Rect = rect == null ? null : rect.GetInner();
        }
        /// <summary>
        /// Tests bit value 1 of Flags, and an absent Flags entry counts as 0. For example, Flags 3
        /// makes both IsInvisible and IsHidden true, while Flags 2 makes only IsHidden true.
        /// </summary>
        public bool IsInvisible()
        {
            int num = 0;
            if( nativeAnnotation.Flags != null )
                num = nativeAnnotation.Flags.GetInteger().GetIntValue();

            return ( num & 1 ) > 0;
        }

        public int Flags
        {
            get
            {
                int num = 0;

                if( nativeAnnotation.Flags != null )
                    num = nativeAnnotation.Flags.GetInteger().GetIntValue();

                return num;
            }
            set
            {
                // Zero removes the native entry instead of storing 0, and the getter reads an
                // absent entry as 0. A non-zero value updates the existing number in place, or
                // creates one when none exists.
                if( value == 0 )
                    nativeAnnotation.Flags = null;
                else
                    if( nativeAnnotation.Flags == null )
                    nativeAnnotation.Flags = PdfIntegerNumbers.PdfIntegerNumber.FromInt( value );
                else
                    nativeAnnotation.Flags.GetInteger().SetIntValue( value );
            }
        }

        public bool IsHidden()
        {
            int num = 0;
            if( nativeAnnotation.Flags != null )
                num = nativeAnnotation.Flags.GetInteger().GetIntValue();

            return ( num & 2 ) > 0;
        }

        public string Contents
        {
            get
            {
                // A missing native Contents entry yields null rather than an empty string.
                PdfTextValues.PdfTextString text = nativeAnnotation.Contents == null ? null : PdfTextValues.PdfTextString.Wrap( nativeAnnotation.Contents );
                if( text != null )
                    return text.GetText();
                return null;
            }


            set
            {
                if( value == null )
                    nativeAnnotation.Contents = null;
                else
                {
                    // The value is stored by creating a text string over an empty byte buffer,
                    // filling it with SetText, and assigning its inner object to Contents. A null
                    // value clears the entry instead.
                    PdfTextValues.PdfTextString text = PdfTextValues.PdfTextString.Wrap( App.Text.TextBinding.FromBytes( Array.Empty<byte>() ) );
                    text.SetText( value );
                    nativeAnnotation.Contents = (value == null ? null : text.GetInnerObject());
                }
            }
        }

        public int? StructParent
        {
            get
            {
                if( nativeAnnotation.StructParent != null )
                    return nativeAnnotation.StructParent.GetInteger().GetIntValue();
                return null;
            }
            set
            {
                // Null removes the native entry, while any value, including 0, is stored as a new
                // integer number.
                nativeAnnotation.StructParent = ( !value.HasValue ? null : PdfIntegerNumbers.PdfIntegerNumber.FromInt( value.Value ) );
            }
        }
    }
}
