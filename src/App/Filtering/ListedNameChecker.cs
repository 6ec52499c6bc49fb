/*
 * Reports whether a name, lowercased invariantly, appears in a static read-only collection.
 */
using System.Collections.Generic;
using System.Linq;

namespace App.Filtering;

internal static partial class ListedNameChecker
{
    private static readonly IReadOnlyCollection<string> blockedNames;

    public static bool IsBlocked(string name)
    {
        // Only lowercase entries can match; a null name is searched for as null.
        return blockedNames.Contains(name?.ToLowerInvariant());
    }
}
