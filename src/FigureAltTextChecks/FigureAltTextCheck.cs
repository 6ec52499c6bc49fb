/*
 * Walks the structure tree depth first from the document's kids. It warns on each tagged element
 * whose role, resolved through the role map, matches one of a fixed set, whose Title is set, and
 * for which TagUtilsWrapper.Length gives non-blank text.
 */
using System.Collections.Generic;
using System.Linq;
using Roles;
using Tagging;
using StructureTrees;
using StructureKids;

namespace FigureAltTextChecks
{
    internal class FigureAltTextCheck : CheckVisitors.PdfCheckBase
    {
        /// <summary>
        /// The set holds sixteen roles. It is tested with Any and Matches, so the order of the
        /// roles has no effect.
        /// </summary>
        private static readonly IReadOnlyList<RoleName> TextTagRoles = RoleName.ToReadOnlyList(new RoleName[]
        {
            RoleName.Reader,
            RoleName.Writer,
            RoleName.Grade05,
            RoleName.Auditor,
            RoleName.Manager,
            RoleName.Operator,
            RoleName.Administrator,
            RoleName.Grade07,
            RoleName.Grade10,
            RoleName.Tester,
            RoleName.Grade11,
            RoleName.Grade20,
            RoleName.Grade21,
            RoleName.Grade22,
            RoleName.Grade23,
            RoleName.Grade25
        });

        #region Overrides of PdfCheckBase

        public override void OnStructureStart(DocumentInfo document)
        {
            ProcessKidNodes(document.Kids);
        }

        private void ProcessKidNodes(IEnumerable<StructureKid> kids)
        {
            foreach (var kid in kids)
            {
                // Kids that are not a TaggedElement are skipped, together with everything beneath
                // them.
                if (kid is TaggedElement structTreeDictionary)
                {
                    // The role is mapped through PdfRoleMap before it is compared with the set.
                    var structTreeElementRole = TagUtilsWrapper.Format(structTreeDictionary, PdfRoleMap);
                    if (structTreeDictionary.Title != null && TextTagRoles.Any(tagRole => tagRole.Matches(structTreeElementRole)) && !string.IsNullOrWhiteSpace(TagUtilsWrapper.Length(structTreeDictionary)))
                    {
                        WarnOnStructureElement(structTreeDictionary, FENREZA.Matterhorn.Properties.Resources.CheckWarnTextTagHasAltText);
                    }
                    // The recursion runs whether or not a warning was raised, so nested elements
                    // are checked too.
                    ProcessKidNodes(structTreeDictionary.Kids);
                }
            }
        }

        public override string Id => "H37";

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckCaptionTextTagHasAltText;
        public override uint UAWeight => 1;
        #endregion
    }
}
