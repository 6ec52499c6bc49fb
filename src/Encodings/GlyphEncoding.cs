/*
 * Maps single-byte character codes to glyph names, built from the element list of the
 * ubYpgAkRYS5d6BaPer1 given to GetOrCreate. Every lookup goes through GetCodeToNameMap, which
 * fills the codeToName dictionary on the first call and reuses it afterwards. Name-to-code lookups
 * scan that same map, and the ByCode, ByName and FromDecimal methods delegate to GetName and
 * GetCode.
 */
using System;
using System.Collections.Generic;
using WPlA10kHmMOUsisLUiD;
using PdfCore;
using Codec;

namespace
Encodings
{
    /// <summary>
    /// Standard encoding used by the standard post script fonts
    /// </summary>
    internal class GlyphEncoding
    {
	private readonly ubYpgAkRYS5d6BaPer1
	differences;

	private Dictionary<ushort, string> codeToName;
	
	/// <summary>
	/// This is the only legal way to create a postscript encoding
	/// </summary>
	/// <returns>Singleton postscript encoding instance</returns>
	public static GlyphEncoding
	GetOrCreate(ubYpgAkRYS5d6BaPer1 differences)
	{
	    // The instance kmMeTilf6v returns is reused. Only when it is null is a new encoding built
	    // and passed to vatev14Sgi, and kmMeTilf6v is then read again for the cast.
	    if (differences.kmMeTilf6v() == null)
		differences.vatev14Sgi(new GlyphEncoding(differences));
	    return (GlyphEncoding)differences.kmMeTilf6v();
	}
	
	private
	GlyphEncoding
	(ubYpgAkRYS5d6BaPer1 differences) : base()
	{
	    this.differences = differences;
	}
	
	public bool ContainsCode(ushort code)
	{
	    return GetCodeToNameMap().ContainsKey(code);
	}

	public string GetName(ushort code)
	{
	    if (GetCodeToNameMap().ContainsKey(code))
		return GetCodeToNameMap()[code];
	    else
		return null;
	}
	
	public Nullable<ushort>
	GetCode(string name)
	{
	    // This is a linear scan that returns the key of the first matching entry in the
	    // dictionary's enumeration order, or null when no entry has that name.
	    foreach (var entry in GetCodeToNameMap())
		if (entry.Value == name)
		return entry.Key;
	    return null;
	}

	public string GetNameByCode(ushort code)
	{
	    return GetName(code);
	}

	public string GetNameFromDecimal(CodeUnit codeUnit)
	{
	    uint value = codeUnit.Decimal;
	    // Codes of 256 or more return null without a lookup. For example, 300 gives null while 65
	    // is looked up as code 65.
	    if (value < 256)
		return GetName((ushort)value);
	    else
		return null;
	}

	public Nullable<ushort>
	GetCodeByName(string name)
	{
	    return GetCode(name);
	}
	
	/// <summary>
	/// Return the vector associating codes in a font with names
	/// </summary>
	private Dictionary<ushort, string>
	GetCodeToNameMap()
	{
	    if (codeToName == null)
	    {
		codeToName = new Dictionary<ushort, string>();
		// A value of -1 means no starting number has been seen yet, so a name that comes before
		// any number throws.
		int code = -1;
		foreach (IElement element in differences.v7NN9PwDAC())
		{
		    if (element.FXXWERmWuOJ())
		    {
			// Each number element restarts the run. For example, [32, a, b, 40, c] maps 32 to a,
			// 33 to b and 40 to c.
			code = element.l4yrtiC5Xg().KXiWEP0jjLb();
		    }
		    else if (element.D88WEQg0Er2())
		    {
			if (code == -1)
			    throw new Exception(
				Localization.StringResources.
iomkOb79isa(51822));
			// Dictionary.Add throws if a code is assigned twice, as in [32, a, 32, b].
			codeToName.Add((ushort)code, element.BoyrjTmB8N().Name);
			code++;
		    }
		    else
		    throw new Exception(Localization.
StringResources.iomkOb79isa(51870));
		}
	    }
	    return codeToName;
	}
    }
}
