/*
 * Looks up preset CheckKey entries by string key and decides from a font's PDF dictionaries
 * whether it counts as bold. FindKnownType reads a read-only table that is built once when the
 * class is first used. IsAwaitedCall reads the font's top-level dictionary and picks a path based
 * on its Subtype name. That path leads either to IsBoldDescriptor, which checks a numeric weight
 * and falls back to the font name, or straight to IsBoldName. The two features share no mutable
 * state, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using App.Caching2;
using FontModels;
using ObjectTree;
using PdfNames;
using Tree.Numerics;
using CheckKeys;

namespace TypeAnalysis
{
    /// <summary>
    /// Static, stateless apart from the readonly knownTypes table, so every public method is a pure
    /// function of its argument and the PDF objects it reads.
    /// </summary>
    internal static class KnownTypeRegistry
    {
        /// <summary>
        /// Returns the CheckKey stored for an exact key, or null when the table has no entry for
        /// it. Matching uses the dictionary's default string comparer, so it is ordinal and
        /// case-sensitive. A null key makes TryGetValue throw ArgumentNullException rather than
        /// return null.
        /// </summary>
        public static CheckKey? FindKnownType(string key)
        {
            CheckKey value;
            // TryGetValue does a single hash lookup, so a missing key costs no exception and no
            // second search through the table.
            bool flag = KnownTypeRegistry.knownTypes.TryGetValue(key, out value);
            CheckKey? result;
            if (flag)
            {
                // The value is wrapped in a nullable so callers can tell "found" apart from
                // "absent" without a sentinel CheckKey value.
                result = new CheckKey?(value);
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Returns true only when the font's dictionaries lead to a bold verdict from
        /// IsBoldDescriptor or IsBoldName. Simple fonts (TrueType, MMType1, Type1) are checked
        /// through their own FontDescriptor, or through BaseFont if there is none. Type0 fonts are
        /// checked only through the FontDescriptor of their first descendant font. Any other
        /// subtype, or a missing Subtype, gives false.
        /// </summary>
        public static bool IsAwaitedCall(FontBase font)
        {
            // The font's top-level dictionary is the root record of its descriptor. Every later
            // lookup (Subtype, FontDescriptor, BaseFont, DescendantFonts) reads keys from this
            // node.
            TreeNode fontDictionary = font.Descriptor.GetRootRecord();
            // The as-cast plus ?. means a missing Subtype, or one that is not a name object, both
            // give a null symbol instead of throwing.
            CacheKey subtype = (fontDictionary.GetChild(CacheKey.Subtype) as PdfName)?.Symbol;
            // The cast to object makes this a plain reference check for null, not a call to any
            // equality operator CacheKey may define.
            bool flag = (object)subtype == null;
            bool result;
            if (flag)
            {
                result = false;
            }
            else
            {
                // These three subtypes share the same layout, a FontDescriptor or BaseFont placed
                // directly on the font dictionary, so they take one branch.
                bool flag2 = subtype == CacheKey.TrueType || subtype == CacheKey.MMType1 || subtype == CacheKey.Type1;
                if (flag2)
                {
                    // A FontDescriptor is preferred over BaseFont. When it is present, its answer
                    // is returned even if it is false, and BaseFont is never consulted. For
                    // example, a descriptor with FontWeight 400 returns false even when BaseFont
                    // alone would have matched.
                    TreeNode fontDescriptor = fontDictionary.GetChild(CacheKey.FontDescriptor) as TreeNode;
                    if (fontDescriptor != null)
                    {
                        return KnownTypeRegistry.IsBoldDescriptor(fontDescriptor);
                    }
                    // Fallback used only when there is no FontDescriptor dictionary. If BaseFont
                    // is also missing or not a name, control drops through to the final false.
                    PdfName baseFont = fontDictionary.GetChild(CacheKey.BaseFont) as PdfName;
                    if (baseFont != null)
                    {
                        return KnownTypeRegistry.IsBoldName(baseFont);
                    }
                }
                else
                {
                    // Type0 fonts keep their metrics in a descendant font, so their own dictionary
                    // is not searched for a descriptor or a BaseFont.
                    bool flag5 = subtype == CacheKey.Type0;
                    if (flag5)
                    {
                        // DescendantFonts is read as a sequence node. Any other object type under
                        // that key gives null and leads to false.
                        NodeModel.SequenceNode descendants = fontDictionary.GetChild(CacheKey.DescendantFonts) as NodeModel.SequenceNode;
                        TreeNode descendant = null;
                        // The Count check keeps GetChild(0) from being called on an empty array.
                        // An empty DescendantFonts leaves descendant null and the method returns
                        // false.
                        if (descendants != null && descendants.Count > 0)
                        {
                            // Only the first descendant is examined. Any further entries in the
                            // array are ignored.
                            descendant = descendants.GetChild(0) as TreeNode;
                        }
                        if (descendant != null)
                        {
                            // If the descendant has no FontDescriptor dictionary, the method
                            // returns false. It does not fall back to the descendant's BaseFont
                            // name.
                            TreeNode descendantDescriptor = descendant.GetChild(CacheKey.FontDescriptor) as TreeNode;
                            bool flag8 = descendantDescriptor != null;
                            if (flag8)
                            {
                                return KnownTypeRegistry.IsBoldDescriptor(descendantDescriptor);
                            }
                        }
                    }
                }
                // Reached for unsupported subtypes, and for the cases where none of the
                // dictionaries in a supported branch were usable.
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Decides from a FontDescriptor dictionary. A numeric FontWeight, when present, is the
        /// only thing tested. Otherwise the FontName entry is passed to IsBoldName. If neither
        /// entry is usable, the result is false.
        /// </summary>
        private static bool IsBoldDescriptor(TreeNode fontDescriptor)
        {
            // GetChild plus as-cast gives null for a missing key and also for a non-numeric value,
            // so both cases fall through to the name test.
            NumericNode weight = fontDescriptor.GetChild(CacheKey.FontWeight) as NumericNode;
            bool result;
            if ((object)weight != null)
            {
                // The threshold is inclusive and compares the value as a double. For example, 700
                // gives true, 699.5 gives false and 900 gives true. A weight below 700 gives false
                // even when FontName would match the name test.
                result = (weight.GetDoubleValue() >= 700.0);
            }
            else
            {
                // The name is checked only when there is no numeric weight. A missing or non-name
                // FontName yields false without calling IsBoldName.
                PdfName fontName = fontDescriptor.GetChild(CacheKey.FontName) as PdfName;
                result = (fontName != null && KnownTypeRegistry.IsBoldName(fontName));
            }
            return result;
        }

        /// <summary>
        /// Tests a font name by searching it for either of two strings returned by the string
        /// lookup. Any subset prefix ending in '+' is removed first, so the search runs only on the
        /// part that follows it.
        /// </summary>
        private static bool IsBoldName(PdfName name)
        {
            // text starts as the full name and is replaced by the post-'+' segment when a '+' is
            // present. The original name object is left unchanged.
            string text = name.Name.ToString();
            string text2 = text;
            char c = '+';
            // The '+' is turned into a one-character string before calling Contains, so the
            // string-argument overload is used.
            bool flag = text2.Contains(c.ToString());
            if (flag)
            {
                // Split on '+' and take element 1, the text between the first and second '+'. For
                // example, "ABCDEF+SomeFace" becomes "SomeFace", while "A+B+C" becomes "B" and "C"
                // is never searched. Index 1 always exists here, because the Contains check above
                // guarantees at least one '+'.
                text = text.Split(new char[]
                {
                    '+'
                })[1];
            }
            // Substring search is ordinal and case-sensitive, and matches anywhere in the name,
            // including inside longer words. Either lookup string matching is enough to return
            // true.
            return text.Contains(ResourceKeyProvider.StringLookup.GetMessage(1070714489 ^ -1165978372 ^ -2058301189)) || text.Contains(ResourceKeyProvider.StringLookup.GetMessage(-882737605 << 6 ^ -660732854));
        }

        /// <summary>
        /// Read-only lookup table filled by a collection initializer when the type is initialized.
        /// Each value holds two strings and an integer, which ranges from 0 to 6 across the shown
        /// entries. Keys must all be distinct: the initializer calls Add, which throws on a
        /// duplicate, and that would make the whole class fail to initialize. Some entries share
        /// the same first or second string. Only the keys need to be unique. The field is readonly
        /// but the dictionary itself is mutable, and nothing in this class changes it after
        /// construction.
        /// </summary>
        private static readonly Dictionary<string, CheckKey> knownTypes = new Dictionary<string, CheckKey>
        {
            { ResourceKeyProvider.StringLookup.GetMessage(-2037967027 ^ -2037964859), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(460237974 << 1 ^ 920476116), ResourceKeyProvider.StringLookup.GetMessage(-944356776 ^ -944354566), 1) },
            { ResourceKeyProvider.StringLookup.GetMessage(1587827983 ^ 1587830205), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-121138903 ^ -121138735), ResourceKeyProvider.StringLookup.GetMessage(1858944183 ^ 1858941973), 2) },
            { ResourceKeyProvider.StringLookup.GetMessage(unchecked(19600124 + 673036581) ^ 692634863), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(641389980 ^ 641389924), ResourceKeyProvider.StringLookup.GetMessage(460237974 << 1 ^ 920473998), 2) },
            { ResourceKeyProvider.StringLookup.GetMessage(unchecked(-882225382 + -308846967) ^ -1191074487), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-7660030 >> 1 ^ -3829767), ResourceKeyProvider.StringLookup.GetMessage(1245591812 << 3 ^ 1374797954), 2) },
            { ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(478528086)) ^ -478530386), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-1110583321 ^ -1611940225 ^ 572942688), ResourceKeyProvider.StringLookup.GetMessage(-1443831940 ^ 857539357 ^ -1695689403), 2) },
            { ResourceKeyProvider.StringLookup.GetMessage(1197844854 ^ 1197842482), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-1110583321 ^ -1611940225 ^ 572942688), ResourceKeyProvider.StringLookup.GetMessage(1878257406 ^ 1878255196), 2) },
            { ResourceKeyProvider.StringLookup.GetMessage(-1299182049 ^ -1299183807), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(1064995256 ^ 1064995136), ResourceKeyProvider.StringLookup.GetMessage(~1372938299 ^ -1372940442), 1) },
            { ResourceKeyProvider.StringLookup.GetMessage(-620508039 ^ -98062408 ^ 556034745), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-1231480386 ^ 1104931805 ^ -146607461), ResourceKeyProvider.StringLookup.GetMessage(unchecked(-945776409 - 1373226185) ^ 1975967110), 2) },
            { ResourceKeyProvider.StringLookup.GetMessage(-985358134 + 179921555 ^ -805434651), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(unchecked(2059030064 - -1138841798) ^ -1097095666), ResourceKeyProvider.StringLookup.GetMessage(-1114473912 ^ -1114475630), 2) },
            { ResourceKeyProvider.StringLookup.GetMessage(1529403933 ^ 1529402337), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(453529152 ^ 453529272), ResourceKeyProvider.StringLookup.GetMessage(2057200209 ^ 2057202419), 1) },
            { ResourceKeyProvider.StringLookup.GetMessage(1799185226 ^ 1799186782), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(947553829 ^ 947554013), ResourceKeyProvider.StringLookup.GetMessage(2118806545 >> 6 ^ 33104146), 1) },
            { ResourceKeyProvider.StringLookup.GetMessage(-690498135 >> 4 ^ -43157642), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(418494475 ^ -1738726127 ^ -2136171038), ResourceKeyProvider.StringLookup.GetMessage(-1364795475 ^ -1364797979), 3) },
            { ResourceKeyProvider.StringLookup.GetMessage(2146064048 >> 3 ^ 268255362), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-1743864113 ^ -1743864265), ResourceKeyProvider.StringLookup.GetMessage(-751518312 ^ -371811986 ^ 987901568), 4) },
            { ResourceKeyProvider.StringLookup.GetMessage(-882737605 << 6 ^ -660634536), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-1046580420 ^ -1046580284), ResourceKeyProvider.StringLookup.GetMessage(2057200209 ^ 2057201891), 4) },
            { ResourceKeyProvider.StringLookup.GetMessage(357414664 ^ 357416372), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(unchecked(2093916543 - -1831421628) ^ -369628989), ResourceKeyProvider.StringLookup.GetMessage(-121138903 ^ -121136139), 4) },
            { ResourceKeyProvider.StringLookup.GetMessage(-1036282370 ^ -1036280062), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(1113701143 << 3 ^ 319674432), ResourceKeyProvider.StringLookup.GetMessage(357414664 ^ 357416874), 4) },
            { ResourceKeyProvider.StringLookup.GetMessage(2039380640 >> 4 ^ 127462582), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-144739191 << 6 ^ -673373512), ResourceKeyProvider.StringLookup.GetMessage(unchecked(-714990286 + 2100243715) ^ 1385251191), 6) },
            { ResourceKeyProvider.StringLookup.GetMessage(-7660030 >> 1 ^ -3832727), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(1874089797 ^ 1874089917), ResourceKeyProvider.StringLookup.GetMessage(1495409660 ^ 1495410804), 2) },
            { ResourceKeyProvider.StringLookup.GetMessage(-690498135 >> 4 ^ -43157822), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-1879865947 ^ -1879866019), ResourceKeyProvider.StringLookup.GetMessage(1874089797 ^ 1874091259), 2) },
            { ResourceKeyProvider.StringLookup.GetMessage(unchecked(-468464247 + -1631632026) ^ -2100094709), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-1743864113 ^ -1743864265), ResourceKeyProvider.StringLookup.GetMessage(-1515396042 ^ -1515393410), 0) },
            { ResourceKeyProvider.StringLookup.GetMessage(-1743864113 ^ -1743866565), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-1445596109 << 1 ^ 1403775134), ResourceKeyProvider.StringLookup.GetMessage(1799185226 ^ 1799188288), 0) },
            { ResourceKeyProvider.StringLookup.GetMessage(-66053687 ^ -66054679), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(unchecked(2049894217 - 1188222874) ^ 861671255), ResourceKeyProvider.StringLookup.GetMessage(~1991359541 ^ -1991356430), 0) },
            { ResourceKeyProvider.StringLookup.GetMessage(-1445596109 << 1 ^ 1403774006), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(253858594 ^ -2024833641 ^ -2005995955), ResourceKeyProvider.StringLookup.GetMessage(1534115374 << 3 ^ -611976392), 0) },
            { ResourceKeyProvider.StringLookup.GetMessage(-620508039 ^ -98062408 ^ 556036001), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(1610995668 ^ 1610995500), ResourceKeyProvider.StringLookup.GetMessage(unchecked(-706963785 - 10735150) ^ -717700415), 0) },
            { ResourceKeyProvider.StringLookup.GetMessage(~1991359541 ^ -1991356484), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-942206744 ^ -942206960), ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(701625477)) ^ -701628109), 0) },
            { ResourceKeyProvider.StringLookup.GetMessage(-1878127470 - -1397295290 ^ -480831040), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-(1902922417) ^ -1902922313), ResourceKeyProvider.StringLookup.GetMessage(-1443831940 ^ 857539357 ^ -1695689175), 0) },
            { ResourceKeyProvider.StringLookup.GetMessage(-1046580420 ^ -1046577250), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(1799185226 ^ 1799185330), ResourceKeyProvider.StringLookup.GetMessage(165318450 ^ 165315468), 0) },
            { ResourceKeyProvider.StringLookup.GetMessage(-768082205 ^ -768085447), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(947553829 ^ 947554013), ResourceKeyProvider.StringLookup.GetMessage(1092951121 >> 4 ^ 68311949), 0) },
            { ResourceKeyProvider.StringLookup.GetMessage(~-1058987069 ^ 1058984140), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(959750396 ^ 959750148), ResourceKeyProvider.StringLookup.GetMessage(1858944183 ^ 1858942719), 0) },
            { ResourceKeyProvider.StringLookup.GetMessage(~-1058987069 ^ 1058984246), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(1843487677 ^ 1843487557), ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(478528086)) ^ -478529566), 0) },
            { ResourceKeyProvider.StringLookup.GetMessage(unchecked(-985358134 + 179921555) ^ -805433735), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(2084335713 ^ 2084335769), ResourceKeyProvider.StringLookup.GetMessage(1843487677 ^ 1843489567), 1) },
            { ResourceKeyProvider.StringLookup.GetMessage(641389980 ^ 641390766), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(945563804 + 679940945 ^ 1625504533), ResourceKeyProvider.StringLookup.GetMessage(-434567681 + -1416440918 ^ -1851010805), 0) },
            { ResourceKeyProvider.StringLookup.GetMessage(-2069951267 << 6 ^ 667105792), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(1410695589 ^ 1410695517), ResourceKeyProvider.StringLookup.GetMessage(171768292 ^ 171766086), 2) },
            { ResourceKeyProvider.StringLookup.GetMessage(819413927 ^ 819416831), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-1442293928 << 2 ^ -1474208360), ResourceKeyProvider.StringLookup.GetMessage(-1383189143 ^ -1383186997), 0) },
            { ResourceKeyProvider.StringLookup.GetMessage(693332092 ^ 693331212), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(418494475 ^ -1738726127 ^ -2136171038), ResourceKeyProvider.StringLookup.GetMessage(8168037 ^ 8169687), 0) },
            { ResourceKeyProvider.StringLookup.GetMessage(-1426193205 ^ -1426192049), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(381242472 ^ 381242512), ResourceKeyProvider.StringLookup.GetMessage(706479875 << 3 ^ 1356870314), 0) },
            { ResourceKeyProvider.StringLookup.GetMessage(-751518312 ^ -371811986 ^ 987900270), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(962029236 >> 1 ^ 481014690), ResourceKeyProvider.StringLookup.GetMessage(1874089797 ^ 1874091511), 4) },
            { ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1178809943 + -16790470) ^ -1195599799), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-944356776 ^ -944356704), ResourceKeyProvider.StringLookup.GetMessage(-1699491323 ^ -358834610 ^ 1882146553), 4) },
            { ResourceKeyProvider.StringLookup.GetMessage(~-1701551257 ^ 1701548324), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-1129528208 ^ -1129528184), ResourceKeyProvider.StringLookup.GetMessage(2008830229 ^ 2008832935), 2) },
            { ResourceKeyProvider.StringLookup.GetMessage(947553829 ^ 947555319), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-483633689 ^ -483633889), ResourceKeyProvider.StringLookup.GetMessage(-230858528 ^ -230855410), 2) },
            { ResourceKeyProvider.StringLookup.GetMessage(-1349093218 << 1 ^ 1596784438), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(958177326 ^ 958177494), ResourceKeyProvider.StringLookup.GetMessage(253858594 ^ -2024833641 ^ -2005998585), 1) },
            { ResourceKeyProvider.StringLookup.GetMessage(-1859469589 << 5 ^ 626512704), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-999663717 ^ -999663773), ResourceKeyProvider.StringLookup.GetMessage(-66053687 ^ -66055301), 2) },
            { ResourceKeyProvider.StringLookup.GetMessage(1874089797 ^ 1874090365), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(2146064048 >> 3 ^ 268257838), ResourceKeyProvider.StringLookup.GetMessage(unchecked(2093916543 - -1831421628) ^ -369630583), 1) },
            { ResourceKeyProvider.StringLookup.GetMessage(1547788197 ^ 1547784693), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-1364795475 ^ -1364795563), ResourceKeyProvider.StringLookup.GetMessage(2118806545 >> 6 ^ 33104642), 0) },
            { ResourceKeyProvider.StringLookup.GetMessage(357414664 ^ 357415264), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(1390010318 - 1612481493 ^ -222471423), ResourceKeyProvider.StringLookup.GetMessage(-(1902922417) ^ -1902920759), 2) },
            { ResourceKeyProvider.StringLookup.GetMessage(-1699491323 ^ -358834610 ^ 1882145519), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(311347596 ^ 311347572), ResourceKeyProvider.StringLookup.GetMessage(1610995668 ^ 1610995984), 2) },
            { ResourceKeyProvider.StringLookup.GetMessage(-882737605 << 6 ^ -660635612), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-483633689 ^ -483633889), ResourceKeyProvider.StringLookup.GetMessage(-169874430 ^ -169875792), 0) },
            { ResourceKeyProvider.StringLookup.GetMessage(unchecked(-882225382 + -308846967) ^ -1191074977), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-1426193205 ^ -1426193357), ResourceKeyProvider.StringLookup.GetMessage(-1110583321 ^ -1611940225 ^ 572941098), 1) },
            { ResourceKeyProvider.StringLookup.GetMessage(962029236 >> 1 ^ 481016904), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(962029236 >> 1 ^ 481014690), ResourceKeyProvider.StringLookup.GetMessage(unchecked(1038401977 - -1656262996) ^ -1600300609), 1) },
            { ResourceKeyProvider.StringLookup.GetMessage(819413927 ^ 819416207), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1878127470 - -1397295290) ^ -480832076), ResourceKeyProvider.StringLookup.GetMessage(-1426193205 ^ -1426191255), 1) },
            { ResourceKeyProvider.StringLookup.GetMessage(unchecked(-468464247 + -1631632026) ^ -2100093503), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-768082205 ^ -768082405), ResourceKeyProvider.StringLookup.GetMessage(-2014402540 ^ -2014404004), 3) },
            { ResourceKeyProvider.StringLookup.GetMessage(-1049602413 ^ -1049601579), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(1469626433)) ^ -1469626553), ResourceKeyProvider.StringLookup.GetMessage(1983680229 ^ 1983677613), 0) },
            { ResourceKeyProvider.StringLookup.GetMessage(1878257406 ^ 1878253984), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(1587827983 ^ 1587828215), ResourceKeyProvider.StringLookup.GetMessage(693332092 ^ 693330932), 0) },
            { ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(478528086)) ^ -478530850), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(1983680229 ^ 1983680029), ResourceKeyProvider.StringLookup.GetMessage(-66053687 ^ -66055615), 0) },
            { ResourceKeyProvider.StringLookup.GetMessage(-1114473912 ^ -1114475070), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-2037967027 ^ -2037966923), ResourceKeyProvider.StringLookup.GetMessage(641389980 ^ 641392148), 1) },
            { ResourceKeyProvider.StringLookup.GetMessage(unchecked(945563804 + 679940945) ^ 1625502793), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-620508039 ^ -98062408 ^ 556032825), ResourceKeyProvider.StringLookup.GetMessage(732137051 ^ 732138963), 1) },
            { ResourceKeyProvider.StringLookup.GetMessage(unchecked(-752338447 - 2134332228) ^ 1408297321), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(1878257406 ^ 1878257158), ResourceKeyProvider.StringLookup.GetMessage(-(701625477) ^ -701628173), 1) },
            { ResourceKeyProvider.StringLookup.GetMessage(-(1902922417) ^ -1902921045), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(471406048 + -275397487 ^ 196008585), ResourceKeyProvider.StringLookup.GetMessage(-2069951267 << 6 ^ 667100996), 1) },
            { ResourceKeyProvider.StringLookup.GetMessage(-1102317166 ^ -1102321226), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(2028619774 ^ 2028619526), ResourceKeyProvider.StringLookup.GetMessage(~88760738 ^ -88762923), 1) },
            { ResourceKeyProvider.StringLookup.GetMessage(unchecked(-750021935 + 925023051) ^ 175005218), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-1349093218 << 1 ^ 1596780996), ResourceKeyProvider.StringLookup.GetMessage(-1442293928 << 2 ^ -1474210072), 0) },
            { ResourceKeyProvider.StringLookup.GetMessage(-1294655053 ^ -1294650901), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-1049602413 ^ -1049602453), ResourceKeyProvider.StringLookup.GetMessage(-1445596109 << 1 ^ 1403779102), 1) },
            { ResourceKeyProvider.StringLookup.GetMessage(unchecked(-750021935 + 925023051) ^ 175005316), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-168483380 ^ 1515056024 ^ -1346842964), ResourceKeyProvider.StringLookup.GetMessage(1670110447 ^ 1670106197), 1) },
            { ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1178809943 + -16790470) ^ -1195604673), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(118547707 ^ 118547459), ResourceKeyProvider.StringLookup.GetMessage(706479875 << 3 ^ 1356870224), 3) },
            { ResourceKeyProvider.StringLookup.GetMessage(unchecked(2093916543 - -1831421628) ^ -369624895), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-802159812 ^ -802159676), ResourceKeyProvider.StringLookup.GetMessage(-(1902922417) ^ -1902919929), 0) },
            { ResourceKeyProvider.StringLookup.GetMessage(1703085545 ^ 1703089393), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-1515396042 ^ -1515395890), ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1217201936 + -1246024488) ^ 1831743360), 4) },
            { ResourceKeyProvider.StringLookup.GetMessage(-775402020 >> 3 ^ -96921469), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(1092951121 >> 4 ^ 68309309), ResourceKeyProvider.StringLookup.GetMessage(381242472 ^ 381240864), 4) },
            { ResourceKeyProvider.StringLookup.GetMessage(-168483380 ^ 1515056024 ^ -1346838772), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(2039380640 >> 4 ^ 127461202), ResourceKeyProvider.StringLookup.GetMessage(958177326 ^ 958179996), 4) },
            { ResourceKeyProvider.StringLookup.GetMessage(1534115374 << 3 ^ -611983356), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(907449419 ^ 907449523), ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(701625477)) ^ -701627959), 1) },
            { ResourceKeyProvider.StringLookup.GetMessage(2146064048 >> 3 ^ 268262214), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-775402020 >> 3 ^ -96925373), ResourceKeyProvider.StringLookup.GetMessage(~1372938299 ^ -1372940938), 4) },
            { ResourceKeyProvider.StringLookup.GetMessage(-2014402540 ^ -2014398022), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-1169230428 ^ -1169230500), ResourceKeyProvider.StringLookup.GetMessage(744561591 ^ 744558853), 4) },
            { ResourceKeyProvider.StringLookup.GetMessage(1070714489 ^ -1165978372 ^ -2058269879), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-1515396042 ^ -1515395890), ResourceKeyProvider.StringLookup.GetMessage(424695170 ^ 424697120), 4) },
            { ResourceKeyProvider.StringLookup.GetMessage(-1859469589 << 5 ^ 626510986), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(~358974012 ^ -358974149), ResourceKeyProvider.StringLookup.GetMessage(1410695589 ^ 1410697479), 2) },
            { ResourceKeyProvider.StringLookup.GetMessage(-1699491323 ^ -358834610 ^ 1882152517), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1878127470 - -1397295290) ^ -480832076), ResourceKeyProvider.StringLookup.GetMessage(-230858528 ^ -230856638), 4) },
            { ResourceKeyProvider.StringLookup.GetMessage(-682392722 ^ -682389156), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-944356776 ^ -944356704), ResourceKeyProvider.StringLookup.GetMessage(1529403933 ^ 1529402047), 4) },
            { ResourceKeyProvider.StringLookup.GetMessage(1197844854 ^ 1197849382), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-1049602413 ^ -1049602453), ResourceKeyProvider.StringLookup.GetMessage(418494475 ^ -1738726127 ^ -2136173128), 5) },
            { ResourceKeyProvider.StringLookup.GetMessage(~1372938299 ^ -1372942924), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(1989808755 ^ 1989808779), ResourceKeyProvider.StringLookup.GetMessage(1092951121 >> 4 ^ 68311399), 5) },
            { ResourceKeyProvider.StringLookup.GetMessage(unchecked(1390010318 - 1612481493) ^ -222475927), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(1534115374 << 3 ^ -611978872), ResourceKeyProvider.StringLookup.GetMessage(1529403933 ^ 1529401749), 1) },
            { ResourceKeyProvider.StringLookup.GetMessage(958177326 ^ 958182018), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(1858944183 ^ 1858944079), ResourceKeyProvider.StringLookup.GetMessage(424695170 ^ 424697354), 1) },
            { ResourceKeyProvider.StringLookup.GetMessage(1983680229 ^ 1983683629), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-945776409 - 1373226185) ^ 1975964902), ResourceKeyProvider.StringLookup.GetMessage(-1299182049 ^ -1299184233), 1) },
            { ResourceKeyProvider.StringLookup.GetMessage(253858594 ^ -2024833641 ^ -2005992365), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(2008830229 ^ 2008830445), ResourceKeyProvider.StringLookup.GetMessage(907449419 ^ 907452355), 1) },
            { ResourceKeyProvider.StringLookup.GetMessage(unchecked(-945776409 - 1373226185) ^ 1975961370), new CheckKey(ResourceKeyProvider.StringLookup.GetMessage(-1299182049 ^ -1299181849), ResourceKeyProvider.StringLookup.GetMessage(2049894217 - 1188222874 ^ 861669133), 0) }
        };
    }
}
