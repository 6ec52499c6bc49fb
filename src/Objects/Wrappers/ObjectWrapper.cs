using Model3;
using Naming;
using PdfFunctions;

namespace Objects.Wrappers
{
	internal class ObjectWrapper
	{
		private PdfObject wrappedObject;

		internal ObjectWrapper(PdfFunction a)
		{
			SetWrappedObject(a);
		}

		internal ObjectWrapper(NameWrapper a)
		{
			SetWrappedObject(a);
		}

		public PdfObject WrappedObject() => wrappedObject;

		private void SetWrappedObject(PdfObject a)
		{
			wrappedObject = a;
		}
		/// <summary>
		/// The copy wraps what GetNext returns, and anything that is not a PdfFunction is cast to
		/// NameWrapper.
		/// </summary>
		public ObjectWrapper Copy()
		{
			if (WrappedObject() is PdfFunction)
			{
				return new ObjectWrapper((PdfFunction) (object) WrappedObject().GetNext());
			}
			return new ObjectWrapper((NameWrapper) (object) WrappedObject().GetNext());
		}

		/// <summary>
		/// Two nulls are equal and one null is not. Names compare by Symbol; every other case falls
		/// back to the == operator.
		/// </summary>
		public static bool AreEqual(ObjectWrapper a, ObjectWrapper b)
		{
			if (null == a && null == b)
			{
				return true;
			}
			if (null == a || null == b)
			{
				return false;
			}
			if (a.WrappedObject() is NameWrapper && b.WrappedObject() is NameWrapper)
			{
				return (a.WrappedObject() as NameWrapper).Value.Symbol == (b.WrappedObject() as NameWrapper).Value.Symbol;
			}
			return a.WrappedObject() == b.WrappedObject();
		}

	}
}
