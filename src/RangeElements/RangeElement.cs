/*
 * Wraps a PDF array as a RangeElement, a StandardItem whose Range, Label and Alternate are kept
 * under fixed keys in the object that rh8FKxu66j().h7Ob1uRUr3(1).hybcnOPBfQ() yields.
 */
using System;

namespace RangeElements
{
	internal class RangeElement : asys6jslV0JSebWwhKG.StandardItem
	{
		internal static asys6jslV0JSebWwhKG.StandardItem CreateFromPOS(PdfArrays.PdfArray array)
		{
			bool flag = array.SEuc5k6XcE() == null;
			if (flag)
			{
				array.x64cOVehRc(new RangeElements.RangeElement(array));
			}
			return (RangeElements.RangeElement)array.SEuc5k6XcE();
		}

		private RangeElement(PdfArrays.PdfArray arr)
		{
			this.C8aeZIObLF(arr);
		}

		public override bool IsRangeElement()
		{
			return true;
		}

		/// <summary>
		/// A missing key gives a null Range; assigning null passes null to pgWPlXWmm1 under the
		/// same key.
		/// </summary>
		public PHqrZ1sBHSGDjqAtco4.RangeValue Range
		{
			get
			{
				PdfArrays.PdfArray arr = this.rh8FKxu66j().h7Ob1uRUr3(1).hybcnOPBfQ().arTP7mfiJ7(PdfKeys.KeyNames.fGp0Irovy0);
				bool flag = arr != null;
				PHqrZ1sBHSGDjqAtco4.RangeValue result;
				if (flag)
				{
					result = PHqrZ1sBHSGDjqAtco4.RangeValue.CreateFromPOS(arr);
				}
				else
				{
					result = null;
				}
				return result;
			}
			set
			{
				this.rh8FKxu66j().h7Ob1uRUr3(1).hybcnOPBfQ().pgWPlXWmm1(PdfKeys.KeyNames.fGp0Irovy0, (value == null) ? null : value.oBIeDZAH98());
			}
		}

		/// <summary>
		/// Follows the same rule as Range, reading through kCebCvU8xu and wrapping the result as an
		/// IntegerValue.
		/// </summary>
		public PdfFontInfo.IntegerValue Label
		{
			get
			{
				PdfNumbers.IMarkup markup = this.rh8FKxu66j().h7Ob1uRUr3(1).hybcnOPBfQ().kCebCvU8xu(PdfKeys.KeyNames.x6SAODwxJW);
				bool flag = markup != null;
				PdfFontInfo.IntegerValue result;
				if (flag)
				{
					result = PdfFontInfo.IntegerValue.CreateFromPOS(markup);
				}
				else
				{
					result = null;
				}
				return result;
			}
			set
			{
				this.rh8FKxu66j().h7Ob1uRUr3(1).hybcnOPBfQ().pgWPlXWmm1(PdfKeys.KeyNames.x6SAODwxJW, (value == null) ? null : value.oBIeDZAH98());
			}
		}

		/// <summary>
		/// Read-only; the stored object goes through PosElement.CreateFromPOS, so it may be any
		/// supported element and throws for an unknown symbol or shape.
		/// </summary>
		public PosElements.PosElement Alternate
		{
			get
			{
				PdfCore.IElement obj = this.rh8FKxu66j().h7Ob1uRUr3(1).hybcnOPBfQ().acGPRcsXXY(PdfKeys.KeyNames.aw5WDa52uP);
				bool flag = obj != null;
				PosElements.PosElement result;
				if (flag)
				{
					result = PosElements.PosElement.CreateFromPOS(obj);
				}
				else
				{
					result = null;
				}
				return result;
			}
		}
	}
}
