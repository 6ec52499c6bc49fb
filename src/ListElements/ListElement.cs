/*
 * Wraps a PDF array as a ListElement, creating it in CreateFromPOS only when SEuc5k6XcE() returns
 * null and otherwise returning that existing object.
 */
namespace ListElements
{
	internal class ListElement : R8EiEnsji9FbJ2gDDei.ArrayBase
	{

		internal static ListElement CreateFromPOS(PdfArrays.PdfArray array)
		{
			bool flag = array.SEuc5k6XcE() == null;
			if (flag)
			{
				array.x64cOVehRc(new ListElement(array));
			}
			return (ListElement)array.SEuc5k6XcE();
		}

		private ListElement(PdfArrays.PdfArray a)
		{
			this.TLHNa2SX0L(a);
		}
	}
}
