/*
 * Describes a marked-content sequence that is both tagged content and an editable container of
 * content nodes. It exposes its tag, an optional MCID and property list, geometry, visibility and
 * graphics-state queries, and a link to the structure node that owns it. The list members work
 * like a collection, with add, insert, remove, index lookup and clear. ContentChanged and
 * OnContentChanged carry change notices. The selection methods filter child nodes by frame, filter
 * and index matcher.
 */
namespace MarkedContentModel
{
	internal interface IMarkedContent
	{
		string Tag { get; set; }

		bool IsMarkedContent { get; }

		/// <summary>
		/// Nullable, so callers must handle a sequence that carries no MCID.
		/// </summary>
		int? MCID { get; set; }

		App.Tagging.IPropertyList GetAttributes();

		string UnicodeText { get; }

		ConvexGeometry.ConvexPolygon GetBounds();

		Geometry6.Rectangle2 GetBoundingBox();

		bool IsVisibleContent();

		PdfTextLayout.ContentContainer GetFillState();

		MarkedContentElements.MarkedContentElement GetTextState();

		bool IsInsideClip();

		Constraints.NamedConstraint GetFontState();

		PdfTextLayout.ContentContainer GetStrokeState();

		ParentTrees.ConstraintHost GetStructureNode();

		int GetDepth();

		int? StructParents { get; }

		int Count { get; }

		bool ContainsNode(StructureTrees.DocumentInfo structureTree);

		Tagging.TaggedElement FindElement(StructureTrees.DocumentInfo structureTree);

		/// <summary>
		/// The parameterless Remove returns a bool, unlike the overload taking a node, which
		/// returns nothing.
		/// </summary>
		bool Remove();

		void Remove(Model.ContentNode node);

		ObjectWrappers.ObjectWrapper GetChildren();

		bool ContainsItem(Model.ContentNode node);

		Model.ContentNode GetCurrent();

		event ContainerMerging.ContainerMergeHandler ContentChanged;

		void Add(Model.ContentNode node);

		void OnContentChanged(PdfTextLayout.ContentContainer container);

		void AddRange(System.Collections.Generic.IEnumerable<Model.ContentNode> nodes);

		void Insert(int index, Model.ContentNode node);

		void Insert(int index, System.Collections.Generic.IEnumerable<Model.ContentNode> nodes);

		void RemoveAt(int index);

		void CacheIndices();

		int IndexOf(Model.ContentNode node);

		void Clear();

		PdfContentSet.ContentNodeCollection GetSelectionByFrame(ConvexGeometry.ConvexPolygon frame, Selection.SelectionMode options, Filtering.IFilterMatcher filter);

		/// <summary>
		/// Four overloads cover every combination of adding an index matcher and an inclusive flag
		/// to the frame-based selection.
		/// </summary>
		PdfContentSet.ContentNodeCollection GetSelectionByFrame(ConvexGeometry.ConvexPolygon frame, Selection.SelectionMode options, Filtering.IFilterMatcher filter, bool inclusive);

		PdfContentSet.ContentNodeCollection GetSelectionByFrame(ConvexGeometry.ConvexPolygon frame, Selection.SelectionMode options, Filtering.IFilterMatcher filter, IntMatching.IIntMatcher indexMatcher);

		PdfContentSet.ContentNodeCollection GetSelectionByFrame(ConvexGeometry.ConvexPolygon frame, Selection.SelectionMode options, Filtering.IFilterMatcher filter, IntMatching.IIntMatcher indexMatcher, bool inclusive);

		PdfContentSet.ContentNodeCollection GetSelection(Filtering.IFilterMatcher filter);

		PdfContentSet.ContentNodeCollection GetSelection(Filtering.IFilterMatcher filter, IntMatching.IIntMatcher indexMatcher);

		/// <summary>
		/// SelectAll takes no filter; only its inclusive flag varies.
		/// </summary>
		PdfContentSet.ContentNodeCollection SelectAll(bool inclusive);

		void CacheTotalNodeCountBefore();

		int GetTotalNodeCountBefore(Model.ContentNode node);

		int GetTotalNodeCount();

		void Detach(bool recursive);

		bool HasVisibleContent();
	}
}
