/*
 * Loads glyph names, each mapped to a sequence of UTF-16 code units, from a packed resource once
 * in the static constructor. It indexes them two ways: by name and by the code-unit string. A name
 * lookup falls back to one shared unknown entry, and a single code unit finds either the first or
 * all matching names.
 */
namespace StandardGlyphNames;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FENREZA.Core.Properties;

class GlyphName
{
	public string Name { get; private set; }
	char[] charCodes;

	public static readonly Dictionary<string, GlyphName> ByName;
	public static readonly Dictionary<string, List<GlyphName>> ByCharacters;
	static readonly GlyphName Unknown;

	static GlyphName()
	{
		ByName = new Dictionary<string, GlyphName>();
		ByCharacters = new Dictionary<string, List<GlyphName>>();
		Unknown = new GlyphName(
			ResourceKeyProvider.StringLookup.GetMessage(-7660030 >> 1 ^ -3873347),
			ResourceKeyProvider.StringLookup.GetMessage(-1961573098 ^ -75512985 ^ 1886022861)
			);

		var bytes = FontResources.CharacterNames;
		// Each record is a length byte, that many ASCII name bytes, a count byte, then count
		// two-byte code units; for example, a one-letter name with one unit moves i by 1+1+1+2 =
		// 5.
		for (var i = 0; i < bytes.Length;)
		{
			var l = bytes[i];
			var name = Encoding.ASCII.GetString(bytes, ++i, l);
			i += l;
			var n1 = bytes[i];
			++i;
			var us = new char[n1];
			for (var j = 0; j < n1; ++j)
			{
				us[j] = (char)BitConverter.ToUInt16(bytes, i + j * 2);
			}
			i += n1 * 2;

			var glyphName = new GlyphName(name, us);
			// A repeated name would make Add throw and stop the type from initializing.
			ByName.Add(name, glyphName);

			// Names that share the same code units collect in one list, in table order.
			var s = String.Join(String.Empty, us);
			if (ByCharacters.TryGetValue(s, out var list))
			{
				list.Add(glyphName);
			}
			else
			{
				ByCharacters.Add(s, new List<GlyphName> { glyphName });
			}
		}
	}

	GlyphName(
		string name,
		char[] codes)
	{
		this.SetCharCodes(codes);
		Name = name;
	}

	public char[] GetCharCodes()
	{
		return this.charCodes;
	}

	void SetCharCodes(char[] codes)
	{
		this.charCodes = codes;
	}

	public static GlyphName GetUnknown()
	{
		return Unknown;
	}

	GlyphName(
		string name,
		string codes)
	{
		this.SetCharCodes(codes.ToCharArray());
		Name = name;
	}

	public bool IsUnknown()
	{
		// Identity, not name, decides this: only the shared fallback instance counts as unknown.
		return ReferenceEquals(this, GlyphName.GetUnknown());
	}

	public static GlyphName? FindByCodeUnit(uint codeUnit)
	{
		foreach (var n in GlyphName.ByName.Values)
		{
			if (n.GetCharCodes().Length == 1 &&
				n.GetCharCodes()[0] == codeUnit)
			{
				return n;
			}
		}
		return null;
	}

	public static GlyphName[] FindAllByCodeUnit(uint codeUnit)
	{
		try
		{
			var s = ((char)codeUnit).ToString();
			if (GlyphName.ByCharacters.TryGetValue(s, out var list))
			{
				return list.ToArray();
			}
		}
		catch
		{
			// Ignore
		}

		return Array.Empty<GlyphName>();
	}

	public static GlyphName FromName(string name)
	{
		if (GlyphName.ByName.TryGetValue(name, out var n))
		{
			return n;
		}
		return GlyphName.GetUnknown();
	}
}
