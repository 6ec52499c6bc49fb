using CheckVisitors;
using ViewerPreferences;
using Properties = FENREZA.Matterhorn.Properties;
namespace FENREZA.CheckerLib.Tests.Complex
{
    /// <summary>
    /// This class contains the implementation of the check checking: VIEWERPREFERENCES--> DisplayDocTitle is set true
    /// </summary>
    internal class DisplayDocTitleCheck : PdfCheckBase
    {
        /// <summary>
        /// Records whether the document had any viewer preferences, so OnDocumentEnd can report
        /// their absence.
        /// </summary>
        private bool _foundViewerPreferences;

        /// <summary>
        /// Reports the viewerPreferences
        /// </summary>
        /// <param name="viewerPreferences">The viewerPreferences object</param>
        public override void OnViewerPreferences(ViewerPreferencesWrapper viewerPreferences)
        {
            // This is set before the value is tested, so a dictionary with DisplayDocTitle false
            // is not reported a second time at document end.
            _foundViewerPreferences = true;

            // The explicit comparison with true means a null value fails the same way as false.
            if (viewerPreferences.DisplayDocTitle == true)
                IncrementPassed();
            else
                AddFailure(Properties.Resources.CheckFailDisplayDocTitleIsTrue, -1, null, null);
        }

        /// <summary>
        /// Handler called at document end
        /// </summary>
        public override void OnDocumentEnd()
        {
            // Report the error
            if (_foundViewerPreferences == false)
                AddFailure(Properties.Resources.CheckFailDisplayDocTitleIsTrue, -1, null, null);
        }

        /// <summary>
        /// Identifier for the check
        /// </summary>
        public override string Id => @"IDENTIFY_VIEWERPREFERENCES_--DISPLAYDOCTITLE_IS_SET_TRU";

        /// <summary>
        /// Check caption
        /// </summary>
        public override string Caption => Properties.Resources.CheckCaptionDisplayDocTitleIsTrue;

        /// <summary>
        /// Gets a value indicating the UA weight of the check
        /// </summary>
        public override uint UAWeight => 2;
    }
}
