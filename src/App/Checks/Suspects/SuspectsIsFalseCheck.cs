/*
 * Records a failure when the document's MarkInfo has Suspects set to true, and a pass when
 * Suspects is false or absent. A document with no MarkInfo gets its pass at document end.
 */
using TallComponents.PDF.Rasterizer;
using CheckVisitors;
using FENREZA.Matterhorn.Properties;
using MarkInfos;

namespace App.Checks.Suspects
{
    internal class SuspectsIsFalseCheck : PdfCheckBase
    {
        public override string Id => "06-004";
        public override string Caption => Resources.CheckCaptionSuspectsIsFalse;
        public override uint UAWeight => 1;

        /// <summary>
        /// Set by OnMarkInfo so that OnDocumentEnd adds a pass only when no MarkInfo was seen.
        /// </summary>
        private bool markInfoVisited;

        public override void OnMarkInfo(MarkInfo markInfo)
        {
            markInfoVisited = true;

            if(markInfo.Suspects is { } suspects && suspects)
            {
                AddFailure(Resources.CheckFailSuspectsIsFalse, -1, null, null);
            }
            else
            {
                IncrementPassed();
            }
        }

        public override void OnDocumentEnd()
        {
            if (!markInfoVisited)
            {
                IncrementPassed();
            }
        }
    }
}
