/*
 * Maps character codes 0 through 255 to glyph names, and glyph names back to codes. A static
 * constructor fills a 256-slot array of GlyphName values, one per code, then walks it once to
 * build a reverse dictionary from each name whose IsUnknown() is false to its code. Both
 * collections are static, so every instance shares them. The two protected overrides hand those
 * same objects to CustomFontEncodings.SymbolTableBase unchanged. The static constructor completes
 * before any member is used, so no instance can see a partly built table.
 */
using System.Collections.Generic;

namespace SymbolTables
{
	/// <summary>
	/// Adds no instance state of its own, only the two static collections. Every instance returns
	/// the same array and dictionary, so creating several instances never rebuilds the tables. Each
	/// construction costs only the startup call in the instance constructor.
	/// </summary>
	internal class SymbolTable : CustomFontEncodings.SymbolTableBase
	{
		/// <summary>
		/// Reverse of entries: each key is a glyph name and its value is the array index where that
		/// name sits. Only names whose IsUnknown() is false are present. Looking up any other name
		/// with the indexer throws KeyNotFoundException, while TryGetValue returns false. Values
		/// are stored as ushort, and since indexes stop at 255 the cast never truncates.
		/// </summary>
		private static readonly Dictionary<StandardGlyphNames.GlyphName, ushort> indexLookup;

		/// <summary>
		/// Forward table indexed by character code: entries[c] is the glyph name for code c. It
		/// holds 256 elements, so valid codes are 0 through 255, and any index outside that range
		/// throws IndexOutOfRangeException. Slots built from an empty name still occupy their
		/// position, which keeps every later entry aligned with its code.
		/// </summary>
		private static readonly StandardGlyphNames.GlyphName[] entries;

		/// <summary>
		/// Runs once, before the first access to a static member or the first instance is created,
		/// and the runtime serializes it across threads, so the two tables are built exactly once.
		/// Order matters here: the array must be complete before the loop reads it, and the
		/// dictionary must exist before the loop adds to it. If anything in this body throws,
		/// including a GetMessage or FromName call or a duplicate key, the type stays unusable and
		/// every later use raises TypeInitializationException.
		/// </summary>
		static SymbolTable()
		{
			// Called before any GetMessage or FromName call below, so whatever StartupController
			// sets up is in place before the first name is built. The instance constructor makes
			// the same call, but this one covers the static path, which always runs first.
			Runtime.StartupController.Initialize();
			// Created empty here and filled only by the loop that follows the array. It therefore
			// never holds a name that is not in entries, and never holds one at a code other than
			// its array position.
			indexLookup = new Dictionary<StandardGlyphNames.GlyphName, ushort>();
			// Each element is a GlyphName built from a name string. That string is either a
			// literal empty string or the text that ResourceKeyProvider.StringLookup.GetMessage
			// returns for an integer key. The keys are constant expressions that combine XOR,
			// shifts, addition, subtraction, negation and bitwise complement. The unchecked
			// context lets any of that constant arithmetic wrap on overflow instead of failing to
			// compile. Position in the initializer is the character code, so inserting or removing
			// one element shifts every later code and, through the loop below, every reverse
			// mapping too.
			entries = unchecked(new StandardGlyphNames.GlyphName[]
			{
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1743864113 ^ -1743811173)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(118547707 ^ 118609817)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1036282370 ^ -1036343678)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1445596109 << 1 ^ 1403706308)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(460237974 << 1 ^ 920414866)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(165318450 ^ 165395692)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-(701625477) ^ -701548411)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-750021935 + 925023051 ^ 175077890)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(418494475 ^ -1738726127 ^ -2136102612)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1231480386 ^ 1104931805 ^ -146553281)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-882225382 + -308846967 ^ -1191143129)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-2014402540 ^ -2014339920)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1726001831 ^ 1726056035)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(8168037 ^ 8230583)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-944356776 ^ -944277830)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-2069951267 << 6 ^ 667026354)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(630144462 ^ 630065352)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-730505182 ^ -730573568)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1443831940 ^ 857539357 ^ -1695749795)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(19600124 + 673036581 ^ 692713847)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(959750396 ^ 959813000)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-751518312 ^ -371811986 ^ 987959654)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1197844854 ^ 1197776090)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-276810977 ^ 1803341614 ^ -2063742473)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-(701625477) ^ -701546849)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-276810977 ^ 1803341614 ^ -2063742413)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(~358974012 ^ -358921251)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(630144462 ^ 630066146)),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1036282370 ^ -1036344388)),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-230858528 ^ -230926708)),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(~-1058987069 ^ 1059056310)),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1879865947 ^ -1879874373)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-714990286 + 2100243715 ^ 1385278025)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1587827983 ^ 1587841697)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-169874430 ^ -169944420)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1410695589 ^ 1410643729)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(253858594 ^ -2024833641 ^ -2005936027)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(~-1058987069 ^ 1059056342)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1217201936 + -1246024488 ^ 1831801550)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(118547707 ^ 118608865)),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1443831940 ^ 857539357 ^ -1695749295)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(171768292 ^ 171822812)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1036282370 ^ -1036344642)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-276810977 ^ 1803341614 ^ -2063742087)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(~1372938299 ^ -1372870506)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-(1469626433) ^ -1469681437)),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(945563804 + 679940945 ^ 1625427055)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-945776409 - 1373226185 ^ 1976034228)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(418494475 ^ -1738726127 ^ -2136102186)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-802159812 ^ -802081584)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2028619774 ^ 2028699642)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1197844854 ^ 1197773154)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2146064048 >> 3 ^ 268202738)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1110583321 ^ -1611940225 ^ 573002156)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(253858594 ^ -2024833641 ^ -2005936399)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1675660870 >> 3 ^ 209529244)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-945776409 - 1373226185 ^ 1976036474)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1169230428 ^ -1169175088)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-730505182 ^ -730572634)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2028619774 ^ 2028699498)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1495409660 ^ 1495472984)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-999663717 ^ -999592145)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1064995256 ^ 1065070972)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1529062407 + 1460119988 ^ -68862599)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(8168037 ^ 8231553)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1064995256 ^ 1065070924)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(819413927 ^ 819362467)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-(701625477) ^ -701549969)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-775402020 >> 3 ^ -96980833)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(630144462 ^ 630064378)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-(233158382) ^ -233082794)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-169874430 ^ -169945770)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-276810977 ^ 1803341614 ^ -2063743659)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1294655053 ^ -1294722873)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-945776409 - 1373226185 ^ 1976036762)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1989808755 ^ 1989880807)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1364795475 ^ -1364728311)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1113701143 << 3 ^ 319611258)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1534115374 << 3 ^ -612054872)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(962029236 >> 1 ^ 480938674)),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(311347596 ^ 311423884)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-(701625477) ^ -701550227)),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-(478528086) ^ -478476392)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1858944183 ^ 1858864891)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-730505182 ^ -730572220)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(~88760738 ^ -88824617)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1217201936 + -1246024488 ^ 1831804770)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-483633689 ^ -483561693)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(118547707 ^ 118611495)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(~-1701551257 ^ 1701488226)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(945563804 + 679940945 ^ 1625424121)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1874089797 ^ 1874160747)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-714990286 + 2100243715 ^ 1385197927)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2028619774 ^ 2028698764)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1442293928 << 2 ^ -1474271508)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-169874430 ^ -169945180)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-2014402540 ^ -2014342178)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-(1902922417) ^ -1902997851)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-550927378 ^ -550977558)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-768082205 ^ -768163075)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1217201936 + -1246024488 ^ 1831803376)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(907449419 ^ 907520023)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-620508039 ^ -98062408 ^ 556097469)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1064995256 ^ 1065071918)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(630144462 ^ 630063486)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1217201936 + -1246024488 ^ 1831803138)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1113701143 << 3 ^ 319611990)),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(418494475 ^ -1738726127 ^ -2136104940)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-276810977 ^ 1803341614 ^ -2063744739)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1878257406 ^ 1878184886)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-714990286 + 2100243715 ^ 1385199443)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-334706618 ^ -334629434)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1426193205 ^ -1426114219)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1426193205 ^ -1426114185)),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1726001831 ^ 1726058353)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-276810977 ^ 1803341614 ^ -2063744573)),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1515396042 ^ -1515333062)),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(945563804 + 679940945 ^ 1625425351)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-945776409 - 1373226185 ^ 1976035932)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-334706618 ^ -334629346)),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2084335713 ^ 2084392469)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-634090683 ^ -634014249)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1878257406 ^ 1878184012)),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-944356776 ^ -944276332)),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-144739191 << 6 ^ -673440596)),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1245591812 << 3 ^ 1374746404)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(641389980 ^ 641460924)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-550927378 ^ -550978350)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-751518312 ^ -371811986 ^ 987962272)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-483633689 ^ -483562865)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1364795475 ^ -1364729809)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-413872768 ^ -413797848)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(381242472 ^ 381186986)),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-2037967027 ^ -2038028143)),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1859469589 << 5 ^ 626451096)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(947553829 ^ 947635759)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1390010318 - 1612481493 ^ -222553125)),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-634090683 ^ -634008825)),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(~-1058987069 ^ 1059036248)),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-276810977 ^ 1803341614 ^ -2063851557)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2084335713 ^ 2084351815)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(959750396 ^ 959740834)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(165318450 ^ 165400502)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(171768292 ^ 171817284)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1675660870 >> 3 ^ 209539444)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2084335713 ^ 2084384951)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2084335713 ^ 2084384917)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(~1991359541 ^ -1991310630)),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(311347596 ^ 311396512)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-802159812 ^ -802078082)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1515396042 ^ -1515346578)),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1036282370 ^ -1036331888)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1874089797 ^ 1874138817)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-620508039 ^ -98062408 ^ 556081755)),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1299182049 ^ -1299099729)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1129528208 ^ -1129478730)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1534115374 << 3 ^ -612061040)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-944356776 ^ -944307296)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(471406048 + -275397487 ^ 196057187)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1064995256 ^ 1065077648)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2059030064 - -1138841798 ^ -1097145144)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(381242472 ^ 381161020)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(118547707 ^ 118597257)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(357414664 ^ 357365146)),
				StandardGlyphNames.GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-66053687 ^ -65971333)),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName(""),
				StandardGlyphNames.GlyphName.FromName("")
			});
			// Walks the finished array once in index order, so the value stored for each name is
			// exactly its position. For example, if entries[65] is a known name, indexLookup maps
			// that name to 65, and GlyphTable()[65] returns the same name.
			for (int i = 0; i < entries.Length; i++)
			{
				// Skips entries whose IsUnknown() is true. Those slots stay reachable by code
				// through the array but get no reverse entry, so a name-to-code lookup for them
				// fails rather than returning whichever index came last.
				if (!entries[i].IsUnknown())
				{
					// Dictionary.Add throws ArgumentException on a repeated key, so every known
					// name in the array must be distinct under GlyphName's equality. A duplicate
					// would abort the static constructor and leave the type unusable. The cast to
					// ushort is lossless because i never exceeds 255.
					indexLookup.Add(entries[i], (ushort)i);
				}
			}
		}

		/// <summary>
		/// Instances carry no fields. The shared tables are already built by the static constructor
		/// before this body runs, so the constructor only repeats the startup call.
		/// </summary>
		internal SymbolTable()
		{
			// Runs on every construction, in addition to the single call made by the static
			// constructor, so StartupController.Initialize is reached once per new instance.
			Runtime.StartupController.Initialize();
		}

		/// <summary>
		/// The SpecialName attribute only sets a metadata flag on the method. It does not change
		/// what the override returns or how the base class dispatches to it.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		protected override StandardGlyphNames.GlyphName[] GlyphTable()
		{
			// Returns the shared static array itself, not a copy. A caller that writes into it
			// changes the code-to-name table for every instance, and indexLookup, built only once,
			// would then no longer match it. Callers must treat the result as read-only.
			return entries;
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected override Dictionary<StandardGlyphNames.GlyphName, ushort> GlyphCodeMap()
		{
			// Returns the shared dictionary built by the static constructor, which holds only
			// names whose IsUnknown() is false. Like the array, it is the same object for every
			// instance. Adding or removing keys through it affects all instances and can make it
			// disagree with GlyphTable().
			return indexLookup;
		}
	}
}
