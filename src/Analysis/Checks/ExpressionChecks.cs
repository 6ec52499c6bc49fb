/*
 * Keeps a read-only table of Descriptors.Descriptor values keyed by strings, and runs a yes/no
 * test on a font resource taken from an invocation. FindDescriptor is a plain lookup into that
 * table and shares nothing else with the other methods. IsAsyncMethodCall reads the FontResource,
 * branches on the kind stored under one key, and finds a nested FontResource either on the font
 * itself or on the first element of an array. It hands that resource to
 * IsWeightGreaterThanOrEqualTo700, which compares a numeric entry with 700 and otherwise falls
 * back to the name test in IsBold. The table is the only shared state: it is built once, on first
 * use of the class, and no method changes it.
 */
using System.Collections.Generic;
using StringDecoder = pLomqavHpCYdmoXhf0yg.StringDecoder;

namespace Analysis.Checks
{
    /// <summary>
    /// Has only static members, so callers use the class without creating an instance, and nothing
    /// is kept between calls.
    /// </summary>
    class ExpressionChecks
    {
        /// <summary>
        /// Maps each key string to its descriptor; the int passed last to each Descriptor ranges
        /// from 0 to 6 across the entries. Keys and descriptor strings come from
        /// StringDecoder.hlPvHo85p95 calls whose int arguments are constant expressions. The
        /// unchecked wrapper lets those expressions wrap on overflow: 1525186253 + 1738175000
        /// exceeds int.MaxValue, so removing it turns that constant into a compile error. A
        /// collection initializer calls Add for each entry, so two entries whose keys come out
        /// equal make the static initializer throw, and every use of the class then fails with
        /// TypeInitializationException.
        /// </summary>
        private static readonly Dictionary<string, Descriptors.Descriptor> KnownDescriptors = unchecked(new Dictionary<string, Descriptors.Descriptor>
        {
            { StringDecoder.hlPvHo85p95(~-1273062593 ^ 1273064520), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(791189512 << 3 ^ 2034548920), StringDecoder.hlPvHo85p95(-1854606327 >> 4 ^ -115914782), 1) },
            { StringDecoder.hlPvHo85p95(255708738 ^ 255706864), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(201776941 ^ 201777109), StringDecoder.hlPvHo85p95(265606562 ^ 265608448), 2) },
            { StringDecoder.hlPvHo85p95(-436572044 >> 4 ^ -27283511), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(2099450562 ^ 2099450426), StringDecoder.hlPvHo85p95(1435585952 >> 2 ^ 358898634), 2) },
            { StringDecoder.hlPvHo85p95(-1405516945 ^ -1405514875), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-878340183 + -1048609914 ^ -1926949929), StringDecoder.hlPvHo85p95(-1503697242 ^ -1503695356), 2) },
            { StringDecoder.hlPvHo85p95(-53327113 ^ -53328909), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(537638430 ^ 537638630), StringDecoder.hlPvHo85p95(-1205424622 >> 3 ^ -150676250), 2) },
            { StringDecoder.hlPvHo85p95(-(1522380841) ^ -1522383213), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(774301100 ^ 774301012), StringDecoder.hlPvHo85p95(1950612595 << 1 ^ -393744316), 2) },
            { StringDecoder.hlPvHo85p95(-1535435517 ^ -1535437731), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(1435585952 >> 2 ^ 358896528), StringDecoder.hlPvHo85p95(227489984 ^ 227487842), 1) },
            { StringDecoder.hlPvHo85p95(~72081963 ^ -72084308), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-1205424622 >> 3 ^ -150678214), StringDecoder.hlPvHo85p95(-927011692 ^ -927013620), 2) },
            { StringDecoder.hlPvHo85p95(-1700894434 ^ -1700896602), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-749823322 ^ -749823394), StringDecoder.hlPvHo85p95(1551371701 << 4 ^ -947858806), 2) },
            { StringDecoder.hlPvHo85p95(-2017752624 ^ -2017755092), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(1606913785 >> 1 ^ 803456900), StringDecoder.hlPvHo85p95(1525186253 + 1738175000 ^ -1031604153), 1) },
            { StringDecoder.hlPvHo85p95(265606562 ^ 265609142), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-186639470 << 2 ^ -746557776), StringDecoder.hlPvHo85p95(-(-1671063401) ^ 1671065547), 1) },
            { StringDecoder.hlPvHo85p95(-1841081744 + -20001065 ^ -1861080213), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(1323698979 ^ 1323699163), StringDecoder.hlPvHo85p95(-877426638 ^ -877428102), 3) },
            { StringDecoder.hlPvHo85p95(1023733082 ^ 1023731470), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-400038588 ^ -400038468), StringDecoder.hlPvHo85p95(~-296206261 ^ 296203714), 4) },
            { StringDecoder.hlPvHo85p95(1654824206 ^ 1654822806), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-1205424622 >> 3 ^ -150678214), StringDecoder.hlPvHo85p95(-(1320745315) ^ -1320743889), 4) },
            { StringDecoder.hlPvHo85p95(624735226 ^ 624736582), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-298963381 ^ -298963277), StringDecoder.hlPvHo85p95(551430154 ^ 551428822), 4) },
            { StringDecoder.hlPvHo85p95(-1140065494 - -915042184 ^ -225025970), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(1957404676 ^ 1957404924), StringDecoder.hlPvHo85p95(-1605697172 ^ -1605695026), 4) },
            { StringDecoder.hlPvHo85p95(1003652708 + 373588875 ^ 1377239795), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(1078401745 + 1561828294 ^ -1654737297), StringDecoder.hlPvHo85p95(-1513298275 ^ 601962760 ^ -2043816745), 6) },
            { StringDecoder.hlPvHo85p95(-(-1253571094) ^ 1253568894), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-400038588 ^ -400038468), StringDecoder.hlPvHo85p95(-1490778133 ^ 1845061795 ^ -891427648), 2) },
            { StringDecoder.hlPvHo85p95(-(-487519558) ^ 487522014), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(1458611310 - -246152939 ^ 1704764321), StringDecoder.hlPvHo85p95(-964781051 ^ -964782149), 2) },
            { StringDecoder.hlPvHo85p95(-1574447981 ^ -1574445193), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-571591955 ^ -571592171), StringDecoder.hlPvHo85p95(-1176597672 + 2093091702 ^ 916495494), 0) },
            { StringDecoder.hlPvHo85p95(-1593955229 ^ -1593956457), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-(-1253571094) ^ 1253571310), StringDecoder.hlPvHo85p95(-1345110940 + -898653410 ^ 2051199880), 0) },
            { StringDecoder.hlPvHo85p95(~-1273062593 ^ 1273063648), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-(-1253571094) ^ 1253571310), StringDecoder.hlPvHo85p95(1323698979 ^ 1323697947), 0) },
            { StringDecoder.hlPvHo85p95(688953343 ^ 1787355969 ^ 1134065902), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(1551371701 << 4 ^ -947856472), StringDecoder.hlPvHo85p95(965872383 ^ 965869751), 0) },
            { StringDecoder.hlPvHo85p95(~-2068501629 ^ 2068502556), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(551430154 ^ 551430386), StringDecoder.hlPvHo85p95(-(1522380841) ^ -1522383457), 0) },
            { StringDecoder.hlPvHo85p95(-(-1796611068) ^ 1796609930), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-1943216435 ^ -1943216587), StringDecoder.hlPvHo85p95(865675325 ^ 865673845), 0) },
            { StringDecoder.hlPvHo85p95(-752828778 ^ -752831974), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-553522167 ^ -553521935), StringDecoder.hlPvHo85p95(265606562 ^ 265609194), 0) },
            { StringDecoder.hlPvHo85p95(-1151022972 - 1389553249 ^ 1754394241), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(1503880794 ^ 1503880866), StringDecoder.hlPvHo85p95(2108426780 ^ 2108425890), 0) },
            { StringDecoder.hlPvHo85p95(-1363330780 ^ -1363331586), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-1487242284 ^ 1469678232 ^ -255592012), StringDecoder.hlPvHo85p95(-(-697694120) ^ 697695712), 0) },
            { StringDecoder.hlPvHo85p95(-1605697172 ^ -1605694052), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(791189512 << 3 ^ 2034548920), StringDecoder.hlPvHo85p95(-2017752624 ^ -2017754216), 0) },
            { StringDecoder.hlPvHo85p95(-1145908908 ^ -1145906082), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(1165312834 ^ 1340393368 ^ 177308706), StringDecoder.hlPvHo85p95(-1943216435 ^ -1943219067), 0) },
            { StringDecoder.hlPvHo85p95(-1893946677 - 1084578790 ^ 1316438977), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(1272392933 >> 3 ^ 159049060), StringDecoder.hlPvHo85p95(631273698 ^ 631271488), 1) },
            { StringDecoder.hlPvHo85p95(1680542374 ^ 1680541588), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-1841081744 + -20001065 ^ -1861082689), StringDecoder.hlPvHo85p95(~-296206261 ^ 296204054), 0) },
            { StringDecoder.hlPvHo85p95(-174758975 + 1123513006 ^ 948755247), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-1508988008 ^ -1508988064), StringDecoder.hlPvHo85p95(~-60676401 ^ 60674450), 2) },
            { StringDecoder.hlPvHo85p95(-1513298275 ^ 601962760 ^ -2043817267), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-1978295190 << 5 ^ 1119063480), StringDecoder.hlPvHo85p95(-1490778133 ^ 1845061795 ^ -891426838), 0) },
            { StringDecoder.hlPvHo85p95(-267758827 ^ -267755931), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-1513298275 ^ 601962760 ^ -2043814035), StringDecoder.hlPvHo85p95(1887665594 ^ 1887663880), 0) },
            { StringDecoder.hlPvHo85p95(-1363330780 ^ -1363331936), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(~72081963 ^ -72082132), StringDecoder.hlPvHo85p95(-1682613127 ^ -1682614581), 0) },
            { StringDecoder.hlPvHo85p95(1435585952 >> 2 ^ 358899440), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(265606562 ^ 265606490), StringDecoder.hlPvHo85p95(-1405516945 ^ -1405515299), 4) },
            { StringDecoder.hlPvHo85p95(-571591955 ^ -571588793), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(610094904 ^ 610095040), StringDecoder.hlPvHo85p95(440508043 ^ 440505401), 4) },
            { StringDecoder.hlPvHo85p95(547125057 ^ 547126013), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-239793472 ^ -239793608), StringDecoder.hlPvHo85p95(-955190703 ^ -955189021), 2) },
            { StringDecoder.hlPvHo85p95(-1513298275 ^ 601962760 ^ -2043817401), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-1237646595 << 6 ^ -1899970632), StringDecoder.hlPvHo85p95(1165312834 ^ 1340393368 ^ 177310004), 2) },
            { StringDecoder.hlPvHo85p95(-1237646595 << 6 ^ -1899974326), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-(-487519558) ^ 487519678), StringDecoder.hlPvHo85p95(1078401745 + 1561828294 ^ -1654735835), 1) },
            { StringDecoder.hlPvHo85p95(-(857209247) ^ -857208767), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-2017752624 ^ -2017752792), StringDecoder.hlPvHo85p95(-588961820 ^ -259396797 ^ 745326101), 2) },
            { StringDecoder.hlPvHo85p95(-(1320745315) ^ -1320744795), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-162973446 ^ -162973694), StringDecoder.hlPvHo85p95(-1841081744 + -20001065 ^ -1861080075), 1) },
            { StringDecoder.hlPvHo85p95(-2042091623 - 759646093 ^ 1493233244), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(1525186253 + 1738175000 ^ -1031606243), StringDecoder.hlPvHo85p95(440508043 ^ 440505401), 0) },
            { StringDecoder.hlPvHo85p95(-790945585 ^ -790942041), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-1140065494 - -915042184 ^ -225023414), StringDecoder.hlPvHo85p95(1023733082 ^ 1023730652), 2) },
            { StringDecoder.hlPvHo85p95(1957404676 ^ 1957408416), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-53327113 ^ -53327345), StringDecoder.hlPvHo85p95(-(-697694120) ^ 697694572), 2) },
            { StringDecoder.hlPvHo85p95(-174758975 + 1123513006 ^ 948754571), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-1487242284 ^ 1469678232 ^ -255592012), StringDecoder.hlPvHo85p95(-(-1920017826) ^ 1920020240), 0) },
            { StringDecoder.hlPvHo85p95(1592490022 ^ 1592489690), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-1841081744 + -20001065 ^ -1861082689), StringDecoder.hlPvHo85p95(1654824206 ^ 1654822844), 1) },
            { StringDecoder.hlPvHo85p95(1458611310 - -246152939 ^ 1704766539), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(780350302 >> 6 ^ 12192821), StringDecoder.hlPvHo85p95(892239716 + 1225358255 ^ 2117595553), 1) },
            { StringDecoder.hlPvHo85p95(-247952583 ^ -247954415), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-2075977319 - -181853197 ^ -1894124194), StringDecoder.hlPvHo85p95(791189512 << 3 ^ 2034551010), 1) },
            { StringDecoder.hlPvHo85p95(-174758975 + 1123513006 ^ 948754753), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-964781051 ^ -964780803), StringDecoder.hlPvHo85p95(-1943216435 ^ -1943219067), 3) },
            { StringDecoder.hlPvHo85p95(-162973446 ^ -162973764), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-394785624 ^ -394785712), StringDecoder.hlPvHo85p95(1435585952 >> 2 ^ 358897952), 0) },
            { StringDecoder.hlPvHo85p95(1654824206 ^ 1654821456), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(1516395704 ^ 1516395584), StringDecoder.hlPvHo85p95(-436572044 >> 4 ^ -27284337), 0) },
            { StringDecoder.hlPvHo85p95(-1854606327 >> 4 ^ -115916748), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-1151022972 - 1389553249 ^ 1754391259), StringDecoder.hlPvHo85p95(-1893946677 - 1084578790 ^ 1316439405), 0) },
            { StringDecoder.hlPvHo85p95(624735226 ^ 624737392), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(1887665594 ^ 1887665474), StringDecoder.hlPvHo85p95(-927011692 ^ -927013092), 1) },
            { StringDecoder.hlPvHo85p95(-267758827 ^ -267756367), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(1157166338 ^ -2126018269 ^ -977306407), StringDecoder.hlPvHo85p95(1001956329 ^ 1001957473), 1) },
            { StringDecoder.hlPvHo85p95(-239793472 ^ -239794940), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-265516799 ^ 1363306476 ^ -1586565611), StringDecoder.hlPvHo85p95(-239793472 ^ -239795896), 1) },
            { StringDecoder.hlPvHo85p95(2099450562 ^ 2099453222), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-247952583 ^ -247952447), StringDecoder.hlPvHo85p95(-752828778 ^ -752832878), 1) },
            { StringDecoder.hlPvHo85p95(-239793472 ^ -239789340), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-1405516945 ^ -1405516905), StringDecoder.hlPvHo85p95(2099450562 ^ 2099452234), 1) },
            { StringDecoder.hlPvHo85p95(-1978295190 << 5 ^ 1119067518), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-(-1671063401) ^ 1671063441), StringDecoder.hlPvHo85p95(1654824206 ^ 1654822534), 0) },
            { StringDecoder.hlPvHo85p95(1157166338 ^ -2126018269 ^ -977310599), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(1323698979 ^ 1323699163), StringDecoder.hlPvHo85p95(~-296206261 ^ 296202188), 1) },
            { StringDecoder.hlPvHo85p95(-239793472 ^ -239789480), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-(-697694120) ^ 697694032), StringDecoder.hlPvHo85p95(1023563943 ^ 1023559709), 1) },
            { StringDecoder.hlPvHo85p95(723066453 ^ 723062409), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(551430154 ^ 551430386), StringDecoder.hlPvHo85p95(181472877 ^ 1839956122 ^ 1736082623), 3) },
            { StringDecoder.hlPvHo85p95(-1605697172 ^ -1605693034), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-174758975 + 1123513006 ^ 948754071), StringDecoder.hlPvHo85p95(1157166338 ^ -2126018269 ^ -977308055), 0) },
            { StringDecoder.hlPvHo85p95(-(-1671063401) ^ 1671067249), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-1516515050 ^ -1516514834), StringDecoder.hlPvHo85p95(-1356068081 >> 6 ^ -21185948), 4) },
            { StringDecoder.hlPvHo85p95(-553522167 ^ -553517775), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(258173415 ^ 258173215), StringDecoder.hlPvHo85p95(-1700894434 ^ -1700895914), 4) },
            { StringDecoder.hlPvHo85p95(-1503697242 ^ -1503692802), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(547125057 ^ 547125177), StringDecoder.hlPvHo85p95(-(1320745315) ^ -1320743889), 4) },
            { StringDecoder.hlPvHo85p95(-1513298275 ^ 601962760 ^ -2043818271), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(1323698979 ^ 1323699163), StringDecoder.hlPvHo85p95(~-296206261 ^ 296203526), 1) },
            { StringDecoder.hlPvHo85p95(-148703449 ^ -148707657), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-(-1920017826) ^ 1920017754), StringDecoder.hlPvHo85p95(-557975138 ^ -557976788), 4) },
            { StringDecoder.hlPvHo85p95(~72081963 ^ -72086406), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-1513298275 ^ 601962760 ^ -2043814035), StringDecoder.hlPvHo85p95(-1121569729 ^ -1121567091), 4) },
            { StringDecoder.hlPvHo85p95(-955190703 ^ -955194467), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(1525186253 + 1738175000 ^ -1031606243), StringDecoder.hlPvHo85p95(-1943216435 ^ -1943218577), 4) },
            { StringDecoder.hlPvHo85p95(1165312834 ^ 1340393368 ^ 177313072), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-1239533511 >> 1 ^ -619766556), StringDecoder.hlPvHo85p95(-265516799 ^ 1363306476 ^ -1586567601), 2) },
            { StringDecoder.hlPvHo85p95(-2100239234 ^ -2100234640), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-1140065494 - -915042184 ^ -225023414), StringDecoder.hlPvHo85p95(-239793472 ^ -239795614), 4) },
            { StringDecoder.hlPvHo85p95(1630843694 - -1545760267 ^ -1118358773), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-2017752624 ^ -2017752792), StringDecoder.hlPvHo85p95(1592490022 ^ 1592488068), 4) },
            { StringDecoder.hlPvHo85p95(1680542374 ^ 1680546038), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-1552190987 ^ -1552191219), StringDecoder.hlPvHo85p95(624735226 ^ 624737112), 5) },
            { StringDecoder.hlPvHo85p95(1157166338 ^ -2126018269 ^ -977310127), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-1574447981 ^ -1574448021), StringDecoder.hlPvHo85p95(~-2068501629 ^ 2068503774), 5) },
            { StringDecoder.hlPvHo85p95(1001956329 ^ 1001959801), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-1151022972 - 1389553249 ^ 1754391259), StringDecoder.hlPvHo85p95(-1121569729 ^ -1121566793), 1) },
            { StringDecoder.hlPvHo85p95(-1516515050 ^ -1516518470), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(865675325 ^ 865675461), StringDecoder.hlPvHo85p95(926334038 ^ 926332894), 1) },
            { StringDecoder.hlPvHo85p95(-1487242284 ^ 1469678232 ^ -255595644), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-1145908908 ^ -1145908820), StringDecoder.hlPvHo85p95(-53327113 ^ -53329537), 1) },
            { StringDecoder.hlPvHo85p95(-2121527983 ^ -1166771975 ^ 1006135118), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(181472877 ^ 1839956122 ^ 1736085007), StringDecoder.hlPvHo85p95(-1605697172 ^ -1605694748), 1) },
            { StringDecoder.hlPvHo85p95(-1041004923 << 3 ^ 261891884), new Descriptors.Descriptor(StringDecoder.hlPvHo85p95(-148703449 ^ -148703265), StringDecoder.hlPvHo85p95(43492314 ^ 43494264), 0) },
        });

        /// <summary>
        /// Looks fontName up in KnownDescriptors with the dictionary's default comparer, so the
        /// match is exact, ordinal and case-sensitive, and the table is never searched for partial
        /// matches. A null fontName makes TryGetValue throw ArgumentNullException rather than
        /// return null.
        /// </summary>
        public static Descriptors.Descriptor? FindDescriptor(string fontName)
        {
            // Filled by TryGetValue; on a miss it holds the type's default value, which is never
            // returned.
            Descriptors.Descriptor descriptor;
            // A single TryGetValue checks for the key and reads the value in one hash lookup,
            // where ContainsKey followed by the indexer would need two.
            if (KnownDescriptors.TryGetValue(fontName, out descriptor))
            {
                // Returns the stored descriptor itself; the table is not touched.
                return descriptor;
            }
            // Null is the only signal for an unknown key; callers have to check for it before they
            // use the result.
            return null;
        }

        /// <summary>
        /// Returns true only when one of two routes, chosen by the kind stored under qr9cYQRNeyF,
        /// reaches a positive test. The first route covers three kinds and the second covers
        /// ftpctYIZu8m. Any other kind, a missing entry, or a nested entry of the wrong type gives
        /// false, so false also means "could not tell". No exception is thrown for a missing or
        /// mistyped entry, because each lookup uses an as cast and a null check.
        /// </summary>
        public static bool IsAsyncMethodCall(Semantics.Invocation letter)
        {
            // The FontResource comes from the invocation through the OCRqEKk1Mn and vZwvyC0qCTV
            // chain; every later lookup is made on this object or on resources reached from it.
            Symbols.FontResource font = letter.OCRqEKk1Mn().vZwvyC0qCTV();
            // The as cast plus ?. gives null both when the entry is missing and when it is not a
            // NamedType, so the check below handles both cases.
            Syntax.CMapSymbolKind symbol = (font.x5JcjZrxmyJ(Syntax.CMapSymbolKind.qr9cYQRNeyF) as Types.NamedType)?.Symbol;

            // Uses is null, which ignores any user-defined == operator, so an overloaded equality
            // on the kind type cannot change this check.
            if (symbol is null)
            {
                // With no kind there is no rule for choosing a route, so the test fails closed.
                return false;
            }
            // These three kinds share one route: the nested resource under PyBcZCL6En0 is checked
            // first, and the NamedType under Tn4ccESq1rG is used only when that resource is
            // absent.
            if (symbol == Syntax.CMapSymbolKind.z1ZcYW3Wp64 || symbol == Syntax.CMapSymbolKind.gKlcts8RX6S
                || symbol == Syntax.CMapSymbolKind.WJhcttHWRTi)
            {
                // A value under PyBcZCL6En0 that is not a FontResource counts as absent here, so
                // the code moves on to the Tn4ccESq1rG fallback.
                Symbols.FontResource variant =
                    font.x5JcjZrxmyJ(Syntax.CMapSymbolKind.PyBcZCL6En0) as Symbols.FontResource;
                // Once the nested resource exists, its result is final: a false from the weight
                // check does not go on to try Tn4ccESq1rG.
                if (variant != null)
                {
                    // The nested resource runs its own chain: the numeric weight first, then its
                    // own name fallback.
                    return IsWeightGreaterThanOrEqualTo700(variant);
                }
                // Reached only when no nested FontResource is present; the NamedType's name is
                // then the only evidence left.
                Types.NamedType styleCharacteristic =
                    font.x5JcjZrxmyJ(Syntax.CMapSymbolKind.Tn4ccESq1rG) as Types.NamedType;
                // If this entry is also missing or is not a NamedType, control falls to the final
                // return false.
                if (styleCharacteristic != null)
                {
                    // Hands the NamedType to IsBold, the same name test the weight check uses for
                    // its fallback.
                    return IsBold(styleCharacteristic);
                }
            }
            else if (symbol == Syntax.CMapSymbolKind.ftpctYIZu8m)
            {
                // A missing entry, or a value that is not a PdfArray, leaves descendants null.
                Collections2.PdfArray descendants =
                    font.x5JcjZrxmyJ(Syntax.CMapSymbolKind.ohbc14gu3UW) as Collections2.PdfArray;
                // Starts as null so that one check below covers a missing array, an empty array
                // and a first element that is not a FontResource.
                Symbols.FontResource descendant = null;
                // The Count > 0 guard comes before the index-0 read, so an empty array is never
                // indexed.
                if (descendants != null && descendants.Count > 0)
                {
                    // Only element 0 is read; any later elements never affect the result.
                    descendant = descendants.RE1z0Yjulr(0) as Symbols.FontResource;
                }
                // Any of those three failures lands here.
                if (descendant == null)
                {
                    // With no descendant there is nothing to test, so the answer is false.
                    return false;
                }
                // Looks under the same PyBcZCL6En0 key as the first route, but on the descendant
                // rather than on the font.
                Symbols.FontResource parsed =
                    descendant.x5JcjZrxmyJ(Syntax.CMapSymbolKind.PyBcZCL6En0) as Symbols.FontResource;
                // Unlike the first route, this one has no Tn4ccESq1rG name fallback, so an absent
                // nested resource simply gives false.
                if (parsed != null)
                {
                    // Uses the same weight-then-name chain as the first route.
                    return IsWeightGreaterThanOrEqualTo700(parsed);
                }
            }
            // Shared exit for an unknown kind and for either route when its entries are missing.
            return false;
        }

        /// <summary>
        /// Decides using the numeric entry under woUcZ8PtaIe when present and the name under
        /// bWUcZMP4dmo only when it is not. Example: a value of 700 gives true, 699.5 gives false,
        /// and 400 gives false without the name being read.
        /// </summary>
        private static bool IsWeightGreaterThanOrEqualTo700(Symbols.FontResource parsed)
        {
            // The as cast means an entry that is not a PdfValue is treated as missing, and the
            // name fallback is used instead.
            Timing.PdfValue variant =
                parsed.x5JcjZrxmyJ(Syntax.CMapSymbolKind.woUcZ8PtaIe) as Timing.PdfValue;

            // Written as !(x is null) so that the presence test ignores any overloaded == or != on
            // PdfValue.
            if (!(variant is null))
            {
                // The 700d literal makes the comparison a double one; the threshold is inclusive,
                // so exactly 700 passes.
                return variant.JxPvytdV7r9() >= 700d;
            }

            // Read only when there is no numeric entry; a present number always decides on its
            // own, even when it fails.
            Types.NamedType fromSymbol =
                parsed.x5JcjZrxmyJ(Syntax.CMapSymbolKind.bWUcZMP4dmo) as Types.NamedType;

            // Short-circuit && keeps IsBold from being called on null, so a missing or
            // non-NamedType entry gives false.
            return fromSymbol != null && IsBold(fromSymbol);
        }

        /// <summary>
        /// Returns true when the NamedType's name, after the Text2.SEAvaTMRU0C step and the
        /// optional '+' trim, satisfies Strings.SEAvaTMRU0C against either of two StringDecoder
        /// strings. Both the '+' check and the final checks use Strings.SEAvaTMRU0C with the same
        /// Strings.usc1vJO02NM argument.
        /// </summary>
        private static bool IsBold(Types.NamedType styleCharacteristic)
        {
            // The name first goes through Text2.SEAvaTMRU0C with Text2.Lkx1siY2wbI, and every
            // later test works on that result, not on the raw Name.
            string s = Text2.SEAvaTMRU0C(styleCharacteristic.Name, Text2.Lkx1siY2wbI);
            // Kept in a local because CharFormatter.SEAvaTMRU0C takes it by ref, and a ref
            // argument must be a variable, not a literal.
            char separator = '+';

            // The '+' test runs on the transformed string, and the split below runs only when the
            // test passes.
            if (Strings.SEAvaTMRU0C(s, CharFormatter.SEAvaTMRU0C(ref separator, CharFormatter.GlU1YswDwvE), Strings.usc1vJO02NM))
            {
                // Keeps the element at index 1 of the pieces returned for the '+' separator,
                // dropping element 0. If the name has more than one '+', any pieces after index 1
                // are dropped too.
                s = Splitting.SEAvaTMRU0C(s, new char[] { '+' }, Splitting.Qja11iXPdVm)[1];
            }
            // Short-circuit || skips the second test when the first one passes; either string is
            // enough for true.
            return Strings.SEAvaTMRU0C(s, StringDecoder.hlPvHo85p95(unchecked(-878340183 + -1048609914) ^ -1926982257), Strings.usc1vJO02NM) ||
                   Strings.SEAvaTMRU0C(s, StringDecoder.hlPvHo85p95(unchecked(-1176597672 + 2093091702) ^ 916525154), Strings.usc1vJO02NM);
        }
    }
}
