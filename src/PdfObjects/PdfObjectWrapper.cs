/*
 * Base for wrappers around PDF object handles, with a factory that picks the wrapper class from
 * the handle's kind, plus Is and As members for testing and casting to that class.
 */
using System;
using System.Runtime.CompilerServices;
using FormXObjectViews;
using HandleModel;
using iMuurcI3HaWTjeTxpkC;
using jukOBXIneRLAOvrMW4W;
using LjUGBvITYlIxbBh1rTb;
using Localization;
using na1Ai4O0Y77NQm3vm6J;
using StreamModel;
using uSv9UFOZe9faehwucXM;

namespace PdfObjects
{
    internal class PdfObjectWrapper : AnnotationWrapper
    {
        internal static PdfObjectWrapper Create(ExtendedHandle handle)
        {
            // Stream is tested first, so a handle that passes several tests becomes a FormXObject;
            // a handle that is none of the three kinds throws.
            if (handle.IsStream())
            {
                return FormXObject.Wrap((PdfStream)handle);
            }
            if (handle.IsArray())
            {
                return PdfArray.Wrap((ArrayObject)handle);
            }
            if (handle.IsDictionary())
            {
                return PdfDictionary.Wrap((StreamObject)handle);
            }
            throw new Exception(StringResources.GetString(61998));
        }

        protected PdfObjectWrapper(ExtendedHandle handle) : base(handle)
        {
        }

        [SpecialName]
        public ExtendedHandle GetNativeObject()
        {
            return (ExtendedHandle)inner;
        }

        /// <summary>
        /// Subclasses override the test that matches their kind, as FormXObject does for IsStream.
        /// The As methods do not consult these tests and throw InvalidCastException when the
        /// wrapper is of another class.
        /// </summary>
        [SpecialName]
        public virtual bool IsStream()
        {
            return false;
        }

        [SpecialName]
        public virtual bool IsArray()
        {
            return false;
        }

        [SpecialName]
        public virtual bool IsDictionary()
        {
            return false;
        }

        [SpecialName]
        public FormXObject AsFormXObject()
        {
            return (FormXObject)this;
        }

        [SpecialName]
        public PdfArray AsArray()
        {
            return (PdfArray)this;
        }

        [SpecialName]
        public PdfDictionary AsDictionary()
        {
            return (PdfDictionary)this;
        }
    }
}
