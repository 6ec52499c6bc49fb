/*
 * Gives an ObjectHandle one stored wrapper, which Wrap creates on first use and returns on every
 * later call. GetHandler and SetHandler pass a DataSource through to the handle.
 */
using DataModels;
using jukOBXIneRLAOvrMW4W;
using KeRgBK1JYCR9vU8SX2Q;
using kNMr91LtpZspYcj7JHD;
using PdfObjects;
using System;

namespace HandleModel
{
	internal class AnnotationWrapper
	{
		/// <summary>
		/// An ExtendedHandle gets its wrapper from PdfObjectWrapper.R2a8MluOPEM. The stored value
		/// is then read back through kmMeTilf6v and cast.
		/// </summary>
		public static AnnotationWrapper Wrap(ObjectHandle handle)
		{
			if (handle.kmMeTilf6v() == null)
			{
				if (handle is ExtendedHandle)
				{
					handle.vatev14Sgi(PdfObjectWrapper.R2a8MluOPEM((ExtendedHandle)handle));
				}
				else
				{
					handle.vatev14Sgi(new AnnotationWrapper(handle));
				}
			}
			return (AnnotationWrapper)handle.kmMeTilf6v();
		}

		public static AnnotationWrapper WrapDefault(RequestContext context)
		{
			return Wrap(ObjectHandle.BTgnHqosqG());
		}

		protected AnnotationWrapper(ObjectHandle handle)
		{
			inner = handle;
		}

		public ObjectHandle GetInner()
		{
			return inner;
		}

		public DataSource GetHandler()
		{
			return inner.NvonZdcyvQ();
		}

		public void SetHandler(DataSource handler)
		{
			// A null handler is refused before the handle is changed.
			if (handler == null)
			{
				throw new NullReferenceException();
			}
			inner.S0onV3TlCH(handler);
		}

		protected ObjectHandle inner;
	}
}
