using App.Geometry;

namespace Pdf.Shading;

internal class ShadingResource
{
	private readonly ShadingBase source;

	/// <summary>
	/// The wrapper is cached in the shading's tag, so each shading has one wrapper.
	/// </summary>
	public static ShadingResource Wrap(ShadingBase node)
	{
		if (node.GetTag() == null)
		{
			node.SetTag(new ShadingResource(node));
		}
		return (ShadingResource)node.GetTag();
	}

	private ShadingResource(ShadingBase node)
	{
		source = node;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public ShadingBase GetSource()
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
