using System.Runtime.CompilerServices;
using Model3;
using Naming;
using PdfFunctions;

namespace App.Pdf.Graphics
{
	internal class UndercolorRemoval
	{

		internal UndercolorRemoval(PdfFunction function)
		{
			SetValue(function);
		}

		internal UndercolorRemoval(NameWrapper name)
		{
			SetValue(name);
		}

		private PdfObject entry;
		[SpecialName]
		public PdfObject GetValue()
		{
			return entry;
		}

		[SpecialName]
		private void SetValue(PdfObject value)
		{
			entry = value;
		}

		/// <summary>
		/// The copy wraps the value's GetNext() result rather than the current value, and it
		/// keeps the same kind (function or name) as the original.
		/// </summary>
		public UndercolorRemoval Duplicate()
		{
			if (GetValue() is PdfFunction)
			{
				return new UndercolorRemoval((PdfFunction)GetValue().GetNext());
			}
			// Anything that is not a function is cast as a name, so a value of any other type
			// throws here.
			return new UndercolorRemoval((NameWrapper)GetValue().GetNext());
		}

		public static bool AreEqual(UndercolorRemoval first, UndercolorRemoval second)
		{
			if (first == null && second == null)
			{
				return true;
			}
			if (first == null || second == null)
			{
				return false;
			}
			// Two name values count as equal when their symbols match, even if
			// they are different objects. Any other pairing falls back to reference equality of
			// the values, so two references to the same function compare equal.
			if (first.GetValue() is NameWrapper && second.GetValue() is NameWrapper)
			{
				return (first.GetValue() as NameWrapper).Value.Symbol == (second.GetValue() as NameWrapper).Value.Symbol;
			}
			return first.GetValue() == second.GetValue();
		}
	}
}
