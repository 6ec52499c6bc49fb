/*
 * Wraps a dictionary node with no typed entries; CreateFromPOS caches the wrapper as the node's
 * annotation, so repeated calls for one node return the same instance.
 */
using System.Collections.Generic;
using System.Linq;

namespace PageObjects {
	internal class PageDictionary : DictionaryBases.DictionaryBase {
		/// <summary>Create from a COS Dictionary.</summary>
		/// <param name="dict">The dictionary being wrapped.</param>
		internal static PageDictionary CreateFromPOS(ObjectTree.TreeNode dict) { if (dict.GetAnnotation() == null) { dict.SetAnnotation(new PageDictionary(dict)); } return (PageDictionary)(dict.GetAnnotation()); }
		private PageDictionary(ObjectTree.TreeNode dict) {
			SetDictionary(dict);
		}
	}
}
