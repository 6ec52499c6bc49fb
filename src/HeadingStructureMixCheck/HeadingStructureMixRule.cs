/*
 * Records, across the structure walk, whether any element's getRight3ForH result matches the
 * Reader role and whether any element has a non-null getRight4ForH. At structure end it reports
 * one result for the document: a failure on the last flag-setting element when both kinds were
 * seen, otherwise a pass.
 */
using FENREZA.Matterhorn.Properties;
using Roles;
using Tagging;
using StructureTrees;

namespace HeadingStructureMixCheck
{
    class HeadingStructureMixRule : CheckVisitors.PdfCheckBase
    {

        private TaggedElement lastTag;
        private bool foundOneH;
        private bool FoundOneNO_H;


        public override void OnStructureElementStart(TaggedElement node)
        {
            base.OnStructureElementStart(node);

            // Once both flags are set the outcome cannot change, so later elements are skipped and
            // lastTag stays on the element that completed the mix.
            if (foundOneH && FoundOneNO_H)
                return;

            string currTag = TagUtilsWrapper.getRight3ForH(node, PdfRoleMap);
            if (RoleName.Reader.Matches(currTag))
            {
                foundOneH = true;
                lastTag = node;
            }

            // Both tests run on every element, so a single element can set both flags by itself.
            if (TagUtilsWrapper.getRight4ForH(node, PdfRoleMap) != null)
            {
                FoundOneNO_H = true;
                lastTag = node;
            }
        }

        public override void OnStructureEnd(DocumentInfo structureRoot)
        {
            if (foundOneH && FoundOneNO_H)
            {
                FailOnStructureElement(lastTag, Resources.CheckFailCaptionHeadingStructureTypesNotMixed);
            }
            else
            {
                IncrementPassed();
            }
        }

        public override string Id => BaseId + "-1";


        public override string Caption => Resources.CheckSetCaptionHeadingStructureTypesNotMixed;


        public override uint UAWeight => 3;
    }
}
