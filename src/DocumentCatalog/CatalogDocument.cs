using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace DocumentCatalog {
	/// <summary>The document catalog represents the root of the document’s object hierarchy.</summary>
	internal class CatalogDocument : DictionaryBases.DictionaryBase, IDisposable {
		/// <summary>Handlers called when the structure tree root entry of this catalog changes.</summary>
		private CatalogHandlers.CatalogHandler modified;

		/// <summary>Registers a handler that is called when the structure tree root entry of this catalog changes.</summary>
		/// <param name="handler">The handler to register.</param>
		public void AddModified(CatalogHandlers.CatalogHandler handler) {
			// Lock-free add: retries until no other thread has replaced the handler list between
			// the snapshot and the compare-exchange, so no concurrent registration is lost.
			while (true) {
				CatalogHandlers.CatalogHandler snapshot = this.modified;
				CatalogHandlers.CatalogHandler updated = (CatalogHandlers.CatalogHandler)Delegate.Combine(snapshot, handler);
				// CompareExchange returns the previous value; it equals the snapshot only when
				// this thread's combined delegate was the one stored.
				if (ReferenceEquals(Interlocked.CompareExchange(ref this.modified, updated, snapshot), snapshot)) { return; }
			}
		}

		/// <summary>Unregisters a handler registered with <see cref="AddModified"/>.</summary>
		/// <param name="handler">The handler to remove.</param>
		public void RemoveModified(CatalogHandlers.CatalogHandler handler) {
			// Same retry loop as AddModified; removing a handler that was never added leaves the
			// list unchanged.
			while (true) {
				CatalogHandlers.CatalogHandler snapshot = this.modified;
				CatalogHandlers.CatalogHandler updated = (CatalogHandlers.CatalogHandler)Delegate.Remove(snapshot, handler);
				if (ReferenceEquals(Interlocked.CompareExchange(ref this.modified, updated, snapshot), snapshot)) { return; }
			}
		}

		/// <summary>Invokes the registered handlers with this catalog.</summary>
		private void RaiseModified() { this.modified?.Invoke(this); }

		/// <summary>Create from a COS Dictionary.</summary>
		/// <param name="dict">The dictionary being wrapped.</param>
		internal static CatalogDocument CreateFromPOS(ObjectTree.TreeNode dict) { if (dict.GetAnnotation() == null) { dict.SetAnnotation(new CatalogDocument(dict)); } return (CatalogDocument)(dict.GetAnnotation()); }

		/// <summary>
		/// Subscribing in the constructor ties the catalog to the node's change events until
		/// Dispose; since CreateFromPOS caches one wrapper per node, this subscription happens once
		/// per node.
		/// </summary>
		private CatalogDocument(ObjectTree.TreeNode dict) {
			SetDictionary(dict);
			// Every entry change reaches OnDictionaryChanged, but only the structure tree root
			// entry is passed on to handlers.
			this.GetRootRecord().Changed += new DictionaryHandlers.DictionaryHandler(OnDictionaryChanged);
		}

		/// <summary>Method to wire-up the baseobject update event of this object.</summary>
		/// <param name="dict">The source dictionary of this event.</param>
		/// <param name="key">The key of the entry that changed.</param>
		private void OnDictionaryChanged(ObjectTree.TreeNode dict, App.Caching2.CacheKey key) {
			// Changes to any other key, including Pages or Outlines, raise nothing.
			if (key == App.Caching2.CacheKey.StructTreeRoot) { this.RaiseModified(); }
		}

		/// <summary>The type of PDF object that this dictionary describes; must be <b>Catalog</b> for a catalog dictionary.</summary>
		public Naming.NameWrapper Type {
			get
			{
				PdfNames.PdfName r = this.GetRootRecord().GetName(App.Caching2.CacheKey.Type);
				if (r != null) { return Naming.NameWrapper.CreateFromPOS(r); } return null;
			}
			set {
				this.GetRootRecord().SetChild(App.Caching2.CacheKey.Type, value?.GetDictionary());
			}
		}

		/// <summary>The version of the PDF specification to which the document conforms (for example, 1.4) if later than the version specified in the file’s header.</summary>
		public Naming.NameWrapper Version {
			get
			{
				PdfNames.PdfName r = this.GetRootRecord().GetName(App.Caching2.CacheKey.Version);
				if (r != null) { return Naming.NameWrapper.CreateFromPOS(r); } return null;
			}
			set {
				this.GetRootRecord().SetChild(App.Caching2.CacheKey.Version, value?.GetDictionary());
			}
		}

		/// <summary>An extensions dictionary containing developer prefix identification and version numbers for developer extensions that occur in this document (PDF 1.5).</summary>
		public PdfDictionaries.GenericDictionary Extensions {
			get
			{
				ObjectTree.TreeNode r = this.GetRootRecord().GetNode(App.Caching2.CacheKey.Extensions);
				if (r != null) { return PdfDictionaries.GenericDictionary.CreateFromPOS(r); } return null;
			}
			set {
				this.GetRootRecord().SetChild(App.Caching2.CacheKey.Extensions, value?.GetDictionary());
			}
		}

		/// <summary>A viewer preferences dictionary controlling the way the document shall be displayed on the screen.</summary>
		public Viewer.Window.WindowOptions ViewerPreferences {
			get
			{
				ObjectTree.TreeNode r = this.GetRootRecord().GetNode(App.Caching2.CacheKey.ViewerPreferences);
				if (r != null) { return Viewer.Window.WindowOptions.CreateFromPOS(r); } return null;
			}
			set {
				this.GetRootRecord().SetChild(App.Caching2.CacheKey.ViewerPreferences, value?.GetDictionary());
			}
		}

		/// <summary>A name object specifying the page mode, that is, how the document shall be displayed when opened: - UseNone: Neither document outline nor thumbnail images visible. - UseOutlines: document outline visible. - UseThumbs: thumbnail images visible. - FullScreen: full-screen mode, with no menu bar, window controls, or any other window visible. - UseOC: Optional content group panel visible. - UseAttachments: Attachments panel visible.</summary>
		public Naming.NameWrapper PageMode {
			get
			{
				PdfNames.PdfName r = this.GetRootRecord().GetName(App.Caching2.CacheKey.PageMode);
				if (r != null) { return Naming.NameWrapper.CreateFromPOS(r); } return null;
			}
			set {
				this.GetRootRecord().SetChild(App.Caching2.CacheKey.PageMode, value?.GetDictionary());
			}
		}

		/// <summary>A name object specifying the page layout; that is, the layout of pages when the document is displayed: - SinglePage: display one page at a time. - OneColumn: display the pages in one column. - TwoColumnLeft: display the pages in two columns, with odd numbered pages on the left. - TwoColumnRight: display the pages in two columns, with odd numbered pages on the right. - TwoPageLeft: display the pages two at a time, with odd numbered pages on the left. - TwoPageRight: display the pages two at a time, with odd numbered pages on the right.</summary>
		public Naming.NameWrapper PageLayout {
			get
			{
				PdfNames.PdfName r = this.GetRootRecord().GetName(App.Caching2.CacheKey.PageLayout);
				if (r != null) { return Naming.NameWrapper.CreateFromPOS(r); } return null;
			}
			set {
				this.GetRootRecord().SetChild(App.Caching2.CacheKey.PageLayout, value?.GetDictionary());
			}
		}

		/// <summary>The page tree node that is the root of the document’s page tree.</summary>
		public PdfPageTree2.PageTreeNode Pages {
			// Returns null when the catalog has no Pages entry.
			get
			{
				ObjectTree.TreeNode r = this.GetRootRecord().GetNode(App.Caching2.CacheKey.Pages);
				if (r != null) { return PdfPageTree2.PageTreeNode.CreateFromPOS(r); } return null;
			}
			// Unlike the other setters this one dereferences value without a null check, so
			// assigning null throws NullReferenceException instead of clearing the entry.
			set {
				this.GetRootRecord().SetChild(App.Caching2.CacheKey.Pages, value.GetDictionary());
			}
		}

		/// <summary>The structure tree root, which is the root of the document’s structure hierarchy.</summary>
		public DocumentTree StructTreeRoot {
			get
			{
				ObjectTree.TreeNode r = this.GetRootRecord().GetNode(App.Caching2.CacheKey.StructTreeRoot);
				if (r != null) { return DocumentTree.CreateFromPOS(r); } return null;
			}
			// Assigning this property changes the StructTreeRoot key, which in turn notifies the
			// registered Modified handlers through the dictionary's Changed event.
			set {
				this.GetRootRecord().SetChild(App.Caching2.CacheKey.StructTreeRoot, value?.GetDictionary());
			}
		}

		/// <summary>The outline dictionary that is the root of the document’s outline hierarchy.</summary>
		public Roots.OutlineRoot Outlines {
			get
			{
				ObjectTree.TreeNode r = this.GetRootRecord().GetNode(App.Caching2.CacheKey.Outlines);
				if (r != null) { return Roots.OutlineRoot.CreateFromPOS(r); } return null;
			}
			set {
				this.GetRootRecord().SetChild(App.Caching2.CacheKey.Outlines, value?.GetDictionary());
			}
		}

		/// <summary>A mark information dictionary containing information about the document's usage of Tagged PDF conventions.</summary>
		public Pdf.TaggedStructure.PdfMarkInfo MarkInfo {
			get
			{
				ObjectTree.TreeNode r = this.GetRootRecord().GetNode(App.Caching2.CacheKey.MarkInfo);
				if (r != null) { return Pdf.TaggedStructure.PdfMarkInfo.CreateFromPOS(r); } return null;
			}
			set {
				this.GetRootRecord().SetChild(App.Caching2.CacheKey.MarkInfo, value?.GetDictionary());
			}
		}

		/// <summary>A metadata stream that shall contain metadata for the document.</summary>
		public Pdf.Streams.EmbeddedFileStream Metadata {
			get
			{
				// The metadata entry is read as an encoded stream rather than a plain dictionary
				// node.
				PdfEncodedStreams.PdfEncodedStream r = this.GetRootRecord().GetStream(App.Caching2.CacheKey.Metadata);
				if (r != null) { return Pdf.Streams.EmbeddedFileStream.CreateFromPOS(r); } return null;
			}
			set {
				this.GetRootRecord().SetChild(App.Caching2.CacheKey.Metadata, value?.GetDictionary());
			}
		}

		/// <summary>An interactive form dictionary referred to hereafter as an entire document's form or AcroForm dictionary specifying various attributes that shall be applied when displaying interactive form fields.</summary>
		public Forms.FormSettings AcroForm {
			get
			{
				ObjectTree.TreeNode r = this.GetRootRecord().GetNode(App.Caching2.CacheKey.AcroForm);
				if (r != null) { return Forms.FormSettings.CreateFromPOS(r); } return null;
			}
			set {
				this.GetRootRecord().SetChild(App.Caching2.CacheKey.AcroForm, value?.GetDictionary());
			}
		}

		/// <summary>A name directory associating name objects with document outline items, articles, and other objects.</summary>
		public Pdf.Catalog.PdfNamesDictionary Names {
			get
			{
				ObjectTree.TreeNode r = this.GetRootRecord().GetNode(App.Caching2.CacheKey.Names);
				if (r != null) { return Pdf.Catalog.PdfNamesDictionary.CreateFromPOS(r); } return null;
			}
			set {
				this.GetRootRecord().SetChild(App.Caching2.CacheKey.Names, value?.GetDictionary());
			}
		}

		/// <summary>A number tree defining the page labeling for the document.</summary>
		public PageTreeRoots.PageTreeRoot PageLabels {
			get
			{
				ObjectTree.TreeNode r = this.GetRootRecord().GetNode(App.Caching2.CacheKey.PageLabels);
				if (r != null) { return PageTreeRoots.PageTreeRoot.CreateFromPOS(r); } return null;
			}
			set {
				this.GetRootRecord().SetChild(App.Caching2.CacheKey.PageLabels, value?.GetDictionary());
			}
		}

		/// <summary>A default value of the natural language used in this document.</summary>
		public App.Text.TextBinding Lang {
			get
			{
				Payloads.BlobNode r = this.GetRootRecord().GetString(App.Caching2.CacheKey.Lang);
				if (r != null) { return App.Text.TextBinding.CreateFromPOS(r); } return null;
			}
			// The language is stored as the string buffer of the binding, not as a dictionary.
			set {
				this.GetRootRecord().SetChild(App.Caching2.CacheKey.Lang, value?.Buffer());
			}
		}

		/// <summary>Detaches this catalog from the change notifications of its dictionary.</summary>
		public void Dispose() {
			// A new delegate over the same method and target compares equal, so this removes the
			// handler added in the constructor.
			this.GetRootRecord().Changed -= new DictionaryHandlers.DictionaryHandler(OnDictionaryChanged);
			GC.SuppressFinalize(this);
		}
	}
}
