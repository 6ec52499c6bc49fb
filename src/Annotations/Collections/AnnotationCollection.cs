/*
 * Wraps a native annotation array so that callers work with AnnotationBase objects instead of
 * native annotations. Each method converts at the boundary: arguments are unwrapped with GetNative
 * before they reach the array, and items read back are wrapped again through AnnotationBase.Wrap.
 * GetOrCreate caches the wrapper in the array's tag, so one native array maps to one
 * AnnotationCollection. The private constructor is reached only through that path.
 */
using Annotations.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Annotations.Collections
{
    /// <summary>
    /// Provides access to a list of annotations.
    /// </summary>
    [System.Reflection.DefaultMember( "Item" )]
    class AnnotationCollection
    {
        /// <summary>
        /// This is the only state the class keeps, and every member delegates to this array, so the
        /// wrapper holds no copy of the items.
        /// </summary>
        readonly AnnotationCollections.AnnotationArray nativeList;
        public static AnnotationCollection GetOrCreate( AnnotationCollections.AnnotationArray list )
        {
            // A null tag means no wrapper exists yet, and once the tag is set, later calls return
            // the same instance. If the tag holds an object of another type, the cast below
            // throws.
            if( list.GetTag() == null )
            {
                list.SetTag( new AnnotationCollection( list ) );
            }
            return (AnnotationCollection)list.GetTag();
        }

        public static AnnotationCollection Create()
        {
            return GetOrCreate( AnnotationCollections.AnnotationArray.CreateEmpty() );
        }

        private AnnotationCollection( AnnotationCollections.AnnotationArray list )
        {
            nativeList = list;
        }

        public AnnotationCollections.AnnotationArray GetNativeList()
        {
            return nativeList;
        }
        public int Count
        {
            get
            {
                return GetNativeList().Count;
            }
        }
        public void Add( AnnotationBase annotation )
        {
            GetNativeList().Add( annotation.GetNative() );
        }
        /// <summary>
        /// Method that inserts an annotation at the given position
        /// </summary>
        /// <param name="index">The position to use (zero-based)</param>
        /// <param name="annotation">The annotation to insert</param>
        public void Insert( int index, AnnotationBase annotation )
        {
            GetNativeList().Insert( index, annotation.GetNative() );
        }
        /// <summary>
        /// Removes the given annotation from this sequence.
        /// </summary>
        public void Remove( AnnotationBase annotation )
        {
            // Removal, like IndexOf, matches on the native object rather than on the wrapper
            // passed in.
            GetNativeList().Remove( annotation.GetNative() );
        }

        public void RemoveAt( int index )
        {
            GetNativeList().RemoveAt( index );
        }

        public void Clear()
        {
            GetNativeList().Clear();
        }
        /// <summary>
        /// Returns the index of the given annotation.
        /// </summary>
        public int IndexOf( AnnotationBase annotation )
        {
            return GetNativeList().IndexOf( annotation.GetNative() );
        }

        public AnnotationBase GetItem( int index )
        {
            // Wrap returns the wrapper already stored in the native item's tag when there is one,
            // so reading the same index twice yields the same object.
            return AnnotationBase.Wrap( GetNativeList().GetItem( index ) );
        }

        public void SetItem( int index, AnnotationBase annotation )
        {
            GetNativeList().SetItem( index, annotation.GetNative() );
        }
    }
}
