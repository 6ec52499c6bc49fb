/*
 * Serves as the base for checks that act on structure elements with given roles. The constructor
 * puts the primary role first, before the extra roles. Each element's role name is resolved
 * through the role map and compared with every role, and ReportElement runs once on any match.
 */
using System.Collections.Generic;
using System.Linq;
using Roles;
using Tagging;
using CheckVisitors;

namespace TagRoleChecks
{
    abstract class TagRoleCheck : PdfCheckBase
    {
        private readonly IEnumerable<RoleName> tagRoles;

        protected abstract void ReportElement(TaggedElement element);

        internal IEnumerable<RoleName> GetAllRoles()
        {
            return this.tagRoles;
        }

        protected TagRoleCheck(RoleName role, params RoleName[] tagRoles)
        {
            this.tagRoles = tagRoles.Prepend(role);
        }

        public sealed override void OnStructureElementStart(TaggedElement element)
        {
            base.OnStructureElementStart(element);
            string roleName = TagUtilsWrapper.GetSummary(element, this.PdfRoleMap);
            if (this.GetAllRoles().Any(tagRole => tagRole.Matches(roleName)))
            {
                ReportElement(element);
            }
        }

    }
}
