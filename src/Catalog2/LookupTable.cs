/*
 * Builds a fixed table that maps text keys to LabeledCountRecord values, then serves single-key
 * lookups from it. Every key, and both strings inside each record, comes from
 * StringLookup.GetMessage called with an integer id computed from constant arithmetic. The static
 * constructor fills a local dictionary and publishes it to the static Entries field only after
 * every Add has succeeded. FindEntry is the read path: it looks a key up in Entries and wraps a
 * hit in a nullable, returning null on a miss. Because the static constructor runs before any
 * static member is first used, callers either see the complete table or get a
 * TypeInitializationException.
 */
using System;
using System.Collections.Generic;
using Records;
using StringLookup = ResourceKeyProvider.StringLookup;

namespace Catalog2
{
    /// <summary>
    /// Has no instance members; all state and behaviour sit in static members, so callers reach it
    /// as LookupTable.Entries or LookupTable.FindEntry.
    /// </summary>
    internal class LookupTable
    {
        /// <summary>
        /// Shared table read by FindEntry and assigned by the static constructor. It is built with
        /// the default string comparer, so lookups are ordinal and case-sensitive, and a key must
        /// match the GetMessage result exactly.
        /// </summary>
        public static Dictionary<string, LabeledCountRecord> Entries;

        /// <summary>
        /// Runs once per application domain, before the first use of Entries or FindEntry. An
        /// exception thrown here, such as a duplicate key from Add or a failure inside
        /// StringLookup.GetMessage, surfaces as a TypeInitializationException, and the type stays
        /// unusable for the rest of the application domain.
        /// </summary>
        static LookupTable()
        {
            // Filled as a local first, so Entries never refers to a half-built dictionary; to add
            // a row, place another Add call before the final assignment.
            Dictionary<string, LabeledCountRecord> entries = new Dictionary<string, LabeledCountRecord>();
            // Each Add takes a key string and a record built from two more strings and an integer;
            // all three strings come from GetMessage. In the id arguments, C# binds ^ more loosely
            // than +, -, shifts and unary ~ or -, so a + b ^ c means (a + b) ^ c and a << 3 ^ c
            // means (a << 3) ^ c; adding parentheses that regroup these changes the id.
            entries.Add(StringLookup.GetMessage(-2014402540 ^ -2014404452), new LabeledCountRecord(StringLookup.GetMessage(-682392722 ^ -682392682), StringLookup.GetMessage(2146064048 >> 3 ^ 268255860), 1));
            // A three-operand chain such as a ^ b ^ c is evaluated left to right, but because XOR
            // is associative and commutative, any reordering of its operands yields the same id.
            entries.Add(StringLookup.GetMessage(-1443831940 ^ 857539357 ^ -1695689517), new LabeledCountRecord(StringLookup.GetMessage(460237974 << 1 ^ 920476116), StringLookup.GetMessage(unchecked(471406048 + -275397487) ^ 196006611), 2));
            entries.Add(StringLookup.GetMessage(unchecked(-750021935 + 925023051) ^ 174999250), new LabeledCountRecord(StringLookup.GetMessage(2008830229 ^ 2008830445), StringLookup.GetMessage(-863454169 ^ -863456123), 2));
            // Here unchecked wraps the whole record construction; it only sets the overflow
            // context for the constant arithmetic in the id arguments and does not change how the
            // record is built or added.
            entries.Add(StringLookup.GetMessage(-2014402540 ^ -2014404354), unchecked(new LabeledCountRecord(StringLookup.GetMessage(-882225382 + -308846967 ^ -1191072421), StringLookup.GetMessage(1390010318 - 1612481493 ^ -222473381), 2)));
            entries.Add(StringLookup.GetMessage(819413927 ^ 819415715), new LabeledCountRecord(StringLookup.GetMessage(unchecked(-750021935 + 925023051) ^ 175001316), StringLookup.GetMessage(1495409660 ^ 1495411416), 2));
            entries.Add(StringLookup.GetMessage(958177326 ^ 958179690), new LabeledCountRecord(StringLookup.GetMessage(171768292 ^ 171768092), StringLookup.GetMessage(1587827983 ^ 1587830189), 2));
            // The integer passed to the record is not validated anywhere in this class; in this
            // table it ranges from 0 through 6.
            entries.Add(StringLookup.GetMessage(1193642720 >> 1 ^ 596823086), new LabeledCountRecord(StringLookup.GetMessage(8168037 ^ 8168093), StringLookup.GetMessage(~1372938299 ^ -1372940442), 1));
            // The first argument repeats the id expression of the entry five rows above, and
            // identical expressions always produce identical ids, so both records share their
            // first string.
            entries.Add(StringLookup.GetMessage(2008830229 ^ 2008832109), new LabeledCountRecord(StringLookup.GetMessage(2008830229 ^ 2008830445), StringLookup.GetMessage(unchecked(-(478528086)) ^ -478530510), 2));
            // C# evaluates constant expressions in a checked context by default and rejects one
            // that overflows int at compile time; an unchecked block lets such arithmetic wrap
            // instead.
            unchecked
            {
                entries.Add(StringLookup.GetMessage(-1178809943 + -16790470 ^ -1195598757), new LabeledCountRecord(StringLookup.GetMessage(-1961573098 ^ -75512985 ^ 1886062217), StringLookup.GetMessage(-882225382 + -308846967 ^ -1191074695), 2));
            }
            // Each key must resolve to a string not already in the table; Dictionary.Add throws
            // ArgumentException on a duplicate and ArgumentNullException on a null key, and either
            // aborts the constructor before Entries is set.
            entries.Add(StringLookup.GetMessage(1690824579 ^ 149219440 ^ 1814236687), new LabeledCountRecord(StringLookup.GetMessage(~-1058987069 ^ 1058987204), StringLookup.GetMessage(unchecked(-468464247 + -1631632026) ^ -2100094387), 1));
            entries.Add(StringLookup.GetMessage(1587827983 ^ 1587830555), new LabeledCountRecord(StringLookup.GetMessage(-1349093218 << 1 ^ 1596780996), StringLookup.GetMessage(~88760738 ^ -88762625), 1));
            // Integers above 2 start appearing from this entry; FindEntry returns them unchanged
            // with the rest of the record.
            entries.Add(StringLookup.GetMessage(-1110583321 ^ -1611940225 ^ 572941236), new LabeledCountRecord(StringLookup.GetMessage(1534115374 << 3 ^ -611978872), StringLookup.GetMessage(unchecked(-(1902922417)) ^ -1902919929), 3));
            // This row and the three after it all pass 4, and two of them build their first string
            // from the same kind of three-operand XOR chain used elsewhere for keys.
            entries.Add(StringLookup.GetMessage(unchecked(-1529062407 + 1460119988) ^ -68939783), new LabeledCountRecord(StringLookup.GetMessage(418494475 ^ -1738726127 ^ -2136171038), StringLookup.GetMessage(-1231480386 ^ 1104931805 ^ -146606059), 4));
            entries.Add(StringLookup.GetMessage(1983680229 ^ 1983677565), new LabeledCountRecord(StringLookup.GetMessage(-1299182049 ^ -1299181849), StringLookup.GetMessage(2008830229 ^ 2008832935), 4));
            entries.Add(StringLookup.GetMessage(-195619629 ^ 1436401930 ^ -1580540059), new LabeledCountRecord(StringLookup.GetMessage(1983680229 ^ 1983680029), StringLookup.GetMessage(-1364795475 ^ -1364798095), 4));
            entries.Add(StringLookup.GetMessage(165318450 ^ 165316046), new LabeledCountRecord(StringLookup.GetMessage(-690498135 >> 4 ^ -43156062), StringLookup.GetMessage(165318450 ^ 165316496), 4));
            // The only entry in the table whose record carries 6.
            entries.Add(StringLookup.GetMessage(unchecked(-434567681 + -1416440918) ^ -1851010379), new LabeledCountRecord(StringLookup.GetMessage(630144462 ^ 630144310), StringLookup.GetMessage(1843487677 ^ 1843489023), 6));
            unchecked
            {
                // The subtraction in the second string's id falls below int.MinValue, so this Add
                // compiles only inside its unchecked block, where the result wraps.
                entries.Add(StringLookup.GetMessage(-882225382 + -308846967 ^ -1191074101), new LabeledCountRecord(StringLookup.GetMessage(-230858528 ^ -230858728), StringLookup.GetMessage(-752338447 - 2134332228 ^ 1408298277), 2));
            }
            entries.Add(StringLookup.GetMessage(1843487677 ^ 1843488805), new LabeledCountRecord(StringLookup.GetMessage(2028619774 ^ 2028619526), StringLookup.GetMessage(381242472 ^ 381241302), 2));
            // A run of entries with 0 begins here; this record and the next share the same id for
            // their first string and differ only in key and second string.
            entries.Add(StringLookup.GetMessage(959750396 ^ 959752984), new LabeledCountRecord(StringLookup.GetMessage(-1364795475 ^ -1364795563), StringLookup.GetMessage(-334706618 ^ -334708210), 0));
            entries.Add(StringLookup.GetMessage(-1961573098 ^ -75512985 ^ 1886064005), new LabeledCountRecord(StringLookup.GetMessage(-1364795475 ^ -1364795563), StringLookup.GetMessage(-1699491323 ^ -358834610 ^ 1882144833), 0));
            entries.Add(StringLookup.GetMessage(-682392722 ^ -682389682), new LabeledCountRecord(StringLookup.GetMessage(630144462 ^ 630144310), StringLookup.GetMessage(-1036282370 ^ -1036281402), 0));
            entries.Add(StringLookup.GetMessage(1703085545 ^ 1703086521), new LabeledCountRecord(StringLookup.GetMessage(8168037 ^ 8168093), StringLookup.GetMessage(-483633689 ^ -483631185), 0));
            entries.Add(StringLookup.GetMessage(962029236 >> 1 ^ 481017658), new LabeledCountRecord(StringLookup.GetMessage(unchecked(-945776409 - 1373226185) ^ 1975964902), StringLookup.GetMessage(-1442293928 << 2 ^ -1474210008), 0));
            entries.Add(StringLookup.GetMessage(1064995256 ^ 1064994254), new LabeledCountRecord(StringLookup.GetMessage(1610995668 ^ 1610995500), StringLookup.GetMessage(-1443831940 ^ 857539357 ^ -1695689175), 0));
            entries.Add(StringLookup.GetMessage(unchecked(471406048 + -275397487) ^ 196007677), new LabeledCountRecord(StringLookup.GetMessage(-1442293928 << 2 ^ -1474208360), StringLookup.GetMessage(~-1701551257 ^ 1701549776), 0));
            entries.Add(StringLookup.GetMessage(unchecked(-750021935 + 925023051) ^ 174998206), new LabeledCountRecord(StringLookup.GetMessage(418494475 ^ -1738726127 ^ -2136171038), StringLookup.GetMessage(693332092 ^ 693331138), 0));
            entries.Add(StringLookup.GetMessage(641389980 ^ 641390918), new LabeledCountRecord(StringLookup.GetMessage(1529403933 ^ 1529404133), StringLookup.GetMessage(unchecked(-434567681 + -1416440918) ^ -1851010079), 0));
            entries.Add(StringLookup.GetMessage(1670110447 ^ 1670107167), new LabeledCountRecord(StringLookup.GetMessage(2039380640 >> 4 ^ 127461202), StringLookup.GetMessage(-1299182049 ^ -1299184553), 0));
            entries.Add(StringLookup.GetMessage(118547707 ^ 118548977), new LabeledCountRecord(StringLookup.GetMessage(-1110583321 ^ -1611940225 ^ 572942688), StringLookup.GetMessage(unchecked(-1878127470 - -1397295290) ^ -480829692), 0));
            entries.Add(StringLookup.GetMessage(-550927378 ^ -550924598), new LabeledCountRecord(StringLookup.GetMessage(-1036282370 ^ -1036282618), StringLookup.GetMessage(947553829 ^ 947555975), 1));
            // Several records, this one included, reuse the same first-string id; records may
            // share strings freely, and only the keys must be distinct.
            entries.Add(StringLookup.GetMessage(424695170 ^ 424695984), new LabeledCountRecord(StringLookup.GetMessage(1703085545 ^ 1703085329), StringLookup.GetMessage(-288080864 ^ -288082814), 0));
            entries.Add(StringLookup.GetMessage(-1102317166 ^ -1102318382), new LabeledCountRecord(StringLookup.GetMessage(-942206744 ^ -942206960), StringLookup.GetMessage(-2014402540 ^ -2014404426), 2));
            entries.Add(StringLookup.GetMessage(~358974012 ^ -358977381), new LabeledCountRecord(StringLookup.GetMessage(1703085545 ^ 1703085329), StringLookup.GetMessage(-1046580420 ^ -1046578274), 0));
            entries.Add(StringLookup.GetMessage(-144739191 << 6 ^ -673370320), new LabeledCountRecord(StringLookup.GetMessage(1252954643 ^ 1252954859), StringLookup.GetMessage(-1426193205 ^ -1426190727), 0));
            entries.Add(StringLookup.GetMessage(-121138903 ^ -121135955), new LabeledCountRecord(StringLookup.GetMessage(unchecked(-434567681 + -1416440918) ^ -1851008687), StringLookup.GetMessage(-863454169 ^ -863455595), 0));
            // Shifts here apply to the left constant before the XOR; with a negative left operand,
            // << can also move bits into or out of the sign bit, so the shifted value's sign need
            // not match the original.
            entries.Add(StringLookup.GetMessage(460237974 << 1 ^ 920474804), new LabeledCountRecord(StringLookup.GetMessage(-1743864113 ^ -1743864265), StringLookup.GetMessage(-999663717 ^ -999662295), 4));
            entries.Add(StringLookup.GetMessage(-483633689 ^ -483633075), new LabeledCountRecord(StringLookup.GetMessage(2118806545 >> 6 ^ 33106248), StringLookup.GetMessage(-1426193205 ^ -1426190727), 4));
            entries.Add(StringLookup.GetMessage(-1102317166 ^ -1102318546), new LabeledCountRecord(StringLookup.GetMessage(-634090683 ^ -634090563), StringLookup.GetMessage(-1879865947 ^ -1879863529), 2));
            entries.Add(StringLookup.GetMessage(unchecked(471406048 + -275397487) ^ 196007843), new LabeledCountRecord(StringLookup.GetMessage(-751518312 ^ -371811986 ^ 987898894), StringLookup.GetMessage(1703085545 ^ 1703086087), 2));
            entries.Add(StringLookup.GetMessage(311347596 ^ 311347078), new LabeledCountRecord(StringLookup.GetMessage(-775402020 >> 3 ^ -96925373), StringLookup.GetMessage(-550927378 ^ -550925988), 1));
            entries.Add(StringLookup.GetMessage(-169874430 ^ -169876958), new LabeledCountRecord(StringLookup.GetMessage(1703085545 ^ 1703085329), StringLookup.GetMessage(453529152 ^ 453526770), 2));
            entries.Add(StringLookup.GetMessage(1495409660 ^ 1495412164), new LabeledCountRecord(StringLookup.GetMessage(-751518312 ^ -371811986 ^ 987898894), StringLookup.GetMessage(693332092 ^ 693330638), 1));
            // Shares its first-string id expression with two later entries, which therefore carry
            // the same text in that field.
            entries.Add(StringLookup.GetMessage(-1445596109 << 1 ^ 1403774518), new LabeledCountRecord(StringLookup.GetMessage(-882737605 << 6 ^ -660632008), StringLookup.GetMessage(-1169230428 ^ -1169228010), 0));
            entries.Add(StringLookup.GetMessage(907449419 ^ 907450915), new LabeledCountRecord(StringLookup.GetMessage(453529152 ^ 453529272), StringLookup.GetMessage(1983680229 ^ 1983676515), 2));
            // The key's id adds the magnitude of a negative constant to a large positive one,
            // giving a value above int.MaxValue that must wrap, which is why this Add sits in an
            // unchecked block.
            unchecked
            {
                entries.Add(StringLookup.GetMessage(2093916543 - -1831421628 ^ -369629537), new LabeledCountRecord(StringLookup.GetMessage(-468464247 + -1631632026 ^ -2100096489), StringLookup.GetMessage(693332092 ^ 693331640), 2));
            }
            entries.Add(StringLookup.GetMessage(-863454169 ^ -863456573), new LabeledCountRecord(StringLookup.GetMessage(-1443831940 ^ 857539357 ^ -1695687527), StringLookup.GetMessage(460237974 << 1 ^ 920474526), 0));
            entries.Add(StringLookup.GetMessage(~-1701551257 ^ 1701548644), new LabeledCountRecord(StringLookup.GetMessage(630144462 ^ 630144310), StringLookup.GetMessage(1874089797 ^ 1874091511), 1));
            entries.Add(StringLookup.GetMessage(2084335713 ^ 2084339571), new LabeledCountRecord(StringLookup.GetMessage(1703085545 ^ 1703085329), StringLookup.GetMessage(~88760738 ^ -88763153), 1));
            entries.Add(StringLookup.GetMessage(-1110583321 ^ -1611940225 ^ 572942000), new LabeledCountRecord(StringLookup.GetMessage(-863454169 ^ -863453985), StringLookup.GetMessage(-1169230428 ^ -1169228538), 1));
            entries.Add(StringLookup.GetMessage(unchecked(19600124 + 673036581) ^ 692634383), new LabeledCountRecord(StringLookup.GetMessage(453529152 ^ 453529272), StringLookup.GetMessage(-195619629 ^ 1436401930 ^ -1580540015), 3));
            entries.Add(StringLookup.GetMessage(-1743864113 ^ -1743867511), new LabeledCountRecord(StringLookup.GetMessage(~1991359541 ^ -1991359694), StringLookup.GetMessage(118547707 ^ 118550195), 0));
            // Record strings may reuse an id also used as a key elsewhere only if the resulting
            // strings are wanted in both roles; the dictionary itself checks keys alone.
            entries.Add(StringLookup.GetMessage(1070714489 ^ -1165978372 ^ -2058267173), new LabeledCountRecord(StringLookup.GetMessage(856053595 ^ 856053667), StringLookup.GetMessage(-7660030 >> 1 ^ -3832695), 0));
            entries.Add(StringLookup.GetMessage(1064995256 ^ 1064994508), new LabeledCountRecord(StringLookup.GetMessage(-1049602413 ^ -1049602453), StringLookup.GetMessage(732137051 ^ 732138963), 0));
            entries.Add(StringLookup.GetMessage(1070714489 ^ -1165978372 ^ -2058267377), new LabeledCountRecord(StringLookup.GetMessage(-1743864113 ^ -1743864265), StringLookup.GetMessage(-1114473912 ^ -1114476096), 1));
            entries.Add(StringLookup.GetMessage(-1879865947 ^ -1879864831), new LabeledCountRecord(StringLookup.GetMessage(-882737605 << 6 ^ -660632008), StringLookup.GetMessage(-1129528208 ^ -1129525256), 1));
            entries.Add(StringLookup.GetMessage(1874089797 ^ 1874090113), new LabeledCountRecord(StringLookup.GetMessage(693332092 ^ 693332100), StringLookup.GetMessage(706479875 << 3 ^ 1356870544), 1));
            entries.Add(StringLookup.GetMessage(-1515396042 ^ -1515394094), new LabeledCountRecord(StringLookup.GetMessage(1670110447 ^ 1670110231), StringLookup.GetMessage(2084335713 ^ 2084331621), 1));
            entries.Add(StringLookup.GetMessage(~-1683444865 ^ 1683440804), new LabeledCountRecord(StringLookup.GetMessage(8168037 ^ 8168093), StringLookup.GetMessage(-1443831940 ^ 857539357 ^ -1695688727), 1));
            entries.Add(StringLookup.GetMessage(-1515396042 ^ -1515391992), new LabeledCountRecord(StringLookup.GetMessage(unchecked(-1178809943 + -16790470) ^ -1195600613), StringLookup.GetMessage(1843487677 ^ 1843488821), 0));
            entries.Add(StringLookup.GetMessage(-1364795475 ^ -1364799499), new LabeledCountRecord(StringLookup.GetMessage(1064995256 ^ 1064995136), StringLookup.GetMessage(630144462 ^ 630140342), 1));
            entries.Add(StringLookup.GetMessage(-802159812 ^ -802155612), new LabeledCountRecord(StringLookup.GetMessage(-882737605 << 6 ^ -660632008), StringLookup.GetMessage(unchecked(-945776409 - 1373226185) ^ 1975960740), 1));
            unchecked
            {
                entries.Add(StringLookup.GetMessage(-(478528086) ^ -478532234), new LabeledCountRecord(StringLookup.GetMessage(-882225382 + -308846967 ^ -1191072421), StringLookup.GetMessage(~358974012 ^ -358975605), 3));
            }
            entries.Add(StringLookup.GetMessage(1690824579 ^ 149219440 ^ 1814238985), new LabeledCountRecord(StringLookup.GetMessage(-1445596109 << 1 ^ 1403775134), StringLookup.GetMessage(171768292 ^ 171766700), 0));
            // Its second string uses the same id expression as an earlier entry with 0, so both
            // records carry identical text there despite different integers.
            entries.Add(StringLookup.GetMessage(947553829 ^ 947558205), new LabeledCountRecord(StringLookup.GetMessage(706479875 << 3 ^ 1356871904), StringLookup.GetMessage(~-1701551257 ^ 1701549776), 4));
            entries.Add(StringLookup.GetMessage(-1383189143 ^ -1383193519), new LabeledCountRecord(StringLookup.GetMessage(unchecked(471406048 + -275397487) ^ 196008585), StringLookup.GetMessage(1245591812 << 3 ^ 1374798440), 4));
            entries.Add(StringLookup.GetMessage(-690498135 >> 4 ^ -43160574), new LabeledCountRecord(StringLookup.GetMessage(856053595 ^ 856053667), StringLookup.GetMessage(unchecked(-945776409 - 1373226185) ^ 1975967404), 4));
            // Shares its second-string id expression with the entry just above, while its integer
            // differs from that entry.
            entries.Add(StringLookup.GetMessage(-1699491323 ^ -358834610 ^ 1882152255), new LabeledCountRecord(StringLookup.GetMessage(-1743864113 ^ -1743864265), StringLookup.GetMessage(unchecked(-945776409 - 1373226185) ^ 1975967404), 1));
            entries.Add(StringLookup.GetMessage(-230858528 ^ -230854288), new LabeledCountRecord(StringLookup.GetMessage(-730505182 ^ -730504998), StringLookup.GetMessage(-1879865947 ^ -1879863529), 4));
            entries.Add(StringLookup.GetMessage(732137051 ^ 732141557), new LabeledCountRecord(StringLookup.GetMessage(1878257406 ^ 1878257158), StringLookup.GetMessage(1193642720 >> 1 ^ 596824002), 4));
            entries.Add(StringLookup.GetMessage(1878257406 ^ 1878261554), new LabeledCountRecord(StringLookup.GetMessage(947553829 ^ 947554013), StringLookup.GetMessage(424695170 ^ 424697120), 4));
            entries.Add(StringLookup.GetMessage(-1294655053 ^ -1294651303), new LabeledCountRecord(StringLookup.GetMessage(-195619629 ^ 1436401930 ^ -1580542687), StringLookup.GetMessage(1070714489 ^ -1165978372 ^ -2058268121), 2));
            entries.Add(StringLookup.GetMessage(unchecked(-1178809943 + -16790470) ^ -1195603987), new LabeledCountRecord(StringLookup.GetMessage(1529403933 ^ 1529404133), StringLookup.GetMessage(-1426193205 ^ -1426191255), 4));
            entries.Add(StringLookup.GetMessage(1193642720 >> 1 ^ 596825922), unchecked(new LabeledCountRecord(StringLookup.GetMessage(-882225382 + -308846967 ^ -1191072421), StringLookup.GetMessage(-750021935 + 925023051 ^ 174999230), 4)));
            // The two entries that carry 5 sit together here and the next row.
            entries.Add(StringLookup.GetMessage(-1699491323 ^ -358834610 ^ 1882152475), new LabeledCountRecord(StringLookup.GetMessage(1726001831 ^ 1726001759), StringLookup.GetMessage(-2069951267 << 6 ^ 667107298), 5));
            entries.Add(StringLookup.GetMessage(2039380640 >> 4 ^ 127464922), new LabeledCountRecord(StringLookup.GetMessage(-682392722 ^ -682392682), StringLookup.GetMessage(-1114473912 ^ -1114475798), 5));
            entries.Add(StringLookup.GetMessage(-413872768 ^ -413868272), unchecked(new LabeledCountRecord(StringLookup.GetMessage(-(1469626433) ^ -1469626553), StringLookup.GetMessage(-882225382 + -308846967 ^ -1191074261), 1)));
            entries.Add(StringLookup.GetMessage(-802159812 ^ -802156144), new LabeledCountRecord(StringLookup.GetMessage(-7660030 >> 1 ^ -3829767), StringLookup.GetMessage(1799185226 ^ 1799186626), 1));
            entries.Add(StringLookup.GetMessage(732137051 ^ 732140691), new LabeledCountRecord(StringLookup.GetMessage(-1114473912 ^ -1114473808), StringLookup.GetMessage(-2069951267 << 6 ^ 667106504), 1));
            entries.Add(StringLookup.GetMessage(-768082205 ^ -768087035), new LabeledCountRecord(StringLookup.GetMessage(1495409660 ^ 1495409412), StringLookup.GetMessage(unchecked(-(1902922417)) ^ -1902919993), 1));
            // Last row; nothing in this class adds entries after the assignment that follows, so
            // any new row must be inserted above it.
            entries.Add(StringLookup.GetMessage(-2126818246 >> 2 ^ -531708406), new LabeledCountRecord(StringLookup.GetMessage(1495409660 ^ 1495409412), StringLookup.GetMessage(171768292 ^ 171766086), 0));
            // A single reference assignment publishes the finished table, so Entries goes straight
            // from unassigned to complete.
            Entries = entries;
        }

        /// <summary>
        /// Returns the record stored under key, or null when the key is absent.
        /// Nullable&lt;LabeledCountRecord&gt; compiles only when LabeledCountRecord is a value
        /// type, so a hit returns a copy and changing it does not alter the table. A null key makes
        /// TryGetValue throw ArgumentNullException instead of returning null.
        /// </summary>
        public static Nullable<LabeledCountRecord> FindEntry(string key)
        {
            // Receives the stored record only when the lookup succeeds; on a miss it holds the
            // default value and is never returned.
            LabeledCountRecord entry;
            // One hash lookup both tests for the key and fetches the record, avoiding a separate
            // ContainsKey call followed by the indexer.
            if (Entries.TryGetValue(key, out entry))
                return new Nullable<LabeledCountRecord>(entry);
            // A miss yields a nullable with HasValue false, so callers must check HasValue or
            // compare with null before reading Value, which would otherwise throw
            // InvalidOperationException.
            return null;
        }
    }
}
