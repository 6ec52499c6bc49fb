using FENREZA.Matterhorn;
using App.Caching2;
using CheckVisitors;
using Shapes3;
using Properties = FENREZA.Matterhorn.Properties;
namespace FENREZA.CheckerLib.Tests.Complex
{
    /// <summary>
    /// This class contains the implementation of the check checking: Documentation contains no reference XObjects
    /// </summary>
    internal class NoReferenceXObjectsCheck : PdfCheckBase
    {
        /// <summary>
        /// Report the start of a form object
        /// </summary>
        /// <param name="formXObject">The form object</param>
        public override void OnFormXObjectStart(ShapeElement formXObject)
        {
            // The base call runs first so shared form state is updated even when this check fails.
            base.OnFormXObjectStart(formXObject);

            // Any form whose stream dictionary holds a Ref entry (a reference XObject) fails. Every other
            // form counts as one pass, so the pass count grows with each form visited.
            if (formXObject.GetRenderer().GetRawObject().Stream().GetStreamDictionary().GetChild(CacheKey.Ref) != null)
                FailOnContentObject(formXObject, Properties.Resources.CheckFailDocuementContainsNoReferenceXObjects);
            else
                IncrementPassed();
        }

        /// <summary>
        /// Identifier for the check
        /// </summary>
        public override string Id => @"IDENTIFY_DOCUEMENTATION_CONTAINS_NO_REFERENCE_XOBJECT";

        /// <summary>
        /// Check caption
        /// </summary>
        public override string Caption => Properties.Resources.CheckCaptionDocuementContainsNoReferenceXObjects;

        /// <summary>
        /// Gets a value indicating the UA weight of the check
        /// </summary>
        public override uint UAWeight => 1;
    }
}
