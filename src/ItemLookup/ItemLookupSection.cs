/*
 * Wraps a dictionary node, with one wrapper per node cached as its annotation, and resolves keys
 * to name entries.
 */
namespace ItemLookup
{
	internal class ItemLookupSection : DictionaryBases.DictionaryBase
	{
		public static ItemLookupSection CreateFromPOS(ObjectTree.TreeNode dict)
		{
			if (dict.GetAnnotation() == null)
			{
				dict.SetAnnotation(new ItemLookupSection(dict));
			}
			return (ItemLookupSection)(object)dict.GetAnnotation();
		}

		private ItemLookupSection(ObjectTree.TreeNode dict)
		{
			Runtime.StartupController.Initialize();
			SetDictionary(dict);
		}

		public Naming.NameWrapper LookupItem(App.Caching2.CacheKey key)
		{
			PdfNames.PdfName array = GetRootRecord().GetName(key);
			// When GetName returns null, for example for a missing key, the result is null rather
			// than a wrapper.
			if (array != null)
			{
				return Naming.NameWrapper.CreateFromPOS(array);
			}
			return null;
		}
	}
}
