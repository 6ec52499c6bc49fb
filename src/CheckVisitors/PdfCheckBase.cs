/*
 * Serves as the abstract base for checks driven by a walker that visits a PDF and calls the On...
 * hooks in document order. Subclasses override the hooks they need and record outcomes through
 * IncrementPassed and the Warn/Fail helpers, which attach a page index and a rectangle mapped
 * through the current form XObject matrix. The structure element, marked-content and form XObject
 * hooks keep shared state (InsideManager, the current element, the matrix stack), so overrides
 * should call the base version. When ShadowCheck is set, counts, issues and terminations are read
 * from that other context, and its Updated events are relayed through OnUpdated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Annotations.Core;
using App.Errors;
using ContentListeners;
using ContentVisiting;
using Diagnostics;
using DiagnosticMessages;
using Document.Lookup;
using DocumentServiceBridge;
using DrawingErrors;
using FormFields;
using FormWrappers;
using Geometry.Matrices;
using Geometry4;
using Geometry6;
using IssueSets;
using CheckGroups;
using MarkedContentModel;
using ExpressionFunctions;
using MarkInfos;
using Metadata;
using OutlineGroups;
using OutlineModel;
using PAC.Validation;
using PathShapes;
using Pdf.Annotations2;
using PageWrappers;
using Shapes;
using Shapes3;
using StructureTreeNodes;
using StructureUtilities;
using SymbolNames;
using TagUtilities;
using Tagging;
using TaggedPdf.Accessibility;
using TaggedPdf.Adapters;
using TaggingHandlers;
using StructureNodes;
using StructureTrees;
using ValidationReport;
using ViewerPreferences;
using XmlDocumentLoading;
using XmlExport;
using PdfFiles;

namespace CheckVisitors
{
    /// <summary>
    /// Each subclass supplies UAWeight; the reporting helpers, matrix tracking and empty hook
    /// defaults are shared by all of them.
    /// </summary>
    internal abstract class PdfCheckBase : CheckGroup, PdfTagContext, IdentifiedNode, CheckResult, IEnumerable<CheckResult>, IEnumerable, IDisposable
    {
        /// <summary>
        /// Warnings, failures and termination entries in the order they were recorded; Issues hides
        /// this list whenever ShadowCheck is set.
        /// </summary>
        private readonly List<IDiagnosticEntry> issues = new List<IDiagnosticEntry>();

        /// <summary>
        /// Changed only by IncrementPassed; unlike warnings and failures, a pass adds no issue
        /// entry.
        /// </summary>
        private int passedCount;

        private int warnedCount;

        /// <summary>
        /// Also incremented when Terminate receives a DrawingException, because that case is
        /// recorded as a failure.
        /// </summary>
        private int failedCount;

        /// <summary>
        /// Receives every exception passed to Terminate except DrawingException.
        /// </summary>
        private readonly List<Exception> terminations = new List<Exception>();

        private PdfTagContext shadowCheck;

        /// <summary>
        /// Set by OnStructureElementStart and cleared to null by OnStructureElementEnd rather than
        /// restored to the parent, so after a nested child ends, Terminate reports no element until
        /// another one starts.
        /// </summary>
        private TaggedElement currentStructureElement;

        /// <summary>
        /// The walker must set this before calling OnMarkedContentStart, which dereferences it
        /// without a null check.
        /// </summary>
        private IPdfFile currentDocument;

        /// <summary>
        /// When null, every page-based helper reports page index -1.
        /// </summary>
        private IPageWrapper currentPage;

        private SymbolFilter pdfRoleMap;

        /// <summary>
        /// This and the next four fields start with default implementations; the public properties
        /// below let them be replaced.
        /// </summary>
        private ITagUtils tagUtilsWrapper = new DocumentServiceAdapter();

        private IStructTreeVisitor utilFunctions = new TaggedTreeWalker();

        private IContentVisitor insideManager = new StructureTagger();

        private IXmlReader xmlDocumentWrapper = new XmlDocumentLoader();

        private IValueLookup fontUtilsWrapper = new PdfValueAdapter();

        /// <summary>
        /// Holds one matrix per open form XObject, with the innermost on top.
        /// </summary>
        private readonly Stack<Matrix> matrixStack = new Stack<Matrix>();

        /// <summary>
        /// The combined product of matrixStack, cached so TransformRect does not rebuild it;
        /// identity while no form XObject is open.
        /// </summary>
        private Matrix currentMatrix = Matrix.CreateIdentity();

        public abstract uint UAWeight { get; }

        /// <summary>
        /// The base the checks number their Ids under, one per check class.
        /// </summary>
        protected string BaseId => GetType().Name;

        /// <summary>
        /// Delegates to ShadowCheck when present, so a shadowed check reports only the other
        /// context's results, and its own list stays hidden.
        /// </summary>
        public IEnumerable<IDiagnosticEntry> Issues => ShadowCheck?.Issues ?? ((IEnumerable<IDiagnosticEntry>)issues);

        public override int PassedCount => ShadowCheck?.PassedCount ?? passedCount;

        public override int WarnedCount => ShadowCheck?.WarnedCount ?? warnedCount;

        public override int FailedCount => ShadowCheck?.FailedCount ?? failedCount;

        public override IEnumerable<Exception> Terminations => ShadowCheck?.Terminations ?? ((IEnumerable<Exception>)terminations);

        public IPdfFile CurrentDocument
        {
            get
            {
                return currentDocument;
            }
            set
            {
                currentDocument = value;
            }
        }

        public IPageWrapper CurrentPage
        {
            get
            {
                return currentPage;
            }
            set
            {
                currentPage = value;
            }
        }

        public SymbolFilter PdfRoleMap
        {
            get
            {
                return pdfRoleMap;
            }
            set
            {
                pdfRoleMap = value;
            }
        }

        public ITagUtils TagUtilsWrapper
        {
            get
            {
                return tagUtilsWrapper;
            }
            set
            {
                tagUtilsWrapper = value;
            }
        }

        public IStructTreeVisitor UtilFunctions
        {
            get
            {
                return utilFunctions;
            }
            set
            {
                utilFunctions = value;
            }
        }

        public IContentVisitor InsideManager
        {
            get
            {
                return insideManager;
            }
            set
            {
                insideManager = value;
            }
        }

        public IXmlReader XmlDocumentWrapper
        {
            get
            {
                return xmlDocumentWrapper;
            }
            set
            {
                xmlDocumentWrapper = value;
            }
        }

        public IValueLookup FontUtilsWrapper
        {
            get
            {
                return fontUtilsWrapper;
            }
            set
            {
                fontUtilsWrapper = value;
            }
        }

        /// <summary>
        /// Updated is wired to OnUpdated so that changes in the shadow are relayed as changes of
        /// this check.
        /// </summary>
        public PdfTagContext ShadowCheck
        {
            get
            {
                return shadowCheck;
            }
            set
            {
                // The old shadow is unsubscribed first, so this check never listens to two
                // contexts; assigning the same instance again ends with exactly one subscription.
                if (shadowCheck != null)
                {
                    shadowCheck.Updated -= OnUpdated;
                }
                shadowCheck = value;
                if (shadowCheck != null)
                {
                    shadowCheck.Updated += OnUpdated;
                }
            }
        }

        /// <summary>
        /// Maps only the top-left and bottom-right corners and rebuilds the rectangle from their
        /// difference. For example, a translation by (10, 20) maps corners (0, 0) and (100, 50) to
        /// (10, 20) and (110, 70), giving width 100 and height 50. The difference is not
        /// normalized, so a matrix that flips an axis yields a negative width or height.
        /// </summary>
        protected Rectangle2 TransformRect(Rectangle2 rect)
        {
            if (rect == null)
            {
                return null;
            }
            Point2 topLeft = rect.GetTopLeft();
            Point2 bottomRight = rect.GetBottomRight();
            Point2 point = topLeft.Transform(GetCurrentMatrix());
            Point2 point2 = bottomRight.Transform(GetCurrentMatrix());
            return new Rectangle2(point, point2.X - point.X, point2.Y - point.Y);
        }

        /// <summary>
        /// Raises OnUpdated with null arguments, just like the warning and failure paths, so
        /// listeners see every change.
        /// </summary>
        protected void IncrementPassed()
        {
            passedCount++;
            OnUpdated(null, null);
        }

        /// <summary>
        /// The rectangle is transformed when the warning is recorded, so the matrix in effect at
        /// the moment of the call is the one applied; a null rect stays null.
        /// </summary>
        protected void AddWarning(string message, int pageIndex = -1, Rectangle2 rect = null, object context = null)
        {
            warnedCount++;
            issues.Add(new ReportIssue(CheckSeverity.Warned, message, pageIndex, TransformRect(rect), context));
            OnUpdated(null, null);
        }

        protected void WarnOnStructureElement(TaggedElement element, string message)
        {
            // The page index comes from TagUtilsWrapper.ToInt and is passed on to ItemAt; a null
            // element gives -1 and no rectangle.
            int num = ((element != null) ? TagUtilsWrapper.ToInt(element) : (-1));
            Rectangle2 rect = ((element != null) ? TagUtilsWrapper.ItemAt(element, num, CurrentDocument) : null);
            AddWarning(message, num, rect, element);
        }

        protected void WarnOnMarkedContent(IMarkedContent markedContent, string message)
        {
            // Uses the current page rather than anything on the marked content itself; a null
            // marked content still records a warning, with no rectangle.
            AddWarning(message, CurrentPage?.Index ?? (-1), markedContent?.GetBoundingBox(), markedContent);
        }

        protected void WarnOnContentObject(ContentItem contentObject, string message)
        {
            AddWarning(message, CurrentPage?.Index ?? (-1), contentObject?.GetBoundingBox(), contentObject);
        }

        protected void WarnOnAnnotation(AnnotationBase annotation, string message)
        {
            int pageIndex = CurrentPage?.Index ?? (-1);
            // The annotation rectangle has a different Rectangle2 type and is converted here;
            // AddWarning then still applies the current matrix to it.
            App.Geometry.Rectangle2 annotationRect = annotation?.GetRect();
            AddWarning(message, pageIndex, (annotationRect != null) ? new Rectangle2(annotationRect) : null, annotation);
        }

        protected void WarnOnField(FormField field, string message)
        {
            // The structure element is looked up through UtilFunctions; the warning's context is
            // still the field itself, not the element that was found.
            TaggedElement structureElement = ((field != null) ? UtilFunctions.FindStructureElement(field, CurrentDocument) : null);
            try
            {
                if (structureElement == null)
                {
                    // A field with no structure element is reported without a page or location.
                    AddWarning(message, -1, null, field);
                    return;
                }
                int num = TagUtilsWrapper.ToInt(structureElement);
                Rectangle2 rect = TagUtilsWrapper.ItemAt(structureElement, num, CurrentDocument);
                AddWarning(message, num, rect, field);
            }
            finally
            {
                // Runs on every path, including the early return and any exception from ToInt or
                // ItemAt, so CallProxy.Invoke is called exactly once for each element found.
                if (structureElement != null)
                {
                    CallProxy.Invoke(structureElement, CallProxy.Slot9);
                }
            }
        }

        /// <summary>
        /// Mirrors AddWarning with Failed severity and failedCount.
        /// </summary>
        protected void AddFailure(string message, int pageIndex = -1, Rectangle2 rect = null, object context = null)
        {
            failedCount++;
            issues.Add(new ReportIssue(CheckSeverity.Failed, message, pageIndex, TransformRect(rect), context));
            OnUpdated(null, null);
        }

        protected void FailOnStructureElement(TaggedElement element, string message)
        {
            int num = ((element != null) ? TagUtilsWrapper.ToInt(element) : (-1));
            Rectangle2 rect = ((element != null) ? TagUtilsWrapper.ItemAt(element, num, CurrentDocument) : null);
            AddFailure(message, num, rect, element);
        }

        protected void FailOnMarkedContent(IMarkedContent markedContent, string message)
        {
            AddFailure(message, CurrentPage?.Index ?? (-1), markedContent?.GetBoundingBox(), markedContent);
        }

        protected void FailOnContentObject(ContentItem contentObject, string message)
        {
            AddFailure(message, CurrentPage?.Index ?? (-1), contentObject?.GetBoundingBox(), contentObject);
        }

        protected void FailOnAnnotation(AnnotationBase annotation, string message)
        {
            int pageIndex = CurrentPage?.Index ?? (-1);
            App.Geometry.Rectangle2 annotationRect = annotation?.GetRect();
            AddFailure(message, pageIndex, (annotationRect != null) ? new Rectangle2(annotationRect) : null, annotation);
        }

        protected void FailOnField(FormField field, string message)
        {
            // Follows the same lookup, fallback and finally steps as WarnOnField, but records a
            // failure.
            TaggedElement structureElement = ((field != null) ? UtilFunctions.FindStructureElement(field, CurrentDocument) : null);
            try
            {
                if (structureElement == null)
                {
                    AddFailure(message, -1, null, field);
                    return;
                }
                int num = TagUtilsWrapper.ToInt(structureElement);
                Rectangle2 rect = TagUtilsWrapper.ItemAt(structureElement, num, CurrentDocument);
                AddFailure(message, num, rect, field);
            }
            finally
            {
                if (structureElement != null)
                {
                    CallProxy.Invoke(structureElement, CallProxy.Slot9);
                }
            }
        }

        public void Terminate(Exception exception)
        {
            // A DrawingException is turned into an ordinary failure: it counts toward FailedCount
            // and never appears in Terminations.
            if (exception is DrawingException)
            {
                // The message combines a resource text with strings from the lookup and the
                // exception's text, built by BuilderText.
                AddFailure(SingletonHolder030.Invoke(FENREZA.Matterhorn.Properties.Resources.CheckFailPDFParsable, ResourceKeyProvider.StringLookup.GetMessage(706479875 << 3 ^ 1356939730), BuilderText.Invoke(exception, BuilderText.Instance), ResourceKeyProvider.StringLookup.GetMessage(-730505182 ^ -730498098), SingletonHolder030.Instance));
                return;
            }
            // Other exceptions are kept for Terminations, and a Terminated issue is added; none of
            // the three counters changes.
            terminations.Add(exception);
            TaggedElement structureElement = currentStructureElement;
            // The issue is located at the structure element being visited when the exception
            // arrived, if any; otherwise it carries only the message and exception.
            if (structureElement != null)
            {
                int num = TagUtilsWrapper.ToInt(structureElement);
                Rectangle2 bounds = TagUtilsWrapper.ItemAt(structureElement, num, CurrentDocument);
                issues.Add(new ReportIssue(CheckSeverity.Terminated, FENREZA.Matterhorn.Properties.Resources.CheckTerminatedMessage, exception, num, bounds, structureElement));
            }
            else
            {
                issues.Add(new ReportIssue(CheckSeverity.Terminated, FENREZA.Matterhorn.Properties.Resources.CheckTerminatedMessage, exception));
            }
            OnUpdated(null, null);
        }

        /// <summary>
        /// This and the other empty hooks are no-op defaults, so a subclass overrides only the
        /// events it checks.
        /// </summary>
        public virtual void OnStart()
        {
        }

        public virtual void OnEnd()
        {
        }

        public virtual void OnCanceled()
        {
        }

        public virtual void OnCompleted()
        {
        }

        public virtual void OnParsingFailed(PageException exception)
        {
        }

        public virtual void OnDocumentParsed()
        {
        }

        public virtual void OnDocumentStart()
        {
        }

        public virtual void OnDocumentEnd()
        {
        }

        public virtual void OnPageStart()
        {
        }

        public virtual void OnPageEnd()
        {
        }

        public virtual void OnMetadataStart(MetadataStart metadata)
        {
        }

        public virtual void OnMetadataEnd(MetadataStart metadata)
        {
        }

        public virtual void OnMarkedContentStart(IMarkedContent markedContent)
        {
            // The structure tree is read from the catalog on every call and passed to
            // InsideManager with the marked content.
            InsideManager.OnMarkedContentStart(markedContent, CurrentDocument.GetCatalog().GetStructureTree());
        }

        public virtual void OnMarkedContentEnd(IMarkedContent markedContent)
        {
            InsideManager.OnMarkedContentEnd(markedContent);
        }

        protected Matrix GetCurrentMatrix()
        {
            return currentMatrix;
        }

        private void SetCurrentMatrix(Matrix matrix)
        {
            currentMatrix = matrix;
        }

        private void UpdateCurrentMatrix()
        {
            // A stack enumerates from the top, so with outer matrix A pushed before inner B the
            // fold computes B * I, then A * B, giving A * B.
            SetCurrentMatrix(System.Linq.Enumerable.Aggregate(matrixStack, Matrix.CreateIdentity(), (Matrix current, Matrix matrix) => matrix * current));
        }

        public virtual void OnFormXObjectStart(ShapeElement formXObject)
        {
            // Pushing and then recomputing means checks see the new matrix as soon as the form
            // XObject starts.
            matrixStack.Push(formXObject.GetMatrixState());
            UpdateCurrentMatrix();
        }

        public virtual void OnFormXObjectEnd(ShapeElement formXObject)
        {
            // Start and end calls must pair up; Stack.Pop throws InvalidOperationException on an
            // empty stack.
            matrixStack.Pop();
            UpdateCurrentMatrix();
        }

        public virtual void OnText(FormattedTexts.FormattedText text)
        {
        }

        public virtual void OnImage(StructureElementWrapper image)
        {
        }

        public virtual void OnPath(PathShape path)
        {
        }

        public virtual void OnShading(ShadedShape shading)
        {
        }

        public virtual void OnPostScript(Annotation postScript)
        {
        }

        public virtual void OnRoleMapStart()
        {
        }

        public virtual void OnRoleMapEnd()
        {
        }

        public virtual void OnRoleMapping(string role, string mappedRole)
        {
        }

        public virtual void OnStructureElementStart(TaggedElement element)
        {
            // Recorded before forwarding, so Terminate can locate issues even if InsideManager
            // throws.
            currentStructureElement = element;
            InsideManager.OnStructureElementStart(element);
        }

        public virtual void OnStructureElementEnd(TaggedElement element)
        {
            // Forwarded before the element is cleared, the reverse of the start order.
            InsideManager.OnStructureElementEnd(element);
            currentStructureElement = null;
        }

        public virtual void OnStructureStart(DocumentInfo structure)
        {
        }

        public virtual void OnStructureEnd(DocumentInfo structure)
        {
        }

        public virtual void OnViewerPreferences(ViewerPreferencesWrapper viewerPreferences)
        {
        }

        public virtual void OnMarkInfo(MarkInfo markInfo)
        {
        }

        public virtual void OnAnnotation(AnnotationBase annotation)
        {
        }

        public virtual void OnOutlinesStart(OutlineGroup outlines)
        {
        }

        public virtual void OnOutlinesEnd(OutlineGroup outlines)
        {
        }

        public virtual void OnOutlineStart(OutlineNode outline)
        {
        }

        public virtual void OnOutlineEnd(OutlineNode outline)
        {
        }

        public virtual void OnAcroFormStart(FieldsWrapper acroForm)
        {
        }

        public virtual void OnAcroFormEnd(FieldsWrapper acroForm)
        {
        }

        public virtual void OnField(FormField field)
        {
        }

        public virtual void OnTerminated(Exception exception)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The base disposal runs first, then this check detaches from the shadow so the shadow
            // no longer keeps calling OnUpdated on a disposed check.
            base.Dispose(disposing);
            if (disposing && shadowCheck != null)
            {
                shadowCheck.Updated -= OnUpdated;
            }
        }
    }
}
