/*
 * Builds an in-memory index of font faces keyed by lowercased family name. IndexFonts takes paths
 * from an ITextSource and falls back to the system Fonts folder when the source yields none.
 * IndexDirectory and IndexFile filter paths by extension, and IndexFontFile opens each face so
 * IndexFace can add one FontEntry per matching name record. Lookups then run against the shared
 * dictionary, either by key or by scanning every entry's name.
 */
namespace FontScanner;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using OpenTypeFonts;
using FontRecords;
using TextSources;
using DefaultFontSources;
using Archive;

class FontIndexer
{
	/// <summary>
	/// Each lowercased key maps to every entry added under it, in insertion order, with duplicates
	/// kept.
	/// </summary>
	readonly Dictionary<string, List<FontEntry>> entries;
	readonly ITextSource fontSource;

	public FontIndexer()
	{
		this.entries =
			new Dictionary
			<string, List<FontRecords.FontEntry>>();
		this.fontSource =
			new DefaultFontSources.DefaultFontSource();
	}

	public FontIndexer(
		ITextSource system)
	{
		this.entries =
			new Dictionary
			<string, List<FontRecords.FontEntry>>();
		this.fontSource =
			system;
	}

	public void IndexFonts()
	{
		var folders = this.fontSource.ExtractTexts();
		// Configured paths go straight to IndexFile, which skips directories because File.Exists
		// is false for them.
		if (!folders.Any())
		{
			this.IndexSystemFonts();
		}
		else
		{
			foreach (var folder in folders)
			{
				this.IndexFile(folder);
			}
		}
	}

	private void IndexSystemFonts()
	{
		var folder =
			Environment.GetFolderPath(
			Environment.SpecialFolder.Fonts);
		this.IndexDirectory(folder, false);
	}

	public void IndexDirectory(
		string folder, bool includingSubfolders)
	{
		// A missing folder is skipped, and a listing failure drops the folder's remaining entries
		// without reaching the caller.
		if (Directory.Exists(folder))
		{
			try
			{
				// GetFileSystemEntries returns files and subfolders, so subfolders are visited
				// when requested.
				var files = Directory.GetFileSystemEntries(folder);
				foreach (var file in files)
				{
					// Without recursion, a subfolder falls through to IndexFile and is ignored
					// there.
					if (Directory.Exists(file) && includingSubfolders)
					{
						this.IndexDirectory(file, true);
					}
					else
					{
						this.IndexFile(file);
					}
				}
			}
			catch (Exception)
			{
				// Ignore
			}
		}
	}

	void IndexFile(string path)
	{
		if (File.Exists(path))
		{
			try
			{
				// Lowercasing the path makes the ordinal comparisons below case-insensitive; for
				// example, a path ending in .ABC yields .abc.
				var extension = Path.GetExtension(path.ToLower());
				// Anything matching neither group of extensions is ignored.
				if (ResourceKeyProvider.StringLookup.GetMessage(1245591812 << 3 ^ 1374724850).Equals(extension, StringComparison.Ordinal) ||
					ResourceKeyProvider.StringLookup.GetMessage(1983680229 ^ 1983767611).Equals(extension, StringComparison.Ordinal) ||
					ResourceKeyProvider.StringLookup.GetMessage(1529403933 ^ 1529458935).Equals(extension, StringComparison.Ordinal))
				{
					this.IndexFontFile(path);
				}
				else if (
					ResourceKeyProvider.StringLookup.GetMessage(unchecked(-434567681 + -1416440918) ^ -1851083937).Equals(extension, StringComparison.Ordinal) ||
					ResourceKeyProvider.StringLookup.GetMessage(732137051 ^ 732097881).Equals(extension, StringComparison.Ordinal))
				{
					IndexType1File(path);
				}
			}
			catch (Exception)
			{
				// Ignore
			}
		}
	}

	void IndexFontFile(string path)
	{
		using var stream =
			new FileStream(path,
			FileMode.Open,
			FileAccess.Read);
		using var reader =
			new FontFile.FontReader(stream);
		var collection =
			new ArchiveFile(reader);
		// Each group becomes one face, and its number is stored as the face index.
		for (var j = 0; j < collection.GroupCount; j++)
		{
			var font = new OpenTypeFont(collection, j);
			this.IndexFace(path, j, font);
		}
		stream.Close();
	}

	private void IndexFace(
		string path, int index, OpenTypeFonts.OpenTypeFont font)
	{
		var nameTable = font.NameTable;
		// For each record found with filters 3 and 1, a second lookup with the same language ID
		// and 4 supplies the name, or an empty string if none matches; data is decoded as
		// big-endian UTF-16.
		var familyNames = nameTable.FindEntries(3, null, null, 1);
		foreach (var fn in familyNames)
		{
			var typeNames = nameTable.FindEntries(3, null, fn.languageID, 4);
			var familyName =
				Encoding.BigEndianUnicode.GetString(fn.Data).ToLower();
			var typeName =
				typeNames.Length > 0 ?
				Encoding.BigEndianUnicode.GetString(typeNames[0].Data).ToLower() :
				"";
			var descr = new FontEntry(path, index, familyName, typeName);
			this.AddEntry(descr);
		}
	}

	/// <summary>
	/// The list is created on the key's first use, and later entries append to it.
	/// </summary>
	public void AddEntry(FontEntry descr)
	{
		if (!this.entries.TryGetValue(
			descr.GetLookupKey(), out var descrsForFamily))
		{
			descrsForFamily =
				new List<FontRecords.FontEntry>();
			this.entries.Add(
				descr.GetLookupKey(),
				descrsForFamily);
		}
		descrsForFamily.Add(descr);
	}

	static void IndexType1File(string path)
	{
	}

	/// <summary>
	/// An unknown key gives an empty array; the result is a new array, not the stored list.
	/// </summary>
	public FontRecords.FontEntry[] FindEntriesByKey(
		string family)
	{
		if (this.entries.TryGetValue(family.ToLower(), out var descrsForFamily))
		{
			return descrsForFamily.ToArray();
		}
		return Array.Empty<FontEntry>();
	}

	/// <summary>
	/// This lookup scans every entry because the dictionary is keyed by family, not name.
	/// </summary>
	public FontRecords.FontEntry[] FindEntriesByName(
		string postscriptName)
	{
		var l = new List<FontRecords.FontEntry>();
		foreach (var d in this.entries.Values)
		{
			foreach (var fn in d)
			{
				if (StringComparer.Ordinal.Equals(
					fn.GetFamilyName(), postscriptName.ToLower()))
				{
					l.Add(fn);
				}
			}
		}
		return l.ToArray();
	}
}
