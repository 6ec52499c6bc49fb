using ElementModel;
using App.Geometry;

namespace ShapeBounds;

internal class BoundsAdapter
{
	private readonly ElementNode source;

	/// <summary>
	/// The adapter is cached in the node's tag, so each node has one adapter.
	/// </summary>
	public static BoundsAdapter Wrap(ElementNode node)
	{
		if (node.GetTag() == null)
		{
			node.SetTag(new BoundsAdapter(node));
		}
		return (BoundsAdapter)node.GetTag();
	}

	private BoundsAdapter(ElementNode node)
	{
		source = node;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public ElementNode GetSource()
	{
		return source;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public Rectangle2 GetBounds()
	{
		if (GetSource().BBox != null)
		{
			return Rectangle2.Wrap(GetSource().BBox);
		}
		return null;
	}
}
