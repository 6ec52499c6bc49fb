/*
 * Builds one fixed 256-slot table that maps each single-byte code to a glyph name, plus a reverse
 * dictionary from glyph name back to code, and hands both to SymbolTableBase through two
 * overrides. The static constructor fills the array once for the type, taking each slot's name
 * either from the empty string or from ResourceKeyProvider.StringLookup.GetMessage with an integer
 * key. It then walks the array in order to build the reverse map. Both collections are static, so
 * every SymbolTable instance returns the same array and the same dictionary, and nothing is built
 * per instance.
 */
using System.Runtime.CompilerServices;
using StandardGlyphNames;
using CustomFontEncodings;
using Runtime;
using System.Collections.Generic;

namespace CharacterTables
{
	/// <summary>
	/// A glyph-name table for single-byte codes. The class holds no per-instance data: its two
	/// overrides return static collections that are built once when the type is first used. Both
	/// the code-to-name direction (array index) and the name-to-code direction (dictionary) come
	/// from the same source array, so they agree as long as neither collection is modified after
	/// the static constructor finishes.
	/// </summary>
	internal class SymbolTable : SymbolTableBase
	{
		/// <summary>
		/// Code-to-name table indexed by byte value, so it always has exactly 256 slots and valid
		/// codes run from 0 to 255. For example, the glyph for code 65 is symbols[65]. It is
		/// readonly only as a reference: the slots themselves can still be written by anyone who
		/// receives the array from GlyphTable.
		/// </summary>
		private static readonly GlyphName[] symbols;

		/// <summary>
		/// Reverse of symbols: maps a glyph name to the array index that holds it. It is filled
		/// only in the static constructor and holds only the slots whose name is not unknown, so it
		/// can have fewer than 256 entries. Values are stored as ushort even though every index
		/// fits in a byte.
		/// </summary>
		private static readonly Dictionary<GlyphName, ushort> symbolIndices;

		/// <summary>
		/// The runtime runs this once, before the first access to the type or the first instance is
		/// created. If anything in it throws, whether a lookup or a duplicate-key Add below, the
		/// type is left unusable and every later use of SymbolTable raises
		/// TypeInitializationException that wraps the original error.
		/// </summary>
		static SymbolTable()
		{
			// Called first, so it has finished before any GetMessage call in the array initializer
			// below runs. Moving it after the array construction would change the order in which
			// these calls happen.
			StartupController.Initialize();
			// Slot order is the code mapping: an entry's position in this initializer is the byte
			// code it answers for. The initializer must list exactly 256 items to match the
			// declared size, otherwise the code does not compile, so inserting or removing one
			// entry shifts every later code. Slots 0–31, one run between the two lookup blocks,
			// 240 and 255 use the empty string; the rest use GetMessage. The unchecked context
			// lets constant key expressions wrap on Int32 overflow instead of failing to compile.
			// For example, -752338447 - 2134332228 is below Int32.MinValue.
			symbols = unchecked(new GlyphName[256]
			{
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-682392722 ^ -682446790)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1547788197 ^ 1547701049)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1515396042 ^ -1515343726)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-144739191 << 6 ^ -673417492)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(460237974 << 1 ^ 920391060)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-706963785 - 10735150 ^ -717644727)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-752338447 - 2134332228 ^ 1408348773)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-144739191 << 6 ^ -673417584)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-2069951267 << 6 ^ 667050908)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-751518312 ^ -371811986 ^ 987983902)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-2126818246 >> 2 ^ -531660294)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(~-1058987069 ^ 1059031234)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(962029236 >> 1 ^ 480962130)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1178809943 + -16790470 ^ -1195523855)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(732137051 ^ 732091207)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1858944183 ^ 1858890129)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(~88760738 ^ -88814739)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-714990286 + 2100243715 ^ 1385176841)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1726001831 ^ 1726080993)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(311347596 ^ 311401692)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1529403933 ^ 1529450311)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(8168037 ^ 8255233)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1178809943 + -16790470 ^ -1195523955)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-751518312 ^ -371811986 ^ 987984270)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(959750396 ^ 959837566)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(~-1683444865 ^ 1683357964)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-882225382 + -308846967 ^ -1191118795)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2039380640 >> 4 ^ 127513098)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(630144462 ^ 630089828)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(311347596 ^ 311401528)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1610995668 ^ 1610908264)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-(1469626433) ^ -1469705605)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1534115374 << 3 ^ -612064068)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(8168037 ^ 8255409)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-276810977 ^ 1803341614 ^ -2063750673)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(471406048 + -275397487 ^ 196054937)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1726001831 ^ 1726080853)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1983680229 ^ 1983765273)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1443831940 ^ 857539357 ^ -1695774105)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(471406048 + -275397487 ^ 196054113)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1036282370 ^ -1036336156)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2118806545 >> 6 ^ 33062804)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(907449419 ^ 907526757)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1515396042 ^ -1515343346)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1859469589 << 5 ^ 626428706)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2084335713 ^ 2084382253)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-230858528 ^ -230934858)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1129528208 ^ -1129475568)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1495409660 ^ 1495496086)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-999663717 ^ -999620113)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1114473912 ^ -1114428362)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1878127470 - -1397295290 ^ -480885820)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1726001831 ^ 1726080053)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-690498135 >> 4 ^ -43242554)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-66053687 ^ -65974417)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1610995668 ^ 1610908004)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1193642720 >> 1 ^ 596874186)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1038401977 - -1656262996 ^ -1600387639)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-168483380 ^ 1515056024 ^ -1346791270)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(381242472 ^ 381164208)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-288080864 ^ -288003390)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1197844854 ^ 1197801370)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1426193205 ^ -1426107843)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(630144462 ^ 630090446)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(744561591 ^ 744508605)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1364795475 ^ -1364752199)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1547788197 ^ 1547700411)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(418494475 ^ -1738726127 ^ -2136094158)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1193642720 >> 1 ^ 596873794)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1726001831 ^ 1726080411)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-230858528 ^ -230934618)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1046580420 ^ -1046535060)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1364795475 ^ -1364752137)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(962029236 >> 1 ^ 480961598)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(~-1683444865 ^ 1683358702)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2049894217 - 1188222874 ^ 861755607)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-483633689 ^ -483589531)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2008830229 ^ 2008876697)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-768082205 ^ -768169611)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(706479875 << 3 ^ 1356951480)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1547788197 ^ 1547700239)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2059030064 - -1138841798 ^ -1097141952)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1036282370 ^ -1036336578)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(744561591 ^ 744508539)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-276810977 ^ 1803341614 ^ -2063750169)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2059030064 - -1138841798 ^ -1097141994)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1529403933 ^ 1529449975)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1092951121 >> 4 ^ 68355633)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-(478528086) ^ -478451116)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1064995256 ^ 1065079216)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1070714489 ^ -1165978372 ^ -2058354025)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1690824579 ^ 149219440 ^ 1814192111)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1515396042 ^ -1515340784)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-750021935 + 925023051 ^ 175052332)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1427722943 + -15620966 ^ 1412149091)),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(""),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1878127470 - -1397295290 ^ -480883446)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1874089797 ^ 1874136855)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1699491323 ^ -358834610 ^ 1882067989)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-999663717 ^ -999616527)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(959750396 ^ 959838346)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-682392722 ^ -682435604)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-413872768 ^ -413821682)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-(1469626433) ^ -1469702363)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2146064048 >> 3 ^ 268178032)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(471406048 + -275397487 ^ 196051651)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(~-1701551257 ^ 1701495846)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-2069951267 << 6 ^ 667053962)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(471406048 + -275397487 ^ 196051623)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-768082205 ^ -768170495)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1799185226 ^ 1799109540)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-413872768 ^ -413821574)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(958177326 ^ 958265640)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1036282370 ^ -1036333844)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1129528208 ^ -1129472658)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1529062407 + 1460119988 ^ -68854649)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(947553829 ^ 947642131)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(171768292 ^ 171810982)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-751518312 ^ -371811986 ^ 987987384)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1879865947 ^ -1879909121)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(171768292 ^ 171810946)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1879865947 ^ -1879909161)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1690824579 ^ 149219440 ^ 1814191757)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1879865947 ^ -1879909329)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(8168037 ^ 8256499)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2059030064 - -1138841798 ^ -1097138348)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-775402020 >> 3 ^ -96972779)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-(1902922417) ^ -1902973707)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1443831940 ^ 857539357 ^ -1695775321)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1410695589 ^ 1410652279)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(471406048 + -275397487 ^ 196051887)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1299182049 ^ -1299097611)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1038401977 - -1656262996 ^ -1600386309)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1547788197 ^ 1547699623)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-945776409 - 1373226185 ^ 1976012304)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1515396042 ^ -1515340244)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(381242472 ^ 381163086)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(453529152 ^ 453579890)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(~1372938299 ^ -1372862982)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-144739191 << 6 ^ -673417206)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-882225382 + -308846967 ^ -1191118859)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-(1902922417) ^ -1902973139)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1426193205 ^ -1426104667)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1799185226 ^ 1799108912)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-144739191 << 6 ^ -673417018)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1197844854 ^ 1197798372)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1859469589 << 5 ^ 626427902)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-195619629 ^ 1436401930 ^ -1580494989)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1529062407 + 1460119988 ^ -68853989)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2146064048 >> 3 ^ 268177428)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1070714489 ^ -1165978372 ^ -2058354613)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-750021935 + 925023051 ^ 175051974)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1495409660 ^ 1495496986)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1114473912 ^ -1114431302)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-434567681 + -1416440918 ^ -1851096233)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1294655053 ^ -1294697799)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1878257406 ^ 1878177256)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1410695589 ^ 1410652807)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(744561591 ^ 744505497)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(945563804 + 679940945 ^ 1625448663)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1217201936 + -1246024488 ^ 1831829134)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(962029236 >> 1 ^ 480962568)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1587827983 ^ 1587875409)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2028619774 ^ 2028674196)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(165318450 ^ 165401668)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-768082205 ^ -768170655)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(706479875 << 3 ^ 1356948374)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-802159812 ^ -802072410)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-882737605 << 6 ^ -660679322)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-413872768 ^ -413821390)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1349093218 << 1 ^ 1596828290)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(~-1701551257 ^ 1701496658)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(856053595 ^ 856099981)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(819413927 ^ 819337285)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-(478528086) ^ -478452156)),
				GlyphName.FromName(""),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(460237974 << 1 ^ 920388310)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2093916543 - -1831421628 ^ -369707971)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-2014402540 ^ -2014317562)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1675660870 >> 3 ^ 209538518)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1515396042 ^ -1515341796)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(~88760738 ^ -88817045)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1129528208 ^ -1129473998)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1364795475 ^ -1364753437)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-144739191 << 6 ^ -673415654)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1743864113 ^ -1743789399)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1364795475 ^ -1364753441)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-863454169 ^ -863379367)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-169874430 ^ -169955192)),
				GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-288080864 ^ -288005962)),
				GlyphName.FromName("")
			});
			// Created empty and filled only by the loop below. No capacity is given, so it grows
			// as entries are added. The field is readonly, so once this static constructor
			// returns, the reference cannot be replaced.
			symbolIndices = new Dictionary<GlyphName, ushort>();
			// Walks every slot in ascending code order, from 0 up to symbols.Length - 1, which is
			// 255. The order matters only when two slots hold equal names, and Add rejects that
			// case rather than letting one slot override the other.
			for (int i = 0; i < symbols.Length; i++)
			{
				// Slots whose name reports IsUnknown get no reverse entry. A name lookup for them
				// in GlyphCodeMap finds nothing, while GlyphTable still returns the name at that
				// index. So the two directions are inverses only for the known names.
				if (!symbols[i].IsUnknown())
				{
					// Dictionary.Add throws ArgumentException if the key is already present. So
					// two known slots that resolve to equal GlyphName values would make this
					// static constructor fail. Every known name must therefore appear at only one
					// code. The cast cannot lose data because i never exceeds 255. For example, if
					// slot 65 holds name N, this adds N → 65, so GlyphCodeMap()[N] is 65 and
					// GlyphTable()[65] is N.
					symbolIndices.Add(symbols[i], (ushort)i);
				}
			}
		}

		/// <summary>
		/// Sets no fields. Each instance is a thin handle onto the shared static collections, so
		/// constructing many instances costs little and builds no new tables.
		/// </summary>
		internal SymbolTable()
		{
			// The static constructor runs before this body, so creating the first instance calls
			// StartupController.Initialize twice: once there and once here. Each later instance
			// calls it once more.
			StartupController.Initialize();
		}

		/// <summary>
		/// Override that gives the base class the code-to-name table. The caller looks up a code by
		/// indexing the returned array, so codes outside 0–255 raise IndexOutOfRangeException
		/// rather than returning a default.
		/// </summary>
		[SpecialName]
		protected override GlyphName[] GlyphTable()
		{
			// Returns the static array itself rather than a copy. A caller that writes to a slot
			// changes the mapping for every SymbolTable instance and leaves symbolIndices out of
			// step with it.
			return symbols;
		}

		/// <summary>
		/// Override that gives the base class the name-to-code map built in the static constructor.
		/// It holds only the names that are not unknown, each paired with the array index where it
		/// was found.
		/// </summary>
		[SpecialName]
		protected override Dictionary<GlyphName, ushort> GlyphCodeMap()
		{
			// Returns the shared dictionary rather than a copy. Adding or removing entries through
			// it changes reverse lookups for every instance and can make them disagree with the
			// array returned by GlyphTable.
			return symbolIndices;
		}
	}
}
