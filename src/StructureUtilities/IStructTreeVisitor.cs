/*
 * Helper queries over the structure tree for checks. They cover role collection, placement, parent
 * lookup, language and alternate-text tests, permissions, geometry containment, widget and
 * printability tests, and destination resolution.
 */
namespace StructureUtilities
{
	internal interface IStructTreeVisitor
	{
		/// <summary>
		/// roleToSkip defaults to null, so callers may leave it out.
		/// </summary>
		System.Collections.Generic.IEnumerable<string> GetDescendantRoles(Tagging.TaggedElement element, SymbolNames.SymbolFilter roleMap, string roleToSkip = null);

		PlacementTypes.PlacementKind? GetPlacement(Tagging.TaggedElement element);

		/// <summary>
		/// Needs the running context as well as the element, unlike the other element queries.
		/// </summary>
		Document.Holders.IDocumentHolder GetParent(ContentListeners.PdfTagContext context, Tagging.TaggedElement element);

		Crypto.Cipher.CipherTransform GetAccessibilityPermissions(PdfFiles.IPdfFile document);

		Tagging.TaggedElement GetStructElemForAnnot(Annotations.Core.AnnotationBase annotation, PdfFiles.IPdfFile document);

		bool HasDocumentLanguage(PdfFiles.IPdfFile document);

		bool HaveMcidInCurrentOrParent(MarkedContentElements.MarkedContentElement element);

		Tagging.TaggedElement FindStructureElement(FormFields.FormField field, PdfFiles.IPdfFile document);

		bool IntersectsCropBox(App.Geometry.Rectangle2 outer, Geometry6.Rectangle2 inner);

		int GetSimilarity(string first, string second);

		/// <summary>
		/// An overload of HaveMcidInCurrentOrParent that takes a structure element and a page
		/// instead of a marked-content element.
		/// </summary>
		bool HaveMcidInCurrentOrParent(Tagging.TaggedElement element, PageWrappers.IPageWrapper page);

		bool HasActualText(Tagging.TaggedElement element);

		bool HasAlternateDescription(Tagging.TaggedElement element);

		bool HasLanguage(Tagging.TaggedElement element);

		/// <summary>
		/// Same check as IntersectsCropBox, but the outer rectangle uses the rasterizer's own
		/// type.
		/// </summary>
		bool Contains(TallComponents.PDF.Rasterizer.Rectangle outer, Geometry6.Rectangle2 inner);

		bool IsPrintable(FormFields.FormField field);

		bool ContainsWidgetAnnot(FormFields.FormField field);

		/// <summary>
		/// True when the element holds no text to judge.
		/// </summary>
		bool AllGlyphsMappedToZero(Tagging.TaggedElement element);

		/// <summary>
		/// Returns a tuple that pairs the explicit target with a boolean, so callers get both from
		/// one call.
		/// </summary>
		System.ValueTuple<DestinationTargets.ExplicitTarget, bool> ResolveDestination(DestinationTargets.DestinationTarget destination, DestinationStores.DestinationStore destinations);
	}
}
