namespace Wrappers
{
    /// <summary>
    /// Wraps a structure item, stored as that item's tag, so each item has at most one instance.
    /// </summary>
    internal class ParentScope
    {
        private readonly PdfStructureBase.StructItemBase structItem;
        public static ParentScope GetInstance(PdfStructureBase.StructItemBase item)
        {
            // Created lazily on first request; later calls reuse the tagged instance.
            if (item.GetTag() == null)
            {
                item.SetTag(new ParentScope(item));
            }
            return (ParentScope)item.GetTag();
        }
        private ParentScope(PdfStructureBase.StructItemBase item)
        {
            this.structItem = item;
        }

        public PdfStructureBase.StructItemBase Parent() => this.structItem;

    }
}
