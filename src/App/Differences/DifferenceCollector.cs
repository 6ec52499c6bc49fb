/*
 * Accumulates difference entries in a list the collector owns. Callers add entries one at a time
 * or in batches, check whether any exist, read them through a read-only view and clear them
 * between uses.
 */
using System.Collections.Generic;
using System.Linq;

namespace App.Differences;

class DifferenceCollector
{
    readonly List<App.Model.DifferenceEntry> differences;

    internal DifferenceCollector()
    {
        // The list starts empty, so HasDifferences returns false until something is added.
        this.differences = [];
    }

    public bool HasDifferences() { return this.differences.Any(); }

    /// <summary>
    /// Get differences as a read-only list.
    /// </summary>
    public IReadOnlyList<App.Model.DifferenceEntry> Differences => this.differences.AsReadOnly();

    public void Clear()
    {
        this.differences.Clear();
    }

    public void AddDifference(App.Changes.NodeKind kind, object oldValue, object newValue, string path)
    {
        this.differences.Add(new App.Model.DifferenceEntry(kind, oldValue, newValue, path));
    }

    /// <summary>
    /// Add differences to current collection.
    /// </summary>
    public void AddDifferences(IEnumerable<App.Model.DifferenceEntry> entries)
    {
        foreach (App.Model.DifferenceEntry entry in entries)
        {
            // Each entry is rebuilt from its four accessors, so the list holds new instances
            // rather than the caller's objects.
            this.AddDifference(entry.Kind(), entry.OldValue(), entry.NewValue(), entry.Path());
        }
    }
}
