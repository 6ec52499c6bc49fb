/*
 * Wraps a PdfDictionary as a DictionaryValueBase whose Value and DefaultValue always read as null
 * and ignore assignment.
 */
namespace DictionaryValueElements
{
	internal class DictionaryValueElement : dOH97Kx3nAPOSfh0Pun.DictionaryValueBase
	{
		/// <summary>
		/// Builds a wrapper only when SEuc5k6XcE returns null, then casts whatever SEuc5k6XcE
		/// returns; any other type there throws InvalidCastException.
		/// </summary>
		internal static DictionaryValueElement CreateFromPOS(PdfDictionaries.PdfDictionary dict)
		{
			bool flag = dict.SEuc5k6XcE() == null;
			if (flag)
			{
				dict.x64cOVehRc(new DictionaryValueElements.DictionaryValueElement(dict));
			}
			return (DictionaryValueElements.DictionaryValueElement)dict.SEuc5k6XcE();
		}

		private DictionaryValueElement(PdfDictionaries.PdfDictionary a) : base(a)
		{
		}

		public override DVt7EqjtQWxR3B4RqUa.PdfObjectHandle Value
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public override DVt7EqjtQWxR3B4RqUa.PdfObjectHandle DefaultValue
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
	}
}
