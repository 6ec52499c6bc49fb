/*
 * Wraps a native RemoteGotoAction as an ElementWrapper whose Type is Launch, cached in the
 * action's tag by GetOrCreate. ResolveDestination maps the D entry to a destination target
 * according to its kind. GetBorderStyle exposes the F entry as a file specification wrapper.
 */
using ActionWrappers;
using System;

namespace Annotations.Widget
{
    class WidgetAnnotation : ElementWrapper
    {
        public static WidgetAnnotation GetOrCreate( RemoteActions.RemoteGotoAction action )
        {
            if( action.GetTag() == null )
            {
                action.SetTag( new WidgetAnnotation( action ) );
            }
            return (WidgetAnnotation)action.GetTag();
        }

        public static WidgetAnnotation FromAnnotation( DestinationTargets.DestinationTarget element )
        {
            // The new native action is built from the destination's source object, then passed
            // through the same tag cache as any existing action.
            return GetOrCreate( RemoteActions.RemoteGotoAction.Create( element.GetSource() ) as RemoteActions.RemoteGotoAction );
        }

        private WidgetAnnotation( RemoteActions.RemoteGotoAction action ) : base( action )
        {
        }

        public override ObjectKinds.ObjectKind Type
        {
            get
            {
                return ObjectKinds.ObjectKind.Launch;
            }
        }

        public DestinationTargets.DestinationTarget ResolveDestination()
        {
            RemoteActions.RemoteGotoAction action = (RemoteActions.RemoteGotoAction)GetSource();
            // D is used without a null check, so it must be present. An array, name or string maps
            // to an explicit, named or string target, and any other kind maps to null.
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

        public ObjectWrappers.FileSpecificationWrapper GetBorderStyle()
        {
            // Reads the F entry of the native action; when the entry is absent, the method returns
            // null instead of a wrapper.
            PdfFileSpecs.PdfFileSpecification fileSpecification = ( (RemoteActions.RemoteGotoAction)GetSource() ).F;
            if( fileSpecification == null )
            {
                return null;
            }
            return ObjectWrappers.FileSpecificationWrapper.ForHost( fileSpecification );
        }
    }
}
