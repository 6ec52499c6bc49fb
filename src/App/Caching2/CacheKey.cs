/*
 * Interns byte-string names as CacheKey instances in one process-wide MemoryCache, and writes them
 * in the slash-prefixed, #-escaped form of PDF names. Every creation path ends in GetOrCreate. It
 * looks the bytes up through a KeyWrapper and builds and stores a new instance only on a miss.
 * Keys set up by CreatePermanent are added while the type initializes, with NeverRemove priority
 * and no expiry. FromBytes and both FromName overloads add entries that lapse after 12 minutes
 * without use, and bytes that match a permanent key return that permanent instance. Equality and
 * hashing work on the bytes, so two distinct instances holding the same bytes still compare equal.
 */
using System;
using System.Diagnostics;
using System.Text;
using App.Errors;
using ByteArrayComparison;
using ByteSinks;
using LexicalParsing;
using Microsoft.Extensions.Caching.Memory;
namespace App.Caching2;

[DebuggerDisplay("({Name})")]
internal partial class CacheKey : IEquatable<CacheKey>
{
	/// <summary>
	/// The one comparer instance used to hash keys in GetHashCode. Equality goes through the static
	/// ByteArrayComparer.AreEqual instead, so the two must agree on which byte arrays count as
	/// equal for the hash contract to hold.
	/// </summary>
	private static readonly ByteArrayComparer ByteComparer = new ByteArrayComparer();

	/// <summary>
	/// The name's raw bytes. The array is kept exactly as the factory received it, with no copy.
	/// The KeyWrapper the instance is cached under holds the same array, so changing its contents
	/// after creation would also change the hash the cache filed the entry under.
	/// </summary>
	private readonly byte[] ValueBytes;

	/// <summary>
	/// Uppercase hex digits as ASCII bytes, indexed by a nibble from 0 to 15 in WriteTo. Index 10
	/// yields 'A' and index 11 yields 'B', so an escaped byte 0xAB comes out as #AB.
	/// </summary>
	private static readonly byte[] HexDigits = System.Text.Encoding.ASCII.GetBytes("0123456789ABCDEF");

	/// <summary>
	/// Maps KeyWrapper to CacheKey for the whole process. It has to be declared above the first
	/// CreatePermanent initializer, because static field initializers run in textual order. If
	/// Cache were still null there, GetOrCreate would throw, and the type initializer would fail on
	/// first use of CacheKey. No size limit is set in these options.
	/// </summary>
	private static readonly MemoryCache Cache = new MemoryCache(new MemoryCacheOptions());

	public static readonly CacheKey Name001;

	public static readonly CacheKey Name002;

	public static readonly CacheKey Name003;

	public static readonly CacheKey Name004;

	public static readonly CacheKey Name005;

	public static readonly CacheKey Name006;

	public static readonly CacheKey Name007;

	public static readonly CacheKey Name008;

	public static readonly CacheKey Name009;

	public static readonly CacheKey Name010;

	public static readonly CacheKey Name011;

	public static readonly CacheKey Name012;

	public static readonly CacheKey Name013;

	public static readonly CacheKey Name014;

	public static readonly CacheKey Name015;

	public static readonly CacheKey Name016;

	public static readonly CacheKey Name017;

	public static readonly CacheKey Name018;

	public static readonly CacheKey Name019;

	public static readonly CacheKey Name020;

	public static readonly CacheKey Name021;

	public static readonly CacheKey Name022;

	public static readonly CacheKey Name023;

	public static readonly CacheKey Name024;

	public static readonly CacheKey Name025;

	public static readonly CacheKey Name026;

	public static readonly CacheKey Name027;

	public static readonly CacheKey Name028;

	public static readonly CacheKey Name029;

	public static readonly CacheKey Name030;

	public static readonly CacheKey Name031;

	public static readonly CacheKey Name032;

	public static readonly CacheKey Name033;

	public static readonly CacheKey Name034;

	/// <summary>
	/// First field set up through CreatePermanent. With nameof, the key's bytes are the field's own
	/// identifier. Renaming this field, or any other nameof-based one, therefore changes the bytes
	/// it matches and writes. Fields built from a string literal keep their bytes when renamed.
	/// </summary>
	public static readonly CacheKey BBox = CreatePermanent(nameof(BBox));

	public static readonly CacheKey Name036;

	public static readonly CacheKey Name037;

	public static readonly CacheKey Name038;

	public static readonly CacheKey Name039;

	public static readonly CacheKey Name040;

	public static readonly CacheKey Name041;

	public static readonly CacheKey Name042;

	public static readonly CacheKey Name043;

	public static readonly CacheKey Name044;

	public static readonly CacheKey Name045;

	public static readonly CacheKey Name046;

	public static readonly CacheKey Name047;

	public static readonly CacheKey Name048;

	public static readonly CacheKey Name049;

	public static readonly CacheKey Name050;

	public static readonly CacheKey Name051;

	public static readonly CacheKey Name052;

	public static readonly CacheKey Name053;

	public static readonly CacheKey Name054;

	public static readonly CacheKey Name055;

	public static readonly CacheKey Name056;

	public static readonly CacheKey Name057;

	public static readonly CacheKey Name058;

	public static readonly CacheKey Name059;

	public static readonly CacheKey Name060;

	public static readonly CacheKey Name061;

	public static readonly CacheKey Name062;

	public static readonly CacheKey Name063;

	public static readonly CacheKey Name064;

	public static readonly CacheKey Name065;

	public static readonly CacheKey Name066;

	public static readonly CacheKey Name067;

	public static readonly CacheKey Name068;

	public static readonly CacheKey Name069;

	public static readonly CacheKey Name070;

	public static readonly CacheKey Name071;

	public static readonly CacheKey Name072;

	public static readonly CacheKey Name073;

	public static readonly CacheKey Name074;

	public static readonly CacheKey Name075;

	public static readonly CacheKey Name076;

	public static readonly CacheKey Name077;

	public static readonly CacheKey Name078;

	public static readonly CacheKey Name079;

	public static readonly CacheKey Name080;

	public static readonly CacheKey Name081;

	public static readonly CacheKey Name082;

	public static readonly CacheKey Name083;

	public static readonly CacheKey Name084;

	public static readonly CacheKey Name085;

	public static readonly CacheKey Name086;

	public static readonly CacheKey Name087;

	public static readonly CacheKey Name088;

	public static readonly CacheKey Name089;

	public static readonly CacheKey Name090;

	public static readonly CacheKey Name091;

	public static readonly CacheKey Name092;

	public static readonly CacheKey Name093;

	public static readonly CacheKey Name094;

	public static readonly CacheKey Name095;

	public static readonly CacheKey Name096;

	public static readonly CacheKey Name097;

	public static readonly CacheKey Name098;

	public static readonly CacheKey Name099;

	public static readonly CacheKey Name100;

	public static readonly CacheKey Name101;

	public static readonly CacheKey Name102;

	public static readonly CacheKey Name103;

	public static readonly CacheKey Name104;

	public static readonly CacheKey Name105;

	public static readonly CacheKey Name106;

	public static readonly CacheKey Name107;

	public static readonly CacheKey Name108;

	public static readonly CacheKey Name109;

	public static readonly CacheKey Name110;

	public static readonly CacheKey Name111;

	public static readonly CacheKey Name112;

	public static readonly CacheKey Name113;

	public static readonly CacheKey Name114;

	public static readonly CacheKey Name115;

	public static readonly CacheKey Name116;

	public static readonly CacheKey Name117;

	public static readonly CacheKey Name118;

	public static readonly CacheKey Name119;

	public static readonly CacheKey Name120;

	public static readonly CacheKey Name121;

	public static readonly CacheKey Name122;

	public static readonly CacheKey Name123;

	public static readonly CacheKey Name124;

	public static readonly CacheKey Name125;

	public static readonly CacheKey Name126;

	public static readonly CacheKey Name127;

	public static readonly CacheKey Name128;

	public static readonly CacheKey Name129;

	public static readonly CacheKey Name130;

	public static readonly CacheKey Name131;

	public static readonly CacheKey Name132;

	public static readonly CacheKey Name133;

	public static readonly CacheKey Name134;

	public static readonly CacheKey Name135;

	public static readonly CacheKey Name136;

	public static readonly CacheKey Name137;

	public static readonly CacheKey Name138;

	public static readonly CacheKey Name139;

	public static readonly CacheKey Name140;

	public static readonly CacheKey Name141;

	public static readonly CacheKey Name142;

	public static readonly CacheKey Name143;

	public static readonly CacheKey Name144;

	public static readonly CacheKey Name145;

	public static readonly CacheKey Name146;

	public static readonly CacheKey Name147;

	public static readonly CacheKey Name148;

	public static readonly CacheKey Name149;

	public static readonly CacheKey Name150;

	public static readonly CacheKey Name151;

	public static readonly CacheKey Name152;

	public static readonly CacheKey Name153;

	public static readonly CacheKey Name154;

	public static readonly CacheKey Name155;

	public static readonly CacheKey Name156;

	public static readonly CacheKey Name157;

	public static readonly CacheKey Name158;

	public static readonly CacheKey Name159;

	public static readonly CacheKey Name160;

	public static readonly CacheKey Name161;

	public static readonly CacheKey Name162;

	public static readonly CacheKey Name163;

	public static readonly CacheKey Name164;

	public static readonly CacheKey Name165;

	public static readonly CacheKey Name166;

	public static readonly CacheKey Name167;

	public static readonly CacheKey Name168;

	public static readonly CacheKey Name169;

	public static readonly CacheKey Name170;

	public static readonly CacheKey Name171;

	public static readonly CacheKey Name172;

	public static readonly CacheKey Name173;

	public static readonly CacheKey Name174;

	public static readonly CacheKey Name175;

	public static readonly CacheKey Name176;

	public static readonly CacheKey Name177;

	public static readonly CacheKey Name178;

	public static readonly CacheKey Name179;

	public static readonly CacheKey Name180;

	public static readonly CacheKey Name181;

	public static readonly CacheKey Name182;

	public static readonly CacheKey Name183;

	public static readonly CacheKey Name184;

	public static readonly CacheKey Name185;

	public static readonly CacheKey Name186;

	public static readonly CacheKey Name187;

	public static readonly CacheKey Name188;

	public static readonly CacheKey Name189;

	public static readonly CacheKey Name190;

	public static readonly CacheKey Name191;

	public static readonly CacheKey Name192;

	public static readonly CacheKey Name193;

	public static readonly CacheKey Name194;

	public static readonly CacheKey Name195;

	public static readonly CacheKey Name196;

	public static readonly CacheKey Name197;

	public static readonly CacheKey Name198;

	public static readonly CacheKey Name199;

	public static readonly CacheKey Name200;

	public static readonly CacheKey Name201;

	public static readonly CacheKey Name202;

	/// <summary>
	/// Spelled as a literal, so the bytes stay "Form" whatever the field is called.
	/// </summary>
	public static readonly CacheKey Form = CreatePermanent("Form");

	public static readonly CacheKey Name204;

	public static readonly CacheKey Name205;

	public static readonly CacheKey Name206;

	public static readonly CacheKey Name207;

	public static readonly CacheKey Name208;

	public static readonly CacheKey Name209;

	public static readonly CacheKey Name210;

	public static readonly CacheKey Name211;

	public static readonly CacheKey Name212;

	public static readonly CacheKey Name213;

	public static readonly CacheKey Name214;

	public static readonly CacheKey Name215;

	public static readonly CacheKey Name216;

	public static readonly CacheKey Name217;

	public static readonly CacheKey Name218;

	public static readonly CacheKey Name219;

	public static readonly CacheKey Name220;

	public static readonly CacheKey Name221;

	public static readonly CacheKey Name222;

	public static readonly CacheKey Name223;

	public static readonly CacheKey Name224;

	public static readonly CacheKey Name225;

	public static readonly CacheKey Name226;

	public static readonly CacheKey Name227;

	public static readonly CacheKey Name228;

	public static readonly CacheKey Name229;

	public static readonly CacheKey Name230;

	public static readonly CacheKey Name231;

	public static readonly CacheKey Name232;

	public static readonly CacheKey Name233;

	public static readonly CacheKey Name234;

	public static readonly CacheKey Name235;

	/// <summary>
	/// The field is Id but the bytes are "ID". Comparison is byte-exact and so case-sensitive:
	/// FromName("Id") yields a different key that is not equal to this one.
	/// </summary>
	public static readonly CacheKey Id = CreatePermanent("ID");

	public static readonly CacheKey Name237;

	public static readonly CacheKey Name238;

	public static readonly CacheKey Name239;

	public static readonly CacheKey Name240;

	public static readonly CacheKey Name241;

	public static readonly CacheKey Name242;

	public static readonly CacheKey Name243;

	public static readonly CacheKey Name244;

	public static readonly CacheKey Name245;

	public static readonly CacheKey Name246;

	public static readonly CacheKey Name247;

	public static readonly CacheKey Name248;

	public static readonly CacheKey Name249;

	public static readonly CacheKey Name250;

	/// <summary>
	/// Once the type has initialized, FromName("Info") finds this entry in the cache and returns
	/// this same instance instead of creating a new one.
	/// </summary>
	public static readonly CacheKey Info = CreatePermanent(nameof(Info));

	public static readonly CacheKey Name252;

	public static readonly CacheKey Name253;

	public static readonly CacheKey Name254;

	public static readonly CacheKey Name255;

	public static readonly CacheKey Name256;

	public static readonly CacheKey Name257;

	public static readonly CacheKey Name258;

	public static readonly CacheKey Name259;

	public static readonly CacheKey Name260;

	public static readonly CacheKey Name261;

	public static readonly CacheKey Name262;

	public static readonly CacheKey Name263;

	public static readonly CacheKey Name264;

	public static readonly CacheKey Name265;

	public static readonly CacheKey Name266;

	public static readonly CacheKey Name267;

	public static readonly CacheKey Name268;

	public static readonly CacheKey Name269;

	public static readonly CacheKey Name270;

	public static readonly CacheKey Name271;

	public static readonly CacheKey Name272;

	public static readonly CacheKey Name273;

	public static readonly CacheKey Name274;

	public static readonly CacheKey Name275;

	public static readonly CacheKey Name276;

	public static readonly CacheKey Name277;

	public static readonly CacheKey Name278;

	public static readonly CacheKey Name279;

	public static readonly CacheKey Name280;

	public static readonly CacheKey Name281;

	public static readonly CacheKey Name282;

	public static readonly CacheKey Name283;

	public static readonly CacheKey Name284;

	public static readonly CacheKey Name285;

	public static readonly CacheKey Name286;

	public static readonly CacheKey Name287;

	public static readonly CacheKey Name288;

	public static readonly CacheKey Name289;

	public static readonly CacheKey Name290;

	public static readonly CacheKey Name291;

	public static readonly CacheKey Name292;

	public static readonly CacheKey Name293;

	public static readonly CacheKey Name294;

	public static readonly CacheKey Name295;

	public static readonly CacheKey Name296;

	public static readonly CacheKey Name297;

	public static readonly CacheKey Name298;

	public static readonly CacheKey Name299;

	public static readonly CacheKey Name300;

	public static readonly CacheKey Name301;

	public static readonly CacheKey Name302;

	public static readonly CacheKey Name303;

	public static readonly CacheKey Name304;

	/// <summary>
	/// Worked nameof case: if this field were renamed TransformMatrix, its bytes would become
	/// "TransformMatrix". Input spelled "Matrix" would then no longer map to it.
	/// </summary>
	public static readonly CacheKey Matrix = CreatePermanent(nameof(Matrix));

	public static readonly CacheKey Name306;

	public static readonly CacheKey Name307;

	public static readonly CacheKey Name308;

	public static readonly CacheKey Name309;

	public static readonly CacheKey Name310;

	public static readonly CacheKey Name311;

	public static readonly CacheKey Name312;

	public static readonly CacheKey Name313;

	public static readonly CacheKey Name314;

	public static readonly CacheKey Name315;

	public static readonly CacheKey Name316;

	public static readonly CacheKey Name317;

	public static readonly CacheKey Name318;

	public static readonly CacheKey Name319;

	public static readonly CacheKey Name320;

	public static readonly CacheKey Name321;

	public static readonly CacheKey Name322;

	public static readonly CacheKey Name323;

	public static readonly CacheKey Name324;

	public static readonly CacheKey Name325;

	public static readonly CacheKey Name326;

	public static readonly CacheKey Name327;

	public static readonly CacheKey Name328;

	public static readonly CacheKey Name329;

	public static readonly CacheKey Name330;

	public static readonly CacheKey Name331;

	public static readonly CacheKey Name332;

	public static readonly CacheKey Name333;

	public static readonly CacheKey Name334;

	public static readonly CacheKey Name335;

	public static readonly CacheKey Name336;

	public static readonly CacheKey Name337;

	public static readonly CacheKey Name338;

	public static readonly CacheKey Name339;

	public static readonly CacheKey Name340;

	public static readonly CacheKey Name341;

	public static readonly CacheKey Name342;

	public static readonly CacheKey Name343;

	public static readonly CacheKey Name344;

	public static readonly CacheKey Name345;

	public static readonly CacheKey Name346;

	public static readonly CacheKey Name347;

	public static readonly CacheKey Name348;

	public static readonly CacheKey Name349;

	public static readonly CacheKey Name351;

	public static readonly CacheKey Name352;

	public static readonly CacheKey Name353;

	public static readonly CacheKey Name354;

	public static readonly CacheKey Name355;

	public static readonly CacheKey Name356;

	public static readonly CacheKey Name357;

	public static readonly CacheKey Name358;

	public static readonly CacheKey Name359;

	public static readonly CacheKey Name360;

	public static readonly CacheKey Name361;

	public static readonly CacheKey Name362;

	public static readonly CacheKey Name363;

	public static readonly CacheKey Name364;

	public static readonly CacheKey Name365;

	public static readonly CacheKey Name366;

	public static readonly CacheKey Name367;

	public static readonly CacheKey Name368;

	public static readonly CacheKey Name369;

	public static readonly CacheKey Name370;

	public static readonly CacheKey Name371;

	public static readonly CacheKey Name372;

	public static readonly CacheKey Name373;

	public static readonly CacheKey Name374;

	public static readonly CacheKey Name375;

	public static readonly CacheKey Name376;

	public static readonly CacheKey Name377;

	public static readonly CacheKey Name378;

	public static readonly CacheKey Name379;

	public static readonly CacheKey Name380;

	public static readonly CacheKey Name381;

	public static readonly CacheKey Name382;

	public static readonly CacheKey Name383;

	public static readonly CacheKey Name384;

	public static readonly CacheKey Name385;

	public static readonly CacheKey Name386;

	public static readonly CacheKey Name387;

	/// <summary>
	/// A literal, so a rename of the field leaves the bytes "Resources" unchanged.
	/// </summary>
	public static readonly CacheKey Resources = CreatePermanent("Resources");

	public static readonly CacheKey Name389;

	public static readonly CacheKey Name390;

	public static readonly CacheKey Name391;

	public static readonly CacheKey Name392;

	public static readonly CacheKey Name393;

	public static readonly CacheKey Name394;

	public static readonly CacheKey Name395;

	public static readonly CacheKey Name396;

	/// <summary>
	/// Literal bytes "Root". A later FromBytes over those four ASCII bytes returns this instance,
	/// because its entry has no expiry.
	/// </summary>
	public static readonly CacheKey Root = CreatePermanent("Root");

	public static readonly CacheKey Name398;

	public static readonly CacheKey Name399;

	public static readonly CacheKey Name400;

	public static readonly CacheKey Name401;

	public static readonly CacheKey Name402;

	public static readonly CacheKey Name403;

	public static readonly CacheKey Name404;

	public static readonly CacheKey Name405;

	/// <summary>
	/// Holds the single byte 'S'. Comparison is case-sensitive, so FromName("s") produces a
	/// separate key.
	/// </summary>
	public static readonly CacheKey S = CreatePermanent("S");

	public static readonly CacheKey Name407;

	public static readonly CacheKey Name408;

	public static readonly CacheKey Name409;

	public static readonly CacheKey Name410;

	public static readonly CacheKey Name411;

	public static readonly CacheKey Name412;

	public static readonly CacheKey Name413;

	public static readonly CacheKey Name414;

	public static readonly CacheKey Name415;

	public static readonly CacheKey Name416;

	public static readonly CacheKey Name417;

	public static readonly CacheKey Name418;

	public static readonly CacheKey Name419;

	public static readonly CacheKey Name420;

	public static readonly CacheKey Name421;

	public static readonly CacheKey Name422;

	public static readonly CacheKey Name423;

	public static readonly CacheKey Name424;

	public static readonly CacheKey Name425;

	public static readonly CacheKey Name427;

	public static readonly CacheKey Name428;

	public static readonly CacheKey Name429;

	public static readonly CacheKey Name430;

	public static readonly CacheKey Name431;

	public static readonly CacheKey Name432;

	public static readonly CacheKey Name433;

	public static readonly CacheKey Name434;

	public static readonly CacheKey Name435;

	public static readonly CacheKey Name436;

	public static readonly CacheKey Name437;

	public static readonly CacheKey Name438;

	/// <summary>
	/// This key and StructParents below differ only by a trailing 's', so they are two separate
	/// cache entries and two separate instances.
	/// </summary>
	public static readonly CacheKey StructParent = CreatePermanent(nameof(StructParent));

	public static readonly CacheKey StructParents = CreatePermanent(nameof(StructParents));

	public static readonly CacheKey Name441;

	public static readonly CacheKey Name442;

	public static readonly CacheKey Name443;

	public static readonly CacheKey Name444;

	/// <summary>
	/// nameof-based: the bytes are "Subtype" exactly as the identifier is spelled, capital S
	/// included.
	/// </summary>
	public static readonly CacheKey Subtype = CreatePermanent(nameof(Subtype));

	public static readonly CacheKey Name446;

	public static readonly CacheKey Name447;

	public static readonly CacheKey Name448;

	public static readonly CacheKey Name449;

	public static readonly CacheKey Name450;

	public static readonly CacheKey Name451;

	public static readonly CacheKey Name452;

	public static readonly CacheKey Name453;

	public static readonly CacheKey Name454;

	public static readonly CacheKey Name455;

	public static readonly CacheKey Name456;

	public static readonly CacheKey Name457;

	public static readonly CacheKey Name458;

	public static readonly CacheKey Name459;

	public static readonly CacheKey Name460;

	public static readonly CacheKey Name461;

	public static readonly CacheKey Name462;

	public static readonly CacheKey Name463;

	public static readonly CacheKey Name464;

	public static readonly CacheKey Name465;

	public static readonly CacheKey Name466;

	public static readonly CacheKey Name467;

	public static readonly CacheKey Name468;

	public static readonly CacheKey Name469;

	public static readonly CacheKey Name470;

	public static readonly CacheKey Name471;

	public static readonly CacheKey Name472;

	public static readonly CacheKey Name473;

	public static readonly CacheKey Name474;

	public static readonly CacheKey Name475;

	public static readonly CacheKey Name476;

	public static readonly CacheKey Name477;

	public static readonly CacheKey Name478;

	public static readonly CacheKey Name479;

	public static readonly CacheKey Name480;

	public static readonly CacheKey Name481;

	public static readonly CacheKey Name482;

	public static readonly CacheKey Name483;

	public static readonly CacheKey Name484;

	public static readonly CacheKey Name485;

	public static readonly CacheKey Name486;

	public static readonly CacheKey Name487;

	public static readonly CacheKey Name488;

	public static readonly CacheKey Name489;

	public static readonly CacheKey Name490;

	public static readonly CacheKey Name491;

	public static readonly CacheKey Name492;

	public static readonly CacheKey Name493;

	public static readonly CacheKey Name494;

	public static readonly CacheKey Name495;

	public static readonly CacheKey Name496;

	public static readonly CacheKey Name497;

	public static readonly CacheKey Name498;

	public static readonly CacheKey Name499;

	public static readonly CacheKey Name500;

	public static readonly CacheKey Name501;

	public static readonly CacheKey Name502;

	public static readonly CacheKey Name503;

	public static readonly CacheKey Name504;

	/// <summary>
	/// This group mixes forms: the Use... keys are literals while Outlines uses nameof. In each
	/// case the bytes are the ASCII spelling of the text inside the call.
	/// </summary>
	public static readonly CacheKey UseAttachments = CreatePermanent("UseAttachments");

	public static readonly CacheKey Name506;

	public static readonly CacheKey UseNone = CreatePermanent("UseNone");

	public static readonly CacheKey UseOC = CreatePermanent("UseOC");

	public static readonly CacheKey Outlines = CreatePermanent(nameof(Outlines));

	public static readonly CacheKey UseThumbs = CreatePermanent("UseThumbs");

	public static readonly CacheKey Name511;

	public static readonly CacheKey Name512;

	public static readonly CacheKey Name513;

	public static readonly CacheKey Name514;

	public static readonly CacheKey Name515;

	public static readonly CacheKey Name516;

	public static readonly CacheKey Name517;

	public static readonly CacheKey Name518;

	public static readonly CacheKey Name519;

	public static readonly CacheKey Name520;

	public static readonly CacheKey Name521;

	public static readonly CacheKey Name522;

	public static readonly CacheKey Name523;

	public static readonly CacheKey Name524;

	public static readonly CacheKey Name525;

	public static readonly CacheKey Name526;

	public static readonly CacheKey Name527;

	public static readonly CacheKey Name528;

	public static readonly CacheKey Name529;

	public static readonly CacheKey Name530;

	public static readonly CacheKey Name531;

	public static readonly CacheKey Name532;

	public static readonly CacheKey Name533;

	public static readonly CacheKey Name534;

	public static readonly CacheKey Name535;

	public static readonly CacheKey Name536;

	public static readonly CacheKey Name537;

	/// <summary>
	/// Holds the single byte 'A'. Its hash and equality come from that one byte, and FromName("a")
	/// is a different key.
	/// </summary>
	public static readonly CacheKey A = CreatePermanent(nameof(A));

	/// <summary>
	/// Digits inside an identifier are allowed, so nameof works here and the bytes are "A85".
	/// </summary>
	public static readonly CacheKey A85 = CreatePermanent(nameof(A85));

	public static readonly CacheKey AHx = CreatePermanent(nameof(AHx));

	public static readonly CacheKey AP = CreatePermanent(nameof(AP));

	public static readonly CacheKey ASCII85Decode = CreatePermanent(nameof(ASCII85Decode));

	public static readonly CacheKey ASCIIHexDecode = CreatePermanent(nameof(ASCIIHexDecode));

	public static readonly CacheKey AbsoluteColorimetric = CreatePermanent(nameof(AbsoluteColorimetric));

	public static readonly CacheKey AccurateScreens = CreatePermanent(nameof(AccurateScreens));

	public static readonly CacheKey AcroForm = CreatePermanent(nameof(AcroForm));

	public static readonly CacheKey Action = CreatePermanent(nameof(Action));

	public static readonly CacheKey ActualText = CreatePermanent(nameof(ActualText));

	/// <summary>
	/// The field is AesV2 but the bytes are "AESV2". Only the bytes count for lookup and equality,
	/// so FromName("AesV2") does not return this instance.
	/// </summary>
	public static readonly CacheKey AesV2 = CreatePermanent("AESV2");

	public static readonly CacheKey AesV3 = CreatePermanent("AESV3");

	public static readonly CacheKey After = CreatePermanent(nameof(After));

	/// <summary>
	/// The bytes are "AIS", not the field name. Code that needs the written name must use this
	/// field; FromName("AlphaIsShape") creates an unrelated key.
	/// </summary>
	public static readonly CacheKey AlphaIsShape = CreatePermanent("AIS");

	public static readonly CacheKey Alt = CreatePermanent(nameof(Alt));

	public static readonly CacheKey Alternate = CreatePermanent(nameof(Alternate));

	public static readonly CacheKey AlternatePresentations = CreatePermanent(nameof(AlternatePresentations));

	public static readonly CacheKey Angle = CreatePermanent(nameof(Angle));

	public static readonly CacheKey Annot = CreatePermanent(nameof(Annot));

	public static readonly CacheKey Annots = CreatePermanent(nameof(Annots));

	public static readonly CacheKey PrintField = CreatePermanent("PrintField");

	public static readonly CacheKey ArtBox = CreatePermanent(nameof(ArtBox));

	public static readonly CacheKey Artifact = CreatePermanent(nameof(Artifact));

	public static readonly CacheKey Ascent = CreatePermanent(nameof(Ascent));

	public static readonly CacheKey AuthEvent = CreatePermanent(nameof(AuthEvent));

	public static readonly CacheKey Author = CreatePermanent(nameof(Author));

	public static readonly CacheKey AutoState = CreatePermanent(nameof(AutoState));

	public static readonly CacheKey AvgWidth = CreatePermanent(nameof(AvgWidth));

	public static readonly CacheKey BPC = CreatePermanent(nameof(BPC));

	public static readonly CacheKey BS = CreatePermanent(nameof(BS));

	public static readonly CacheKey BackgroundColor = CreatePermanent(nameof(BackgroundColor));

	public static readonly CacheKey BaseEncoding = CreatePermanent(nameof(BaseEncoding));

	public static readonly CacheKey BaseFont = CreatePermanent(nameof(BaseFont));

	public static readonly CacheKey BaseVersion = CreatePermanent(nameof(BaseVersion));

	public static readonly CacheKey BaselineShift = CreatePermanent(nameof(BaselineShift));

	public static readonly CacheKey Before = CreatePermanent(nameof(Before));

	public static readonly CacheKey BitsPerComponent = CreatePermanent(nameof(BitsPerComponent));

	public static readonly CacheKey BitsPerSample = CreatePermanent(nameof(BitsPerSample));

	/// <summary>
	/// Bytes "BG", and "BG2" on the next field. These are two distinct entries, since their byte
	/// lengths differ.
	/// </summary>
	public static readonly CacheKey BlackGeneration = CreatePermanent("BG");

	public static readonly CacheKey BlackGeneration2 = CreatePermanent("BG2");

	public static readonly CacheKey BleedBox = CreatePermanent(nameof(BleedBox));

	/// <summary>
	/// The bytes are the two letters "BM". The longer field name plays no part in matching or
	/// output.
	/// </summary>
	public static readonly CacheKey BlendMode = CreatePermanent("BM");

	public static readonly CacheKey Block = CreatePermanent(nameof(Block));

	public static readonly CacheKey BlockAlign = CreatePermanent(nameof(BlockAlign));

	public static readonly CacheKey Border = CreatePermanent(nameof(Border));

	public static readonly CacheKey BorderColor = CreatePermanent(nameof(BorderColor));

	/// <summary>
	/// Two spellings of one word give two distinct byte strings, so BorderColor and BorderColour
	/// are separate keys that never compare equal.
	/// </summary>
	public static readonly CacheKey BorderColour = CreatePermanent(nameof(BorderColour));

	public static readonly CacheKey BorderStyle = CreatePermanent(nameof(BorderStyle));

	public static readonly CacheKey BorderThickness = CreatePermanent(nameof(BorderThickness));

	public static readonly CacheKey Bounds = CreatePermanent(nameof(Bounds));

	public static readonly CacheKey BoxColorInfo = CreatePermanent(nameof(BoxColorInfo));

	public static readonly CacheKey FitR = CreatePermanent(nameof(FitR));

	public static readonly CacheKey LowerAlpha = CreatePermanent("LowerAlpha");

	public static readonly CacheKey Btn = CreatePermanent(nameof(Btn));

	public static readonly CacheKey C = CreatePermanent(nameof(C));

	public static readonly CacheKey C0 = CreatePermanent(nameof(C0));

	public static readonly CacheKey C1 = CreatePermanent(nameof(C1));

	public static readonly CacheKey CCF = CreatePermanent(nameof(CCF));

	public static readonly CacheKey CCITTFaxDecode = CreatePermanent(nameof(CCITTFaxDecode));

	public static readonly CacheKey CFM = CreatePermanent(nameof(CFM));

	public static readonly CacheKey CIDFontType0 = CreatePermanent(nameof(CIDFontType0));

	public static readonly CacheKey CIDFontType2 = CreatePermanent(nameof(CIDFontType2));

	public static readonly CacheKey CIDSystemInfo = CreatePermanent(nameof(CIDSystemInfo));

	public static readonly CacheKey CIDToGIDMap = CreatePermanent(nameof(CIDToGIDMap));

	public static readonly CacheKey CMYK = CreatePermanent(nameof(CMYK));

	public static readonly CacheKey CS = CreatePermanent(nameof(CS));

	public static readonly CacheKey CalGray = CreatePermanent(nameof(CalGray));

	/// <summary>
	/// The field is CalRgb but the bytes are "CalRGB". A lookup for "CalRgb" misses this entry.
	/// </summary>
	public static readonly CacheKey CalRgb = CreatePermanent("CalRGB");

	public static readonly CacheKey CapHeight = CreatePermanent(nameof(CapHeight));

	public static readonly CacheKey Catalog = CreatePermanent("Catalog");

	public static readonly CacheKey Center = CreatePermanent(nameof(Center));

	public static readonly CacheKey CenterWindow = CreatePermanent(nameof(CenterWindow));

	public static readonly CacheKey Ch = CreatePermanent(nameof(Ch));

	public static readonly CacheKey CharProcs = CreatePermanent(nameof(CharProcs));

	public static readonly CacheKey CharSet = CreatePermanent(nameof(CharSet));

	public static readonly CacheKey HardLight = CreatePermanent(nameof(HardLight));

	public static readonly CacheKey ClassMap = CreatePermanent(nameof(ClassMap));

	public static readonly CacheKey Colors = CreatePermanent(nameof(Colors));

	public static readonly CacheKey ColSpan = CreatePermanent(nameof(ColSpan));

	public static readonly CacheKey Color = CreatePermanent(nameof(Color));

	public static readonly CacheKey ColorSpace = CreatePermanent(nameof(ColorSpace));

	public static readonly CacheKey Columns = CreatePermanent(nameof(Columns));

	public static readonly CacheKey Configs = CreatePermanent(nameof(Configs));

	public static readonly CacheKey Contents = CreatePermanent(nameof(Contents));

	public static readonly CacheKey Count = CreatePermanent(nameof(Count));

	public static readonly CacheKey CreationDate = CreatePermanent(nameof(CreationDate));

	public static readonly CacheKey Creator = CreatePermanent(nameof(Creator));

	public static readonly CacheKey CropBox = CreatePermanent(nameof(CropBox));

	/// <summary>
	/// Bytes "CF". These are distinct from CFM nearby, because AreEqual compares whole arrays and
	/// the lengths differ.
	/// </summary>
	public static readonly CacheKey CryptFilters = CreatePermanent("CF");

	/// <summary>
	/// Lowercase "on". Case matters, so this key is unequal to one made from "On" or "ON". Its
	/// counterpart "off" appears further down.
	/// </summary>
	public static readonly CacheKey on = CreatePermanent("on");

	public static readonly CacheKey D = CreatePermanent(nameof(D));

	public static readonly CacheKey DA = CreatePermanent(nameof(DA));

	public static readonly CacheKey DCT = CreatePermanent(nameof(DCT));

	public static readonly CacheKey DCTDecode = CreatePermanent(nameof(DCTDecode));

	public static readonly CacheKey DOS = CreatePermanent(nameof(DOS));

	public static readonly CacheKey DP = CreatePermanent(nameof(DP));

	public static readonly CacheKey DR = CreatePermanent(nameof(DR));

	public static readonly CacheKey DV = CreatePermanent(nameof(DV));

	public static readonly CacheKey DW = CreatePermanent(nameof(DW));

	public static readonly CacheKey DW2 = CreatePermanent(nameof(DW2));

	/// <summary>
	/// The bytes "D" match the field D two lines up. This second CreatePermanent call therefore
	/// hits the cache and returns the instance already created for D, so DashPattern and D are the
	/// same object and ReferenceEquals(D, DashPattern) is true.
	/// </summary>
	public static readonly CacheKey DashPattern = CreatePermanent("D");

	public static readonly CacheKey Decode = CreatePermanent(nameof(Decode));

	public static readonly CacheKey DecodeParms = CreatePermanent(nameof(DecodeParms));

	public static readonly CacheKey Default = CreatePermanent(nameof(Default));

	public static readonly CacheKey DefaultConfig = CreatePermanent(nameof(DefaultConfig));

	public static readonly CacheKey PDF = CreatePermanent("PDF");

	public static readonly CacheKey Text = CreatePermanent("Text");

	public static readonly CacheKey ImageB = CreatePermanent("ImageB");

	public static readonly CacheKey ImageC = CreatePermanent("ImageC");

	public static readonly CacheKey ImageI = CreatePermanent("ImageI");

	public static readonly CacheKey Desc = CreatePermanent(nameof(Desc));

	public static readonly CacheKey DescendantFonts = CreatePermanent(nameof(DescendantFonts));

	public static readonly CacheKey Descent = CreatePermanent(nameof(Descent));

	public static readonly CacheKey Dest = CreatePermanent(nameof(Dest));

	public static readonly CacheKey Dests = CreatePermanent(nameof(Dests));

	public static readonly CacheKey DeviceCMYK = CreatePermanent(nameof(DeviceCMYK));

	/// <summary>
	/// Same bytes as DeviceCMYK just above. The cache lookup returns that existing instance, so
	/// both fields refer to one object.
	/// </summary>
	public static readonly CacheKey DeviceCmyk = CreatePermanent("DeviceCMYK");

	public static readonly CacheKey DeviceGray = CreatePermanent(nameof(DeviceGray));

	public static readonly CacheKey DeviceN = CreatePermanent(nameof(DeviceN));

	public static readonly CacheKey DeviceRGB = CreatePermanent(nameof(DeviceRGB));

	/// <summary>
	/// Same bytes as DeviceRGB above, so this returns the same instance that field holds.
	/// </summary>
	public static readonly CacheKey DeviceRgb = CreatePermanent("DeviceRGB");

	public static readonly CacheKey Differences = CreatePermanent(nameof(Differences));

	public static readonly CacheKey DisplayDocTitle = CreatePermanent(nameof(DisplayDocTitle));

	public static readonly CacheKey Distribute = CreatePermanent(nameof(Distribute));

	public static readonly CacheKey Domain = CreatePermanent(nameof(Domain));

	public static readonly CacheKey E = CreatePermanent(nameof(E));

	/// <summary>
	/// A hyphen is not legal in a C# identifier, so the bytes "Times-Italic" have to be a literal.
	/// The hyphen is one of the bytes WriteTo passes through or escapes according to RegularChars.
	/// </summary>
	public static readonly CacheKey TimesItalic = CreatePermanent("Times-Italic");

	public static readonly CacheKey FullScreen = CreatePermanent("FullScreen");

	public static readonly CacheKey EF = CreatePermanent(nameof(EF));

	public static readonly CacheKey EmbeddedFile = CreatePermanent(nameof(EmbeddedFile));

	public static readonly CacheKey EmbeddedFileSubtype = CreatePermanent(nameof(EmbeddedFileSubtype));

	public static readonly CacheKey EmbeddedFiles = CreatePermanent(nameof(EmbeddedFiles));

	/// <summary>
	/// Bytes "EFF". These are distinct from EF above: one extra byte makes a separate key.
	/// </summary>
	public static readonly CacheKey EmbeddedFilter = CreatePermanent("EFF");

	public static readonly CacheKey Encode = CreatePermanent(nameof(Encode));

	public static readonly CacheKey Encoding = CreatePermanent(nameof(Encoding));

	public static readonly CacheKey Encrypt = CreatePermanent(nameof(Encrypt));

	public static readonly CacheKey EncryptMetadata = CreatePermanent(nameof(EncryptMetadata));

	public static readonly CacheKey End = CreatePermanent(nameof(End));

	public static readonly CacheKey EndIndent = CreatePermanent(nameof(EndIndent));

	public static readonly CacheKey DocMDP = CreatePermanent("DocMDP");

	public static readonly CacheKey Extends = CreatePermanent(nameof(Extends));

	public static readonly CacheKey ExtensionLevel = CreatePermanent(nameof(ExtensionLevel));

	public static readonly CacheKey Extensions = CreatePermanent(nameof(Extensions));

	public static readonly CacheKey F = CreatePermanent(nameof(F));

	public static readonly CacheKey CourierOblique = CreatePermanent("Courier-Oblique");

	public static readonly CacheKey FT = CreatePermanent(nameof(FT));

	public static readonly CacheKey Ff = CreatePermanent(nameof(Ff));

	public static readonly CacheKey Fields = CreatePermanent(nameof(Fields));

	public static readonly CacheKey Filespec = CreatePermanent(nameof(Filespec));

	/// <summary>
	/// Bytes "ca" in lowercase. StrokeAlpha uses "CA", and 'c' (0x63) differs from 'C' (0x43), so
	/// the two keys never compare equal.
	/// </summary>
	public static readonly CacheKey FillAlpha = CreatePermanent("ca");

	public static readonly CacheKey Filter = CreatePermanent(nameof(Filter));

	public static readonly CacheKey First = CreatePermanent(nameof(First));

	public static readonly CacheKey FirstChar = CreatePermanent(nameof(FirstChar));

	public static readonly CacheKey FitWindow = CreatePermanent(nameof(FitWindow));

	public static readonly CacheKey Fl = CreatePermanent(nameof(Fl));

	public static readonly CacheKey Flags = CreatePermanent(nameof(Flags));

	public static readonly CacheKey FlateDecode = CreatePermanent(nameof(FlateDecode));

	public static readonly CacheKey Overlay = CreatePermanent(nameof(Overlay));

	/// <summary>
	/// Bytes "FL", while the field Fl above has "Fl". The second byte differs in case, so these are
	/// two keys.
	/// </summary>
	public static readonly CacheKey FlatnessTolerance = CreatePermanent("FL");

	public static readonly CacheKey Font = CreatePermanent(nameof(Font));

	public static readonly CacheKey FontBBox = CreatePermanent(nameof(FontBBox));

	public static readonly CacheKey FontDescriptor = CreatePermanent(nameof(FontDescriptor));

	public static readonly CacheKey FontFamily = CreatePermanent(nameof(FontFamily));

	public static readonly CacheKey FontFile = CreatePermanent(nameof(FontFile));

	public static readonly CacheKey FontFile2 = CreatePermanent(nameof(FontFile2));

	public static readonly CacheKey FontFile3 = CreatePermanent(nameof(FontFile3));

	public static readonly CacheKey FontMatrix = CreatePermanent(nameof(FontMatrix));

	public static readonly CacheKey FontName = CreatePermanent(nameof(FontName));

	public static readonly CacheKey ColorBurn = CreatePermanent(nameof(ColorBurn));

	public static readonly CacheKey FontStretch = CreatePermanent(nameof(FontStretch));

	public static readonly CacheKey FontWeight = CreatePermanent(nameof(FontWeight));

	public static readonly CacheKey Shading = CreatePermanent("Shading");

	public static readonly CacheKey Frequency = CreatePermanent(nameof(Frequency));

	public static readonly CacheKey FunctionType = CreatePermanent(nameof(FunctionType));

	public static readonly CacheKey Functions = CreatePermanent(nameof(Functions));

	public static readonly CacheKey G = CreatePermanent(nameof(G));

	public static readonly CacheKey rb = CreatePermanent("rb");

	public static readonly CacheKey Gamma = CreatePermanent(nameof(Gamma));

	public static readonly CacheKey GlyphOrientationVertical = CreatePermanent(nameof(GlyphOrientationVertical));

	public static readonly CacheKey GoTo = CreatePermanent(nameof(GoTo));

	public static readonly CacheKey GoToR = CreatePermanent(nameof(GoToR));

	public static readonly CacheKey Group = CreatePermanent(nameof(Group));

	public static readonly CacheKey H = CreatePermanent(nameof(H));

	/// <summary>
	/// Bytes "HT". The field name is not the key; only these two bytes are matched and written.
	/// </summary>
	public static readonly CacheKey Halftone = CreatePermanent("HT");

	public static readonly CacheKey HalftoneName = CreatePermanent(nameof(HalftoneName));

	public static readonly CacheKey HalftoneType = CreatePermanent(nameof(HalftoneType));

	public static readonly CacheKey Headers = CreatePermanent(nameof(Headers));

	public static readonly CacheKey Height = CreatePermanent(nameof(Height));

	public static readonly CacheKey CMapName = CreatePermanent("CMapName");

	public static readonly CacheKey HideMenubar = CreatePermanent(nameof(HideMenubar));

	public static readonly CacheKey HideToolbar = CreatePermanent(nameof(HideToolbar));

	public static readonly CacheKey HideWindowUI = CreatePermanent(nameof(HideWindowUI));

	public static readonly CacheKey SoftLight = CreatePermanent(nameof(SoftLight));

	public static readonly CacheKey I = CreatePermanent(nameof(I));

	public static readonly CacheKey IDS = CreatePermanent(nameof(IDS));

	public static readonly CacheKey IDTree = CreatePermanent(nameof(IDTree));

	public static readonly CacheKey IM = CreatePermanent(nameof(IM));

	/// <summary>
	/// Bytes "ICCBased", capitalized differently from the field name IccBased.
	/// </summary>
	public static readonly CacheKey IccBased = CreatePermanent("ICCBased");

	public static readonly CacheKey Identity = CreatePermanent(nameof(Identity));

	/// <summary>
	/// The hyphenated bytes "Identity-H" cannot come from nameof, so the literal is spelled out.
	/// IdentityV on the next field follows the same pattern.
	/// </summary>
	public static readonly CacheKey IdentityH = CreatePermanent("Identity-H");

	public static readonly CacheKey IdentityV = CreatePermanent("Identity-V");

	public static readonly CacheKey OneColumn = CreatePermanent("OneColumn");

	public static readonly CacheKey Image = CreatePermanent(nameof(Image));

	public static readonly CacheKey ImageMask = CreatePermanent(nameof(ImageMask));

	public static readonly CacheKey FitV = CreatePermanent(nameof(FitV));

	public static readonly CacheKey Index = CreatePermanent(nameof(Index));

	public static readonly CacheKey Indexed = CreatePermanent(nameof(Indexed));

	public static readonly CacheKey Inline = CreatePermanent(nameof(Inline));

	public static readonly CacheKey InlineAlign = CreatePermanent(nameof(InlineAlign));

	public static readonly CacheKey Intent = CreatePermanent(nameof(Intent));

	public static readonly CacheKey Interpolate = CreatePermanent(nameof(Interpolate));

	public static readonly CacheKey IsMap = CreatePermanent(nameof(IsMap));

	public static readonly CacheKey Isolated = CreatePermanent(nameof(Isolated));

	public static readonly CacheKey ItalicAngle = CreatePermanent(nameof(ItalicAngle));

	public static readonly CacheKey FitB = CreatePermanent(nameof(FitB));

	public static readonly CacheKey ProcSet = CreatePermanent("ProcSet");

	public static readonly CacheKey JavaScript = CreatePermanent(nameof(JavaScript));

	public static readonly CacheKey Justify = CreatePermanent(nameof(Justify));

	public static readonly CacheKey K = CreatePermanent(nameof(K));

	public static readonly CacheKey TwoPageLeft = CreatePermanent("TwoPageLeft");

	public static readonly CacheKey Helvetica = CreatePermanent("Helvetica");

	public static readonly CacheKey Keywords = CreatePermanent(nameof(Keywords));

	public static readonly CacheKey Kids = CreatePermanent(nameof(Kids));

	public static readonly CacheKey ShadingType = CreatePermanent("ShadingType");

	public static readonly CacheKey Knockout = CreatePermanent(nameof(Knockout));

	public static readonly CacheKey HelveticaBold = CreatePermanent("Helvetica-Bold");

	/// <summary>
	/// A member called Name already exists, the property that decodes the bytes, so this key uses
	/// another identifier while its bytes are "Name".
	/// </summary>
	public static readonly CacheKey NameKey = CreatePermanent("Name");

	public static readonly CacheKey TwoColumnRight = CreatePermanent("TwoColumnRight");

	public static readonly CacheKey LZW = CreatePermanent(nameof(LZW));

	public static readonly CacheKey LZWDecode = CreatePermanent(nameof(LZWDecode));

	public static readonly CacheKey Lab = CreatePermanent(nameof(Lab));

	public static readonly CacheKey Label = CreatePermanent(nameof(Label));

	public static readonly CacheKey Lang = CreatePermanent(nameof(Lang));

	public static readonly CacheKey Last = CreatePermanent(nameof(Last));

	public static readonly CacheKey LastChar = CreatePermanent(nameof(LastChar));

	public static readonly CacheKey LastModified = CreatePermanent(nameof(LastModified));

	public static readonly CacheKey Layout = CreatePermanent(nameof(Layout));

	public static readonly CacheKey Leading = CreatePermanent(nameof(Leading));

	public static readonly CacheKey Length = CreatePermanent(nameof(Length));

	public static readonly CacheKey Limits = CreatePermanent(nameof(Limits));

	/// <summary>
	/// Bytes "LC". LineJoin and LineWidth below map to "LJ" and "LW" the same way: two-byte keys
	/// under longer field names.
	/// </summary>
	public static readonly CacheKey LineCap = CreatePermanent("LC");

	public static readonly CacheKey LineHeight = CreatePermanent(nameof(LineHeight));

	public static readonly CacheKey LineJoin = CreatePermanent("LJ");

	public static readonly CacheKey LineWidth = CreatePermanent("LW");

	public static readonly CacheKey Link = CreatePermanent(nameof(Link));

	public static readonly CacheKey List = CreatePermanent(nameof(List));

	public static readonly CacheKey ListNumbering = CreatePermanent(nameof(ListNumbering));

	public static readonly CacheKey LrTb = CreatePermanent(nameof(LrTb));

	public static readonly CacheKey MCID = CreatePermanent(nameof(MCID));

	public static readonly CacheKey MCR = CreatePermanent(nameof(MCR));

	public static readonly CacheKey MMType1 = CreatePermanent(nameof(MMType1));

	public static readonly CacheKey Mac = CreatePermanent(nameof(Mac));

	public static readonly CacheKey MacExpertEncoding = CreatePermanent(nameof(MacExpertEncoding));

	public static readonly CacheKey MacRomanEncoding = CreatePermanent(nameof(MacRomanEncoding));

	public static readonly CacheKey MarkInfo = CreatePermanent(nameof(MarkInfo));

	public static readonly CacheKey Marked = CreatePermanent(nameof(Marked));

	public static readonly CacheKey MaxLen = CreatePermanent(nameof(MaxLen));

	public static readonly CacheKey MaxWidth = CreatePermanent(nameof(MaxWidth));

	public static readonly CacheKey MediaBox = CreatePermanent(nameof(MediaBox));

	public static readonly CacheKey Metadata = CreatePermanent(nameof(Metadata));

	public static readonly CacheKey Middle = CreatePermanent(nameof(Middle));

	public static readonly CacheKey MissingWidth = CreatePermanent(nameof(MissingWidth));

	/// <summary>
	/// Bytes "ML". Lookups and WriteTo output use these two bytes, never the field name.
	/// </summary>
	public static readonly CacheKey MiterLimit = CreatePermanent("ML");

	public static readonly CacheKey ModDate = CreatePermanent(nameof(ModDate));

	public static readonly CacheKey N = CreatePermanent(nameof(N));

	public static readonly CacheKey Named = CreatePermanent(nameof(Named));

	public static readonly CacheKey Names = CreatePermanent(nameof(Names));

	public static readonly CacheKey NeedAppearances = CreatePermanent(nameof(NeedAppearances));

	public static readonly CacheKey Next = CreatePermanent(nameof(Next));

	public static readonly CacheKey NonFullScreenPageMode = CreatePermanent(nameof(NonFullScreenPageMode));

	public static readonly CacheKey None = CreatePermanent(nameof(None));

	public static readonly CacheKey Normal = CreatePermanent(nameof(Normal));

	public static readonly CacheKey Compatible = CreatePermanent(nameof(Compatible));

	public static readonly CacheKey Multiply = CreatePermanent(nameof(Multiply));

	public static readonly CacheKey Screen = CreatePermanent(nameof(Screen));

	public static readonly CacheKey Lighten = CreatePermanent(nameof(Lighten));

	public static readonly CacheKey ColorDodge = CreatePermanent(nameof(ColorDodge));

	public static readonly CacheKey Exclusion = CreatePermanent(nameof(Exclusion));

	public static readonly CacheKey Hue = CreatePermanent(nameof(Hue));

	public static readonly CacheKey FitBH = CreatePermanent(nameof(FitBH));

	public static readonly CacheKey Nums = CreatePermanent(nameof(Nums));

	public static readonly CacheKey O = CreatePermanent(nameof(O));

	public static readonly CacheKey OBJR = CreatePermanent(nameof(OBJR));

	public static readonly CacheKey OCProperties = CreatePermanent(nameof(OCProperties));

	public static readonly CacheKey Disc = CreatePermanent("Disc");

	public static readonly CacheKey HelveticaBoldOblique = CreatePermanent("Helvetica-BoldOblique");

	public static readonly CacheKey Obj = CreatePermanent(nameof(Obj));

	public static readonly CacheKey ObjectIds = CreatePermanent(nameof(ObjectIds));

	/// <summary>
	/// Operator01 through Operator21 each use nameof, so each key's bytes are its own identifier;
	/// for example, Operator07 holds "Operator07". Renaming any of them changes its bytes.
	/// </summary>
	public static readonly CacheKey Operator01 = CreatePermanent(nameof(Operator01));

	public static readonly CacheKey Operator02 = CreatePermanent(nameof(Operator02));

	public static readonly CacheKey Operator03 = CreatePermanent(nameof(Operator03));

	public static readonly CacheKey Operator04 = CreatePermanent(nameof(Operator04));

	public static readonly CacheKey Operator05 = CreatePermanent(nameof(Operator05));

	public static readonly CacheKey Operator06 = CreatePermanent(nameof(Operator06));

	public static readonly CacheKey Operator07 = CreatePermanent(nameof(Operator07));

	public static readonly CacheKey Operator08 = CreatePermanent(nameof(Operator08));

	public static readonly CacheKey Operator09 = CreatePermanent(nameof(Operator09));

	public static readonly CacheKey Operator10 = CreatePermanent(nameof(Operator10));

	public static readonly CacheKey Operator11 = CreatePermanent(nameof(Operator11));

	public static readonly CacheKey Operator12 = CreatePermanent(nameof(Operator12));

	public static readonly CacheKey Operator13 = CreatePermanent(nameof(Operator13));

	public static readonly CacheKey Operator14 = CreatePermanent(nameof(Operator14));

	public static readonly CacheKey Operator15 = CreatePermanent(nameof(Operator15));

	public static readonly CacheKey Operator16 = CreatePermanent(nameof(Operator16));

	public static readonly CacheKey Operator17 = CreatePermanent(nameof(Operator17));

	public static readonly CacheKey Operator18 = CreatePermanent(nameof(Operator18));

	public static readonly CacheKey Operator19 = CreatePermanent(nameof(Operator19));

	public static readonly CacheKey Operator20 = CreatePermanent(nameof(Operator20));

	public static readonly CacheKey Operator21 = CreatePermanent(nameof(Operator21));

	public static readonly CacheKey Opt = CreatePermanent(nameof(Opt));

	public static readonly CacheKey Order = CreatePermanent(nameof(Order));

	public static readonly CacheKey Ordering = CreatePermanent(nameof(Ordering));

	/// <summary>
	/// Bytes "op" in lowercase, while OverprintStroke below is "OP" and OverprintMode is "OPM". All
	/// three are distinct keys because comparison is byte-exact.
	/// </summary>
	public static readonly CacheKey OverprintFill = CreatePermanent("op");

	public static readonly CacheKey OverprintMode = CreatePermanent("OPM");

	public static readonly CacheKey OverprintStroke = CreatePermanent("OP");

	/// <summary>
	/// Bytes "OE". This is distinct from the single-byte O key above.
	/// </summary>
	public static readonly CacheKey OwnerEncryptionKey = CreatePermanent("OE");

	public static readonly CacheKey P = CreatePermanent(nameof(P));

	public static readonly CacheKey UpperAlpha = CreatePermanent("UpperAlpha");

	public static readonly CacheKey TimesRoman = CreatePermanent("Times-Roman");

	public static readonly CacheKey XYZ = CreatePermanent(nameof(XYZ));

	public static readonly CacheKey Padding = CreatePermanent(nameof(Padding));

	public static readonly CacheKey Page = CreatePermanent(nameof(Page));

	public static readonly CacheKey Fit = CreatePermanent(nameof(Fit));

	public static readonly CacheKey PageLabels = CreatePermanent(nameof(PageLabels));

	public static readonly CacheKey PageLayout = CreatePermanent(nameof(PageLayout));

	public static readonly CacheKey PageMode = CreatePermanent(nameof(PageMode));

	public static readonly CacheKey Pages = CreatePermanent(nameof(Pages));

	public static readonly CacheKey PaintType = CreatePermanent(nameof(PaintType));

	public static readonly CacheKey Parent = CreatePermanent(nameof(Parent));

	public static readonly CacheKey ParentTree = CreatePermanent(nameof(ParentTree));

	public static readonly CacheKey ParentTreeNextKey = CreatePermanent(nameof(ParentTreeNextKey));

	public static readonly CacheKey Pattern = CreatePermanent(nameof(Pattern));

	public static readonly CacheKey Luminosity = CreatePermanent(nameof(Luminosity));

	public static readonly CacheKey PatternType = CreatePermanent(nameof(PatternType));

	public static readonly CacheKey Perceptual = CreatePermanent(nameof(Perceptual));

	public static readonly CacheKey Pg = CreatePermanent(nameof(Pg));

	public static readonly CacheKey Placement = CreatePermanent(nameof(Placement));

	public static readonly CacheKey FreeText = CreatePermanent("FreeText");

	public static readonly CacheKey PS = CreatePermanent(nameof(PS));

	public static readonly CacheKey Predictor = CreatePermanent(nameof(Predictor));

	public static readonly CacheKey Prev = CreatePermanent(nameof(Prev));

	public static readonly CacheKey Producer = CreatePermanent(nameof(Producer));

	public static readonly CacheKey Courier = CreatePermanent("Courier");

	public static readonly CacheKey Q = CreatePermanent(nameof(Q));

	public static readonly CacheKey RF = CreatePermanent(nameof(RF));

	public static readonly CacheKey RGB = CreatePermanent(nameof(RGB));

	public static readonly CacheKey RL = CreatePermanent(nameof(RL));

	public static readonly CacheKey Range = CreatePermanent(nameof(Range));

	public static readonly CacheKey FitBV = CreatePermanent(nameof(FitBV));

	public static readonly CacheKey Recipients = CreatePermanent(nameof(Recipients));

	public static readonly CacheKey Rect = CreatePermanent(nameof(Rect));

	public static readonly CacheKey Ref = CreatePermanent(nameof(Ref));

	public static readonly CacheKey Reference = CreatePermanent(nameof(Reference));

	public static readonly CacheKey Registry = CreatePermanent(nameof(Registry));

	public static readonly CacheKey RelativeColorimetric = CreatePermanent(nameof(RelativeColorimetric));

	public static readonly CacheKey RenderingIntent = CreatePermanent("RI");

	public static readonly CacheKey Renditions = CreatePermanent(nameof(Renditions));

	/// <summary>
	/// The field is Revision but the key is the single byte "R".
	/// </summary>
	public static readonly CacheKey Revision = CreatePermanent("R");

	public static readonly CacheKey RlTb = CreatePermanent(nameof(RlTb));

	public static readonly CacheKey Role = CreatePermanent(nameof(Role));

	public static readonly CacheKey RoleMap = CreatePermanent(nameof(RoleMap));

	public static readonly CacheKey Rotate = CreatePermanent(nameof(Rotate));

	public static readonly CacheKey RowSpan = CreatePermanent(nameof(RowSpan));

	public static readonly CacheKey RubyAlign = CreatePermanent(nameof(RubyAlign));

	public static readonly CacheKey RubyPosition = CreatePermanent(nameof(RubyPosition));

	public static readonly CacheKey RunLengthDecode = CreatePermanent(nameof(RunLengthDecode));

	public static readonly CacheKey SMask = CreatePermanent(nameof(SMask));

	public static readonly CacheKey CourierBold = CreatePermanent("Courier-Bold");

	public static readonly CacheKey Saturation = CreatePermanent(nameof(Saturation));

	public static readonly CacheKey Scope = CreatePermanent(nameof(Scope));

	public static readonly CacheKey Perms = CreatePermanent("Perms");

	public static readonly CacheKey ExtGState = CreatePermanent("ExtGState");

	public static readonly CacheKey Separation = CreatePermanent(nameof(Separation));

	public static readonly CacheKey Shape = CreatePermanent(nameof(Shape));

	public static readonly CacheKey Sig = CreatePermanent(nameof(Sig));

	public static readonly CacheKey SigFlags = CreatePermanent(nameof(SigFlags));

	public static readonly CacheKey Size = CreatePermanent(nameof(Size));

	public static readonly CacheKey Darken = CreatePermanent(nameof(Darken));

	public static readonly CacheKey SmoothnessTolerance = CreatePermanent("SM");

	public static readonly CacheKey SpaceAfter = CreatePermanent(nameof(SpaceAfter));

	public static readonly CacheKey SpaceBefore = CreatePermanent(nameof(SpaceBefore));

	public static readonly CacheKey SpotFunction = CreatePermanent(nameof(SpotFunction));

	public static readonly CacheKey Square = CreatePermanent(nameof(Square));

	public static readonly CacheKey St = CreatePermanent(nameof(St));

	public static readonly CacheKey Stamp = CreatePermanent(nameof(Stamp));

	public static readonly CacheKey StandardEncoding = CreatePermanent(nameof(StandardEncoding));

	public static readonly CacheKey Start = CreatePermanent(nameof(Start));

	public static readonly CacheKey StartIndent = CreatePermanent(nameof(StartIndent));

	public static readonly CacheKey StemH = CreatePermanent(nameof(StemH));

	public static readonly CacheKey StemV = CreatePermanent(nameof(StemV));

	/// <summary>
	/// Bytes "Stm", followed by "StmF" and "StrF". Each has a different length or content, so each
	/// is its own cache entry.
	/// </summary>
	public static readonly CacheKey Stream = CreatePermanent("Stm");

	public static readonly CacheKey StreamFilter = CreatePermanent("StmF");

	public static readonly CacheKey StringFilter = CreatePermanent("StrF");

	public static readonly CacheKey StrokeAdjustment = CreatePermanent("SA");

	/// <summary>
	/// Bytes "CA" in uppercase. This is the case-distinct partner of FillAlpha's "ca".
	/// </summary>
	public static readonly CacheKey StrokeAlpha = CreatePermanent("CA");

	public static readonly CacheKey StructElem = CreatePermanent(nameof(StructElem));

	public static readonly CacheKey StructTreeRoot = CreatePermanent(nameof(StructTreeRoot));

	public static readonly CacheKey Style = CreatePermanent(nameof(Style));

	public static readonly CacheKey SubFilter = CreatePermanent(nameof(SubFilter));

	public static readonly CacheKey Subject = CreatePermanent(nameof(Subject));

	public static readonly CacheKey Summary = CreatePermanent(nameof(Summary));

	public static readonly CacheKey Supplement = CreatePermanent(nameof(Supplement));

	public static readonly CacheKey Suspects = CreatePermanent(nameof(Suspects));

	public static readonly CacheKey T = CreatePermanent(nameof(T));

	public static readonly CacheKey TBorderStyle = CreatePermanent(nameof(TBorderStyle));

	public static readonly CacheKey TM = CreatePermanent(nameof(TM));

	public static readonly CacheKey TPadding = CreatePermanent(nameof(TPadding));

	public static readonly CacheKey TU = CreatePermanent(nameof(TU));

	public static readonly CacheKey Table = CreatePermanent(nameof(Table));

	public static readonly CacheKey Tabs = CreatePermanent(nameof(Tabs));

	public static readonly CacheKey Properties = CreatePermanent("Properties");

	public static readonly CacheKey TbRl = CreatePermanent(nameof(TbRl));

	public static readonly CacheKey Templates = CreatePermanent(nameof(Templates));

	public static readonly CacheKey TextAlign = CreatePermanent(nameof(TextAlign));

	public static readonly CacheKey TextDecorationColor = CreatePermanent(nameof(TextDecorationColor));

	public static readonly CacheKey TextDecorationThickness = CreatePermanent(nameof(TextDecorationThickness));

	public static readonly CacheKey TextDecorationType = CreatePermanent(nameof(TextDecorationType));

	public static readonly CacheKey TextIndent = CreatePermanent(nameof(TextIndent));

	/// <summary>
	/// Bytes "TK". The field name is not used for matching.
	/// </summary>
	public static readonly CacheKey TextKnockout = CreatePermanent("TK");

	public static readonly CacheKey Crypt = CreatePermanent("Crypt");

	public static readonly CacheKey FitH = CreatePermanent(nameof(FitH));

	public static readonly CacheKey Title = CreatePermanent(nameof(Title));

	public static readonly CacheKey ToUnicode = CreatePermanent(nameof(ToUnicode));

	/// <summary>
	/// Bytes "TR". TransferFunction2 on the next field is "TR2", one byte longer and therefore a
	/// separate key.
	/// </summary>
	public static readonly CacheKey TransferFunction = CreatePermanent("TR");

	public static readonly CacheKey TransferFunction2 = CreatePermanent("TR2");

	public static readonly CacheKey Trapped = CreatePermanent(nameof(Trapped));

	public static readonly CacheKey TrimBox = CreatePermanent(nameof(TrimBox));

	public static readonly CacheKey TrueType = CreatePermanent(nameof(TrueType));

	public static readonly CacheKey Tx = CreatePermanent(nameof(Tx));

	public static readonly CacheKey Type = CreatePermanent(nameof(Type));

	public static readonly CacheKey Type0 = CreatePermanent(nameof(Type0));

	public static readonly CacheKey Type1 = CreatePermanent(nameof(Type1));

	public static readonly CacheKey Type3 = CreatePermanent(nameof(Type3));

	public static readonly CacheKey UF = CreatePermanent(nameof(UF));

	public static readonly CacheKey URI = CreatePermanent(nameof(URI));

	public static readonly CacheKey URLS = CreatePermanent(nameof(URLS));

	public static readonly CacheKey TwoColumnLeft = CreatePermanent("TwoColumnLeft");

	/// <summary>
	/// Bytes "UCR". UndercolorRemoval2 right after it holds "UCR2".
	/// </summary>
	public static readonly CacheKey UndercolorRemoval = CreatePermanent("UCR");

	public static readonly CacheKey UndercolorRemoval2 = CreatePermanent("UCR2");

	public static readonly CacheKey Unix = CreatePermanent(nameof(Unix));

	public static readonly CacheKey TimesBoldItalic = CreatePermanent("Times-BoldItalic");

	public static readonly CacheKey UseCMap = CreatePermanent(nameof(UseCMap));

	public static readonly CacheKey UserEncryptionKey = CreatePermanent("UE");

	/// <summary>
	/// The single byte "U". UserEncryptionKey just above holds "UE", a separate two-byte key.
	/// </summary>
	public static readonly CacheKey UserKey = CreatePermanent("U");

	public static readonly CacheKey UserProperties = CreatePermanent(nameof(UserProperties));

	public static readonly CacheKey V = CreatePermanent(nameof(V));

	public static readonly CacheKey Version = CreatePermanent(nameof(Version));

	public static readonly CacheKey Column = CreatePermanent("Column");

	public static readonly CacheKey ViewerPreferences = CreatePermanent(nameof(ViewerPreferences));

	public static readonly CacheKey W = CreatePermanent(nameof(W));

	public static readonly CacheKey W2 = CreatePermanent(nameof(W2));

	public static readonly CacheKey WMode = CreatePermanent(nameof(WMode));

	public static readonly CacheKey Warichu = CreatePermanent(nameof(Warichu));

	public static readonly CacheKey WhitePoint = CreatePermanent(nameof(WhitePoint));

	public static readonly CacheKey Widget = CreatePermanent(nameof(Widget));

	public static readonly CacheKey Width = CreatePermanent(nameof(Width));

	public static readonly CacheKey Widths = CreatePermanent(nameof(Widths));

	public static readonly CacheKey WinAnsiEncoding = CreatePermanent(nameof(WinAnsiEncoding));

	public static readonly CacheKey Difference = CreatePermanent(nameof(Difference));

	public static readonly CacheKey WritingMode = CreatePermanent(nameof(WritingMode));

	public static readonly CacheKey XFA = CreatePermanent(nameof(XFA));

	public static readonly CacheKey XHeight = CreatePermanent(nameof(XHeight));

	public static readonly CacheKey XObject = CreatePermanent(nameof(XObject));

	public static readonly CacheKey XRef = CreatePermanent(nameof(XRef));

	public static readonly CacheKey XRefStm = CreatePermanent(nameof(XRefStm));

	/// <summary>
	/// A literal holding "Length1". It is distinct from the nameof-based Length, whose bytes lack
	/// the trailing digit.
	/// </summary>
	public static readonly CacheKey Length1 = CreatePermanent("Length1");

	public static readonly CacheKey Xsquare = CreatePermanent(nameof(Xsquare));

	public static readonly CacheKey ZapfDingbats = CreatePermanent("ZapfDingbats");

	public static readonly CacheKey Ysquare = CreatePermanent(nameof(Ysquare));

	public static readonly CacheKey Zero = CreatePermanent(nameof(Zero));

	public static readonly CacheKey tv = CreatePermanent("tv");

	public static readonly CacheKey neutral = CreatePermanent("neutral");

	/// <summary>
	/// nameof of a lowercase identifier gives lowercase bytes "div". Renaming the field to Div
	/// would change the key.
	/// </summary>
	public static readonly CacheKey div = CreatePermanent(nameof(div));

	public static readonly CacheKey off = CreatePermanent("off");

	public static readonly CacheKey CourierBoldOblique = CreatePermanent("Courier-BoldOblique");

	public static readonly CacheKey LowerRoman = CreatePermanent("LowerRoman");

	public static readonly CacheKey Symbol = CreatePermanent("Symbol");

	public static readonly CacheKey TimesBold = CreatePermanent("Times-Bold");

	public static readonly CacheKey HelveticaOblique = CreatePermanent("Helvetica-Oblique");

	public static readonly CacheKey TwoPageRight = CreatePermanent("TwoPageRight");

	public static readonly CacheKey Circle = CreatePermanent("Circle");

	public static readonly CacheKey Decimal = CreatePermanent("Decimal");

	public static readonly CacheKey cb = CreatePermanent("cb");

	public static readonly CacheKey Row = CreatePermanent("Row");

	public static readonly CacheKey Both = CreatePermanent("Both");

	public static readonly CacheKey pb = CreatePermanent("pb");

	public static readonly CacheKey UpperRoman = CreatePermanent("UpperRoman");

	/// <summary>
	/// Last static key. GetOrCreate reads the static Cache field, so any outside call to FromBytes
	/// or FromName first forces the whole type initializer to finish. Every permanent entry above
	/// is therefore in the cache before such a lookup runs.
	/// </summary>
	public static readonly CacheKey SinglePage = CreatePermanent("SinglePage");

	/// <summary>
	/// Decodes the bytes as ASCII on each call. .NET's default ASCII decoder turns bytes 128 to 255
	/// into '?', so for such keys Name differs from what WriteTo emits; the DebuggerDisplay on the
	/// class shows this value.
	/// </summary>
	public string Name => System.Text.Encoding.ASCII.GetString(ValueBytes, 0, ValueBytes.Length);

	/// <summary>
	/// Private, so every instance comes from GetOrCreate and is registered in the cache first. The
	/// array is stored as given, the same one the cache's KeyWrapper holds.
	/// </summary>
	private CacheKey(byte[] value)
	{
		ValueBytes = value;
	}

	/// <summary>
	/// Looks up or creates a key for any byte string, returning the cached instance on a hit,
	/// whether permanent or not. On a miss it caches a new instance with the sliding expiry below.
	/// The array is not copied, so callers should leave it unchanged afterwards.
	/// </summary>
	public static CacheKey FromBytes(byte[] value)
	{
		MemoryCacheEntryOptions options = new MemoryCacheEntryOptions();
		// Each successful lookup moves expiry 12 minutes past that access. Example: created at
		// minute 0 and fetched at minute 10, the entry lasts until minute 22. If it is next
		// fetched at minute 23, it has lapsed and a new instance is made. That new instance is a
		// different object but still compares equal by bytes.
		options.SetSlidingExpiration(TimeSpan.FromMinutes(12.0));
		MemoryCacheEntryOptions options2 = options;
		// These options only matter on a miss. A hit returns the stored entry without setting it
		// again, so bytes that match a permanent key keep NeverRemove and no expiry.
		return GetOrCreate(value, options2);
	}

	/// <summary>
	/// ASCII has no byte for characters above U+007F, and .NET's default ASCII encoder writes '?'
	/// (byte 63) for them. So FromName("é") and FromName("?") give the same key.
	/// </summary>
	public static CacheKey FromName(string name)
	{
		return FromName(name, System.Text.Encoding.ASCII);
	}

	/// <summary>
	/// The key depends only on the encoded bytes, not on which encoding produced them. UTF-8 "é"
	/// yields C3 A9 and is the same key as FromBytes over those two bytes. Name reads them back as
	/// ASCII and shows "??".
	/// </summary>
	public static CacheKey FromName(string name, System.Text.Encoding encoding)
	{
		return FromBytes(encoding.GetBytes(name));
	}

	/// <summary>
	/// Called only from static field initializers in this class, and always encodes as ASCII.
	/// Passing a string that is already cached returns the first instance, as with D and
	/// DashPattern. If GetOrCreate throws here, the type initializer fails.
	/// </summary>
	private static CacheKey CreatePermanent(string s)
	{
		byte[] bytes = System.Text.Encoding.ASCII.GetBytes(s);
		MemoryCacheEntryOptions options = new MemoryCacheEntryOptions();
		// NeverRemove exempts the entry from compaction. No expiration is set, so FromBytes calls
		// for the same bytes later keep finding this instance.
		options.SetPriority(CacheItemPriority.NeverRemove);
		MemoryCacheEntryOptions options2 = options;
		return GetOrCreate(bytes, options2);
	}

	/// <summary>
	/// Lookup-or-insert shared by every factory. The bytes are wrapped so the cache compares them
	/// by content. A hit returns the stored instance and ignores options. A miss builds a CacheKey
	/// over the same array and stores it under the given options. Callers never depend on getting
	/// one particular instance back, because Equals falls back to comparing bytes.
	/// </summary>
	private static CacheKey GetOrCreate(byte[] value, MemoryCacheEntryOptions options)
	{
		try
		{
			KeyWrapper key = new KeyWrapper(value);
			// TryGetValue<CacheKey> also reports false if the stored value is not a CacheKey. Only
			// CacheKeys are ever stored here, so false means no live entry for these bytes, for
			// example because a sliding entry lapsed.
			if (Cache.TryGetValue<CacheKey>(key, out var value2))
			{
				return value2;
			}
			// The new key and its KeyWrapper share a single array.
			CacheKey result = new CacheKey(value);
			Cache.Set(key, result, options);
			return result;
		}
		catch (Exception innerException)
		{
			// Any failure while wrapping, looking up or storing is rethrown as PageException, with
			// the cause kept as the inner exception. During static initialization this surfaces as
			// a failed type initializer.
			throw new PageException("Can't create name.", innerException);
		}
	}

	/// <summary>
	/// Writes the key as a PDF name: one slash, then each byte either as itself or as '#' followed
	/// by two uppercase hex digits. The lexer's RegularChars table decides which bytes pass through
	/// unchanged.
	/// </summary>
	public void WriteTo(IByteSink writer)
	{
		// 47 is ASCII '/'. It is written once before the loop, so an empty name writes just "/".
		writer.WriteByte(47);
		byte[] bytes = ValueBytes;
		foreach (byte b in bytes)
		{
			// 35 is ASCII '#'. It is tested before RegularChars, so a literal '#' always goes out
			// as "#23" (0x23 = 35) whatever that table says, and is never read back as the start
			// of an escape.
			if (b == 35)
			{
				writer.WriteByte(35);
				writer.WriteByte(50);
				writer.WriteByte(51);
			}
			else if (ObjectLexer.RegularChars[b])
			{
				writer.WriteByte(b);
			}
			else
			{
				// Escape path: the high nibble first, then the low nibble. Example: byte 200
				// (0xC8), if RegularChars rejects it, gives 200 >> 4 = 12, which is 'C', and 200 &
				// 0xF = 8, which is '8'. The output is "#C8".
				writer.WriteByte(35);
				writer.WriteByte(HexDigits[b >> 4]);
				writer.WriteByte(HexDigits[b & 0xF]);
			}
		}
	}

	/// <summary>
	/// Null gives false. The same reference gives true without reading the bytes. Otherwise the two
	/// byte arrays are compared, so a key that lapsed and was recreated still equals an instance
	/// kept from before.
	/// </summary>
	public bool Equals(CacheKey other)
	{
		// `is null` and the cast to object below get past the overloaded ==, which would otherwise
		// call back into Equals.
		if (other is null)
		{
			return false;
		}
		if ((object)this == other)
		{
			return true;
		}
		return ByteArrayComparer.AreEqual(ValueBytes, other.ValueBytes);
	}

	/// <summary>
	/// The type test comes after the null and reference checks. Anything that is not a CacheKey is
	/// unequal, including a string with the same text.
	/// </summary>
	public override bool Equals(object? other)
	{
		if (other == null)
		{
			return false;
		}
		if ((object)this == other)
		{
			return true;
		}
		if (other is CacheKey other2)
		{
			return Equals(other2);
		}
		return false;
	}

	/// <summary>
	/// Hashes the same bytes that Equals compares, using the shared ByteComparer. A null array
	/// hashes to 0.
	/// </summary>
	public override int GetHashCode()
	{
		if (ValueBytes != null)
		{
			return ByteComparer.GetHashCode(ValueBytes);
		}
		return 0;
	}

	/// <summary>
	/// Handles nulls itself: two nulls are equal and exactly one null is unequal, so `key == null`
	/// never reaches Equals. Otherwise it defers to byte equality, which makes == compare values,
	/// not references.
	/// </summary>
	public static bool operator ==(CacheKey? a, CacheKey? b)
	{
		if (a is null && b is null)
		{
			return true;
		}
		if (a is null || b is null)
		{
			return false;
		}
		return a.Equals(b);
	}

	/// <summary>
	/// Defined as the negation of ==, so it follows the same null rules. A non-null key != null is
	/// true.
	/// </summary>
	public static bool operator !=(CacheKey? a, CacheKey? b)
	{
		return !(a == b);
	}
}
