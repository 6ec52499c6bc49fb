/*
 * Declares a checking context that is itself a check result, a source of further check results,
 * disposable, and driven through callbacks. Its settable properties hold the current document and
 * page, the role map, several helper objects, and in ShadowCheck another context of the same type.
 * The callbacks come in start and end pairs for the document, page, metadata, marked content, form
 * XObjects, role map, structure elements, structure tree, outlines and AcroForm. Single events
 * cover content such as text, images, paths, shading and annotations. Terminate takes an
 * exception, and OnTerminated receives one too.
 */
namespace ContentListeners
{
	internal interface PdfTagContext : IssueSets.IdentifiedNode, ValidationReport.CheckResult, System.Collections.Generic.IEnumerable<ValidationReport.CheckResult>, System.Collections.IEnumerable, System.IDisposable
	{
		PdfFiles.IPdfFile CurrentDocument { get; set; }

		PageWrappers.IPageWrapper CurrentPage { get; set; }

		SymbolNames.SymbolFilter PdfRoleMap { get; set; }

		TagUtilities.ITagUtils TagUtilsWrapper { get; set; }

		StructureUtilities.IStructTreeVisitor UtilFunctions { get; set; }

		ContentVisiting.IContentVisitor InsideManager { get; set; }

		XmlExport.IXmlReader XmlDocumentWrapper { get; set; }

		Document.Lookup.IValueLookup FontUtilsWrapper { get; set; }

		/// <summary>
		/// Typed as this same interface, so one context can hold another and contexts can be
		/// chained.
		/// </summary>
		PdfTagContext ShadowCheck { get; set; }

		void Terminate(System.Exception exception);

		void OnStart();

		void OnEnd();

		void OnCanceled();

		void OnCompleted();

		/// <summary>
		/// Takes a page-level exception type, unlike Terminate and OnTerminated, which take any
		/// exception.
		/// </summary>
		void OnParsingFailed(App.Errors.PageException exception);

		void OnDocumentParsed();

		void OnDocumentStart();

		void OnDocumentEnd();

		void OnPageStart();

		void OnPageEnd();

		void OnMetadataStart(Metadata.MetadataStart metadata);

		void OnMetadataEnd(Metadata.MetadataStart metadata);

		void OnMarkedContentStart(MarkedContentModel.IMarkedContent markedContent);

		void OnMarkedContentEnd(MarkedContentModel.IMarkedContent markedContent);

		void OnFormXObjectStart(Shapes3.ShapeElement formXObject);

		void OnFormXObjectEnd(Shapes3.ShapeElement formXObject);

		void OnText(FormattedTexts.FormattedText text);

		void OnImage(StructureTreeNodes.StructureElementWrapper image);

		void OnPath(PathShapes.PathShape path);

		void OnShading(Shapes.ShadedShape shading);

		void OnPostScript(Pdf.Annotations2.Annotation postScript);

		void OnRoleMapStart();

		void OnRoleMapEnd();

		void OnRoleMapping(string role, string mappedRole);

		void OnStructureElementStart(Tagging.TaggedElement element);

		void OnStructureElementEnd(Tagging.TaggedElement element);

		void OnStructureStart(StructureTrees.DocumentInfo structureTree);

		void OnStructureEnd(StructureTrees.DocumentInfo structureTree);

		void OnViewerPreferences(ViewerPreferences.ViewerPreferencesWrapper preferences);

		void OnMarkInfo(MarkInfos.MarkInfo markInfo);

		void OnAnnotation(Annotations.Core.AnnotationBase annotation);

		void OnOutlinesStart(OutlineGroups.OutlineGroup outlines);

		void OnOutlinesEnd(OutlineGroups.OutlineGroup outlines);

		void OnOutlineStart(OutlineModel.OutlineNode outline);

		void OnOutlineEnd(OutlineModel.OutlineNode outline);

		void OnAcroFormStart(FormWrappers.FieldsWrapper acroForm);

		void OnAcroFormEnd(FormWrappers.FieldsWrapper acroForm);

		void OnField(FormFields.FormField field);

		void OnTerminated(System.Exception exception);
	}
}
