/*
 * Matches every content node except marked-content containers whose resolved tagged element has
 * this filter's structure root as its root. Reset builds a new filter over the same root.
 */
using Pdf.StructureTree;

namespace ArtifactExclusionFilters
{
    internal class ExcludeArtifactFilter : Filtering.IFilterMatcher
    {
        private readonly StructureElement structureRoot;

        public ExcludeArtifactFilter(StructureElement a)
        {
            this.structureRoot = a;
        }

        public bool Matches(Model.ContentNode a)
        {
            // The checks run left to right, so AsContainer and AsReferenceable are reached only
            // for nodes that pass HasChildren and then IsMarkedContent.
            if (a.HasChildren() && a.AsContainer().IsMarkedContent && a.AsReferenceable().IsOwnedBy(this.structureRoot))
            {
                return false;
            }
            return true;
        }

        public Filtering.IFilterMatcher Reset()
        {
            return new ExcludeArtifactFilter(this.structureRoot);
        }
    }
}
