using Annotations;

namespace Filters {
    /// <summary>A hit filter that accepts only annotations with kids.</summary>
    internal class HasKidsFilter : HitFilter {
        public bool Matches(Annotation annotation) {
            return annotation.HasKids();
        }

        public HitFilter Clone() {
            return new HasKidsFilter();
        }

        public HasKidsFilter() {
        }
    }
}
