/*
 * Warns on tables whose rows do not all add up to the same width. ReportElement collects the rows
 * through GetRows. CountRowWidth then adds each cell's ColSpan to every row its RowSpan covers, in
 * one dictionary keyed by row index, so cells reaching down from earlier rows count toward later
 * ones.
 */
using System.Collections.Generic;
using System.Linq;
using CheckVisitors;
using TagRoleChecks;
using FENREZA.Matterhorn.Properties;
using Roles;
using Document.Holders;
using Tagging;

namespace App.Checks.Tables
{
    internal class TablesAreRegularCheck : TagRoleCheck
    {
        public TablesAreRegularCheck()
            : base(RoleName.Grade12)
        {
        }

        public override string Id => "09-004";
        public override string Caption => Resources.CheckCaptionTablesAreRegular;
        public override uint UAWeight => 2;

        protected override void ReportElement(TaggedElement table)
        {
            // -1 means no row has been measured yet; the first row's width becomes the reference.
            int? tableWidth = -1;
            var brokenRegularity = false;

            var structureElements = GetRows(table, true).ToList();
            var rows = new Dictionary<int, int>();

            for (var rowNumber = 0; rowNumber < structureElements.Count; rowNumber++)
            {
                if (tableWidth == -1)
                {
                    var width = CountRowWidth(rows, rowNumber, structureElements[rowNumber]);
                    tableWidth = width;
                }
                else
                {
                    var width = CountRowWidth(rows, rowNumber, structureElements[rowNumber]);
                    if (width != tableWidth)
                    {
                        brokenRegularity = true;
                        WarnOnStructureElement(structureElements[rowNumber],
                            Resources.CheckWarnTablesAreRegular
                        );
                    }
                }
            }

            // Per-row warnings already cover this table, so the table-level check is skipped.
            if (brokenRegularity)
            {
                return;
            }

            // This also covers entries created past the last row by a RowSpan that runs beyond the
            // table. For example, with rows of width 2 and a last-row cell of RowSpan 2, the extra
            // index holds 1 and the table is warned on. A table with no rows passes.
            if (rows.Values.All(width => width == tableWidth))
            {
                IncrementPassed();
            }
            else
            {
                WarnOnStructureElement(table,
                    Resources.CheckWarnTablesAreRegular
                );
            }
        }

        /// <summary>
        /// Yields the Grade13 children of parent. At the first level only, children matching
        /// Grade16, Grade17 or Grade18 are searched one level deeper.
        /// </summary>
        private IEnumerable<TaggedElement> GetRows(TaggedElement parent, bool firstChildLevel)
        {
            foreach (var kid in parent.Kids)
            {
                if (kid is not TaggedElement structureElement)
                {
                    continue;
                }

                var str = TagUtilsWrapper.GetStandardType(structureElement, PdfRoleMap);
                if ((firstChildLevel && (RoleName.Grade16.Matches(str) || RoleName.Grade17.Matches(str) ||
                             RoleName.Grade18.Matches(str))))
                {
                    foreach (var structureElement2 in GetRows(structureElement, false))
                    {
                        yield return structureElement2;
                    }
                }
                else if (RoleName.Grade13.Matches(str))
                {
                    yield return structureElement;
                }
            }
        }

        private int CountRowWidth(Dictionary<int, int> rows, int rowNumber, IDocumentHolder row)
        {
            foreach (var kid in row.Kids)
            {
                if (kid is not TaggedElement structureElement)
                {
                    continue;
                }

                var str = TagUtilsWrapper.GetStandardType(structureElement, PdfRoleMap);
                if (!RoleName.Grade14.Matches(str) && !RoleName.Grade15.Matches(str))
                {
                    continue;
                }

                // A missing Owner or Table counts as a span of 1. Example: a cell with RowSpan 2
                // plus a cell with ColSpan 2 set row 0 to 3 and row 1 to 1, so row 1 needs two
                // more columns to reach 3.
                var rowSpan = structureElement.Owner?.Table?.RowSpan ?? 1;
                var num = structureElement.Owner?.Table?.ColSpan ?? 1;
                for (var i = 0; i < rowSpan; i++)
                {
                    if (!rows.ContainsKey(rowNumber + i))
                    {
                        rows.Add(rowNumber + i, 0);
                    }

                    rows[rowNumber + i] += num;
                }
            }

            // A row with no Grade14 or Grade15 cells and no span from above has width 0.
            return !rows.TryGetValue(rowNumber, out var value) ? 0 : value;
        }
    }
}
