/*
 * Raises a document-level failure when the structure tree holds an element mapped to RoleSlot01
 * through RoleSlot05 but the document has no first outline entry. OnDocumentStart resets both
 * flags, OnStructureElementStart only ever sets hasHeadings, and OnDocumentEnd decides, so they
 * must run in that order.
 */
using FENREZA.Matterhorn.Properties;
using System.Linq;
using FQqOBla1Pq1Ki89qvJq;
using PdfRoles;
using pLomqavHpCYdmoXhf0yg;
using wwj3DKv9eQnplA53Quww;

namespace OutlineChecks
{
    internal class MissingOutlineCheck : AccessibilityCheckBase
    {
        private bool hasOutline;
        private bool hasHeadings;

        public override void OnDocumentStart()
        {
            // A null Outlines counts the same as an outline with no first entry.
            var firstOutline = CurrentDocument.vfFvqXQ4hy1().Outlines?.First;
            hasOutline = firstOutline != null;
            hasHeadings = false;
        }

        public override void OnStructureElementStart(StructElement a)
        {
            // Once one matching element has been seen, later elements skip role mapping entirely.
            if (hasHeadings)
            {
                return;
            }
            var role = TagUtilsWrapper.g2xv50ekltn(a, PdfRoleMap);
            if (PdfRole.ToRoleList(PdfRole.RoleSlot05, PdfRole.RoleSlot04, PdfRole.RoleSlot03, PdfRole.RoleSlot02, PdfRole.RoleSlot01).Any(heading => heading.Matches(role)))
            {
                hasHeadings = true;
            }
        }

        public override void OnDocumentEnd()
        {
            if (hasHeadings && !hasOutline)
            {
                // Passes −1 instead of a page index and no bounds, because the result concerns the
                // whole document.
                YpEv9m8wEGQ(Resources.CheckFailOutlineIsNotPresentDespiteHeadings, -1, null, null);
            }
            else
            {
                // This branch is also taken when the document has no matching headings at all.
                c4Yv9GRKDfw();
            }
        }

        public override string Id
        {
            get
            {
                return StringDecoder.hlPvHo85p95(-1894124122 ^ -1894230386);
            }
        }

        public override string Caption
        {
            get
            {
                return Resources.CheckCaptionOutlineIsPresent;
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
