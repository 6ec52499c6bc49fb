/*
 * Abstract base for character-map providers, with a factory that chooses the implementation from a
 * cmap subtable's format and throws NotSupportedException for any other format.
 */
namespace SfntTables;

using System.Collections.Generic;

abstract class CharMapProvider
{
	public static CharMapProvider CreateProvider(
		CmapSubtables.CmapSubtable subtable)
	{
		return subtable.GetFormat() switch
		{
			CmapFormats.CmapFormat.TrueType =>
				new FontSubsetting.TrueTypeSubsetter(
					(OpenTypeFonts.OpenTypeFont) (object) subtable),
			_ => throw new System.NotSupportedException()
		};
	}

	public abstract CmapSubtables.CmapSubtable BuildGlyphMap(
		SortedSet<uint> p0);

	public abstract Dictionary<uint, uint> GetCharacterMap();
}
