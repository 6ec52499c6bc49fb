/*
 * Implements ITagUtils as a stateless layer over the static StructureTreeHelper. Most members
 * forward their arguments unchanged to a single helper call, and a few combine, negate or filter
 * results instead. Many members share a target: the ten string lookups from GetStandardType to
 * getRight3ForH all return GetValidRole's result, and the five parent lookups from
 * GetParentElement to GetTaggedElement all return FindParentSection's result. A role map passed as
 * a SymbolFilter goes with most element queries, while the string predicates test a role name
 * directly.
 */
using System.Collections.Generic;
using System.Linq;
using Document.Model;
using Geometry6;
using MarkedContentModel;
using MarkedContentRefs;
using Pdf.StructureTree;
using PlacementTypes;
using Roles;
using SymbolNames;
using TableScopeTypes;
using TagUtilities;
using TaggedStructure;
using Tagging;
using StructureTrees;
using PdfFiles;
using ExpressionFunctions;
using AnnotationHolders;
namespace DocumentServiceBridge {
    /// <summary>
    /// Carries no fields, so one instance can serve any number of calls, and the order of calls
    /// does not matter.
    /// </summary>
    internal class DocumentServiceAdapter : ITagUtils {
        public string Format(IDocument document, SymbolFilter filter) {
            // Takes a whole IDocument rather than an element, while the other GetValidRole callers
            // in this class pass a TaggedElement.
            return StructureTreeHelper.GetValidRole(document, filter);
        }
        public string FormatText(IDocument document, SymbolFilter filter) {
            return StructureTreeHelper.ResolveRoleChain(document, filter);
        }
        public bool Matches(TaggedElement element, SymbolFilter filter) {
            return StructureTreeHelper.IsContainerElement(element, filter);
        }
        public string Concat(TaggedElement element, SymbolFilter filter) {
            return StructureTreeHelper.ResolveStandardRole(element, filter);
        }
        /// <summary>
        /// Chooses the lookup by container status, evaluating IsContainerElement once per call. A
        /// non-container gets the same answer as Concat, and a container gets the same answer as
        /// GetStandardType.
        /// </summary>
        public string Join(TaggedElement element, SymbolFilter filter) {
            if (!StructureTreeHelper.IsContainerElement(element, filter))
                return StructureTreeHelper.ResolveStandardRole(element, filter);
            else
                return StructureTreeHelper.GetValidRole(element, filter);
        }
        /// <summary>
        /// Returns a string from ExtractTextContent, not a number.
        /// </summary>
        public string Length(TaggedElement element) {
            return StructureTreeHelper.ExtractTextContent(element);
        }
        public bool IsBlank(string role) {
            return StructureTreeHelper.IsValidTagName(role);
        }
        public bool Less(TaggedElement element, SymbolFilter filter) {
            return StructureTreeHelper.IsTableElement(element, filter);
        }
        public bool Greater(TaggedElement element, SymbolFilter filter) {
            return StructureTreeHelper.IsListElement(element, filter);
        }
        public bool LessOrEqual(TaggedElement element, SymbolFilter filter) {
            return StructureTreeHelper.IsSectionElement(element, filter);
        }
        public bool GreaterOrEqual(TaggedElement element, SymbolFilter filter) {
            return StructureTreeHelper.IsBlockElement(element, filter);
        }
        public bool NotEqual(TaggedElement element, SymbolFilter filter) {
            return StructureTreeHelper.IsSpanElement(element, filter);
        }
        public bool IsNumeric(string role) {
            return StructureTreeHelper.IsTableRole(role);
        }
        public bool IsName(string role) {
            return StructureTreeHelper.IsBlockRole(role);
        }
        public bool IsHex(string role) {
            return StructureTreeHelper.IsListRole(role);
        }
        public bool IsDate(string role) {
            return StructureTreeHelper.IsSpanRole(role);
        }
        public bool IsBoolean(string role) {
            return StructureTreeHelper.IsPlaceholderRole(role);
        }
        public bool IsNull(string role) {
            return StructureTreeHelper.IsFigureRole(role);
        }
        public bool IsDefined(string role) {
            return StructureTreeHelper.IsSectionRole(role);
        }
        public TaggedElement Negate(TaggedElement element, SymbolFilter filter) {
            return StructureTreeHelper.FindParentSection(element, filter);
        }
        public TaggedElement Subtract(TaggedElement element, SymbolFilter filter) {
            return StructureTreeHelper.FindFirstDescendantOfRole(element, filter);
        }
        public TaggedElement Multiply(TaggedElement element, SymbolFilter filter) {
            return StructureTreeHelper.FindNextSiblingOfRole(element, filter);
        }
        /// <summary>
        /// This overload passes startIndex in and hands back, through index, whatever out value the
        /// helper assigns.
        /// </summary>
        public TaggedElement Multiply(int startIndex, TaggedElement element, SymbolFilter filter, out int index) {
            return StructureTreeHelper.FindNextSiblingWithIndex(startIndex, element, filter, out index);
        }
        public TaggedElement Divide(TaggedElement element, SymbolFilter filter) {
            return StructureTreeHelper.FindPreviousSiblingOfRole(element, filter);
        }
        public TaggedElement Modulo(TaggedElement element, SymbolFilter filter) {
            return StructureTreeHelper.FindLastDescendantOfRole(element, filter);
        }
        public int[] ToIntArray(TaggedElement element) {
            return StructureTreeHelper.CollectPageIndexes(element);
        }
        public int ToInt(TaggedElement element) {
            return StructureTreeHelper.FindFirstPageIndex(element);
        }
        public bool ToBool(TaggedElement element) {
            return StructureTreeHelper.IsSinglePage(element);
        }
        public Rectangle2 ItemAt(TaggedElement element, int pageIndex, IPdfFile file) {
            return StructureTreeHelper.GetBoundingBox(element, pageIndex, file);
        }
        /// <summary>
        /// The only member that takes a MarkedContentRef; it returns the helper's IMarkedContent
        /// for that reference in the given file.
        /// </summary>
        public IMarkedContent GetBox(MarkedContentRef reference, IPdfFile file) {
            return StructureTreeHelper.GetElementBox(reference, file);
        }
        public bool IsTrue(TaggedElement element) {
            return StructureTreeHelper.IsBlockPlacement(element);
        }
        public bool IsFalse(TaggedElement element) {
            return StructureTreeHelper.IsInlinePlacement(element);
        }
        public bool IsZero(TaggedElement element) {
            return StructureTreeHelper.HasDocumentAncestor(element);
        }
        public HashSet<string> ToSet(DocumentInfo info) {
            return StructureTreeHelper.CollectRoleNames(info);
        }
        public TaggedElement[] Split(TaggedElement element, SymbolFilter filter) {
            return StructureTreeHelper.GetTableRows(element, filter);
        }
        public TaggedElement[] SplitAll(TaggedElement element, SymbolFilter filter) {
            return StructureTreeHelper.GetAdjacentCells(element, filter);
        }
        public TaggedElement[,] ToGrid(TaggedElement element, SymbolFilter filter) {
            return StructureTreeHelper.BuildCellGrid(element, filter);
        }
        /// <summary>
        /// Count gives the column span and Size gives the row span, and both are read from the
        /// helper on each call.
        /// </summary>
        public int Count(TaggedElement element) {
            return StructureTreeHelper.GetColumnSpan(element);
        }
        public int Size(TaggedElement element) {
            return StructureTreeHelper.GetRowSpan(element);
        }
        public PlacementKind? GetIntValue(TaggedElement element) {
            return StructureTreeHelper.GetPlacement(element);
        }
        public TableScope? GetFloatValue(TaggedElement element) {
            return StructureTreeHelper.GetTableScope(element);
        }
        /// <summary>
        /// The two Decode overloads differ only in the starting node: a StructureElement root here,
        /// and in the next one a TaggedElement that goes to the recursive id search.
        /// </summary>
        public TaggedElement Decode(StructureElement root, byte[] id) {
            return StructureTreeHelper.FindElementById(root, id);
        }
        public TaggedElement Decode(TaggedElement element, byte[] id) {
            return StructureTreeHelper.FindElementByIdRecursive(element, id);
        }
        public TaggedElement Pad(TaggedElement element, string role, SymbolFilter filter) {
            return StructureTreeHelper.FindAncestorByRole(element, role, filter);
        }
        /// <summary>
        /// The readable names the checks use. The role queries resolve through the role map to a
        /// standard type and give null for any other name.
        /// </summary>
        public string GetStandardType(TaggedElement element, SymbolFilter roleMap) {
            // This method and the nine after it are interchangeable, because each passes its
            // arguments straight to GetValidRole. Changing what one of them returns means giving
            // it its own helper call.
            return StructureTreeHelper.GetValidRole(element, roleMap);
        }
        public string GetRoleMappedType(TaggedElement element, SymbolFilter roleMap) {
            return StructureTreeHelper.GetValidRole(element, roleMap);
        }
        public string GetStandardStructureType(TaggedElement element, SymbolFilter roleMap) {
            return StructureTreeHelper.GetValidRole(element, roleMap);
        }
        public string GetStandardRole(TaggedElement element, SymbolFilter roleMap) {
            return StructureTreeHelper.GetValidRole(element, roleMap);
        }
        public string GetFinalStandardType(TaggedElement element, SymbolFilter roleMap) {
            return StructureTreeHelper.GetValidRole(element, roleMap);
        }
        public string GetStructureElementRole(TaggedElement element, SymbolFilter roleMap) {
            return StructureTreeHelper.GetValidRole(element, roleMap);
        }
        public string GetSummary(TaggedElement element, SymbolFilter roleMap) {
            return StructureTreeHelper.GetValidRole(element, roleMap);
        }
        public string ResolveStructureType(TaggedElement element, SymbolFilter roleMap) {
            return StructureTreeHelper.GetValidRole(element, roleMap);
        }
        public string GetRoleName(TaggedElement element, SymbolFilter roleMap) {
            return StructureTreeHelper.GetValidRole(element, roleMap);
        }
        public string getRight3ForH(TaggedElement element, SymbolFilter roleMap) {
            return StructureTreeHelper.GetValidRole(element, roleMap);
        }
        /// <summary>
        /// The heading roles are H followed by H1 to H6, so the first one is skipped.
        /// </summary>
        public string GetHeadingType(TaggedElement element, SymbolFilter roleMap) {
            // The role is resolved once and reused, so the filter below compares against the same
            // value that the method returns.
            string role = StructureTreeHelper.GetValidRole(element, roleMap);
            // Returns the resolved role unchanged when any reader role after the first matches it,
            // and null otherwise. For example, a role that matches only the skipped first entry
            // yields null. GetReaderRoles is called again on every invocation.
            return RoleName.GetReaderRoles().Skip(1).Any(heading => heading.Matches(role)) ? role : null;
        }
        public string getRight4ForH(TaggedElement element, SymbolFilter roleMap) {
            // Gives the same result as GetHeadingType, including its null for roles that are not
            // headings.
            return GetHeadingType(element, roleMap);
        }
        public TaggedElement GetParentElement(TaggedElement element, SymbolFilter roleMap) {
            // GetParentElement and the four methods after it all return FindParentSection with the
            // same arguments, as Negate does.
            return StructureTreeHelper.FindParentSection(element, roleMap);
        }
        public TaggedElement GetParent(TaggedElement element, SymbolFilter roleMap) {
            return StructureTreeHelper.FindParentSection(element, roleMap);
        }
        public TaggedElement GetParentAsAware(TaggedElement element, SymbolFilter roleMap) {
            return StructureTreeHelper.FindParentSection(element, roleMap);
        }
        public TaggedElement GetOwnerStructElem(TaggedElement element, SymbolFilter roleMap) {
            return StructureTreeHelper.FindParentSection(element, roleMap);
        }
        public TaggedElement GetTaggedElement(TaggedElement element, SymbolFilter roleMap) {
            return StructureTreeHelper.FindParentSection(element, roleMap);
        }
        public TaggedElement GetFirstChild(TaggedElement element, SymbolFilter roleMap) {
            // Makes the same helper call as Subtract, and GetLastChild below makes the same call
            // as Modulo.
            return StructureTreeHelper.FindFirstDescendantOfRole(element, roleMap);
        }
        public TaggedElement GetLastChild(TaggedElement element, SymbolFilter roleMap) {
            return StructureTreeHelper.FindLastDescendantOfRole(element, roleMap);
        }
        public TaggedElement GetSiblingElement(TaggedElement element, SymbolFilter roleMap) {
            // Goes to the previous sibling, as Divide does, not to the next sibling that Multiply
            // finds.
            return StructureTreeHelper.FindPreviousSiblingOfRole(element, roleMap);
        }
        public int GetPageIndex(TaggedElement element) {
            // Makes the same helper call as ToInt.
            return StructureTreeHelper.FindFirstPageIndex(element);
        }
        public bool IsBlockLevelType(string type) {
            // These five type predicates repeat IsName, IsDate, IsDefined, IsNumeric and
            // IsBoolean, in that order.
            return StructureTreeHelper.IsBlockRole(type);
        }
        public bool IsSpanLevelType(string type) {
            return StructureTreeHelper.IsSpanRole(type);
        }
        public bool IsGroupingType(string type) {
            return StructureTreeHelper.IsSectionRole(type);
        }
        public bool IsTableLevelType(string type) {
            return StructureTreeHelper.IsTableRole(type);
        }
        public bool IsStandardRole(string type) {
            return StructureTreeHelper.IsPlaceholderRole(type);
        }
        /// <summary>
        /// A caption belongs to a table, a list or a table of contents; inline parents are wrong,
        /// and grouping parents depend on their placement.
        /// </summary>
        public bool IsWhitelistedCaptionParent(string type) {
            // Tests the three RoleName entries from left to right and stops at the first match.
            // Unlike its neighbours, it does not consult StructureTreeHelper, so only these three
            // entries decide the result.
            return RoleName.Grade12.Matches(type) || RoleName.Grade08.Matches(type) || RoleName.Grade03.Matches(type);
        }
        public bool IsBlacklistedCaptionParent(string type) {
            // Uses the span-role test, the same one as IsDate and IsSpanLevelType.
            return StructureTreeHelper.IsSpanRole(type);
        }
        public bool IsCategorizedCaptionParent(string type) {
            // Uses the section-role test, the same one as IsDefined and IsGroupingType.
            return StructureTreeHelper.IsSectionRole(type);
        }
        /// <summary>
        /// A label belongs inside a list structure.
        /// </summary>
        public bool IsInvalidSyntaxStructure(string type) {
            // True exactly when IsListRole is false, which makes it the inverse of IsHex.
            return !StructureTreeHelper.IsListRole(type);
        }
        public bool HasInvalidSyntax(string roleName) {
            // The inverse of IsBlank, which returns IsValidTagName without negation.
            return !StructureTreeHelper.IsValidTagName(roleName);
        }
        public bool IsFigure(TaggedElement element) {
            // Resolves the role with a null filter instead of a caller's role map, then applies
            // the same figure test as IsNull to that result.
            return StructureTreeHelper.IsFigureRole(StructureTreeHelper.GetValidRole(element, null));
        }
        public bool HasObjectReference(TaggedElement element) {
            // Looks only at the direct Kids and succeeds at the first AnnotationHolder. A null
            // element or a null Kids throws instead of returning false.
            return element.Kids.Any(kid => kid is AnnotationHolder);
        }
        public bool IsTaggedContent(TaggedElement element) {
            // Makes the same helper call as IsZero.
            return StructureTreeHelper.HasDocumentAncestor(element);
        }
    }
}
