/*
 * Wraps a PDF dictionary as a FlaggedDictionaryElement through the same check-then-create factory
 * as the other element types, but with Value and DefaultValue that hold nothing.
 */
namespace FlaggedDictionaryElements
{
	internal class FlaggedDictionaryElement : jIYWrvxjWduYZereHJg.FlaggedDictionaryBase
	{
		internal static FlaggedDictionaryElement CreateFromPOS(PdfDictionaries.PdfDictionary dict)
		{
			bool flag = dict.SEuc5k6XcE() == null;
			if (flag)
			{
				dict.x64cOVehRc(new FlaggedDictionaryElements.FlaggedDictionaryElement(dict));
			}
			return (FlaggedDictionaryElements.FlaggedDictionaryElement)dict.SEuc5k6XcE();
		}

		private FlaggedDictionaryElement(PdfDictionaries.PdfDictionary a) : base(a)
		{
		}

		/// <summary>
		/// Both this and DefaultValue read as null and discard any assignment, so callers see no
		/// value whatever the dictionary holds.
		/// </summary>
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
