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
	private static readonly ByteArrayComparer ByteComparer;

	private readonly byte[] ValueBytes;

	private static readonly byte[] HexDigits;

	private static readonly MemoryCache Cache;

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

	public static readonly CacheKey BBox;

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

	public static readonly CacheKey FormType;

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

	public static readonly CacheKey Id;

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

	public static readonly CacheKey Info;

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

	public static readonly CacheKey Matrix;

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

	public static readonly CacheKey Primary;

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

	public static readonly CacheKey Resources2;

	public static readonly CacheKey Name389;

	public static readonly CacheKey Name390;

	public static readonly CacheKey Name391;

	public static readonly CacheKey Name392;

	public static readonly CacheKey Name393;

	public static readonly CacheKey Name394;

	public static readonly CacheKey Name395;

	public static readonly CacheKey Name396;

	public static readonly CacheKey Root2;

	public static readonly CacheKey Name398;

	public static readonly CacheKey Name399;

	public static readonly CacheKey Name400;

	public static readonly CacheKey Name401;

	public static readonly CacheKey Name402;

	public static readonly CacheKey Name403;

	public static readonly CacheKey Name404;

	public static readonly CacheKey Name405;

	public static readonly CacheKey Tertiary;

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

	public static readonly CacheKey Secondary;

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

	public static readonly CacheKey StructParent;

	public static readonly CacheKey StructParents;

	public static readonly CacheKey Name441;

	public static readonly CacheKey Name442;

	public static readonly CacheKey Name443;

	public static readonly CacheKey Name444;

	public static readonly CacheKey Subtype;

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

	public static readonly CacheKey Attachments2;

	public static readonly CacheKey Name506;

	public static readonly CacheKey None2;

	public static readonly CacheKey OptionalContent2;

	public static readonly CacheKey Outlines;

	public static readonly CacheKey Thumbnails;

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
	/// Decodes the bytes as ASCII. Bytes above 127 do not round-trip and come back as '?', so use
	/// WriteTo, not Name, when the exact bytes matter.
	/// </summary>
	public string Name => Encoding.ASCII.GetString(ValueBytes, 0, ValueBytes.Length);

	/// <summary>
	/// Private, so every instance goes through GetOrCreate and its cache.
	/// </summary>
	private CacheKey(byte[] value)
	{
		ValueBytes = value;
	}

	/// <summary>
	/// Creates or reuses a key for arbitrary bytes. The entry has a 12-minute sliding expiration,
	/// so a key that goes unused that long can be evicted. A later request then builds a new
	/// instance with equal bytes. Because of that, callers must compare keys with Equals or ==, not
	/// by reference.
	/// </summary>
	public static CacheKey FromBytes(byte[] value)
	{
		MemoryCacheEntryOptions options = new MemoryCacheEntryOptions();
		// Each lookup of the entry restarts the 12-minute window.
		options.SetSlidingExpiration(TimeSpan.FromMinutes(12.0));
		MemoryCacheEntryOptions options2 = options;
		return GetOrCreate(value, options2);
	}

	public static CacheKey FromName(string name)
	{
		// Names given without an encoding are converted as ASCII.
		return FromName(name, Encoding.ASCII);
	}

	public static CacheKey FromName(string name, Encoding encoding)
	{
		// The bytes come from the given encoding, so the same string can map to different keys
		// under different encodings.
		return FromBytes(encoding.GetBytes(name));
	}

	/// <summary>
	/// Used for the predefined static keys. The NeverRemove priority keeps these entries from being
	/// evicted, so the static fields and later lookups of the same bytes keep resolving to the same
	/// instance.
	/// </summary>
	private static CacheKey CreatePermanent(string s)
	{
		byte[] bytes = Encoding.ASCII.GetBytes(s);
		MemoryCacheEntryOptions options = new MemoryCacheEntryOptions();
		options.SetPriority(CacheItemPriority.NeverRemove);
		MemoryCacheEntryOptions options2 = options;
		return GetOrCreate(bytes, options2);
	}

	/// <summary>
	/// Returns the one cached instance for the given byte content, or creates and caches one. The
	/// lookup goes through KeyWrapper so that two arrays with the same bytes find the same entry.
	/// Identical references are not required.
	/// </summary>
	private static CacheKey GetOrCreate(byte[] value, MemoryCacheEntryOptions options)
	{
		try
		{
			KeyWrapper key = new KeyWrapper(value);
			if (Cache.TryGetValue<CacheKey>(key, out var value2))
			{
				return value2;
			}
			// The new key keeps the caller's array without copying it. Changing that array
			// afterwards would change both this key's value and its cache entry's hash.
			CacheKey result = new CacheKey(value);
			Cache.Set(key, result, options);
			return result;
		}
		catch (Exception innerException)
		{
			// Any failure in the lookup or the insert is rethrown as a PageException. The original
			// exception is kept as the inner exception.
			throw new PageException("Can't create name.", innerException);
		}
	}

	/// <summary>
	/// Writes the key in its escaped text form: a leading '/' (47), then each byte either as is or
	/// as '#' plus two hex digits. The value bytes are never changed, only the output is escaped.
	/// </summary>
	public void WriteTo(IByteSink writer)
	{
		writer.WriteByte(47);
		byte[] bytes = ValueBytes;
		foreach (byte b in bytes)
		{
			// A literal '#' (35) has to be escaped, because on its own it would be read back as
			// the start of an escape. It is written as "#23", since 0x23 is the code of '#'. This
			// check must stay ahead of the RegularChars test so that '#' never goes out unescaped.
			if (b == 35)
			{
				writer.WriteByte(35);
				writer.WriteByte(50);
				writer.WriteByte(51);
			}
			else if (ObjectLexer.RegularChars[b])
			{
				// Bytes the lexer counts as regular characters are copied unchanged.
				writer.WriteByte(b);
			}
			else
			{
				// Every other byte goes out as '#' plus its high nibble and then its low nibble,
				// looked up in HexDigits. For example, byte 0x20 is written as '#', then
				// HexDigits[2], then HexDigits[0].
				writer.WriteByte(35);
				writer.WriteByte(HexDigits[b >> 4]);
				writer.WriteByte(HexDigits[b & 0xF]);
			}
		}
	}

	/// <summary>
	/// Equality depends only on byte content. The reference check is a shortcut for the common case
	/// where both sides are the same cached instance.
	/// </summary>
	public bool Equals(CacheKey other)
	{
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
	/// Any object that is not a CacheKey is never equal to this one.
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
	/// The hash uses the same byte content as Equals, which keeps equal keys hashing alike.
	/// </summary>
	public override int GetHashCode()
	{
		if (ValueBytes != null)
		{
			return ByteComparer.GetHashCode(ValueBytes);
		}
		// A key with a null array hashes to 0.
		return 0;
	}

	/// <summary>
	/// Two nulls compare equal and null against a key compares unequal. Otherwise the result comes
	/// from the byte comparison in Equals.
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

	public static bool operator !=(CacheKey? a, CacheKey? b)
	{
		return !(a == b);
	}
}
