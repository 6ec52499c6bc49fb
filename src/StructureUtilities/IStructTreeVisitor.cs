namespace StructureUtilities
{
	internal interface IStructTreeVisitor
	{
		/// <summary>
		/// Callers may leave out roleToSkip; it then arrives as null.
		/// </summary>
		System.Collections.Generic.IEnumerable<string> GetRoleNames(Tagging.TaggedElement element, SymbolNames.SymbolFilter roleMap, string roleToSkip = null);

		/// <summary>
		/// The result may be null, so check it before use.
		/// </summary>
		PlacementTypes.PlacementKind? GetRoleKind(Tagging.TaggedElement element);

		Document.Holders.IDocumentHolder GetStructureInfo(ContentListeners.PdfTagContext context, Tagging.TaggedElement element);

		Crypto.Cipher.CipherTransform GetNodeInfo(YwM3BDvj1rkiBmEhBMN.IPdfFile document);

		Tagging.TaggedElement FindAnnotationElement(Annotations.Core.AnnotationBase annotation, YwM3BDvj1rkiBmEhBMN.IPdfFile document);

		bool IsDocumentValid(YwM3BDvj1rkiBmEhBMN.IPdfFile document);

		bool IsTextStateEqual(MarkedContentElements.MarkedContentElement element);

		Tagging.TaggedElement FindFieldElement(FormFields.FormField field, YwM3BDvj1rkiBmEhBMN.IPdfFile document);

		bool ContainsResourceKey(App.Geometry.Rectangle2 outer, Geometry6.Rectangle2 inner);

		int CompareRoles(string first, string second);

		bool IsOnPage(Tagging.TaggedElement element, PageModels.PageContext page);

		bool IsRootElement(Tagging.TaggedElement element);

		bool HasChildren(Tagging.TaggedElement element);

		bool IsStructureElement(Tagging.TaggedElement element);

		/// <summary>
		/// Same check as ContainsResourceKey, but the outer rectangle uses the rasterizer's own
		/// type.
		/// </summary>
		bool ContainsRectangle(TallComponents.PDF.Rasterizer.Rectangle outer, Geometry6.Rectangle2 inner);

		bool IsFieldRelevant(FormFields.FormField field);

		bool IsFieldRequired(FormFields.FormField field);

		/// <summary>
		/// A value tuple is never null itself; only its items need checking.
		/// </summary>
		System.ValueTuple<Spatial.Geometry7, bool> ResolveDestination(Asn1Core.Asn1Element destination, Store.GeometryStore destinations);
	}
}
