/*
 * Wraps a native NamedActions.NamedAction as an ElementWrapper that reports kind GoToR, caching
 * itself in the action's tag through GetOrCreate. FromAnnotation builds a new native action from a
 * destination's source. ResolveDestination turns the action's D entry back into a destination
 * target.
 */
using ActionWrappers;
using System;

namespace Annotations.Markup
{
    class MarkupAnnotation : ElementWrapper
    {
        public static MarkupAnnotation GetOrCreate( NamedActions.NamedAction action )
        {
            if( action.GetTag() == null )
            {
                action.SetTag( new MarkupAnnotation( action ) );
            }
            return (MarkupAnnotation)action.GetTag();
        }

        public static MarkupAnnotation FromAnnotation( DestinationTargets.DestinationTarget element )
        {
            return GetOrCreate( NamedActions.NamedAction.Create( element.GetSource() ) );
        }

        private MarkupAnnotation( NamedActions.NamedAction action ) : base( action )
        {
        }

        public override ObjectKinds.ObjectKind Type
        {
            get
            {
                return ObjectKinds.ObjectKind.GoToR;
            }
        }

        public DestinationTargets.DestinationTarget ResolveDestination()
        {
            NamedActions.NamedAction action = (NamedActions.NamedAction)GetSource();
            // IsArray is called on D directly, so D must be set. An array becomes an explicit
            // target, and a D that is not an array, name or string yields null.
            if( action.D.IsArray() )
            {
                ExplicitDestinations.ExplicitDestination parameters = (ExplicitDestinations.ExplicitDestination)action.D;
                return DestinationTargets.ExplicitTarget.Read( parameters );
            }
            // A name D is cast to a name object and resolved as a named destination.
            if( action.D.IsName() )
            {
                NameObjects.NameObject name = (NameObjects.NameObject)action.D;
                return DestinationTargets.NamedTarget.FromHandle( name );
            }
            if( action.D.IsString() )
            {
                StringObjects.StringObject text = (StringObjects.StringObject)action.D;
                return DestinationTargets.StringTarget.FromBinary( text );
            }
            return null;
        }
    }
}
