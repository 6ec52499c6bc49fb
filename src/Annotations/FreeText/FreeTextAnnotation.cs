/*
 * Wraps a native PlainAnnotation as an AnnotationBase whose Type is FreeText. GetOrCreate caches
 * the wrapper in the native object's tag so each native annotation has one wrapper, and
 * GetNativeFreeText casts the shared native field back to its concrete type.
 */
using System;

namespace Annotations.FreeText
{
    /// <summary>
    /// Class for free text annotation.
    /// </summary>
    class FreeTextAnnotation : Annotations.Core.AnnotationBase
    {
        public static FreeTextAnnotation GetOrCreate( PlainAnnotations.PlainAnnotation annotation )
        {
            if( annotation.GetTag() == null )
            {
                annotation.SetTag( new FreeTextAnnotation( annotation ) );
            }
            return (FreeTextAnnotation)annotation.GetTag();
        }

        private FreeTextAnnotation( PlainAnnotations.PlainAnnotation annotation ) : base( annotation )
        {
            Type = AnnotationKinds.AnnotationSubtype.FreeText;
        }

        public PlainAnnotations.PlainAnnotation GetNativeFreeText()
        {
            return (PlainAnnotations.PlainAnnotation)nativeAnnotation;
        }
    }
}
