/*
 * Callback type that receives a dictionary node with its CacheKey and returns nothing.
 */
using ObjectTree;
using App.Caching2;

namespace DictionaryHandlers
{
	internal delegate void DictionaryHandler(TreeNode dictionary, CacheKey key);
}
