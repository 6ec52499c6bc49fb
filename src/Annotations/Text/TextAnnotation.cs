/*
 * Wraps a native GotoAction as an ElementWrapper of kind GoTo, reusing the wrapper stored in the
 * action's tag. FromAnnotation creates a native action from a destination's source, and
 * ResolveDestination maps the D entry back to a destination target.
 */
using ActionWrappers;
using System;

namespace Annotations.Text
{
    class TextAnnotation : ElementWrapper
    {
        public static TextAnnotation GetOrCreate( LocalActions.GotoAction action )
        {
            if( action.GetTag() == null )
            {
                action.SetTag( new TextAnnotation( action ) );
            }
            return (TextAnnotation)action.GetTag();
        }

        public static TextAnnotation FromAnnotation( DestinationTargets.DestinationTarget element )
        {
            return GetOrCreate( LocalActions.GotoAction.Create( element.GetSource() ) );
        }

        private TextAnnotation( LocalActions.GotoAction action ) : base( action )
        {
        }

        public override ObjectKinds.ObjectKind Type
        {
            get
            {
                return ObjectKinds.ObjectKind.GoTo;
            }
        }

        public DestinationTargets.DestinationTarget ResolveDestination()
        {
            LocalActions.GotoAction action = (LocalActions.GotoAction)GetSource();
            // A missing D throws MissingActionEntryException instead of returning null. The
            // exception's two message arguments are fetched from StringLookup using integer keys
            // computed here.
            if( action.D == null )
            {
                throw new ActionExceptions.MissingActionEntryException(
                    ResourceKeyProvider.StringLookup.GetMessage( -1364795475 ^ -1364827227 ),
                    ResourceKeyProvider.StringLookup.GetMessage( 1197844854 ^ 1197828892 ) );
            }
            // The kind of D picks the reader: an array is read as explicit parameters, a name as a
            // named destination, and a string as a string destination. Any other kind returns
            // null.
            if( action.D.IsArray() )
            {
                ExplicitDestinations.ExplicitDestination parameters = (ExplicitDestinations.ExplicitDestination)action.D;
                return DestinationTargets.ExplicitTarget.Read( parameters );
            }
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
