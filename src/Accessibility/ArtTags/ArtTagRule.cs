/*
 * Flags misplaced Art structure elements: for each element whose standard role, resolved through
 * the stored role map, is Art and which has no ActualText, it finds the nearest ancestor whose
 * role differs from the one named by resource 14110 and judges that ancestor's role. The registry
 * calls BeginDocument to store the content used for page bounding boxes, SetRoleMap to store the
 * role map, and EndStructElem for each element, so both fields are shared by every later check.
 * Reaching the tree root or an inappropriate parent gives a warning, an invalid parent a failure,
 * and an ordinary parent a pass.
 */
using System;
using System.Text;
using CaptionedMessages;
using Localization;
using StructureEvents;

namespace Accessibility.ArtTags
{
    class ArtTagRule : BaseCheck
    {
        private ReferenceRoot artTagRoleMap;
        private ContentRoot artTagContent;

        protected void RegisterHandlers(CheckRegistry a)
        {
            a.RegisterDocumentStart(new ActionHandler(BeginDocument));
            a.RegisterRoleMap(new RoleMapHandler(SetRoleMap));
            a.RegisterElement(new ElementHandler(EndStructElem));
        }

        private void BeginDocument(ContentRoot content)
        {
            artTagContent = content;
        }

        private void EndStructElem(ITaggedNode elem)
        {
            // Only elements whose mapped role is "Art" and that have no ActualText are
            // checked; all others produce no result at all.
            if (ArtTagNeedsRegion(elem) && elem.ActualText == null)
            {
                // Climb past every ancestor whose standard role matches resource 14110, stopping
                // at the tree root, so the parent judged below is the first one with some other
                // role.
                StructureNode parent = elem.Parent;
                while (!(parent is StructureTreeRoot) && StringResources.GetString(14110).Equals(TagAnalyzer.GetStandardRole(parent as ITaggedNode, artTagRoleMap)))
                {
                    parent = ((ITaggedNode)parent).Parent;
                }

                // No qualifying parent exists, so the warning is located by the Art element's own
                // page and box.
                if (parent is StructureTreeRoot)
                {
                    int rootPage = TagAnalyzer.GetPageIndex(elem);
                    BoundingBox rootBox = TagAnalyzer.GetBoundingBox(elem, rootPage, artTagContent);
                    AddWarning(new CaptionedMessage(IssueSeverity.Warning, Assets.Matterhorn.Properties.Resources.CheckWarnArtTagAsRoot, rootPage, rootBox, elem));
                    return;
                }

                ITaggedNode parentNode = (ITaggedNode)parent;
                string parentRole = TagAnalyzer.GetStandardRole(parentNode, artTagRoleMap);
                // A parent with no standard role gets no result at all.
                if (parentRole != null)
                {
                    // The invalid check runs first and returns, so a role that is both invalid and
                    // inappropriate is reported only as a failure.
                    if (TagAnalyzer.IsInvalidArtParent(parentRole))
                    {
                        int page = TagAnalyzer.GetPageIndex(elem);
                        BoundingBox box = TagAnalyzer.GetBoundingBox(elem, page, artTagContent);
                        AddFailed(new CaptionedMessage(IssueSeverity.Error, Assets.Matterhorn.Properties.Resources.CheckFailArtTagInvalidSyntax, page, box, elem));
                        return;
                    }
                    if (TagAnalyzer.IsInappropriateArtParent(parentRole))
                    {
                        int page = TagAnalyzer.GetPageIndex(elem);
                        BoundingBox box = TagAnalyzer.GetBoundingBox(elem, page, artTagContent);
                        AddWarning(new CaptionedMessage(IssueSeverity.Warning, Assets.Matterhorn.Properties.Resources.CheckWarnArtInappropriateUse, page, box, elem));
                        return;
                    }
                    // For roles that require inline placement, an inline parent records nothing
                    // and any other placement warns; only roles outside all three tests count as
                    // passed.
                    if (TagAnalyzer.RequiresInlinePlacement(parentRole))
                    {
                        if (parentNode.Placement != Placement.Inline)
                        {
                            int page = TagAnalyzer.GetPageIndex(elem);
                            BoundingBox box = TagAnalyzer.GetBoundingBox(elem, page, artTagContent);
                            AddWarning(new CaptionedMessage(IssueSeverity.Warning, Assets.Matterhorn.Properties.Resources.CheckWarnArtInappropriateUse, page, box, elem));
                        }
                    }
                    else
                    {
                        AddPassed();
                    }
                }
            }

        }

        private bool ArtTagNeedsRegion(ITaggedNode elem)
        {
            string type = TagAnalyzer.GetStandardRole(elem, artTagRoleMap);
            // The comparison is ordinal and case-sensitive, so only the exact role Art qualifies;
            // a null role returns false.
            if (type != null && type.Equals("Art"))
            {
                return true;
            }
            return false;
        }

        private void SetRoleMap(ReferenceRoot roleMap)
        {
            artTagRoleMap = roleMap;
        }

        public ArtTagRule(CheckRegistry pAc)
        {
            RegisterHandlers(pAc);
        }

        public override bool IsApplicable()
        {
            return true;
        }

        public override string GetRuleId()
        {
            return "PAC:W20:COM:0007";
        }

        public override string GetCaption()
        {
            return Assets.Matterhorn.Properties.Resources.CheckCaptionArtTag;
        }
    }
}
