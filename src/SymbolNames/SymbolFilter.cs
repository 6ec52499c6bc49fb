/*
 * Sorts names into three fixed string sets and maps names to other names through an ItemLookup
 * section. The static constructor fills the sets once, by passing each integer in the three key
 * arrays to ResourceKeyProvider.StringLookup.GetMessage, so the sets are ready before any static
 * check or instance is used. ResolveName consults the reserved set first and only then the section
 * given to the constructor; MapMemberNames walks the section's root record.
 */
using System.Collections.Generic;
using App.Caching2;
using Naming;

namespace SymbolNames;

internal class SymbolFilter
{
	/// <summary>
	/// Set once by the constructor; GetHost returns it for both lookup methods.
	/// </summary>
	private readonly ItemLookup.ItemLookupSection host;

	private static readonly HashSet<string> reservedNames;

	private static readonly HashSet<string> keywords;

	private static readonly HashSet<string> predefinedTypes;

	/// <summary>
	/// Each entry is an integer expression evaluated at compile time; only the resulting value
	/// matters, as the key handed to GetMessage.
	/// </summary>
	private static readonly int[] ReservedNameKeys =
	{
		-1049602413 ^ -1049604107,
		460237974 << 1 ^ 920470380,
		-1102317166 ^ -1102323576,
		~1372938299 ^ -1372945054,
		unchecked(2093916543 - -1831421628) ^ -369626777,
		1529403933 ^ 1529398053,
		8168037 ^ 8172799,
		958177326 ^ 958184232,
		unchecked(1038401977 - -1656262996) ^ -1600305123,
		unchecked(-714990286 + 2100243715) ^ 1385255917,
		-882737605 << 6 ^ -660630312,
		2028619774 ^ 2028625330,
		1495409660 ^ 1495415238,
		-2037967027 ^ -2037966747,
		1989808755 ^ 1989807067,
		-1364795475 ^ -1364802019,
		~88760738 ^ -88766491,
		-1102317166 ^ -1102323630,
		-751518312 ^ -371811986 ^ 987905342,
		1878257406 ^ 1878259502,
		~358974012 ^ -358980571,
		1092951121 >> 4 ^ 68307905,
		1495409660 ^ 1495415312,
		-690498135 >> 4 ^ -43162452,
		-1442293928 << 2 ^ -1474213922,
		2028619774 ^ 2028625122,
		-66053687 ^ -66059463,
		693332092 ^ 693334694,
		-1383189143 ^ -1383190639,
		unchecked(1427722943 + -15620966) ^ 1412099477,
		-1231480386 ^ 1104931805 ^ -146610047,
		357414664 ^ 357412282,
		1843487677 ^ 1843493347,
		8168037 ^ 8173643,
		-1169230428 ^ -1169231920,
		-1349093218 << 1 ^ 1596770068,
		1064995256 ^ 1064997096,
		-882737605 << 6 ^ -660630324,
		-1859469589 << 5 ^ 626508908,
		unchecked(-1217201936 + -1246024488) ^ 1831747410,
		unchecked(19600124 + 673036581) ^ 692639309,
		1534115374 << 3 ^ -611980318,
		1726001831 ^ 1725999149,
		-682392722 ^ -682387382,
		1703085545 ^ 1703091927,
		2008830229 ^ 2008828451,
		1245591812 << 3 ^ 1374802266,
		unchecked(-706963785 - 10735150) ^ -717696737,
		unchecked(2093916543 - -1831421628) ^ -369626703
	};

	private static readonly int[] KeywordKeys =
	{
		-1169230428 ^ -1169232702,
		-730505182 ^ -730498462,
		1670110447 ^ 1670104565,
		unchecked(-1178809943 + -16790470) ^ -1195602107,
		unchecked(1390010318 - 1612481493) ^ -222477659,
		-863454169 ^ -863459777,
		~358974012 ^ -358979697
	};

	private static readonly int[] PredefinedTypeKeys =
	{
		unchecked(-(1902922417)) ^ -1902923915,
		2039380640 >> 4 ^ 127461506,
		unchecked(19600124 + 673036581) ^ 692639113,
		-1426193205 ^ -1426186885,
		2146064048 >> 3 ^ 268260206,
		~-1701551257 ^ 1701545304,
		~-1058987069 ^ 1058981364,
		460237974 << 1 ^ 920469756,
		1989808755 ^ 1989806997,
		-1036282370 ^ -1036283910,
		357414664 ^ 357412580,
		-413872768 ^ -413870986,
		1495409660 ^ 1495415106,
		1070714489 ^ -1165978372 ^ -2058272359,
		2039380640 >> 4 ^ 127466842,
		1587827983 ^ 1587826645,
		2146064048 >> 3 ^ 268259374,
		~358974012 ^ -358979825,
		253858594 ^ -2024833641 ^ -2005994409
	};

	[System.Runtime.CompilerServices.SpecialName]
	public ItemLookup.ItemLookupSection GetHost()
	{
		return host;
	}

	static SymbolFilter()
	{
		reservedNames = new HashSet<string>();
		keywords = new HashSet<string>();
		predefinedTypes = new HashSet<string>();
		// The key arrays are field initializers, which run before this body, so they are filled
		// when the loops read them.
		foreach (int key in ReservedNameKeys)
		{
			// HashSet.Add ignores a repeat, so two keys giving the same string leave one entry.
			reservedNames.Add(ResourceKeyProvider.StringLookup.GetMessage(key));
		}
		foreach (int key in KeywordKeys)
		{
			keywords.Add(ResourceKeyProvider.StringLookup.GetMessage(key));
		}
		foreach (int key in PredefinedTypeKeys)
		{
			predefinedTypes.Add(ResourceKeyProvider.StringLookup.GetMessage(key));
		}
	}

	public SymbolFilter(ItemLookup.ItemLookupSection section)
	{
		host = section;
	}

	/// <summary>
	/// Names in the reserved set come back unchanged without touching the section; any other name
	/// is looked up by CacheKey.FromName, giving null when the section has no entry.
	/// </summary>
	public string ResolveName(string name)
	{
		if (reservedNames.Contains(name))
		{
			return name;
		}
		NameWrapper nameWrapper = GetHost().LookupItem(CacheKey.FromName(name));
		if (nameWrapper == null)
		{
			return null;
		}
		return nameWrapper.Value.Name;
	}

	public Dictionary<string, string> MapMemberNames()
	{
		Dictionary<string, string> names = new Dictionary<string, string>();
		ObjectTree.TreeNode root = GetHost().GetRootRecord();
		// Dictionary.Add throws ArgumentException if two keys share a Name, so each key name in
		// the root record must be distinct.
		foreach (CacheKey item in root.GetKeys())
		{
			names.Add(item.Name, root.GetName(item).Name);
		}
		return names;
	}

	/// <summary>
	/// The three static checks need no instance and only read the sets filled by the static
	/// constructor.
	/// </summary>
	public static bool IsReserved(string name)
	{
		return reservedNames.Contains(name);
	}

	public static bool IsKeyword(string name)
	{
		return keywords.Contains(name);
	}

	public static bool IsPredefinedType(string name)
	{
		return predefinedTypes.Contains(name);
	}
}
