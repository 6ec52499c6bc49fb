/*
 * Wraps a tree node as a marked-content item, caching one wrapper per node in its annotation so
 * repeated CreateFromPOS calls return the same instance.
 */
namespace MarkedContentItems
{
	internal class MarkedContentItem : Model3.PdfObject
	{
		internal static MarkedContentItem CreateFromPOS(Tree.Core.TreeNode o)
		{
			if (o.GetAnnotation() == null)
			{
				o.SetAnnotation(new MarkedContentItem(o));
			}
			return (MarkedContentItem)(object)o.GetAnnotation();
		}

		internal MarkedContentItem(Tree.Core.TreeNode node)
		{
			SetDictionary(node);
		}
	}
}
