/*
 * Builds a bindable list of summary rows from the nodes a given depth below a tree root. The
 * matching CheckResult nodes are kept alongside the rows, in the same order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using IndexedSequences;
using ValidationReport;

namespace Summaries {
  internal class SummaryRecords : BindingList<PAC.SummaryRecord> {
    private readonly IEnumerable<CheckResult> _records;

    internal IEnumerable<CheckResult> GetFlattenedNodes() => _records;

    internal SummaryRecords(IIndexedSequence root, int recordLevel) {
      List<CheckResult> accum = [];
      foreach (var child in FilterRecords(root, recordLevel - 1)) {
        accum.Add(child);

        Add(new(child.Id, child.Caption));
      }

      _records = accum;
    }

    /// <summary>
    /// With x of 0 or less, a itself is enumerated, which yields its children. Otherwise the
    /// results for each child at x - 1 are concatenated in order. So recordLevel 1 gives the root's
    /// direct children and recordLevel 2 its grandchildren.
    /// </summary>
    private IEnumerable<CheckResult> FilterRecords(CheckResult a, int x) => x <= 0
      ? a
      : ((IEnumerable<CheckResult>)a).Select(child => FilterRecords(child, x - 1))
          .Aggregate(Enumerable.Empty<CheckResult>(), static (checkTreeNodes, next) => checkTreeNodes.Concat(next));
  }
}
