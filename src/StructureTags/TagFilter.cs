/*
 * Keeps a fixed set of strings and answers whether a given string is in it. The static constructor
 * fills the set once, on first use of the class, by looking up each entry through
 * StringLookup.GetMessage. After that nothing changes the set, so IsListedTag only reads it.
 */
using System.Collections.Generic;

namespace StructureTags
{
    internal static class TagFilter
    {
        /// <summary>
        /// Uses the default string comparer, so matching is ordinal and case-sensitive.
        /// </summary>
        private static readonly HashSet<string> tags = new HashSet<string>();
        /// <summary>
        /// Each entry is the message for an integer key written as a constant expression.
        /// HashSet.Add ignores a string that is already present, so two keys that return the same
        /// text leave a single entry.
        /// </summary>
        static TagFilter()
        {
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage((-750021935 + 925023051) ^ 175003514));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(253858594 ^ -2024833641 ^ -2005994251));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(-413872768 ^ -413870950));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(453529152 ^ 453530854));
            // Left shifts on int are not overflow-checked, so bits shifted past the top are
            // discarded and the key is the low 32 bits of the shifted value combined with the XOR
            // operand.
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(-882737605 << 6 ^ -660629604));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage((-882225382 + -308846967) ^ -1191070565));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(-1902922417 ^ -1902926891));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(630144462 ^ 630138568));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage((19600124 + 673036581) ^ 692639537));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(1529403933 ^ 1529398213));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(~-1701551257 ^ 1701545600));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(641389980 ^ 641388496));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(1610995668 ^ 1610995964));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(253858594 ^ -2024833641 ^ -2005993699));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(-1049602413 ^ -1049604317));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(732137051 ^ 732143587));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(1690824579 ^ 149219440 ^ 1814240819));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(453529152 ^ 453531528));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(~-1058987069 ^ 1058981356));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(-634090683 ^ -634089089));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(-1442293928 << 2 ^ -1474214778));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage((2049894217 - 1188222874) ^ 861672875));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(1878257406 ^ 1878259474));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage((-750021935 + 925023051) ^ 175003626));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(1529403933 ^ 1529397411));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage((-750021935 + 925023051) ^ 175002880));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(732137051 ^ 732142763));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(381242472 ^ 381245106));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage((2049894217 - 1188222874) ^ 861672791));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(311347596 ^ 311350080));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(453529152 ^ 453530786));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(357414664 ^ 357412282));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(~-1701551257 ^ 1701545670));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(1878257406 ^ 1878258896));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage((1390010318 - 1612481493) ^ -222477939));
            // unchecked lets this constant sum wrap past int.MaxValue instead of failing to
            // compile, and the wrapped value is what gets XORed into the key.
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(2093916543 - -1831421628) ^ -369631725));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(-1743864113 ^ -1743870049));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(2084335713 ^ 2084334189));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(-288080864 ^ -288086740));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(-882737605 << 6 ^ -660630438));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(2084335713 ^ 2084334093));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(-730505182 ^ -730498384));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage((1390010318 - 1612481493) ^ -222477965));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(~-1058987069 ^ 1058981656));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(2146064048 >> 3 ^ 268259816));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(-1349093218 << 1 ^ 1596779018));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(-1961573098 ^ -75512985 ^ 1886068491));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(1670110447 ^ 1670104441));
            tags.Add(ResourceKeyProvider.StringLookup.GetMessage(1547788197 ^ 1547781679));
        }

        public static bool IsListedTag(string a)
        {
            // Returns false for null and for any string not added above; the comparison is exact,
            // with no trimming or case folding.
            return tags.Contains(a);
        }
    }
}
