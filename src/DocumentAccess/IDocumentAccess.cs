/*
 * Gives access to a document's top-level parts: version, pages, page labels, structure tree, form
 * fields, mark info, outlines, name dictionary, info, language, metadata, viewer preferences, page
 * layout and page mode. It is disposable, so whoever obtains it releases it through Dispose.
 */
using System;
using System.Runtime.CompilerServices;
using PdfDocuments;
using Crypto.Cipher;
using VersionNumbers;
using Pdf.Catalog;
using StructureTrees;
using PdfPageList;
using ViewerPreferences;
using MarkInfos;
using FormFields;
using FormWrappers;
using Metadata;
using DocumentInfos;
using OutlineGroups;
using Numerals;
using Document.Handlers;
using PageLayouts;
using PageModes;

namespace DocumentAccess
{
	internal interface IDocumentAccess : IDisposable
	{
		/// <summary>
		/// Remove a handler added here through UnregisterObjectChange, passing the same delegate
		/// instance.
		/// </summary>
		[SpecialName]
		void RegisterObjectChange(DocumentHandler warningHandler);

		[SpecialName]
		void UnregisterObjectChange(DocumentHandler warningHandler);

		[SpecialName]
		CipherTransform GetCatalogDictionary();

		[SpecialName]
		PdfDocument GetPageRoot();

		PdfVersion Version { get; }

		PageList Pages { get; }

		[SpecialName]
		StructureTrees.DocumentInfo GetStructureTree();

		[SpecialName]
		void SetStructureTree(StructureTrees.DocumentInfo value);

		RomanFormatter PageLabels { get; }

		FieldsWrapper AcroForm { get; set; }

		MarkInfo MarkInfo { get; set; }

		OutlineGroup Outlines { get; set; }

		[SpecialName]
		PdfNamesDictionary GetNameDictionary();

		[SpecialName]
		void SetNameDictionary(PdfNamesDictionary value);

		DocumentInfos.DocumentInfo Info { get; set; }

		string Lang { get; set; }

		MetadataStart Metadata { get; set; }

		ViewerPreferencesWrapper ViewerPreferences { get; set; }

		/// <summary>
		/// Nullable, so readers must handle an unset value; PageMode below works the same way.
		/// </summary>
		System.Nullable<PageLayoutKind> PageLayout { get; set; }

		System.Nullable<PageModeKind> PageMode { get; set; }
	}
}
