namespace Wrappers
{
    /// <summary>
    /// Wraps a structure item, stored as that item's tag, so each item has at most one instance.
    /// </summary>
    internal class ParentScope
    {
        private readonly Pdf.Pattern.PatternBase structItem;
        public static ParentScope GetInstance(Pdf.Pattern.PatternBase item)
        {
            // Created lazily on first request; later calls reuse the tagged instance.
            if (item.GetTag() == null)
            {
                item.SetTag(new ParentScope(item));
            }
            return (ParentScope)item.GetTag();
        }
        private ParentScope(Pdf.Pattern.PatternBase item)
        {
            this.structItem = item;
        }

        public Pdf.Pattern.PatternBase Parent() => this.structItem;

    }
}
