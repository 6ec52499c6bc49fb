/*
 * Wraps a PDF array as a NumericElement; FromDoubles builds such an array from plain numbers and
 * hands it to the same CreateFromPOS factory.
 */
namespace NumericElements
{
	internal class NumericElement : R8EiEnsji9FbJ2gDDei.ArrayBase
	{
		internal static NumericElement CreateFromPOS(PdfArrays.PdfArray array)
		{
			bool flag = array.SEuc5k6XcE() == null;
			if (flag)
			{
				array.x64cOVehRc(new NumericElements.NumericElement(array));
			}
			return (NumericElements.NumericElement)array.SEuc5k6XcE();
		}

		/// <summary>
		/// Appends one IFormField per double in input order, so {1.5, 2} gives a two-entry array;
		/// an empty input gives an empty array and a null input throws NullReferenceException.
		/// </summary>
		public static NumericElements.NumericElement FromDoubles(double[] a)
		{
			PdfArrays.PdfArray obj = new PdfArrays.PdfArray();
			foreach (double num in a)
			{
				obj.EqjbM5fcUx(new E0EpMAYskR4VkmcOKsu.IFormField(num));
			}
			return NumericElements.NumericElement.CreateFromPOS(obj);
		}

		private NumericElement(PdfArrays.PdfArray a)
		{
			this.TLHNa2SX0L(a);
		}
	}
}
