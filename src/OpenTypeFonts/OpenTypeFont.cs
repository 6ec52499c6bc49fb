/*
 * Wraps one font inside a table archive: each table is loaded on first use by its tag and the
 * parsed object is cached, so later reads return the same instance. The typed properties read
 * through GetTable and write to both the cache and the archive entry for fontIndex, which keeps
 * the two in step. Metrics come from the Os2 and Head tables, and glyph names come from the CFF
 * charset or the post table. Write saves the archive using the ordered tag list, and Dispose
 * releases the stream and the archive.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using Archive;
using CmapSubtables;
using CmapFormats;
using Fonts;
using Fonts.Cff;
using Fonts.Post;
using FontTables.Gpos;
using FontTables.Head;
using FontTables.Hhea;
using FontTables.Hmtx;
using FontTables.Loca;
using FontTables.Gsub;
using GlyphTables;
using FontTables.Maxp;
using CffFormat;
using FontTables.Cvt;
using ArchiveEntries;
using FontTables.Name;

namespace OpenTypeFonts;

internal partial class OpenTypeFont : CmapSubtable, IDisposable
{
	/// <summary>
	/// Parsed tables keyed by tag. A tag that was absent is stored with a null value, so later
	/// lookups return null without asking the archive again.
	/// </summary>
	protected Dictionary<uint, GlyphModel.GlyphBase> tableCache;

	private readonly ArchiveFile archive;

	/// <summary>
	/// Selects which font of a collection every archive lookup, SetEntry and ContainsEntry call
	/// addresses; the single-argument constructors use 0.
	/// </summary>
	private readonly int fontIndex;

	/// <summary>
	/// Set only by the path and byte-array constructors. It stays null when a FontReader or
	/// ArchiveFile is supplied, so Dispose skips it.
	/// </summary>
	private readonly Stream stream;

	private uint identifier;

	public OpenTypeFont(string a)
		: base(CmapFormat.OpenType)
	{
		tableCache = new Dictionary<uint, GlyphModel.GlyphBase>();
		stream = new FileStream(a, FileMode.Open, FileAccess.Read);
		archive = new ArchiveFile(stream);
		fontIndex = 0;
	}

	public OpenTypeFont(byte[] a)
		: base(CmapFormat.OpenType)
	{
		tableCache = new Dictionary<uint, GlyphModel.GlyphBase>();
		stream = new MemoryStream(a);
		archive = new ArchiveFile(stream);
		fontIndex = 0;
	}

	public OpenTypeFont(FontFile.FontReader a)
		: base(CmapFormat.OpenType)
	{
		tableCache = new Dictionary<uint, GlyphModel.GlyphBase>();
		archive = new ArchiveFile(a);
		fontIndex = 0;
	}

	public OpenTypeFont(string a, int b)
		: base(CmapFormat.OpenType)
	{
		tableCache = new Dictionary<uint, GlyphModel.GlyphBase>();
		stream = new FileStream(a, FileMode.Open, FileAccess.Read);
		archive = new ArchiveFile(stream);
		fontIndex = b;
	}

	public OpenTypeFont(byte[] a, int b)
		: base(CmapFormat.OpenType)
	{
		tableCache = new Dictionary<uint, GlyphModel.GlyphBase>();
		stream = new MemoryStream(a);
		archive = new ArchiveFile(stream);
		fontIndex = b;
	}

	public OpenTypeFont(FontFile.FontReader a, int b)
		: base(CmapFormat.OpenType)
	{
		tableCache = new Dictionary<uint, GlyphModel.GlyphBase>();
		archive = new ArchiveFile(a);
		fontIndex = b;
	}

	/// <summary>
	/// The archive passed in here is still disposed by this font's Dispose.
	/// </summary>
	public OpenTypeFont(ArchiveFile a, int b)
		: base(CmapFormat.OpenType)
	{
		tableCache = new Dictionary<uint, GlyphModel.GlyphBase>();
		archive = a;
		fontIndex = b;
	}

	/// <summary>
	/// Starts from an empty archive, so every getter returns null until a setter adds the table.
	/// </summary>
	public OpenTypeFont()
		: base(CmapFormat.OpenType)
	{
		tableCache = new Dictionary<uint, GlyphModel.GlyphBase>();
		fontIndex = 0;
		archive = new ArchiveFile();
	}

	public uint Identifier
	{
		get
		{
			return identifier;
		}
		set
		{
			identifier = value;
		}
	}

	/// <summary>
	/// On a miss the loaded value, even null, is added under the tag, so LoadTable runs at most
	/// once per tag unless a setter replaces the entry.
	/// </summary>
	public GlyphModel.GlyphBase GetTable(uint a)
	{
		if (!tableCache.TryGetValue(a, out var value))
		{
			value = LoadTable(a);
			tableCache.Add(a, value);
		}
		return value;
	}

	/// <summary>
	/// Returns null when there is no archive or the font at fontIndex has no entry for the tag.
	/// Otherwise GlyphBase.Create parses the entry with this font as context.
	/// </summary>
	private GlyphModel.GlyphBase LoadTable(uint a)
	{
		if (archive == null)
		{
			return null;
		}
		ArchiveEntry entry = archive.GetEntry(a, fontIndex);
		if (entry != null)
		{
			return GlyphModel.GlyphBase.Create(entry, this);
		}
		return null;
	}

	public FontHeaderTable Head
	{
		get
		{
			return (FontHeaderTable)GetTable(1751474532u);
		}
		set
		{
			// The setter uses the indexer rather than Add, so it overwrites a previously loaded or
			// cached-null value without throwing. The archive entry is replaced too, so Write
			// saves the new table.
			tableCache[1751474532u] = value;
			archive.SetEntry(new ArchiveEntry(1751474532u, value), fontIndex);
		}
	}

	public HorizontalHeaderTable HorizontalHeader
	{
		get
		{
			return (HorizontalHeaderTable)GetTable(1751672161u);
		}
		set
		{
			tableCache[1751672161u] = value;
			archive.SetEntry(new ArchiveEntry(1751672161u, value), fontIndex);
		}
	}

	public GlyphSubstitutionTable GlyphSubstitution
	{
		get
		{
			return (GlyphSubstitutionTable)GetTable(1196643650u);
		}
		set
		{
			tableCache[1196643650u] = value;
			archive.SetEntry(new ArchiveEntry(1196643650u, value), fontIndex);
		}
	}

	public GlyphPositioningTable GlyphPositioning
	{
		get
		{
			return (GlyphPositioningTable)GetTable(1196445523u);
		}
		set
		{
			tableCache[1196445523u] = value;
			archive.SetEntry(new ArchiveEntry(1196445523u, value), fontIndex);
		}
	}

	public HorizontalMetricsTable HorizontalMetrics
	{
		get
		{
			return (HorizontalMetricsTable)GetTable(1752003704u);
		}
		set
		{
			tableCache[1752003704u] = value;
			archive.SetEntry(new ArchiveEntry(1752003704u, value), fontIndex);
		}
	}

	public MaximumProfileTable MaximumProfile
	{
		get
		{
			return (MaximumProfileTable)GetTable(1835104368u);
		}
		set
		{
			tableCache[1835104368u] = value;
			archive.SetEntry(new ArchiveEntry(1835104368u, value), fontIndex);
		}
	}

	public FontTables.Os2.Os2Table Os2
	{
		get
		{
			return (FontTables.Os2.Os2Table)GetTable(1330851634u);
		}
		set
		{
			tableCache[1330851634u] = value;
			archive.SetEntry(new ArchiveEntry(1330851634u, value), fontIndex);
		}
	}

	public NameTable NameTable
	{
		get
		{
			return (NameTable)GetTable(1851878757u);
		}
		set
		{
			tableCache[1851878757u] = value;
			archive.SetEntry(new ArchiveEntry(1851878757u, value), fontIndex);
		}
	}

	public CharMapContainer.CharMapCollection CharacterMap
	{
		get
		{
			return (CharMapContainer.CharMapCollection)GetTable(1668112752u);
		}
		set
		{
			tableCache[1668112752u] = value;
			archive.SetEntry(new ArchiveEntry(1668112752u, value), fontIndex);
		}
	}

	public GlyphCollection Glyphs
	{
		get
		{
			return (GlyphCollection)GetTable(1735162214u);
		}
		set
		{
			tableCache[1735162214u] = value;
			archive.SetEntry(new ArchiveEntry(1735162214u, value), fontIndex);
		}
	}

	public LocaTable Locations
	{
		get
		{
			return (LocaTable)GetTable(1819239265u);
		}
		set
		{
			tableCache[1819239265u] = value;
			archive.SetEntry(new ArchiveEntry(1819239265u, value), fontIndex);
		}
	}

	public ControlValueTable ControlValues
	{
		get
		{
			return (ControlValueTable)GetTable(1668707360u);
		}
		set
		{
			tableCache[1668707360u] = value;
			archive.SetEntry(new ArchiveEntry(1668707360u, value), fontIndex);
		}
	}

	public FontTables.Fpgm.FontProgramTable FontProgram
	{
		get
		{
			return (FontTables.Fpgm.FontProgramTable)GetTable(1718642541u);
		}
		set
		{
			tableCache[1718642541u] = value;
			archive.SetEntry(new ArchiveEntry(1718642541u, value), fontIndex);
		}
	}

	public FontTables.Prep.ControlValueProgramTable ControlValueProgram
	{
		get
		{
			return (FontTables.Prep.ControlValueProgramTable)GetTable(1886545264u);
		}
		set
		{
			tableCache[1886545264u] = value;
			archive.SetEntry(new ArchiveEntry(1886545264u, value), fontIndex);
		}
	}

	public PostTable Post
	{
		get
		{
			return (PostTable)GetTable(1886352244u);
		}
		set
		{
			tableCache[1886352244u] = value;
			archive.SetEntry(new ArchiveEntry(1886352244u, value), fontIndex);
		}
	}

	public FontTables.Cff.CffTable CffTable
	{
		get
		{
			return (FontTables.Cff.CffTable)GetTable(1128678944u);
		}
		set
		{
			tableCache[1128678944u] = value;
			archive.SetEntry(new ArchiveEntry(1128678944u, value), fontIndex);
		}
	}

	/// <summary>
	/// Virtual so a derived font can widen the set. In this base class ten tags count as required,
	/// and cmap-style, glyph-positioning, substitution, CFF and hinting tables do not.
	/// </summary>
	protected virtual bool IsRequiredTable(uint a)
	{
		switch (a)
		{
		case 1330851634u:
		case 1668112752u:
		case 1735162214u:
		case 1751474532u:
		case 1751672161u:
		case 1752003704u:
		case 1819239265u:
		case 1835104368u:
		case 1851878757u:
		case 1886352244u:
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// The tags written first, in this order; every other table of the font follows them.
	/// </summary>
	private static readonly uint[] TableOrder =
	{
		1751474532u, 1751672161u, 1835104368u, 1330851634u, 1752003704u, 1668112752u, 1718642541u,
		1886545264u, 1668707360u, 1819239265u, 1735162214u, 1851878757u, 1886352244u, 1128678944u
	};

	/// <summary>
	/// Keeps TableOrder's order but drops tags IsRequiredTable rejects. With the base rules this
	/// yields ten tags: Head, HorizontalHeader, MaximumProfile, Os2, HorizontalMetrics,
	/// CharacterMap, Locations, Glyphs, NameTable, Post.
	/// </summary>
	private uint[] GetTableTags()
	{
		return Array.FindAll(TableOrder, IsRequiredTable);
	}

	public virtual string FontName
	{
		get
		{
			// The panose family byte picks the name-record encoding. A value of 5 searches
			// encoding 0, anything else searches encoding 1.
			bool flag = Os2.panose[0] == 5;
			ushort encodingId = (ushort)((!flag) ? 1 : 0);
			NameTable.NameRecord[] array = NameTable.FindEntries(3, encodingId, 1033, 6);
			if (array.Length != 0)
			{
				return Encoding.BigEndianUnicode.GetString(array[0].Data);
			}
			// Fallback: a platform 3, encoding 1, language 1033 record with name ID 4, with the
			// text from the message lookup removed.
			NameTable.NameRecord[] array2 = NameTable.FindEntries(3, 1, 1033, 4);
			if (array2.Length != 0)
			{
				string text = Encoding.BigEndianUnicode.GetString(array2[0].Data);
				text = text.Replace(ResourceKeyProvider.StringLookup.GetMessage(6982), "");
				return text;
			}
			// Returns an empty string, not null, when neither record exists.
			return "";
		}
	}

	/// <summary>
	/// Uses the Windows ascent and descent, for example 900 + 300 = 1200 units.
	/// </summary>
	public override double GetHeight()
	{
		return Os2.usWinAscent + Os2.usWinDescent;
	}

	/// <summary>
	/// The part of the ascent-plus-descent height beyond the em square; with 900, 300 and
	/// unitsPerEm 1000 this gives 200.
	/// </summary>
	public override double GetLineGap()
	{
		return Os2.usWinAscent + Os2.usWinDescent - Head.unitsPerEm;
	}

	public override double GetAscent()
	{
		return Os2.usWinAscent;
	}

	public override double GetDescent()
	{
		return Os2.usWinDescent;
	}

	public override string GetGlyphName(uint a)
	{
		// Glyph 0 always yields null.
		if (a == 0)
		{
			return null;
		}
		if (IsCffFont())
		{
			Charset charset;
			using (FontFile.FontReader reader = new FontFile.FontReader(CffTable.GetData()))
			{
				using CffReader cffReader = new CffReader(reader);
				// The CFF table is this font's own, even within a collection, so its charset is
				// that of the table's first font.
				charset = cffReader.GetCharset(0);
				// Names is indexed from glyph 1, so glyph 1 maps to Names[0].
				return charset.Names[(int)(a - 1)];
			}
		}
		// Used when the font has no CFF entry; null when there is no post table either.
		if (Post != null)
		{
			PostTable postTable = Post;
			string result = postTable.GetGlyphName(a);
			return result;
		}
		return null;
	}

	public override void Write(Writing.FontWriter a)
	{
		// Passes the filtered, ordered tag list from GetTableTags to the archive's Save.
		archive.Save(a, GetTableTags());
	}

	public bool IsCffFont()
	{
		// Checks the archive entry for the font at fontIndex, not the table cache.
		return archive.ContainsEntry(fontIndex, 1128678944u);
	}

	public void Dispose()
	{
		// Disposes the stream before the archive built on it.
		Stream fontStream = stream;
		if (fontStream != null)
		{
			fontStream.Dispose();
		}
		archive?.Dispose();
		GC.SuppressFinalize(this);
	}
}
