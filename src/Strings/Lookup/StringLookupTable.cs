/*
 * Builds a 256-slot table that pairs each character code from 0 to 255 with a glyph name, plus a
 * reverse dictionary from name back to code, and hands both to the SymbolTableBase base class
 * through two overrides. The static constructor fills the array in code order. Most names come
 * from ResourceKeyProvider.StringLookup.GetMessage with computed integer keys, while codes 0–31,
 * 127–160, 240 and 255 get an empty-name literal with no lookup. It then walks the finished array
 * once to build the reverse map. The instance constructor and both overrides build nothing; they
 * only return what the static constructor stored, so after type initialization the two structures
 * are read but never rebuilt.
 */
using CustomFontEncodings;using StandardGlyphNames;using System.Collections.Generic;

namespace Strings.Lookup {
/// <summary>
/// Fixed table of character names, where an entry's position in the array is its character code.
/// The base class reads the table through GlyphTable and GlyphCodeMap. Every instance shares the
/// same static data, built once per process by the static constructor.
/// </summary>
internal class StringLookupTable : SymbolTableBase {
 /// <summary>
 /// Position i holds the name for code i, so the array's 256 slots fix the code range at 0 to 255.
 /// It is assigned once in the static constructor. readonly only stops the field itself being
 /// reassigned; the slots can still be written through the reference that GlyphTable returns.
 /// </summary>
 private static readonly StandardGlyphNames.GlyphName[] entries;
 /// <summary>
 /// Inverse of entries: maps each name that passed the IsUnknown check to the position it was read
 /// from. Values fit in ushort because the highest position is 255. It must be built after entries
 /// is fully assigned, since the filling loop reads the finished array.
 /// </summary>
 private static readonly Dictionary<StandardGlyphNames.GlyphName,ushort> indexByKey;
/// <summary>
/// Runs once, before the first instance is created or any static member is touched. If any step
/// inside throws, such as a GetMessage call or a duplicate key in the Add loop, the runtime wraps
/// the error in a TypeInitializationException. Every later use of the type then fails the same way
/// for the rest of the process, because the static constructor is not retried.
/// </summary>
static StringLookupTable(){
// Called first, ahead of every GetMessage lookup below, so whatever it prepares is in place before
// any name is fetched. The instance constructor repeats the same call.
Runtime.StartupController.Initialize();
// The initializer list is positional: element order is code order. Inserting or dropping one
// element shifts every later name onto a wrong code, and the reverse map shifts with it. Each key
// argument is a constant integer expression folded at compile time. The unchecked context lets
// expressions that add, subtract or shift past the int range wrap around instead of failing to
// compile. Keep the element count at 256 when editing, so that position still equals code.
entries=unchecked(new StandardGlyphNames.GlyphName[]{
GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),
GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),
GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),
GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1102317166 ^ -1102394682)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2057200209 ^ 2057249033)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(165318450 ^ 165397804)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(19600124 + 673036581 ^ 692686685)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1699491323 ^ -358834610 ^ 1882064511)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(907449419 ^ 907532271)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(947553829 ^ 947635603)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1743864113 ^ -1743784831)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1878257406 ^ 1878175000)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1349093218 << 1 ^ 1596830400)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2084335713 ^ 2084387331)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1989808755 ^ 1989891675)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(641389980 ^ 641458520)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1610995668 ^ 1610954040)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(958177326 ^ 958239948)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(962029236 >> 1 ^ 480966510)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1874089797 ^ 1874137863)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1114473912 ^ -1114423802)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2057200209 ^ 2057250313)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(959750396 ^ 959833246)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-682392722 ^ -682440930)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1193642720 >> 1 ^ 596869388)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1129528208 ^ -1129479944)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1038401977 - -1656262996 ^ -1600383073)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-2069951267 << 6 ^ 667055072)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1113701143 << 3 ^ 319593494)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(641389980 ^ 641459074)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2039380640 >> 4 ^ 127521158)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1299182049 ^ -1299101019)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1390010318 - 1612481493 ^ -222552257)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1217201936 + -1246024488 ^ 1831821596)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1114473912 ^ -1114423634)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(357414664 ^ 357367158)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-(1469626433) ^ -1469598235)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1364795475 ^ -1364748999)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-2014402540 ^ -2014321996)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(~-1701551257 ^ 1701528466)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1529403933 ^ 1529450679)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2049894217 - 1188222874 ^ 861750547)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1113701143 << 3 ^ 319608858)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(962029236 >> 1 ^ 480967068)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2084335713 ^ 2084387505)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-999663717 ^ -999613113)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(471406048 + -275397487 ^ 196055197)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1245591812 << 3 ^ 1374716634)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(~-1701551257 ^ 1701500818)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1515396042 ^ -1515344092)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1129528208 ^ -1129476246)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-2069951267 << 6 ^ 667057260)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-750021935 + 925023051 ^ 175047976)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1442293928 << 2 ^ -1474292190)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-944356776 ^ -944305900)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(~88760738 ^ -88812281)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1217201936 + -1246024488 ^ 1831825068)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1070714489 ^ -1165978372 ^ -2058350093)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1129528208 ^ -1129476106)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-882225382 + -308846967 ^ -1191123401)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1193642720 >> 1 ^ 596872940)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(19600124 + 673036581 ^ 692684679)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2118806545 >> 6 ^ 33057956)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(744561591 ^ 744509445)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1587827983 ^ 1587875915)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1878127470 - -1397295290 ^ -480878972)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(453529152 ^ 453577530)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(947553829 ^ 947637699)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(~-1683444865 ^ 1683365756)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(471406048 + -275397487 ^ 196056699)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-752338447 - 2134332228 ^ 1408346811)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2059030064 - -1138841798 ^ -1097143594)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1983680229 ^ 1983759051)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(959750396 ^ 959835324)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-985358134 + 179921555 ^ -805351657)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1874089797 ^ 1874139933)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1587827983 ^ 1587878253)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1726001831 ^ 1726086857)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1349093218 << 1 ^ 1596833094)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1427722943 + -15620966 ^ 1412152273)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(~-1701551257 ^ 1701528526)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(630144462 ^ 630092118)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1726001831 ^ 1726086663)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1294655053 ^ -1294701311)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1113701143 << 3 ^ 319591426)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1726001831 ^ 1726086767)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1245591812 << 3 ^ 1374717170)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1799185226 ^ 1799106474)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(630144462 ^ 630092068)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1178809943 + -16790470 ^ -1195517665)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(~1372938299 ^ -1372859704)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(~-1701551257 ^ 1701499266)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2084335713 ^ 2084388163)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1390010318 - 1612481493 ^ -222554411)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-121138903 ^ -121186511)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-634090683 ^ -634008213)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1878257406 ^ 1878173894)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(460237974 << 1 ^ 920392724)),
GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),
GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),
GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),
GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),GlyphName.FromName(""),
GlyphName.FromName(""),GlyphName.FromName(""),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-169874430 ^ -169959096)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1529403933 ^ 1529452355)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-550927378 ^ -550935712)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(453529152 ^ 453606066)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1547788197 ^ 1547702987)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-945776409 - 1373226185 ^ 1976013516)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1364795475 ^ -1364749777)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(~-1058987069 ^ 1059033522)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-690498135 >> 4 ^ -43241222)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(165318450 ^ 165397148)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1743864113 ^ -1743785101)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1383189143 ^ -1383106373)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1197844854 ^ 1197794462)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(~-1683444865 ^ 1683364218)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(460237974 << 1 ^ 920393534)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(~-1058987069 ^ 1058946492)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1690824579 ^ 149219440 ^ 1814289185)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1878127470 - -1397295290 ^ -480879772)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1675660870 >> 3 ^ 209505390)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2049894217 - 1188222874 ^ 861721603)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1610995668 ^ 1610914284)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1193642720 >> 1 ^ 596778640)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-7660030 >> 1 ^ -3880599)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2008830229 ^ 2008844023)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-276810977 ^ 1803341614 ^ -2063851595)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(453529152 ^ 453574676)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1859469589 << 5 ^ 626430734)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1799185226 ^ 1799103956)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1675660870 >> 3 ^ 209542976)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(453529152 ^ 453574882)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(471406048 + -275397487 ^ 196056271)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-(701625477) ^ -701545051)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-144739191 << 6 ^ -673420116)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(19600124 + 673036581 ^ 692683553)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1231480386 ^ 1104931805 ^ -146555529)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1197844854 ^ 1197794904)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(945563804 + 679940945 ^ 1625453731)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1410695589 ^ 1410649795)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1690824579 ^ 149219440 ^ 1814186121)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2059030064 - -1138841798 ^ -1097143968)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1529403933 ^ 1529451961)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(732137051 ^ 732088735)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-168483380 ^ 1515056024 ^ -1346797136)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-999663717 ^ -999614367)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1252954643 ^ 1253032453)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1383189143 ^ -1383147327)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1245591812 << 3 ^ 1374722066)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-634090683 ^ -634004721)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1547788197 ^ 1547702269)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1113701143 << 3 ^ 319588564)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2057200209 ^ 2057253595)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1699491323 ^ -358834610 ^ 1882070241)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-169874430 ^ -169952056)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(~1372938299 ^ -1372946940)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-(1469626433) ^ -1469704349)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-775402020 >> 3 ^ -96867589)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1610995668 ^ 1610909498)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(~-1683444865 ^ 1683359110)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(165318450 ^ 165404206)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1294655053 ^ -1294700405)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(958177326 ^ 958263674)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1193642720 >> 1 ^ 596874268)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1879865947 ^ -1879911377)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1442293928 << 2 ^ -1474197682)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(744561591 ^ 744507921)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1046580420 ^ -1046535552)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1038401977 - -1656262996 ^ -1600388395)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1245591812 << 3 ^ 1374722518)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(357414664 ^ 357394998)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(945563804 + 679940945 ^ 1625451001)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(732137051 ^ 732091509)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1859469589 << 5 ^ 626429736)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(357414664 ^ 357361002)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1983680229 ^ 1983765605)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1858944183 ^ 1858891305)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-706963785 - 10735150 ^ -717645259)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-752338447 - 2134332228 ^ 1408349307)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-1217201936 + -1246024488 ^ 1831827258)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2028619774 ^ 2028672242)),GlyphName.FromName(""),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1245591812 << 3 ^ 1374722878)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(732137051 ^ 732091757)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(947553829 ^ 947639663)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(253858594 ^ -2024833641 ^ -2005942825)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-2126818246 >> 2 ^ -531659148)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(744561591 ^ 744507429)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2093916543 - -1831421628 ^ -369706091)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-(478528086) ^ -478450080)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(-882737605 << 6 ^ -660677338)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(706479875 << 3 ^ 1356950558)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1675660870 >> 3 ^ 209536494)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2146064048 >> 3 ^ 268181136)),
GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(1878257406 ^ 1878178460)),GlyphName.FromName(ResourceKeyProvider.StringLookup.GetMessage(2059030064 - -1138841798 ^ -1097141642)),GlyphName.FromName("")});
// Walks positions in ascending order and records name to position for each entry whose IsUnknown
// returns false; the others stay reachable by code through entries but have no reverse mapping.
// Dictionary.Add throws on a key already present, so two positions holding names that compare
// equal would abort type initialization rather than keep one. Example: if IsUnknown is false at
// position 65, the loop runs Add(entries[65], (ushort)65), and later GlyphCodeMap()[entries[65]]
// yields 65 while GlyphTable()[65] returns that same name. The ushort cast cannot overflow, since
// i never exceeds 255.
indexByKey=new Dictionary<GlyphName,ushort>();for(int i=0;i<entries.Length;i++){if(!entries[i].IsUnknown()){indexByKey.Add(entries[i],(ushort)(i));}}}

/// <summary>
/// Builds no data of its own. By the time this body runs, the static constructor has already
/// completed, so every instance sees the same filled array and dictionary. Initialize is called
/// here as well as in the static constructor, so it runs again on each construction, not just once
/// per process.
/// </summary>
internal StringLookupTable(){Runtime.StartupController.Initialize();}
/// <summary>
/// Code-to-name direction for the base class: index the returned array with a code from 0 to 255 to
/// get its name. An index outside that range throws IndexOutOfRangeException rather than returning
/// a default name.
/// </summary>
protected override GlyphName[]GlyphTable(){
// Returns the shared static array itself, not a copy, so a write through it is seen by every
// instance. Such a write would also leave indexByKey out of step, because the reverse map is built
// only once, in the static constructor.
return entries;
}

/// <summary>
/// Name-to-code direction for the base class. It holds only names that passed the IsUnknown check,
/// so any other name is simply absent: the Dictionary indexer throws KeyNotFoundException for it,
/// while TryGetValue returns false.
/// </summary>
protected override Dictionary<GlyphName,ushort>GlyphCodeMap(){
// The same shared dictionary is returned to every instance. It is filled once during type
// initialization, and no code in this class adds or removes keys afterwards.
return indexByKey;
}

}
}
