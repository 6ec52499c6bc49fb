/*
 * Wraps a TreeNode as a DictionaryObject, a PdfCidFont subtype, caching it in the node's
 * annotation for reuse by CreateFromPOS.
 */
namespace DictionaryObjects2
{
	using PdfCidFonts;
	using ObjectTree;

	internal class DictionaryObject : PdfCidFont
	{
		internal static DictionaryObject CreateFromPOS(TreeNode dict)
		{
			if (dict.GetAnnotation() == null) 
			{
				dict.SetAnnotation(new DictionaryObject(dict));
			}
			return (DictionaryObject)dict.GetAnnotation();
		}

		private DictionaryObject(TreeNode a)
		{
			SetDictionary(a);
		}
	}
}
