using System.Collections.Generic;

namespace Composites {
    /// <summary>A hit test context that matches only when all of its parts match.</summary>
    internal class CompositeRule : HitTestContext {
        private readonly ICollection<HitTestContext> rules;

        /// <summary>
        /// Create a new
        /// <see cref="CompositeRule"/>
        /// object.
        /// </summary>
        /// <param name="operations">the contexts to combine</param>
        public CompositeRule(params HitTestContext[] operations) {
            // Copies the array into a new list, so later changes to the caller's array do not
            // affect this rule.
            rules = new List<HitTestContext>(operations);
        }

        public CompositeRule(HitTestContext a, HitTestContext b) {
            rules = new LinkedList<HitTestContext>();
            rules.Add(a);
            rules.Add(b);
        }

        /// <summary>
        /// Parts are checked in order and the first miss stops the loop; with no parts the rule
        /// matches everything.
        /// </summary>
        public bool Matches(ITextItem element, int eventType) {
            foreach (HitTestContext rule in rules) {
                if (!rule.Matches(element, eventType)) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Each part is cloned, so the copy shares no context state with this rule.
        /// </summary>
        public HitTestContext Clone() {
            HitTestContext[] copies = new HitTestContext[rules.Count];
            int i = 0;
            foreach (HitTestContext rule in rules) {
                copies[i] = rule.Clone();
                i++;
            }
            return new CompositeRule(copies);
        }
    }
}
