/*
 * Builds the width table and bounding box for a non-embedded font from its font dictionary, and
 * GetOrCreate attaches one instance to that dictionary. The constructor checks FirstChar,
 * LastChar, Widths, FontDescriptor and FontBBox in turn. When one is absent it throws
 * ResourceNotFoundException with the font name in the message. Widths and box values are divided
 * by 1000, so a stored 500 becomes 0.5. The class reports itself as TrueType and never fixed
 * pitch, and it supplies no font program.
 */
using System;
using FPE0F9CMmbd6VXm0A1K;
using fRCaSAxB6kUkL9f4sVP;
using SFRqGyjKmF1TLOEBlaj;
using FontEncodings;
using XU73Ra1vPClR8xJ0HFb;
using CAAkid1VMoHnuIUgoSq;
using ShxpugCbLYpIDb7YdGi;
using PdfRefs;

namespace
Fonts
{
    /// <summary>
    /// Font metrics for standard (not embedded) true type fonts
    /// </summary>
    internal class SimpleFont :
	PYR1kp10vZmBcEA49IL
    {
	/// <summary>
	/// This is zero when the descriptor has no MissingWidth, and it fills every code outside the
	/// FirstChar to LastChar range.
	/// </summary>
	private readonly double missingWidth;
	internal static SimpleFont
	GetOrCreate(nZJjm6xXNB6Ff4k7ESY fontDictionary)
	{
	    // The instance kmMeTilf6v returns is reused. Only when it is null is a new font built and
	    // passed to vatev14Sgi.
	    if (fontDictionary.kmMeTilf6v() == null)
		fontDictionary.vatev14Sgi(new SimpleFont(fontDictionary));
	    return (SimpleFont)fontDictionary.kmMeTilf6v();
	}
	
	private
	SimpleFont
	(nZJjm6xXNB6Ff4k7ESY fontDictionary)
	{
	    // The BaseFont property later casts JZ58IWsaBha back to the dictionary type to read the
	    // name.
	    JZ58IWsaBha = fontDictionary;
	    var fontName = fontDictionary.BaseFont.BKtSWDcv2y().Name;
	    if (fontDictionary.FirstChar == null)
		throw new ResourceNotFoundException(
Localization.StringResources.iomkOb79isa(53234) + fontName +
		    Localization.StringResources.iomkOb79isa(53322));
	    var firstChar = fontDictionary.FirstChar.mlqBuSk8bE();
	    if (fontDictionary.LastChar == null)
		throw new ResourceNotFoundException(
Localization.StringResources.iomkOb79isa(53330) + fontName +
		Localization.StringResources.iomkOb79isa(53322));
	    var lastChar = fontDictionary.LastChar.mlqBuSk8bE();
	    if ((ObjectBase)lastChar == null)
		throw new ResourceNotFoundException(
Localization.StringResources.iomkOb79isa(53330) + fontName +
		Localization.StringResources.iomkOb79isa(53322));
	    if (fontDictionary.Widths == null)
		throw new ResourceNotFoundException(
Localization.StringResources.iomkOb79isa(53416) + fontName +
			Localization.StringResources.iomkOb79isa(53322));
	    var widths = fontDictionary.Widths.v7NN9PwDAC();
	    if (widths == null)
		throw new ResourceNotFoundException(
Localization.StringResources.iomkOb79isa(53498) + fontName +
			Localization.StringResources.iomkOb79isa(53322));
	    var descriptor = fontDictionary.FontDescriptor;
	    if (descriptor == null)
		throw new ResourceNotFoundException(
Localization.StringResources.iomkOb79isa(53584) + fontName +
		Localization.StringResources.iomkOb79isa(53322));
	    missingWidth = descriptor.MissingWidth == null ?
		0 : descriptor.MissingWidth.B81SGYxOv6().h4YWE3DjSnP() / 1000.0;
	    // The table always holds 256 entries, one per single-byte code, and three loops fill it.
	    iqW8I6X0iDY = new double[256];
	    // Codes below FirstChar get the missing width. Math.Min keeps the index inside the array
	    // when FirstChar exceeds 255.
	    for (var code = 0; code < Math.Min(firstChar.KXiWEP0jjLb(), 256); code++)
		this.iqW8I6X0iDY[code] = missingWidth;
	    // Codes from FirstChar to LastChar, clipped to 0..255, read Widths at offset code minus
	    // FirstChar. For example, FirstChar 32 and LastChar 126 read entries 0 to 94.
	    for (var code = Math.Max(firstChar.KXiWEP0jjLb(), 0); code <= Math.Min((int)lastChar, 255); code++)
		this.iqW8I6X0iDY[code] =
		    widths.wnxb6TidJe(code - firstChar.KXiWEP0jjLb()).h4YWE3DjSnP() / 1000.0;
	    // Codes after LastChar get the missing width. When LastChar is 255 or more, this loop runs
	    // zero times.
	    for (var code = Math.Max(lastChar.KXiWEP0jjLb() + 1, 0); code < 256; code++)
		this.iqW8I6X0iDY[code] = missingWidth;
	    var bbox = descriptor.FontBBox;
	    if (bbox == null)
		throw new ResourceNotFoundException(
Localization.StringResources.iomkOb79isa(53680) + fontName +
		Localization.StringResources.iomkOb79isa(53322));
	    jS58Im2erTk = new BoundingBox(bbox.E46pRMa3g5().
B81SGYxOv6().h4YWE3DjSnP() / 1000.0,
	    bbox.fCTp4bVDGY().B81SGYxOv6().h4YWE3DjSnP() / 1000.0,
	    bbox.h0apM0pZZD().B81SGYxOv6().h4YWE3DjSnP() / 1000.0,
		bbox.fvTpa5qONb().B81SGYxOv6().h4YWE3DjSnP() / 1000.0);
	}

	public override bool IsFixedPitch()
	{
	    // This always returns false, and SetFixedPitch ignores its argument, so the value cannot
	    // change.
	    return false;
	}

	protected override void SetFixedPitch(bool fixedPitch) {}

	public override string BaseFont
	{
	    get
	    {
		// When the dictionary has no BaseFont, a localized resource string is returned instead of
		// a name.
		if (
((nZJjm6xXNB6Ff4k7ESY)JZ58IWsaBha).BaseFont == null)
		    return Localization.StringResources.
iomkOb79isa(53778);
		else
		return ((nZJjm6xXNB6Ff4k7ESY)JZ58IWsaBha).
BaseFont.BKtSWDcv2y().Name;
	    }
	}

	public override rso7Qs1MnCYJFsrNTCu Type
	{
	    get { return rso7Qs1MnCYJFsrNTCu.TrueType; }
	}

	public override double GetMissingWidth()
	{
	    return missingWidth;
	}

	protected override FontEncoding
	GetFontProgram()
	{
	    // This returns null, so no FontEncoding comes from this font. Its metrics come only from
	    // the dictionary and its descriptor.
	    return null;
	}
    }
}
