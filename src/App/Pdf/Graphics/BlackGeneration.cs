/*
 * Holds a black-generation value, which is either a PdfFunction or a NameWrapper, and can copy and
 * compare such values.
 */
using Model3;
using Naming;
using PdfFunctions;

namespace App.Pdf.Graphics
{
	internal class BlackGeneration
	{
		private PdfObject value;

		internal BlackGeneration(PdfFunction a)
		{
			SetValue(a);
		}

		internal BlackGeneration(NameWrapper a)
		{
			SetValue(a);
		}

		public PdfObject GetValue() => value;

		private void SetValue(PdfObject a)
		{
			value = a;
		}
		public BlackGeneration Copy()
		{
			// The copy wraps the value's GetNext result as the same kind. Any value that is not a
			// function is cast as a name.
			if (GetValue() is PdfFunction)
			{
				return new BlackGeneration((PdfFunction) (object) GetValue().GetNext());
			}
			return new BlackGeneration((NameWrapper) (object) GetValue().GetNext());
		}

		public static bool AreEqual(BlackGeneration a, BlackGeneration b)
		{
			if (null == a && null == b)
			{
				return true;
			}
			if (null == a || null == b)
			{
				return false;
			}
			// Two names match when their Symbol values are equal. Any other pair matches only when
			// both hold the same object.
			if (a.GetValue() is NameWrapper && b.GetValue() is NameWrapper)
			{
				return (a.GetValue() as NameWrapper).Value.Symbol == (b.GetValue() as NameWrapper).Value.Symbol;
			}
			return a.GetValue() == b.GetValue();
		}

	}
}
