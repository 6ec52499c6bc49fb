/*
 * Reports one result for each outline item visited, based on the catalog's Lang rather than on the
 * item itself. Every item fails when Lang is null or empty and passes otherwise.
 */
using FENREZA.Matterhorn.Properties;
using CheckVisitors;
using OutlineModel;

namespace PdfAccessibility.OutlineLanguage
{
    internal class OutlineItemLanguageCheck : PdfCheckBase
    {
        public override string Id
        {
            get
            {
                return ResourceKeyProvider.StringLookup.GetMessage(unchecked(-752338447 - 2134332228) ^ 1408480625);
            }
        }

        public override string Caption
        {
            get
            {
                return Resources.CheckCaptionOutlineItemHasLanguage;
            }
        }

        public override uint UAWeight
        {
            get
            {
                return 2u;
            }
        }

        public override void OnOutlineStart(OutlineNode a)
        {
            // Lang is read again for every item, so five outline items and no Lang give five
            // failures, each attached to its item with no page index.
            if (string.IsNullOrEmpty(CurrentDocument.GetCatalog().Lang))
            {
                AddFailure(Resources.CheckFailOutlineItemHasLanguage, -1, null, a);
            }
            else
            {
                IncrementPassed();
            }
        }
    }

}
