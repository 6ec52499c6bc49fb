/*
 * Fails a structure element of the role given to the base constructor when its parent has more
 * than one child element with that standard role. For each reported element, the parent is
 * resolved through the role map. Then every tagged kid of that parent, the element itself
 * included, is mapped to its standard role through GetRole, and the matches are counted.
 */
using System.Linq;
using FENREZA.Matterhorn.Properties;
using TagRoleChecks;
using Roles;
using Tagging;

namespace PdfAccessibility.Headings
{
    internal class SingleHeadingPerNodeCheck : TagRoleCheck
    {
        public SingleHeadingPerNodeCheck()
            : base(RoleName.Reader)
        {
        }

        public override string Id
        {
            get
            {
                return ResourceKeyProvider.StringLookup.GetMessage(907449419 ^ 907397105);
            }
        }

        public override string Caption
        {
            get
            {
                return Resources.CheckSetCaptionOnlyOneHPerNode;
            }
        }

        public override uint UAWeight
        {
            get
            {
                return 2u;
            }
        }

        protected override void ReportElement(TaggedElement a)
        {
            TaggedElement parent = TagUtilsWrapper.GetParent(a, PdfRoleMap);
            // A root element has no siblings to compare, so it gets neither a pass nor a failure.
            if (parent == null)
            {
                return;
            }

            // Kids that are not TaggedElement are dropped by the cast. With two matching siblings,
            // each one fails on its own when it is reported.
            if (parent.Kids.Select(kid => kid as TaggedElement).Where(kid => kid != null).Select(GetRole)
                .Count(RoleName.Reader.Matches) > 1)
            {
                FailOnStructureElement(a, Resources.CheckFailOnlyOneHPerNode);
            }
            else
            {
                IncrementPassed();
            }
        }

        private string GetRole(TaggedElement a)
        {
            return TagUtilsWrapper.GetStandardRole(a, PdfRoleMap);
        }

    }

}
