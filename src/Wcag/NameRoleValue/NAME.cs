/*
 * Check group with no children; Id is the class name, and Caption is the WCAG 2 name-role-value
 * resource.
 */
using AggregateChecks;

namespace Wcag.NameRoleValue
{
    internal class NAME : AggregateCheck
    {
        public override string Id => nameof(NAME);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2NameRoleValue;

        public NAME()
        {
        }
    }
}
