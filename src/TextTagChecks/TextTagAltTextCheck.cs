/*
 * Walks the whole structure tree depth-first from the root's kids and warns on elements of a text
 * role that still carry a non-blank fo6vJuyrdpa value. An element is warned only when it has no
 * ActualText, its Bhov51CQtyJ is non-null, and its mapped role is in TextTagRoles. Recursion depth
 * follows the tree's depth.
 */
using FENREZA.Matterhorn.Properties;
using System.Collections.Generic;
using System.Linq;
using FQqOBla1Pq1Ki89qvJq;
using PdfRoles;
using pLomqavHpCYdmoXhf0yg;
using WKKIQA4JxgcSruqKG1X;
using wq4HGR45Hd2ueEiB64r;
using wwj3DKv9eQnplA53Quww;

namespace TextTagChecks
{
    internal class TextTagAltTextCheck : AccessibilityCheckBase
    {
        /// <summary>
        /// Built once and shared by all instances; role matching goes through PdfRole.Matches
        /// rather than equality.
        /// </summary>
        private static readonly IReadOnlyList<PdfRole> TextTagRoles = PdfRole.ToRoleList(new[]
        {
            PdfRole.RoleSlot13, PdfRole.RoleSlot14, PdfRole.RoleSlot15, PdfRole.RoleSlot16, PdfRole.RoleSlot17, PdfRole.RoleSlot18, PdfRole.RoleSlot19, PdfRole.RoleSlot20, PdfRole.RoleSlot23, PdfRole.RoleSlot32, PdfRole.RoleSlot33, PdfRole.RoleSlot34, PdfRole.RoleSlot35, PdfRole.RoleSlot36, PdfRole.RoleSlot37, PdfRole.RoleSlot39
        });

        public override void OnStructureStart(StructTreeRoot a)
        {
            CheckKids(a.Kids);
        }

        private void CheckKids(ChildElementList kids)
        {
            foreach (var kid in kids)
            {
                // A continue here also skips the recursive call, so descendants of
                // non-StructElement kids and of elements with ActualText are never visited.
                if (!(kid is StructElement element) || element.ActualText != null)
                {
                    continue;
                }
                var role = TagUtilsWrapper.g2xv50ekltn(element, PdfRoleMap);
                if (element.Bhov51CQtyJ() != null && TextTagRoles.Any(tagRole => tagRole.Matches(role)) && !string.IsNullOrWhiteSpace(TagUtilsWrapper.fo6vJuyrdpa(element)))
                {
                    BJAv9JaPJsd(element, Resources.CheckWarnTextTagHasAltText);
                }
                // Children are checked after their parent, so warnings come out in document tree
                // order.
                CheckKids(element.Kids);
            }
        }

        public override string Id
        {
            get
            {
                return StringDecoder.hlPvHo85p95(258173415 ^ 258132487);
            }
        }

        public override string Caption
        {
            get
            {
                return Resources.CheckCaptionTextTagHasAltText;
            }
        }

        public override uint UAWeight
        {
            get
            {
                return 1;
            }
        }
    }
}
