/*
 * Gives each PDF dictionary one DictionaryElement: CreateFromPOS passes a new one to x64cOVehRc
 * only when SEuc5k6XcE() returns null, then returns SEuc5k6XcE() cast.
 */
namespace DictionaryElements
{
	internal class DictionaryElement : PdfBases.DictionaryElementBase
	{
		internal static DictionaryElement CreateFromPOS(PdfDictionaries.PdfDictionary dict)
		{
			bool flag = dict.SEuc5k6XcE() == null;
			if (flag)
			{
				dict.x64cOVehRc(new DictionaryElement(dict));
			}
			return (DictionaryElement)dict.SEuc5k6XcE();
		}

		private DictionaryElement(PdfDictionaries.PdfDictionary a)
		{
			this.sGPtLQAWu3(a);
		}
	}
}
