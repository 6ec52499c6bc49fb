namespace SfntTables;

using System.Collections.Generic;

abstract class CharMapProvider
{
	/// <summary>
	/// Only the TrueType format is handled; every other format throws NotSupportedException.
	/// </summary>
	public static CharMapProvider CreateProvider(
		gBJm24ZiIH7EVm1p4Ar5.CmapSubtable subtable)
	{
		return subtable.GetFormat() switch
		{
			KAPT9sZDh6BmHIkBvVXU.CmapFormat.TrueType =>
				new FontSubsetting.TrueTypeSubsetter(
					(OpenTypeFonts.OpenTypeFont) (object) subtable),
			_ => throw new System.NotSupportedException()
		};
	}

	public abstract gBJm24ZiIH7EVm1p4Ar5.CmapSubtable BuildGlyphMap(
		SortedSet<uint> p0);

	public abstract Dictionary<uint, uint> GetCharacterMap();
}
