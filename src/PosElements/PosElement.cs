/*
 * Maps a raw PDF object to the matching PosElement subclass and offers type tests and casts for
 * callers. CreateFromPOS first asks whether the object is an array, taking the symbol of its first
 * entry, or else whether it is a dictionary entry, taking that entry's symbol; the symbol then
 * picks the factory. The Is* methods all return false here and subclasses such as RangeElement
 * override the one that fits, so callers test with them before calling the matching As* cast.
 */
using System;

namespace PosElements
{
	internal abstract class PosElement : DVt7EqjtQWxR3B4RqUa.PdfObjectHandle
	{

		/// <summary>
		/// Eight array symbols and four dictionary symbols are accepted; zVZAqwrJqH is valid in
		/// both forms and leads to ta8OiZkYdjoFpjuwDYM either way. Any other symbol throws an
		/// Exception whose message is formatted with the symbol name.
		/// </summary>
		internal static PosElement CreateFromPOS(PdfCore.IElement obj)
		{
			bool flag = obj.PmDWEvwbyQG();
			PosElement result;
			if (flag)
			{
				PdfArrays.PdfArray arr = obj.iFhro4TTSf();
				PdfKeys.KeyNames symbol = arr.WHYbWDjGyC(0).Symbol;
				// HjQ6fA3x8P and AKl65G4j4R both build a StandardItem; the array symbol FIn1gLahHb
				// builds a RangeElement, which also derives from StandardItem.
				bool flag2 = symbol == PdfKeys.KeyNames.HjQ6fA3x8P;
				if (flag2)
				{
					result = asys6jslV0JSebWwhKG.StandardItem.CreateFromPOS(arr);
				}
				else
				{
					bool flag3 = symbol == PdfKeys.KeyNames.AKl65G4j4R;
					if (flag3)
					{
						result = asys6jslV0JSebWwhKG.StandardItem.CreateFromPOS(arr);
					}
					else
					{
						bool flag4 = symbol == PdfKeys.KeyNames.KqbdZ01NIZ;
						if (flag4)
						{
							result = HxrSysk3QOFyedsjLAQ.aDZ2xFkoNFwNVqYY19n.CreateFromPOS(arr);
						}
						else
						{
							bool flag5 = symbol == PdfKeys.KeyNames.FIn1gLahHb;
							if (flag5)
							{
								result = RangeElements.RangeElement.CreateFromPOS(arr);
							}
							else
							{
								bool flag6 = symbol == PdfKeys.KeyNames.ph8dKJorxi;
								if (flag6)
								{
									result = rCy0dukn4MOflHWnHJc.nPbNsKsztqF5ZxR0C2P.CreateFromPOS(arr);
								}
								else
								{
									bool flag7 = symbol == PdfKeys.KeyNames.B4A0yrSiaT;
									if (flag7)
									{
										result = BD66DGkxIpYAsX2ZHp6.HAyd5Mkk7TUK2FKyNi2.CreateFromPOS(arr);
									}
									else
									{
										bool flag8 = symbol == PdfKeys.KeyNames.TJBm4H3Pam;
										if (flag8)
										{
											result = l1jPWIsFmvlDYyoCGKR.IYX19rsQe601nxObtif.CreateFromPOS(arr);
										}
										else
										{
											bool flag9 = symbol == PdfKeys.KeyNames.zVZAqwrJqH;
											if (!flag9)
											{
												throw new Exception(string.Format(Localization.StringResources.iomkOb79isa(47722), symbol.Name));
											}
											result = Fkxx7CksDZINMKnyfMU.ta8OiZkYdjoFpjuwDYM.CreateFromPOS(arr);
										}
									}
								}
							}
						}
					}
				}
			}
			else
			{
				// An object that is neither an array nor a dictionary entry throws here, before
				// any symbol is read.
				bool flag10 = obj.D88WEQg0Er2();
				if (!flag10)
				{
					throw new Exception(Localization.StringResources.iomkOb79isa(47792));
				}
				PdfNameObjects.DictEntry dict = obj.BoyrjTmB8N();
				PdfKeys.KeyNames symbol2 = dict.Symbol;
				// KIImlvvLJC, yr7m2L4mnM and aMbmRYpqOe all yield a SymbolItem.
				bool flag2 = symbol2 == PdfKeys.KeyNames.KIImlvvLJC;
				if (flag2)
				{
					result = xn3GtXshvxUeewVJ9Co.SymbolItem.CreateFromPOS(dict);
				}
				else
				{
					bool flag3 = symbol2 == PdfKeys.KeyNames.yr7m2L4mnM;
					if (flag3)
					{
						result = xn3GtXshvxUeewVJ9Co.SymbolItem.CreateFromPOS(dict);
					}
					else
					{
						bool flag4 = symbol2 == PdfKeys.KeyNames.aMbmRYpqOe;
						if (flag4)
						{
							result = xn3GtXshvxUeewVJ9Co.SymbolItem.CreateFromPOS(dict);
						}
						else
						{
							bool flag5 = symbol2 == PdfKeys.KeyNames.zVZAqwrJqH;
							if (flag5)
							{
								result = Fkxx7CksDZINMKnyfMU.ta8OiZkYdjoFpjuwDYM.CreateFromPOS(dict);
							}
							else
							{
								throw new Exception(string.Format(Localization.StringResources.iomkOb79isa(47722), symbol2.Name));
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// These type tests default to false; a subclass returns true from the one that matches it,
		/// as RangeElement does for IsRangeElement.
		/// </summary>
		public virtual bool IsNumericArray()
		{
			return false;
		}

		public virtual bool IsDictionary()
		{
			return false;
		}

		public virtual bool IsPagedValue()
		{
			return false;
		}

		public virtual bool IsPagedRange()
		{
			return false;
		}

		public virtual bool IsFlagged()
		{
			return false;
		}

		public virtual bool IsListItem()
		{
			return false;
		}

		public virtual bool IsSimpleItem()
		{
			return false;
		}

		public virtual bool IsExtended()
		{
			return false;
		}

		public virtual bool IsRangeElement()
		{
			return false;
		}

		public virtual bool IsLinked()
		{
			return false;
		}

		/// <summary>
		/// The As* methods are plain casts and throw InvalidCastException when the instance is of
		/// another type, so check the matching Is* result or the runtime type first.
		/// </summary>
		public asys6jslV0JSebWwhKG.StandardItem AsStandardItem()
		{
			return (asys6jslV0JSebWwhKG.StandardItem)this;
		}

		public xn3GtXshvxUeewVJ9Co.SymbolItem AsSymbolItem()
		{
			return (xn3GtXshvxUeewVJ9Co.SymbolItem)this;
		}

		public l1jPWIsFmvlDYyoCGKR.IYX19rsQe601nxObtif AsNumericSeries()
		{
			return (l1jPWIsFmvlDYyoCGKR.IYX19rsQe601nxObtif)this;
		}

		public rCy0dukn4MOflHWnHJc.nPbNsKsztqF5ZxR0C2P AsRangeList()
		{
			return (rCy0dukn4MOflHWnHJc.nPbNsKsztqF5ZxR0C2P)this;
		}

		public Fkxx7CksDZINMKnyfMU.ta8OiZkYdjoFpjuwDYM AsTypedValue()
		{
			return (Fkxx7CksDZINMKnyfMU.ta8OiZkYdjoFpjuwDYM)this;
		}

		public BD66DGkxIpYAsX2ZHp6.HAyd5Mkk7TUK2FKyNi2 AsPageBinding()
		{
			return (BD66DGkxIpYAsX2ZHp6.HAyd5Mkk7TUK2FKyNi2)this;
		}

		public HxrSysk3QOFyedsjLAQ.aDZ2xFkoNFwNVqYY19n AsDictionaryItem()
		{
			return (HxrSysk3QOFyedsjLAQ.aDZ2xFkoNFwNVqYY19n)this;
		}

		/// <summary>
		/// Casts to RangeElement, the class built for the array symbol FIn1gLahHb.
		/// </summary>
		public RangeElements.RangeElement AsExtendedItem()
		{
			return (RangeElements.RangeElement)this;
		}

		/// <summary>
		/// Protected on an abstract class, so only subclass constructors can call it.
		/// </summary>
		protected PosElement()
		{
		}
	}
}
