using System.Linq;
using CheckVisitors;
using Roles;
using Tagging;

namespace HeadingChecks
{
    /// <summary>
    /// The first heading is an H1 heading
    /// </summary>
    internal class FirstHeadingH1Check : PdfCheckBase
    {
        public override string Id => ResourceKeyProvider.StringLookup.GetMessage(-1442293928 << 2 ^ -1474162482);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionFirstHeadingIsH1;

        public override uint UAWeight => 2;

        private bool _foundHeading;

        public override void OnStructureElementStart(TaggedElement element)
        {
            base.OnStructureElementStart(element);
            string tag = TagUtilsWrapper.GetFinalStandardType(element, PdfRoleMap);
            // Only the first element whose resolved standard type is a heading is judged; untyped and
            // non-heading elements are skipped, and once the flag is set every later element returns here.
            if (tag == null || this._foundHeading || !RoleName.GetReaderRoles().Any(heading => heading.Matches(tag)))
            {
                return;
            }

            // The flag is set before the match, so one pass or one failure is recorded per
            // document and later headings are never checked.
            this._foundHeading = true;
            // The tag is resolved through the role map first, so a custom tag mapped to the
            // matched role still passes.
            if (RoleName.Writer.Matches(tag))
            {
                this.IncrementPassed();
            }
            else
            {
                this.FailOnStructureElement(element, FENREZA.Matterhorn.Properties.Resources.CheckFailFirstHeadingIsH1);
            }
        }
    }
}
