namespace StructureTreeNodes
{
    /// <summary>
    /// A displayable content node that owns a resource object of its own (an inline image's
    /// resources); the owner exposes it itself.
    /// </summary>
    internal interface IResourceOwner
    {
    }
}
