/*
 * Wraps a low-level page dictionary as a page object exposing its attributes, and lets a page tree
 * be indexed by page number. Wrap caches each PdfPage in its page object's tag, so repeated
 * lookups of one page object yield the same wrapper. Resources, MediaBox, CropBox and Rotate fall
 * back to ancestor tree nodes through FindInherited, while the other attributes are read from the
 * page alone. PageList walks down the tree by kid counts to find the page at an index, and
 * PdfPage.Index walks up it to turn a page back into its index.
 */
using System;
using PdfPageTree;
using PdfPageList;
namespace PdfPageTree
{
	internal class PdfPage : global::Documents.DocumentHolder, global::PageObjects2.IPageObject, global::StructParentsOwners.IStructParentsOwner, global::PageResources.IResourceHolder
	{
		private readonly global::PdfPages.PageObject page;
		/// <summary>
		/// Returns the wrapper stored in the page object's tag, creating and storing it on first
		/// call; the document argument only matters on that first call, since later calls return
		/// the cached wrapper unchanged.
		/// </summary>
		public static global::PdfPageTree.PdfPage Wrap(global::PdfPages.PageObject pageObject, global::DocumentAccess.IDocumentAccess document)
		{
			if (pageObject.GetTag() == null)
			{
				pageObject.SetTag(new global::PdfPageTree.PdfPage(pageObject, document));
			}
			return (global::PdfPageTree.PdfPage)pageObject.GetTag();
		}
		public static global::PdfPageTree.PdfPage Create()
		{
			// The new page has no document yet; AddPage assigns it when the page is attached to a
			// list.
			return global::PdfPageTree.PdfPage.Wrap(global::PdfPages.PageObject.CreatePage(), null);
		}
		private PdfPage(global::PdfPages.PageObject pageObject, global::DocumentAccess.IDocumentAccess document)
			: base(document)
		{
			this.page = pageObject;
		}
		[global::System.Runtime.CompilerServices.SpecialName]
		public global::PdfPages.PageObject GetPageContent()
		{
			return this.page;
		}
		/// <summary>
		/// Returns the page's own value when it is non-null; otherwise checks the parent,
		/// grandparent and so on up to the root, returning the first non-null value or null if no
		/// node has one.
		/// </summary>
		private T FindInherited<T>(T value, global::PdfPageTree.PdfPage.NodeAccessor<T> accessor) where T : class
		{
			// The loop body is empty: the increment step first reads the current node and then
			// moves up, and the condition stops as soon as a value is found or the root has been
			// passed.
			for (global::PdfPageTree2.PageTreeNode node = this.GetPageContent().Parent; value == null && node != null; value = accessor(node), node = node.Parent)
			{
			}
			return value;
		}
		public global::App.Document.ResourceCache Resources {
			get
			{
				global::PageResources.ResourceDictionary resources = this.FindInherited<global::PageResources.ResourceDictionary>(this.GetPageContent().Resources, (global::PdfPageTree2.PageTreeNode node) => node.Resources);
				if (resources != null)
				{
					return global::App.Document.ResourceCache.Wrap(resources);
				}
				return null;
			}
			set
			{
				// Writes only to the page itself, so an inherited dictionary on an ancestor stays
				// untouched and is shadowed from then on.
				this.GetPageContent().Resources = value.GetResourceDictionary();
			}
		}

        public global::Pdf.Wrappers.DictionaryWrapper Content {
			get
			{
				if (this.GetPageContent().Content != null)
				{
					return global::Pdf.Wrappers.DictionaryWrapper.Wrap(this.GetPageContent().Content);
				}
				return null;
			}
			set
			{
				this.GetPageContent().Content = value?.GetDictionary();
			}
		}
		public global::App.Geometry.Rectangle2 MediaBox {
			get
			{
				// A page without its own media box takes the nearest ancestor's, so two pages
				// under one node can share a box.
				global::PdfGeometry.TransformMatrix mediaBox = this.FindInherited<global::PdfGeometry.TransformMatrix>(this.GetPageContent().MediaBox, (global::PdfPageTree2.PageTreeNode node) => node.MediaBox);
				if (mediaBox != null)
				{
					return global::App.Geometry.Rectangle2.Wrap(mediaBox);
				}
				return null;
			}
			set
			{
				// Null is rejected here, unlike the other box setters, which clear their entry on
				// null.
				if (value == null)
				{
					throw new global::System.NullReferenceException();
				}
				this.GetPageContent().MediaBox = value.GetInner();
			}
		}

        public global::App.Geometry.Rectangle2 CropBox {
			get
			{
				global::PdfGeometry.TransformMatrix cropBox = this.FindInherited<global::PdfGeometry.TransformMatrix>(this.GetPageContent().CropBox, (global::PdfPageTree2.PageTreeNode node) => node.CropBox);
				if (cropBox != null)
				{
					return global::App.Geometry.Rectangle2.Wrap(cropBox);
				}
				// A missing crop box, on the page and on every ancestor, falls back to the
				// effective media box, which may itself be null.
				return this.MediaBox;
			}
			set
			{
				this.GetPageContent().CropBox = value?.GetInner();
			}
		}

        /// <summary>
        /// Bleed, trim and art boxes are read from the page only and are never inherited.
        /// </summary>
        public global::App.Geometry.Rectangle2 BleedBox {
			get
			{
				if (this.GetPageContent().BleedBox != null)
				{
					return global::App.Geometry.Rectangle2.Wrap(this.GetPageContent().BleedBox);
				}
				return null;
			}
			set
			{
				this.GetPageContent().BleedBox = value?.GetInner();
			}
		}

        public global::App.Geometry.Rectangle2 TrimBox {
			get
			{
				if (this.GetPageContent().TrimBox != null)
				{
					return global::App.Geometry.Rectangle2.Wrap(this.GetPageContent().TrimBox);
				}
				return null;
			}
			set
			{
				this.GetPageContent().TrimBox = value?.GetInner();
			}
		}

        public global::App.Geometry.Rectangle2 ArtBox {
			get
			{
				if (this.GetPageContent().ArtBox != null)
				{
					return global::App.Geometry.Rectangle2.Wrap(this.GetPageContent().ArtBox);
				}
				return null;
			}
			set
			{
				this.GetPageContent().ArtBox = value?.GetInner();
			}
		}

        [global::System.Runtime.CompilerServices.SpecialName]
		public global::Annotations.Collections.AnnotationCollection GetPageFlags()
		{
			if (this.GetPageContent().Annots != null)
			{
				return global::Annotations.Collections.AnnotationCollection.GetOrCreate(this.GetPageContent().Annots);
			}
			return null;
		}
		[global::System.Runtime.CompilerServices.SpecialName]
		public void SetPageFlags(global::Annotations.Collections.AnnotationCollection annotations)
		{
			this.GetPageContent().Annots = annotations?.GetNativeList();
		}
		public global::System.Nullable<int> Rotate {
			get
			{
				// Rotation is inherited like the media box; null means neither the page nor any
				// ancestor sets it.
				global::PdfIntegerNumbers.PdfIntegerNumber rotate = this.FindInherited<global::PdfIntegerNumbers.PdfIntegerNumber>(this.GetPageContent().Rotate, (global::PdfPageTree2.PageTreeNode node) => node.Rotate);
				if (rotate != null)
				{
					return new global::System.Nullable<int>(rotate.GetInteger().GetIntValue());
				}
				return default(global::System.Nullable<int>);
			}
			set
			{
				if (!value.HasValue)
				{
					this.GetPageContent().Rotate = null;
					return;
				}
				// An existing number object is updated in place instead of being replaced, so
				// other holders of the same object see the new value too.
				if (this.GetPageContent().Rotate != null)
				{
					this.GetPageContent().Rotate.GetInteger().SetIntValue(value.Value);
					return;
				}
				this.GetPageContent().Rotate = global::PdfIntegerNumbers.PdfIntegerNumber.FromInt(value.Value);
			}
		}
		public global::System.Nullable<int> StructParents {
			get
			{
				// Unlike Rotate, this value is read from the page only.
				if (this.GetPageContent().StructParents != null)
				{
					return new global::System.Nullable<int>(this.GetPageContent().StructParents.GetInteger().GetIntValue());
				}
				return default(global::System.Nullable<int>);
			}
			set
			{
				if (!value.HasValue)
				{
					this.GetPageContent().StructParents = null;
					return;
				}
				if (this.GetPageContent().StructParents != null)
				{
					this.GetPageContent().StructParents.GetInteger().SetIntValue(value.Value);
					return;
				}
				this.GetPageContent().StructParents = global::PdfIntegerNumbers.PdfIntegerNumber.FromInt(value.Value);
			}
		}
		/// <summary>
		/// Requires the page to sit in a tree; its parent is dereferenced directly. Example: parent
		/// kids are [page, node with Count 3, this page], so kidIndex is 2, CountNestedPages adds 2
		/// and the index within the parent is 4, before ancestor offsets are added.
		/// </summary>
		public int Index {
			get
			{
				int kidIndex = this.GetPageContent().Parent.Kids.GetArray().IndexOf(this.GetPageContent().GetDictionary());
				int offset = this.CountNestedPages(kidIndex);
				return global::PdfPageTree.PdfPage.GetIndexInTree(this.GetPageContent().Parent, offset + kidIndex);
			}
		}
		/// <summary>
		/// Each subtree kid before kidIndex already counts once in kidIndex, so only its Count
		/// minus one extra pages is added.
		/// </summary>
		private int CountNestedPages(int kidIndex)
		{
			int offset = 0;
			for (int position = 0; position < kidIndex; position++)
			{
				global::Model3.PdfObject kid = this.GetPageContent().Parent.Kids.GetItem(position);
				if (kid is global::PdfPageTree2.PageTreeNode)
				{
					offset += ((global::PdfPageTree2.PageTreeNode)kid).Count.GetInteger().GetIntValue() - 1;
				}
			}
			return offset;
		}
		[global::System.Runtime.CompilerServices.SpecialName]
		public global::TabOrders.TabOrder GetParentRef()
		{
			// A missing tab order maps to None; each known name maps to one TabOrder value, and
			// any other name throws a PageException.
			if (this.GetPageContent().Tabs == null)
			{
				return global::TabOrders.TabOrder.None;
			}
			global::App.Caching2.CacheKey symbol = this.GetPageContent().Tabs.Value.Symbol;
			if (symbol == global::App.Caching2.CacheKey.Revision)
			{
				return global::TabOrders.TabOrder.Row;
			}
			if (symbol == global::App.Caching2.CacheKey.C)
			{
				return global::TabOrders.TabOrder.Column;
			}
			if (symbol == global::App.Caching2.CacheKey.S)
			{
				return global::TabOrders.TabOrder.Structure;
			}
			if (symbol == global::App.Caching2.CacheKey.A)
			{
				return global::TabOrders.TabOrder.Annotations;
			}
			if (symbol == global::App.Caching2.CacheKey.W)
			{
				return global::TabOrders.TabOrder.Widgets;
			}
			throw new global::App.Errors.PageException(global::ResourceKeyProvider.StringLookup.GetMessage(418494475 ^ -1738726127 ^ -2136192838));
		}
		[global::System.Runtime.CompilerServices.SpecialName]
		public void SetParentRef(global::TabOrders.TabOrder tabOrder)
		{
			// Values not listed leave the stored tab order unchanged; None removes the entry.
			switch (tabOrder)
			{
			default:
				return;
			case global::TabOrders.TabOrder.Column:
				this.GetPageContent().Tabs = global::Naming.NameWrapper.FromKey(global::App.Caching2.CacheKey.C);
				return;
			case global::TabOrders.TabOrder.None:
				this.GetPageContent().Tabs = null;
				return;
			case global::TabOrders.TabOrder.Row:
				this.GetPageContent().Tabs = global::Naming.NameWrapper.FromKey(global::App.Caching2.CacheKey.Revision);
				return;
			case global::TabOrders.TabOrder.Structure:
				this.GetPageContent().Tabs = global::Naming.NameWrapper.FromKey(global::App.Caching2.CacheKey.S);
				return;
			case global::TabOrders.TabOrder.Annotations:
				this.GetPageContent().Tabs = global::Naming.NameWrapper.FromKey(global::App.Caching2.CacheKey.A);
				return;
			case global::TabOrders.TabOrder.Widgets:
				this.GetPageContent().Tabs = global::Naming.NameWrapper.FromKey(global::App.Caching2.CacheKey.W);
				return;
			}
		}
		public void Flatten()
		{
			global::Annotations.Collections.AnnotationCollection annotations = this.GetPageFlags();
			if (annotations != null)
			{
				for (int position = 0; position < annotations.Count; position++)
				{
					global::Annotations.Core.AnnotationBase annotation = annotations.GetItem(position);
				}
			}
		}
		/// <summary>
		/// Adds, level by level, the pages that come before node within its parent, until the root
		/// is reached and the accumulated index is returned. Subtree kids add their Count, page
		/// kids add one.
		/// </summary>
		private static int GetIndexInTree(global::PdfPageTree2.PageTreeNode node, int index)
		{
			global::PdfPageTree2.PageTreeNode parent = node.Parent;
			if (parent == null)
			{
				return index;
			}
			int offset = 0;
			for (int position = 0; position < parent.Kids.Count; position++)
			{
				global::Model3.PdfObject kid = parent.Kids.GetItem(position);
				if (kid == node)
				{
					return global::PdfPageTree.PdfPage.GetIndexInTree(parent, offset + index);
				}
				if (kid is global::PdfPageTree2.PageTreeNode)
				{
					offset += ((global::PdfPageTree2.PageTreeNode)kid).Count.GetInteger().GetIntValue();
				}
				else if (kid is global::PdfPages.PageObject)
				{
					offset++;
				}
			}
			// Reached only when node does not appear among its parent's kids.
			throw new global::System.Exception(global::ResourceKeyProvider.StringLookup.GetMessage(-714990286 + 2100243715 ^ 1385275375));
		}
		private delegate T NodeAccessor<T>(global::PdfPageTree2.PageTreeNode node);
	}
}
namespace PdfPageList
{
	/// <summary>
	/// Exposes the pages under the catalog's root tree node as an indexable list.
	/// </summary>
	internal class PageList : global::Documents.DocumentHolder
	{
		private readonly global::PdfPageTree2.PageTreeNode root;
		internal PageList(global::DocumentCatalog.CatalogDocument catalog, global::PdfDocuments2.PdfDocument document)
			: base(document)
		{
			this.root = catalog.Pages;
		}
		public int Count {
			get
			{
				// The root's Count is taken as the total page count; AddPage keeps it in step.
				return this.root.Count.GetInteger().GetIntValue();
			}
		}
		public global::PdfPageTree.PdfPage this[int index] {
			get
			{
				// Each access goes through Wrap, so the same page object always yields the same
				// wrapper.
				return global::PdfPageTree.PdfPage.Wrap(PageList.FindPage(this.root, index), this.Document);
			}
		}
		/// <summary>
		/// The page is always appended directly under the root, never into a deeper node. Its
		/// parent link and document are set to this list's.
		/// </summary>
		public void AddPage(global::PageObjects2.IPageObject page)
		{
			global::PdfPageTree2.PageTreeNode node = this.root;
			node.Kids.Add(page.GetPageContent());
			page.GetPageContent().Parent = node;
			page.Document = this.Document;
			// Count is read from the root before the new value is written, so the total grows by
			// exactly one.
			this.root.Count = global::PdfIntegerNumbers.PdfIntegerNumber.FromInt(this.Count + 1);
		}
		public static void ValidatePage(global::PageObjects2.IPageObject page)
		{
		}
		/// <summary>
		/// Adds up kid sizes until the running total exceeds index, then descends into that kid
		/// with index reduced by the pages before it. Example: kids [page, node with Count 3, page]
		/// and index 2: totals reach 1, then 4, so the search descends into the node with index 2 -
		/// (4 - 3) = 1.
		/// </summary>
		private static global::PdfPages.PageObject FindPage(global::PdfPageTree2.PageTreeNode node, int index)
		{
			global::PdfTagging.StructKidList kids = node.Kids;
			global::Model3.PdfObject kid;
			int total = 0;
			int kidCount;
			int position = 0;
			do
			{
				kid = kids.GetItem(position);
				// A page counts as one; any other kid is treated as a tree node and counts its
				// Count pages.
				kidCount = ((kid is global::PdfPages.PageObject) ? 1 : (int)((global::PdfPageTree2.PageTreeNode)kid).Count.GetInteger());
				total += kidCount;
				position++;
			}
			while (index >= total);
			if (kid is global::PdfPageTree2.PageTreeNode)
			{
				return PageList.FindPage((global::PdfPageTree2.PageTreeNode)kid, index - (total - kidCount));
			}
			// A page kid is returned only when it is the exact kid the index falls on.
			return (global::PdfPages.PageObject)kid;
		}
	}
}
