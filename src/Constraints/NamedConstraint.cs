/*
 * Marked-content element that always reports itself as an artifact; both constructors just pass
 * their arguments to the base, the public one first casting the element to ConstraintHost.
 */
namespace Constraints
{
    internal class NamedConstraint : MarkedContentElements.MarkedContentElement
    {
    	public override bool IsArtifact()
    	{
    		return true;
    	}

    	internal NamedConstraint(PdfStructureTree.StructureElement element, string name, App.Tagging.PropertyList tag) : base(element, name, tag)
    	{
    	}

    	public NamedConstraint(PdfStructureTree.StructureElement element, string name) : base((ParentTrees.ConstraintHost)element, name)
    	{
    	}
    }
}
