/*
 * Builds a check set by registering fifteen new check instances in its constructor, and reports a
 * fixed identifier together with a caption read from the resource strings.
 */
namespace CheckSuite
{
    using ListChecks;
    using TitleChecks;

    class CheckSet : CheckSetDescription
    {
        /// <summary>
        /// Each CheckSet creates its own check objects, so two check sets never share check
        /// instances through this constructor.
        /// </summary>
        public CheckSet()
        {
            Add(new DocumentTitleCheck());
            Add(new CheckRule01());
            Add(new CheckRule02());
            Add(new CheckRule03());
            Add(new CheckRule04());
            Add(new MissingOutlineCheck());
            Add(new CheckRule06());
            Add(new CheckRule07());
            Add(new CheckRule08());
            Add(new TextTagAltTextCheck());
            Add(new MissingLinkTagsCheck());
            Add(new ListItemBodyCheck());
            Add(new CheckRule11());
            Add(new CheckRule12());
            Add(new CheckRule13());
        }

        /// <summary>
        /// The Id is a constant literal, while the Caption below is read from the resources.
        /// </summary>
        public override string Id
        {
            get
            {
                return "PDFUA1_QUALITY_ASSURANCE";
            }
        }

        public override string Caption
        {
            get
            {
                return FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionA4PacQualityAssurance;
            }
        }
    }
}
