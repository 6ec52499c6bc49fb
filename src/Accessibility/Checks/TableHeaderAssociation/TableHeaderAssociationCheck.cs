/*
 * Collects header and cell elements for each table while the structure tree is walked. When a
 * table ends, it checks that every header is either listed in another element's header list or has
 * a scope other than None. Start and end events drive a stack, so nested tables keep separate
 * lists and each element goes only to the innermost open table.
 */
using FENREZA.Matterhorn.Properties;
using CheckVisitors;
using Roles;
using System.Collections.Generic;
using System.Linq;
using Tagging;

namespace Accessibility.Checks.TableHeaderAssociation
{
    internal class TableHeaderAssociationCheck : PdfCheckBase
    {
        /// <summary>
        /// Relies on each Grade12 start being matched by its end; an end with no open table would
        /// make Pop throw on the empty stack.
        /// </summary>
        private readonly Stack<(List<TaggedElement> Headers, List<TaggedElement> Cells)> tables = new Stack<(List<TaggedElement>, List<TaggedElement>)>();

 
        public override void OnStructureElementStart(TaggedElement element) {
            base.OnStructureElementStart(element);
 
            var typeMapped = TagUtilsWrapper.GetRoleMappedType(element, PdfRoleMap);

            if (RoleName.Grade12.Matches(typeMapped)) {
                tables.Push((new List<TaggedElement>(), new List<TaggedElement>()));
                return;
            }

            // Grade14 and Grade15 elements outside any Grade12 are ignored.
            if (tables.Count == 0) {
                return;
            }

            if (RoleName.Grade14.Matches(typeMapped)) {
                tables.Peek().Headers.Add(element);
                return;
            }

            if (RoleName.Grade15.Matches(typeMapped)) {
                tables.Peek().Cells.Add(element);
                return;
            }
        }
 
        public override void OnStructureElementEnd(TaggedElement element) {
            base.OnStructureElementEnd(element);

            string typeMapped = TagUtilsWrapper.GetRoleMappedType(element, PdfRoleMap);
            if (!RoleName.Grade12.Matches(typeMapped)) {
                return;
            }

            checkTableCells();
        }

        private void checkTableCells()
        {
            var (Headers, Cells) = tables.Pop();
            // Union drops elements found in both lists, so each element's header list is searched
            // once.
            var allCells = Headers.Union(Cells).ToList();
            foreach (var header in Headers) {
                if (header.ID != null) {
                    var byteHeaders = allCells.Where(element => element != header)
                        .Select(element => element.Owner?.Table?.Headers)
                        .Where(headers => headers != null);

                    // An ID matches when it equals, element by element, any entry in another
                    // element's Headers list. Example: a header whose ID is [1,2] passes if some
                    // other cell lists [1,2]. The header's own list never counts.
                    if(byteHeaders.Any( headers => headers.Any( header.ID.SequenceEqual))) {
                        IncrementPassed();
                        continue;
                    }
                }

                // Without a matching reference, a scope that is set and not None still passes;
                // otherwise the header fails.
                var scope = header.Owner?.Table?.Scope;
                if(scope != null && scope != TableScopeTypes.TableScope.None) {
                    IncrementPassed();
                    continue;
                }

                FailOnStructureElement(header, Resources.THHasAssociatedCells_CheckTHs_TableHeaderCellHasNoAssociatedSubcells);
            }
        }

        public override string Id { get => ResourceKeyProvider.StringLookup.GetMessage(947553829 ^ 947510393); }
        public override string Caption { get => Resources.THHasAssociatedCells_GetCaption_TableHeaderCellAssignments; }
        public override uint UAWeight { get => 3; }
    }
}
