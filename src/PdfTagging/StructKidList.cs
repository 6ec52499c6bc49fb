/*
 * Wraps an array whose entries are page tree nodes or pages, converting between raw dictionaries
 * and these two wrapper types. Reads choose the wrapper from each entry's Type name. Writes accept
 * only the two wrapper types and store their underlying dictionary. CreateEmpty and CreateFromPOS
 * attach one cached wrapper per array.
 */
namespace PdfTagging
{
	internal class StructKidList : PdfArrayBases.PdfArrayBase
	{
		[System.Runtime.CompilerServices.SpecialName]
		public Model3.PdfObject GetItem(int index)
		{
			ObjectTree.TreeNode node = GetArray().GetChild(index).AsGroup();
			App.Caching2.CacheKey type = node.GetName(App.Caching2.CacheKey.Type).Symbol;
			// Type Pages maps to a PageTreeNode and Page maps to a PageObject; any other Type
			// value throws.
			if (type == App.Caching2.CacheKey.Pages)
			{
				return PdfPageTree2.PageTreeNode.CreateFromPOS(node);
			}
			if (type == App.Caching2.CacheKey.Page)
			{
				return PdfPages.PageObject.CreateFromPOS(node);
			}
			throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(1587827983 ^ 1587902187));
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void SetItem(int index, Model3.PdfObject item)
		{
			// Only these two wrapper types are stored; anything else, including null, throws
			// below.
			if ((object)item is PdfPageTree2.PageTreeNode || (object)item is PdfPages.PageObject)
			{
				GetArray().SetChild(index, item.GetDictionary());
				return;
			}
			throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(1799185226 ^ 1799112570));
		}

		public void Add(Model3.PdfObject item)
		{
			if ((object)item is PdfPageTree2.PageTreeNode || (object)item is PdfPages.PageObject)
			{
				GetArray().Add(item.GetDictionary());
				return;
			}
			throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(1902922417)) ^ -1902997121));
		}

		internal static StructKidList CreateFromPOS(NodeModel.SequenceNode array)
		{
			if (array.GetAnnotation() == null)
			{
				array.SetAnnotation(new StructKidList(array));
			}
			return (StructKidList)(object)array.GetAnnotation();
		}

		public static StructKidList CreateEmpty()
		{
			return CreateFromPOS(new NodeModel.SequenceNode());
		}

		private StructKidList(NodeModel.SequenceNode array)
		{
			InitializeFrom(array);
		}

		public int Count
		{
			[System.Runtime.CompilerServices.SpecialName]
			get
			{
				return GetArray().Count;
			}
		}
	}
}
