/*
 * Wraps a PDF array as a PagedRangeElement that keeps four numeric values at indexes 2 through 5,
 * after the page and type set through the base class. CreatePagedRange fills an array constructed
 * with 6 and maps each optional argument to one slot through its setter. Every getter turns a null
 * slot into null and otherwise wraps the object in a Length, and every setter writes null for a
 * null argument, so a slot can be cleared.
 */
using System;

namespace PagedRangeElements
{
	internal class PagedRangeElement : tWV54akiDjIMV8bCBE2.PagedElementBase
	{

		internal static tWV54akiDjIMV8bCBE2.PagedElementBase CreateFromPOS(PdfArrays.PdfArray pos)
		{
			bool flag = pos.SEuc5k6XcE() == null;
			if (flag)
			{
				pos.x64cOVehRc(new PagedRangeElements.PagedRangeElement(pos));
			}
			return (PagedRangeElements.PagedRangeElement)pos.SEuc5k6XcE();
		}

		protected PagedRangeElement(PdfArrays.PdfArray a) : base(a)
		{
		}

		/// <summary>
		/// The four arguments go to the slots in order: left to index 2 (SetLowerBound), bottom to
		/// 3 (SetUpperBound), right to 4 (SetMinValue) and top to 5 (SetMaxValue). For example page
		/// p with 0, null, 100, 50 leaves index 3 null, so GetUpperBound returns null while
		/// GetMaxValue wraps 50.
		/// </summary>
		public static PagedRangeElements.PagedRangeElement CreatePagedRange(EfPGSMjgWyDA2cLmI2o.PageKey page, double? left, double? bottom, double? right, double? top)
		{
			PagedRangeElements.PagedRangeElement result = new PagedRangeElements.PagedRangeElement(new PdfArrays.PdfArray(6))
			{
				Page = page,
				Type = RnoylvjjEWCpIwpwd94.FontObject.kWbSPhp9y7(PdfKeys.KeyNames.KM7rPFmTio)
			};
			result.SetLowerBound((left == null) ? null : TTQISPjPNRZR6qsnH37.Length.B5uSnlZDnc(left.Value));
			result.SetUpperBound((bottom == null) ? null : TTQISPjPNRZR6qsnH37.Length.B5uSnlZDnc(bottom.Value));
			result.SetMinValue((right == null) ? null : TTQISPjPNRZR6qsnH37.Length.B5uSnlZDnc(right.Value));
			result.SetMaxValue((top == null) ? null : TTQISPjPNRZR6qsnH37.Length.B5uSnlZDnc(top.Value));
			return result;
		}

		public override bool IsPagedRangeElement()
		{
			return true;
		}

		/// <summary>
		/// Reads index 2, the slot filled from left in CreatePagedRange.
		/// </summary>
		public TTQISPjPNRZR6qsnH37.Length GetLowerBound()
		{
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

		public void SetLowerBound(TTQISPjPNRZR6qsnH37.Length value)
		{
			base.v7NN9PwDAC().tlQbruUyAp(2, (value == null) ? null : value.oBIeDZAH98());
		}

		public TTQISPjPNRZR6qsnH37.Length GetUpperBound()
		{
			PdfRefs.ObjectBase obj = base.v7NN9PwDAC().wnxb6TidJe(3);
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

		public void SetUpperBound(TTQISPjPNRZR6qsnH37.Length value)
		{
			base.v7NN9PwDAC().tlQbruUyAp(3, (value == null) ? null : value.oBIeDZAH98());
		}

		public TTQISPjPNRZR6qsnH37.Length GetMinValue()
		{
			PdfRefs.ObjectBase obj = base.v7NN9PwDAC().wnxb6TidJe(4);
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

		public void SetMinValue(TTQISPjPNRZR6qsnH37.Length value)
		{
			base.v7NN9PwDAC().tlQbruUyAp(4, (value == null) ? null : value.oBIeDZAH98());
		}

		/// <summary>
		/// Reads index 5, filled from top, the last of the six slots.
		/// </summary>
		public TTQISPjPNRZR6qsnH37.Length GetMaxValue()
		{
			PdfRefs.ObjectBase obj = base.v7NN9PwDAC().wnxb6TidJe(5);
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

		public void SetMaxValue(TTQISPjPNRZR6qsnH37.Length value)
		{
			base.v7NN9PwDAC().tlQbruUyAp(5, (value == null) ? null : value.oBIeDZAH98());
		}
	}
}
