/*
 * Wraps a native URI action, keeping the target as encoded bytes on the native object and exposing
 * it as a string. Writes through the URI setter raise the changed event, a multicast delegate
 * whose handlers are added and removed without locks. GetOrCreate caches the wrapper in the native
 * tag, so handlers registered on it stay attached for every later lookup of the same action.
 */
using ActionWrappers;
using System;
using System.Collections.Generic;

namespace Annotations.Uri
{
    class UriAction : ElementWrapper
    {
        /// <summary>
        /// Holds the combined handler list, and is null when no handler is registered.
        /// </summary>
        UriActions.UriActionHandler changedHandler;
        public void RemoveChangedHandler( UriActions.UriActionHandler handler )
        {
            // This is a lock-free update: the loop takes a snapshot, computes a new delegate from
            // it, and CompareExchange stores that delegate only if the field still equals the
            // snapshot. If another thread changed the field in the meantime, the returned value
            // differs, becomes the new snapshot, and the loop retries. Removing a handler that is
            // not in the list leaves the delegate unchanged.
            UriActions.UriActionHandler current = changedHandler;
            UriActions.UriActionHandler expected;
            do
            {
                expected = current;
                UriActions.UriActionHandler updated = (UriActions.UriActionHandler)System.Delegate.Remove( expected, handler );
                current = System.Threading.Interlocked.CompareExchange( ref changedHandler, updated, expected );
            }
            while( (object)current != (object)expected );
        }
        public void AddChangedHandler( UriActions.UriActionHandler handler )
        {
            // This uses the same retry loop as RemoveChangedHandler but with Delegate.Combine.
            // Adding the same handler twice registers it twice, so it runs twice per notification.
            UriActions.UriActionHandler current = changedHandler;
            UriActions.UriActionHandler expected;
            do
            {
                expected = current;
                UriActions.UriActionHandler updated = (UriActions.UriActionHandler)System.Delegate.Combine( expected, handler );
                current = System.Threading.Interlocked.CompareExchange( ref changedHandler, updated, expected );
            }
            while( (object)current != (object)expected );
        }

        public static UriAction GetOrCreate( UriActions2.UriAction action )
        {
            if( action.GetTag() == null )
            {
                action.SetTag( new UriAction( action ) );
            }
            return (UriAction)action.GetTag();
        }

        public static UriAction FromUri( string uri )
        {
            // Creating through FromUri raises no change notification, and the string is encoded by
            // the same Encode method the setter uses.
            return GetOrCreate( UriActions2.UriAction.Create( App.Text.TextBinding.FromBytes( Encode( uri ) ) ) );
        }

        private UriAction( UriActions2.UriAction action ) : base( action )
        {
        }

        public override ObjectKinds.ObjectKind Type
        {
            get
            {
                return ObjectKinds.ObjectKind.URI;
            }
        }
        public UriActions2.UriAction GetNativeAction()
        {
            return (UriActions2.UriAction)( (object)source );
        }
        /// <summary>
        /// Gets and sets the Target of the link action
        /// </summary>
        public string URI
        {
            get
            {
                // Decoding uses the same GlyphHolder.IqHOmc6U8O5(GlyphHolder.Slot1) result that
                // Encode passes when writing. An absent native URI gives null.
                if( this.GetNativeAction().URI != null )
                    return GraphHolder.Decode2( GlyphHolder.IqHOmc6U8O5( GlyphHolder.Slot1 ), this.GetNativeAction().URI.Buffer().GetData(), GraphHolder.Secondary );
                return null;
            }
            set
            {
                this.GetNativeAction().URI = (value == null ? null : App.Text.TextBinding.FromBytes( Encode( value ) ));
                // Notification runs after the native value is replaced, so handlers see the new
                // URI. Setting null also notifies.
                this.NotifyModified();
            }
        }

        private static byte[] Encode( string str )
        {
            return ByteEncoding.IqHOmc6U8O5( GlyphHolder.IqHOmc6U8O5( GlyphHolder.Slot1 ), str, ByteEncoding.Y36hlBRryrc );
        }
        private void NotifyModified()
        {
            // Each registered handler receives this wrapper as its argument.
            if( this.changedHandler != null )
                this.changedHandler( this );
        }
    }
}
