#nullable enable
using System;
using System.IO;
using System.Threading;
using App.Caching2;
using CatalogHandlers;
using Crypto.Cipher;
using Document.Handlers;
using DocumentAccess;
using DocumentCatalog;
using FormFields;
using FormWrappers;
using MarkInfos;
using Metadata;
using Naming;
using Numerals;
using OutlineGroups;
using Pdf.StructureTree;
using PdfNames;
using PdfPageList;
using PdfTextValues;
using PageLayouts;
using PageModes;
using Runtime;
using VersionNumbers;
using ViewerPreferences;

namespace PdfDocuments2
{
	/// <summary>
	/// Represents an in-memory representation of a PDF document.
	/// </summary>
	internal class PdfDocument : IDocumentAccess, IDisposable
	{
		/// <summary>
		/// Event list combined and removed only through the compare-and-swap loops below, so no
		/// lock is needed.
		/// </summary>
		private DocumentHandler? documentChanged;
		private PageList? pages;
		private readonly PdfDocuments.PdfDocument document;

		//==========================================
		// Change notification
		//==========================================

		/// <summary>
		/// Adds a handler that is called when the document has changed.
		/// </summary>
		/// <param name="handler">The handler to add.</param>
		public void RegisterObjectChange(DocumentHandler handler)
		{
			DocumentHandler? current = documentChanged;
			DocumentHandler? previous;

			// Lock-free add: delegates are immutable, so a new combined list is built from the
			// snapshot and only published if the field still holds that snapshot. If another
			// thread changed it meanwhile, retry with the newer value so no handler is lost.
			do
			{
				previous = current;
				DocumentHandler? combined = (DocumentHandler?)Delegate.Combine(previous, handler);
				current = Interlocked.CompareExchange(ref documentChanged, combined, previous);
			}
			while (current != previous);
		}

		/// <summary>
		/// Removes a handler that is called when the document has changed.
		/// </summary>
		/// <param name="handler">The handler to remove.</param>
		public void UnregisterObjectChange(DocumentHandler handler)
		{
			DocumentHandler? current = documentChanged;
			DocumentHandler? previous;

			// Same compare-and-swap loop as registration. Delegate.Remove drops the last matching
			// entry; if the handler was never added, the list is unchanged and the loop ends after
			// one pass.
			do
			{
				previous = current;
				DocumentHandler? remaining = (DocumentHandler?)Delegate.Remove(previous, handler);
				current = Interlocked.CompareExchange(ref documentChanged, remaining, previous);
			}
			while (current != previous);
		}

		//==========================================
		// Constructing and destructing
		//==========================================

		/// <summary>
		/// Creates a new, in-memory PDF document.
		/// </summary>
		/// <param name="filePath">Path to the file for opening.</param>
		/// <returns>A new instance.</returns>
		public static IDocumentAccess FromPath(string filePath)
		{
			return new PdfDocument(filePath);
		}

		/// <summary>
		/// Loads a new, in-memory PDF document from the specified <see cref="Stream"/>.
		/// </summary>
		/// <param name="stream">The bytes of the PDF document.</param>
		/// <returns>A new instance.</returns>
		public static IDocumentAccess FromStream(Stream stream)
		{
			return new PdfDocument(stream);
		}

		/// <summary>
		/// Creates a new, empty PDF document in memory.
		/// </summary>
		/// <returns>A new instance.</returns>
		public static IDocumentAccess CreateEmpty()
		{
			return new PdfDocument();
		}

		/// <summary>
		/// Creates a new, in-memory PDF document.
		/// </summary>
		/// <param name="filePath">Path to the file for opening.</param>
		private PdfDocument(string filePath)
		{
			// Runs before the underlying document is created, in every constructor.
			StartupController.Initialize();

			document = PdfDocuments.PdfDocument.FromPath(filePath);
			// Documents opened from a file or stream forward catalog changes to this object's
			// listeners. Dispose removes this subscription.
			GetPageRoot().Catalog.AddModified(new CatalogHandler(OnCatalogModified));
		}

		/// <summary>
		/// Gets the root object of the underlying document.
		/// </summary>
		/// <returns>The root object.</returns>
		public CipherTransform GetCatalogDictionary()
		{
			return GetPageRoot().GetRootObject();
		}

		/// <summary>
		/// Creates a new, in-memory PDF document from a stream.
		/// </summary>
		/// <param name="stream">The bytes of the PDF document.</param>
		private PdfDocument(Stream stream)
		{
			StartupController.Initialize();

			document = PdfDocuments.PdfDocument.FromStream(stream);
			// Same subscription as the path constructor; it must match the removal in Dispose.
			GetPageRoot().Catalog.AddModified(new CatalogHandler(OnCatalogModified));
		}

		/// <summary>
		/// Creates a new, empty, in-memory PDF document.
		/// </summary>
		private PdfDocument()
		{
			StartupController.Initialize();

			// No catalog subscription here, so listeners of an empty document are not notified of
			// catalog changes.
			document = PdfDocuments.PdfDocument.CreateEmpty();
		}

		/// <summary>
		/// Gets the underlying document.
		/// </summary>
		/// <returns>The underlying document.</returns>
		public PdfDocuments.PdfDocument GetPageRoot()
		{
			return document;
		}

		//==========================================
		// Properties
		//==========================================

		/// <summary>
		/// Gets a representation of the PDF version the document conforms to.
		/// </summary>
		/// <value>
		/// An object representing a PDF version.
		/// </value>
		public PdfVersion Version
		{
			get { return GetPageRoot().Version; }
		}

		/// <summary>
		/// Gets a <see cref="PageList"/> representing this 
		/// <see cref="PdfDocument"/>'s pages.
		/// </summary>
		/// <value>A <see cref="PageList"/> representation.</value>
		public PageList Pages
		{
			get
			{
				// Built on first access and then reused. There is no lock, so concurrent first
				// calls can each build a list.
				if (pages == null)
					pages = new PageList(GetPageRoot().Catalog, this);
				
				return pages;
			}
		}

		public static void Prepare()
		{
		}

		//==========================================
		// Event handlers
		//==========================================

		/// <summary>
		/// Passes a change of the catalog on to the handlers of this 
		/// <see cref="PdfDocument"/>.
		/// </summary>
		/// <param name="catalog">The catalog that changed.</param>
		private void OnCatalogModified(CatalogDocument catalog)
		{
			// Listeners receive this wrapper, not the catalog that raised the change.
			documentChanged?.Invoke(this);
		}
		
		/// <summary>
		/// Gets the structure tree root of this <see cref="PdfDocument"/>.
		/// </summary>
		/// <returns>
		/// The structure tree root of this <see cref="PdfDocument"/>.
		/// </returns>
		public StructureTrees.DocumentInfo? GetStructureTree()
		{
			// A missing structure tree root gives null rather than a wrapper around nothing.
			if (GetPageRoot().Catalog.StructTreeRoot == null)
				return null;

			return StructureElement.Wrap(GetPageRoot().Catalog.StructTreeRoot, this);
		}

		/// <summary>
		/// Sets the structure tree root of this <see cref="PdfDocument"/>.
		/// </summary>
		/// <param name="structureTree">The new structure tree root.</param>
		public void SetStructureTree(StructureTrees.DocumentInfo? structureTree)
		{
			// Detach the current root's wrapper first so it no longer points at this document once
			// it is replaced.
			if (GetStructureTree() != null)
				GetStructureTree()!.Document = null;

			// Passing null removes the structure tree root from the catalog.
			GetPageRoot().Catalog.StructTreeRoot = structureTree?.GetWrappedElement();

			// Attach only after the catalog holds the new root, so the back-reference and the
			// catalog agree.
			if (structureTree != null)
				structureTree.Document = this;
		}
	
		/// <summary>
		/// Gets the page labels of this <see cref="PdfDocument"/>.
		/// </summary>
		/// <value>
		/// The page labels of this <see cref="PdfDocument"/>.
		/// </value>
		public RomanFormatter? PageLabels
		{
			get
			{
				if (GetPageRoot().Catalog.PageLabels == null)
					return null;

				return RomanFormatter.GetInstance(GetPageRoot().Catalog.PageLabels);
			}
		}

		/// <summary>
		/// Gets or sets the interactive form of this <see cref="PdfDocument"/>.
		/// </summary>
		/// <value>
		/// The interactive form of this <see cref="PdfDocument"/>.
		/// </value>
		public FieldsWrapper? AcroForm
		{
			get
			{
				if (GetPageRoot().Catalog.AcroForm == null)
					return null;

				return FieldsWrapper.Wrap(GetPageRoot().Catalog.AcroForm, this);
			}
			set
			{
				// Same order as SetStructureTree: unlink the old form, store the new one or clear
				// it, then link the new form back to this document.
				if (AcroForm != null)
					AcroForm.Document = null;

				GetPageRoot().Catalog.AcroForm = value?.GetInner();

				if (value != null)
					value.Document = this;
			}
		}

		/// <summary>
		/// Gets or sets the document's mark information.
		/// </summary>
		/// <value>
		/// The document's mark information.
		/// </value>
		public MarkInfo? MarkInfo
		{
			get
			{
				if (GetPageRoot().Catalog.MarkInfo != null)
					return MarkInfo.CreateFromPOS(GetPageRoot().Catalog.MarkInfo);

				return null;
			}
			set
			{
				// Unlike AcroForm, no back-reference is set on the wrapper; null removes the
				// entry.
				GetPageRoot().Catalog.MarkInfo = value?.GetDictionary();
			}
		}

		/// <summary>
		/// Gets or sets the document's outline.
		/// </summary>
		/// <value>
		/// The document's outline.
		/// </value>
		public OutlineGroup? Outlines
		{
			get
			{
				if (GetPageRoot().Catalog.Outlines != null)
					return OutlineGroup.Wrap(GetPageRoot().Catalog.Outlines, this);

				return null;
			}
			set
			{
				// Null removes the outline from the catalog; the wrapper's document link is not
				// changed here.
				GetPageRoot().Catalog.Outlines = value?.GetNativeGroup();
			}
		}

		/// <summary>
		/// Gets the document's name dictionary.
		/// </summary>
		/// <returns>
		/// The document's name dictionary.
		/// </returns>
		public Pdf.Catalog.PdfNamesDictionary? GetNameDictionary()
		{
			if (GetPageRoot().Catalog.Names != null)
				return GetPageRoot().Catalog.Names;

			return null;
		}

		/// <summary>
		/// Sets the document's name dictionary.
		/// </summary>
		/// <param name="names">The new name dictionary.</param>
		public void SetNameDictionary(Pdf.Catalog.PdfNamesDictionary? names)
		{
			GetPageRoot().Catalog.Names = names;
		}

		/// <summary>
		/// Gets or sets a <see cref="DocumentInfos.DocumentInfo"/> wrapper for the document's 
		/// information dictionary.
		/// </summary>
		/// <value>A <see cref="DocumentInfos.DocumentInfo"/> wrapper.</value>
		/// <remarks>
		/// <para>
		/// The getter will return <c>null</c> if no information dictionary is present.
		/// </para>
		/// </remarks>
		public DocumentInfos.DocumentInfo? Info
		{
			get
			{
				if (GetPageRoot().Info != null)
					return DocumentInfos.DocumentInfo.Wrap(GetPageRoot().Info);

				return null;
			}
			set
			{
				GetPageRoot().Info = value?.GetInfoDictionary();
			}
		}
		
		/// <summary>
		/// Gets or sets the document language.
		/// </summary>
		/// <value>The document language.</value>
		public string? Lang
		{
			get
			{
				if (GetPageRoot().Catalog.Lang != null)
					return PdfTextString.Wrap(GetPageRoot().Catalog.Lang).GetText();

				return null;
			}
			set
			{
				// Null removes the entry; any other string, including an empty one, is stored as a
				// PDF text string.
				GetPageRoot().Catalog.Lang = value == null ? null : PdfTextString.Create(value).GetInnerObject();
			}
		}

		/// <summary>
		/// Gets or sets the document metadata.
		/// </summary>
		/// <value>The document metadata.</value>
		public MetadataStart? Metadata
		{
			get
			{
				if (GetPageRoot().Catalog.Metadata != null)
					return MetadataStart.CreateFromPOS(GetPageRoot().Catalog.Metadata);

				return null;
			}
			set
			{
				GetPageRoot().Catalog.Metadata = value?.GetStream();
			}
		}

		/// <summary>
		/// Gets or sets the document viewer preferences.
		/// </summary>
		/// <value>The document viewer preferences.</value>
		public ViewerPreferencesWrapper? ViewerPreferences
		{
			get
			{
				if (GetPageRoot().Catalog.ViewerPreferences != null)
					return ViewerPreferencesWrapper.Wrap(GetPageRoot().Catalog.ViewerPreferences);

				return null;
			}
			set
			{
				GetPageRoot().Catalog.ViewerPreferences = value?.Dictionary();
			}
		}
		
		/// <summary>
		/// Gets or sets the document page layout.
		/// </summary>
		/// <value>
		/// The document page layout.
		/// </value>
		public PageLayoutKind? PageLayout
		{
			get
			{
				// Both a missing entry and an unrecognised name give null, so callers cannot tell
				// them apart.
				if (GetPageRoot().Catalog.PageLayout == null)
					return null;

				CacheKey symbol = GetPageRoot().Catalog.PageLayout.Value.Symbol;

				if (symbol == CacheKey.SinglePage)
					return PageLayoutKind.SinglePage;

				if (symbol == CacheKey.OneColumn)
					return PageLayoutKind.OneColumn;

				if (symbol == CacheKey.TwoPageLeft)
					return PageLayoutKind.TwoPageLeft;

				if (symbol == CacheKey.TwoPageRight)
					return PageLayoutKind.TwoPageRight;

				if (symbol == CacheKey.TwoColumnLeft)
					return PageLayoutKind.TwoColumnLeft;

				if (symbol == CacheKey.TwoColumnRight)
					return PageLayoutKind.TwoColumnRight;

				return null;
			}
			set
			{
				// Each layout maps to exactly one name, matching the getter. A value outside these
				// cases has no branch and leaves the catalog unchanged.
				switch (value)
				{
					case null:
						GetPageRoot().Catalog.PageLayout = null;
						return;
					case PageLayoutKind.SinglePage:
						GetPageRoot().Catalog.PageLayout = NameWrapper.CreateFromPOS(new PdfName(CacheKey.SinglePage));
						return;
					case PageLayoutKind.OneColumn:
						GetPageRoot().Catalog.PageLayout = NameWrapper.CreateFromPOS(new PdfName(CacheKey.OneColumn));
						return;
					case PageLayoutKind.TwoPageLeft:
						GetPageRoot().Catalog.PageLayout = NameWrapper.CreateFromPOS(new PdfName(CacheKey.TwoPageLeft));
						return;
					case PageLayoutKind.TwoPageRight:
						GetPageRoot().Catalog.PageLayout = NameWrapper.CreateFromPOS(new PdfName(CacheKey.TwoPageRight));
						return;
					case PageLayoutKind.TwoColumnLeft:
						GetPageRoot().Catalog.PageLayout = NameWrapper.CreateFromPOS(new PdfName(CacheKey.TwoColumnLeft));
						return;
					case PageLayoutKind.TwoColumnRight:
						GetPageRoot().Catalog.PageLayout = NameWrapper.CreateFromPOS(new PdfName(CacheKey.TwoColumnRight));
						return;
				}
			}
		}

		/// <summary>
		/// Gets or sets the document page mode.
		/// </summary>
		/// <value>
		/// The document page mode.
		/// </value>
		public PageModeKind? PageMode
		{
			get
			{
				// Both a missing entry and an unrecognised name give null.
				if (GetPageRoot().Catalog.PageMode == null)
					return null;

				CacheKey symbol = GetPageRoot().Catalog.PageMode.Value.Symbol;

				if (symbol == CacheKey.FullScreen)
					return PageModeKind.FullScreen;

				if (symbol == CacheKey.UseAttachments)
					return PageModeKind.UseAttachments;

				if (symbol == CacheKey.UseNone)
					return PageModeKind.UseNone;

				if (symbol == CacheKey.UseOC)
					return PageModeKind.UseOptionalContent;

				if (symbol == CacheKey.Outlines)
					return PageModeKind.UseOutlines;

				if (symbol == CacheKey.UseThumbs)
					return PageModeKind.UseThumbs;

				return null;
			}
			set
			{
				// Mirrors the getter's mapping; null clears the entry, and an unlisted value
				// changes nothing.
				switch (value)
				{
					case null:
						GetPageRoot().Catalog.PageMode = null;
						return;
					case PageModeKind.FullScreen:
						GetPageRoot().Catalog.PageMode = NameWrapper.CreateFromPOS(new PdfName(CacheKey.FullScreen));
						return;
					case PageModeKind.UseAttachments:
						GetPageRoot().Catalog.PageMode = NameWrapper.CreateFromPOS(new PdfName(CacheKey.UseAttachments));
						return;
					case PageModeKind.UseNone:
						GetPageRoot().Catalog.PageMode = NameWrapper.CreateFromPOS(new PdfName(CacheKey.UseNone));
						return;
					case PageModeKind.UseOptionalContent:
						GetPageRoot().Catalog.PageMode = NameWrapper.CreateFromPOS(new PdfName(CacheKey.UseOC));
						return;
					case PageModeKind.UseOutlines:
						GetPageRoot().Catalog.PageMode = NameWrapper.CreateFromPOS(new PdfName(CacheKey.Outlines));
						return;
					case PageModeKind.UseThumbs:
						GetPageRoot().Catalog.PageMode = NameWrapper.CreateFromPOS(new PdfName(CacheKey.UseThumbs));
						return;
				}
			}
		}

		//==========================================
		// Dispose implementation
		//==========================================

		/// <summary>
		/// Releases all resources used by this <see cref="PdfDocument"/>.
		/// </summary>
		public void Dispose()
		{
			// Order matters: unsubscribe first so disposing the catalog raises no notice to
			// listeners, then dispose the structure tree root before the catalog that holds it,
			// and the document last.
			if (GetPageRoot().Catalog != null)
			{
				// A new delegate still removes the one added in the constructor, because delegate
				// equality compares target and method.
				GetPageRoot().Catalog.RemoveModified(new CatalogHandler(OnCatalogModified));
				GetPageRoot().Catalog.StructTreeRoot?.Dispose();
				GetPageRoot().Catalog.Dispose();
			}

			GetPageRoot().Dispose();
			// No finalizer is declared here, but calling this keeps any derived finalizer from
			// running again after Dispose.
			GC.SuppressFinalize(this);
		}
	}
}
