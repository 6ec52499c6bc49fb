/*
 * Aggregate check whose constructor adds five media-related checks through Add2, one call each;
 * its Caption is a resource string.
 */
using AggregateChecks;
using Wcag.AudioDescriptionOrMediaAlternative;
using Wcag.AudioDescriptionPrerecorded;
using Wcag.AudioOnlyAndVideoOnly;
using Wcag.CaptionsLive;
using Wcag.CaptionsPrerecorded;

namespace Wcag.TimeBasedMedia
{
    internal class TimeBasedMediaCheck : AggregateCheck
    {
        /// <summary>
        /// nameof ties the Id to the class name, so renaming the class changes the Id string as
        /// well.
        /// </summary>
        public override string Id => nameof(TimeBasedMediaCheck);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2TimeBasedMedia;

        public TimeBasedMediaCheck()
        {
            Add2(new AudioOnlyAndVideoOnlyCheck());
            Add2(new CaptionsPrerecordedCheck());
            Add2(new AudioDescriptionOrMediaAlternativeCheck());
            Add2(new CaptionsLiveCheck());
            Add2(new AudioDescriptionPrerecordedCheck());
        }
    }
}
