/*
 * Wraps a PDF array as a PagedElement whose numeric value sits at index 2. CreatePagedElement sets
 * page and type first and then that value, while GetPageValue and SetPageValue read and write the
 * same slot.
 */
using System;

namespace PagedElements
{
	internal class PagedElement : tWV54akiDjIMV8bCBE2.PagedElementBase
	{

		internal static tWV54akiDjIMV8bCBE2.PagedElementBase CreateFromPOS(PdfArrays.PdfArray pos)
		{
			bool flag = pos.SEuc5k6XcE() == null;
			if (flag)
			{
				pos.x64cOVehRc(new PagedElements.PagedElement(pos));
			}
			return (PagedElements.PagedElement)pos.SEuc5k6XcE();
		}

		protected PagedElement(PdfArrays.PdfArray a) : base(a)
		{
		}

		public static PagedElements.PagedElement CreatePagedElement(EfPGSMjgWyDA2cLmI2o.PageKey page, double? coordinate)
		{
			// The array is constructed with 3, one more than index 2, the highest slot this class
			// touches.
			PagedElements.PagedElement result = new PagedElements.PagedElement(new PdfArrays.PdfArray(3))
			{
				Page = page,
				Type = RnoylvjjEWCpIwpwd94.FontObject.kWbSPhp9y7(PdfKeys.KeyNames.IGU17rP93t)
			};
			// A null coordinate writes null to index 2, so GetPageValue later returns null; a
			// value such as 12.5 goes through Length.B5uSnlZDnc first.
			result.SetPageValue((coordinate == null) ? null : TTQISPjPNRZR6qsnH37.Length.B5uSnlZDnc(coordinate.Value));
			return result;
		}

		public override bool IsPagedElement()
		{
			return true;
		}

		public TTQISPjPNRZR6qsnH37.Length GetPageValue()
		{
			// Returns null when index 2 reads as null, otherwise a Length wrapped around that
			// object.
			PdfRefs.ObjectBase obj = base.v7NN9PwDAC().wnxb6TidJe(2);
			bool flag = obj != null;
			TTQISPjPNRZR6qsnH37.Length result;
			if (flag)
			{
				result = TTQISPjPNRZR6qsnH37.Length.CreateFromPOS(obj);
			}
			else
			{
				result = null;
			}
			return result;
		}

		public void SetPageValue(TTQISPjPNRZR6qsnH37.Length value)
		{
			base.v7NN9PwDAC().tlQbruUyAp(2, (value == null) ? null : value.oBIeDZAH98());
		}
	}
}
