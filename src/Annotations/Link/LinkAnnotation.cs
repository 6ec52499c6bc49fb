/*
 * Wraps a native link annotation, sets Type to Link, and exposes the link's action, border style
 * and destination through wrapper types. Instances come from GetOrCreate, which caches the wrapper
 * in the native object's tag, or from FromRect, which first builds a new native link from the
 * rectangle's inner value. Every property reads and writes the native link directly through
 * GetNativeLink, so changes show on the native object at once.
 */
using ActionWrappers;
using System;

namespace Annotations.Link
{
    /// <summary>
    /// Class for link annotation.
    /// </summary>
    class LinkAnnotation : Annotations.Core.AnnotationBase
    {
        public static LinkAnnotation GetOrCreate( LinkAnnotations.LinkAnnotation annotation )
        {
            if( annotation.GetTag() == null )
            {
                annotation.SetTag( new LinkAnnotation( annotation ) );
            }
            return (LinkAnnotation)annotation.GetTag();
        }
        public static LinkAnnotation FromRect( App.Geometry.Rectangle2 rect )
        {
            // rect must be non-null, because GetInner is called on it.
            return GetOrCreate( LinkAnnotations.LinkAnnotation.CreateLink( rect.GetInner() ) );
        }

        private LinkAnnotation( LinkAnnotations.LinkAnnotation annotation ) : base( annotation )
        {
            Type = AnnotationKinds.AnnotationSubtype.Link;
        }

        public LinkAnnotations.LinkAnnotation GetNativeLink()
        {
            return (LinkAnnotations.LinkAnnotation)nativeAnnotation;
        }

        /// <summary>
        /// The action (if any) performed when the user activates the annotation (e.g. by clicking it with the mouse). 
        /// </summary>
        public ElementWrapper Action
        {
            get
            {
                // The getter builds a wrapper through ElementWrapper.CreateFrom on each read, and
                // setting null clears the native action.
                if( GetNativeLink().Action != null )
                    return ElementWrapper.CreateFrom( GetNativeLink().Action );
                else
                    return null;
            }
            set
            {
                GetNativeLink().Action = ( value == null ? null : value.GetSource() );
            }
        }

        public Forms.Widths.WidthEntry BorderStyle
        {
            get
            {
                if( GetNativeLink().BorderStyle != null )
                    return Forms.Widths.WidthEntry.GetWidthEntry( GetNativeLink().BorderStyle );
                else
                    return null;
            }
            set
            {
                GetNativeLink().BorderStyle = ( value == null ? null : value.WidthSource() );
            }
        }

        public DestinationTargets.DestinationTarget ResolveDestination()
        {
            // Dispatches on the kind of Dest: an array is read as an explicit destination, a name
            // as a named destination, and a string as a string destination. An absent Dest, or any
            // other kind, gives null rather than an exception.
            Destinations.Destination destination = GetNativeLink().Dest;
            if( destination == null )
            {
                return null;
            }
            if( destination.IsArray() )
            {
                ExplicitDestinations.ExplicitDestination parameters = (ExplicitDestinations.ExplicitDestination)destination;
                return DestinationTargets.ExplicitTarget.Read( parameters );
            }
            if( destination.IsName() )
            {
                NameObjects.NameObject name = (NameObjects.NameObject)destination;
                return DestinationTargets.NamedTarget.FromHandle( name );
            }
            if( destination.IsString() )
            {
                StringObjects.StringObject text = (StringObjects.StringObject)destination;
                return DestinationTargets.StringTarget.FromBinary( text );
            }
            return null;
        }
    }
}
