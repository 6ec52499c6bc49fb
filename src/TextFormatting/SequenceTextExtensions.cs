/*
 * Turns a sequence of diff entries into text. ConcatenateSegments joins each entry's segment text
 * in order. RenderDiff first splits the entries into runs of consecutive entries with the same
 * kind. It then writes unchanged runs as their primary values, and every other run through a
 * format string built from the kind and the run's secondary values. Both return an empty string
 * for an empty sequence.
 */
using LinqExtensions;
using TextFormatting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TextFormatting
{
    static class SequenceTextExtensions
    {

        public static string ConcatenateSegments<T>(this IEnumerable<DiffModel.IDiffEntry<T>> entries)
        {
            string result;
            if (!entries.Any<DiffModel.IDiffEntry<T>>())
            {
                result = string.Empty;
            }
            else
            {
                StringBuilder stringBuilder = new StringBuilder();
                using (IEnumerator<DiffModel.IDiffEntry<T>> enumerator = entries.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        DiffModel.IDiffEntry<T> entry = enumerator.Current;
                        stringBuilder.Append(entry.GetSegmentText());
                    }
                }
                result = stringBuilder.ToString();
            }
            return result;
        }

        public static string RenderDiff<T>(this IEnumerable<DiffModel.IDiffEntry<T>> entries)
        {
            string result;
            // Without this guard, ElementAt(0) below would throw on an empty sequence.
            if (!entries.Any<DiffModel.IDiffEntry<T>>())
            {
                result = string.Empty;
            }
            else
            {
                // Each tuple is a run of adjacent entries sharing one kind, seeded with the first
                // entry; e.g. kinds Unchanged, Unchanged, Inserted, Deleted give three runs.
                List<ValueTuple<DiffKindHolder.DiffKind, List<DiffModel.IDiffEntry<T>>>> list = new List<ValueTuple<DiffKindHolder.DiffKind, List<DiffModel.IDiffEntry<T>>>>
                {
                    new ValueTuple<DiffKindHolder.DiffKind, List<DiffModel.IDiffEntry<T>>>(entries.ElementAt(0).GetKind(), new List<DiffModel.IDiffEntry<T>>
                    {
                        entries.ElementAt(0)
                    })
                };
                // Count and ElementAt walk the source again on each pass unless it is a list or
                // collection, so the sequence must yield the same entries every time it is
                // enumerated.
                for (int i = 1; i < entries.Count<DiffModel.IDiffEntry<T>>(); i++)
                {
                    DiffModel.IDiffEntry<T> entry = entries.ElementAt(i);
                    // A change of kind starts a new empty run; the entry is then appended to
                    // whichever run is last.
                    if (list.Last<ValueTuple<DiffKindHolder.DiffKind, List<DiffModel.IDiffEntry<T>>>>().Item1 != entry.GetKind())
                    {
                        list.Add(new ValueTuple<DiffKindHolder.DiffKind, List<DiffModel.IDiffEntry<T>>>(entry.GetKind(), new List<DiffModel.IDiffEntry<T>>()));
                    }
                    list.Last<ValueTuple<DiffKindHolder.DiffKind, List<DiffModel.IDiffEntry<T>>>>().Item2.Add(entry);
                }
                StringBuilder stringBuilder = new StringBuilder();
                using (List<ValueTuple<DiffKindHolder.DiffKind, List<DiffModel.IDiffEntry<T>>>>.Enumerator enumerator = list.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        ValueTuple<DiffKindHolder.DiffKind, List<DiffModel.IDiffEntry<T>>> valueTuple = enumerator.Current;
                        DiffKindHolder.DiffKind item = valueTuple.Item1;
                        List<DiffModel.IDiffEntry<T>> item2 = valueTuple.Item2;
                        if (item == DiffKindHolder.DiffKind.Unchanged)
                        {
                            // Unchanged runs are written as their entries' primary values joined
                            // with no separator and no marker.
                            stringBuilder.Append(string.Join<T>("", from i in item2
                            select i.GetPrimary()));
                        }
                        else
                        {
                            // Every other run is written through a looked-up format string that
                            // receives the converted kind first and the run's joined secondary
                            // values second.
                            stringBuilder.Append(string.Format(ResourceKeyProvider.StringLookup.GetMessage(-1231480386 ^ 1104931805 ^ -146648867), LinqExtensions.EnumerableExtensions2.ToSymbol(item), string.Join<T>("", from i in item2
                            select i.GetSecondary())));
                        }
                    }
                }
                result = stringBuilder.ToString();
            }
            return result;
        }
    }
}
