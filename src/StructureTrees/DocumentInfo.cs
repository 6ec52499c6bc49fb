/*
 * Wraps a structure tree root. It has a settable role map, class map, ID tree, and parent tree
 * with its next key, plus element lookup and editing by key and MCID.
 */
namespace StructureTrees
{
	internal interface DocumentInfo : Document.Holders.IDocumentHolder, System.IDisposable
	{
		SymbolNames.SymbolFilter RoleMap { get; set; }

		Objects.Holders.ObjectHolder ClassMap { get; set; }

		SortedIntTrees.SortedIntNode ParentTree { get; set; }

		int? ParentTreeNextKey { get; set; }

		IdTrees.IdTreeNode IDTree { get; set; }

		DocumentTree GetAttributeMap();

		/// <summary>
		/// The structure tree root dictionary this wrapper stands for.
		/// </summary>
		DocumentTree GetWrappedElement();

		Tagging.TaggedElement GetElement(PdfPageTree.PdfPage page, int mcid);

		/// <summary>
		/// The key and MCID together address one entry; RemoveElementAt takes the same pair.
		/// </summary>
		void InsertElement(int key, int mcid, Tagging.TaggedElement element);

		void RemoveElementAt(int key, int mcid);

		int GetElementIndex(Tree.Core.TreeNode node);

		bool HasElementAt(int key);

		Tagging.TaggedElement ReadElement(byte[] id);

		void Reset();
	}
}
