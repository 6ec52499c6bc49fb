/*
 * Empty check group. Its Id is its class name, and its Caption is the WCAG 2 orientation resource
 * string.
 */
using AggregateChecks;

namespace Wcag.Orientation
{
    internal class ORIENTATION : AggregateCheck
    {
        public override string Id => nameof(ORIENTATION);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2Orientation;

        public ORIENTATION()
        {
        }
    }
}
