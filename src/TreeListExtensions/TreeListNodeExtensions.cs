/*
 * Helpers that read a string stored on a node's parent, find the topmost ancestor's conformance
 * standard, and flatten a result tree into a map from leaf Id to a path caption.
 */
using System;
using System.Collections.Generic;
using AccessibilityChecker;
using DevExpress.Utils.Extensions;
using DevExpress.XtraTreeList.Nodes;
using DiagnosticMessages;
using IndexedSequences;
using IssueSets;
using ValidationReport;

namespace TreeListExtensions {
  internal static class TreeListNodeExtensions {
    /// <summary>
    /// Requires the node's Tag to be an IDiagnosticEntry and its parent's Tag to be a string;
    /// otherwise throws ArgumentException.
    /// </summary>
    public static string GetDenyText(this TreeListNode node) {
      if (node.Tag is not IDiagnosticEntry)
        throw new ArgumentException("node must be DataTreeListNodeWithCheckMark");
      if (node.ParentNode.Tag is not string denyText)
        throw new ArgumentException("node must be DataTreeListNodeWithCheckMark with denyText");
      return denyText;
    }

    /// <summary>
    /// Each caption starts with lookup message 38636, the root Id and message 38720. Dictionary.Add
    /// throws if two leaves share an Id.
    /// </summary>
    public static IDictionary<string, string> GetFlattenChilds(this IIndexedSequence root) {
      Dictionary<string, string> accum = [];
      foreach (var child in root)
        Flatten(child, ResourceKeyProvider.StringLookup.GetMessage(38636) + root.Id + ResourceKeyProvider.StringLookup.GetMessage(38720))
          .ForEach(tuple => accum.Add(tuple.Id, tuple.Caption));
      return accum;
    }

    /// <summary>
    /// An IdentifiedNode adds one pair: its Id, and tail plus its Id. A sequence appends its Id and
    /// message 38720 to tail, then recurses. Nodes of any other type add nothing.
    /// </summary>
    private static IEnumerable<(string Id, string Caption)> Flatten(CheckResult node, string tail) {
      List<(string Id, string Caption)> flatten = [];
      switch (node) {
        case IdentifiedNode finalRecord:
          flatten.Add((finalRecord.Id, tail + finalRecord.Id));
          break;
        case IIndexedSequence mergedRecord:
          foreach (var item in mergedRecord)
            foreach (var (Id, Caption) in Flatten(item, tail + mergedRecord.Id + ResourceKeyProvider.StringLookup.GetMessage(38720)))
              flatten.Add((Id, Caption));
          break;
      }
      return flatten;
    }

    /// <summary>
    /// Climbs from the parent until a node with no parent is reached. That node's Tag must be a
    /// ConformanceStandard, or ArgumentException is thrown.
    /// </summary>
    public static StructuralViewForm.ConformanceStandard GetRootRecord(this TreeListNode node) {
      var parent = node.ParentNode;
      while (parent.ParentNode != null) parent = parent.ParentNode;
      if (parent.Tag is not StructuralViewForm.ConformanceStandard root)
        throw new ArgumentException("node must be AccessibilityChecker.StructuralViewForm.ConformanceStandard");
      return root;
    }
  }
}
