using Document.Model;
using Geometry6;
using SymbolNames;
using Tagging;
using PdfFiles;

namespace TagUtilities
{
    /// <summary>
    /// The structure-tree queries a check asks through its TagUtilsWrapper. The role-map argument
    /// is the document's role map; a role string is a standard structure type or null.
    /// </summary>
    internal interface ITagUtils
    {
        string Format(IDocument document, SymbolFilter filter);

        string Length(TaggedElement element);

        TaggedElement Negate(TaggedElement element, SymbolFilter filter);

        int ToInt(TaggedElement element);

        Rectangle2 ItemAt(TaggedElement element, int pageIndex, IPdfFile file);

        string GetStandardType(TaggedElement element, SymbolFilter roleMap);

        string GetRoleMappedType(TaggedElement element, SymbolFilter roleMap);

        string GetStandardStructureType(TaggedElement element, SymbolFilter roleMap);

        string GetStandardRole(TaggedElement element, SymbolFilter roleMap);

        string GetFinalStandardType(TaggedElement element, SymbolFilter roleMap);

        string GetStructureElementRole(TaggedElement element, SymbolFilter roleMap);

        string GetSummary(TaggedElement element, SymbolFilter roleMap);

        string ResolveStructureType(TaggedElement element, SymbolFilter roleMap);

        string GetRoleName(TaggedElement element, SymbolFilter roleMap);

        string getRight3ForH(TaggedElement element, SymbolFilter roleMap);

        /// <summary>
        /// The numbered heading type (H1 to H6) of the element, or null for any other element.
        /// </summary>
        string GetHeadingType(TaggedElement element, SymbolFilter roleMap);

        string getRight4ForH(TaggedElement element, SymbolFilter roleMap);

        /// <summary>
        /// The parent element, looking through transparent parents; null at the structure root.
        /// </summary>
        TaggedElement GetParentElement(TaggedElement element, SymbolFilter roleMap);

        TaggedElement GetParent(TaggedElement element, SymbolFilter roleMap);

        TaggedElement GetParentAsAware(TaggedElement element, SymbolFilter roleMap);

        TaggedElement GetOwnerStructElem(TaggedElement element, SymbolFilter roleMap);

        TaggedElement GetTaggedElement(TaggedElement element, SymbolFilter roleMap);

        TaggedElement GetFirstChild(TaggedElement element, SymbolFilter roleMap);

        TaggedElement GetLastChild(TaggedElement element, SymbolFilter roleMap);

        /// <summary>
        /// The element before this one among its siblings.
        /// </summary>
        TaggedElement GetSiblingElement(TaggedElement element, SymbolFilter roleMap);

        int GetPageIndex(TaggedElement element);

        bool IsBlockLevelType(string type);

        bool IsSpanLevelType(string type);

        bool IsGroupingType(string type);

        bool IsTableLevelType(string type);

        bool IsStandardRole(string type);

        bool IsWhitelistedCaptionParent(string type);

        bool IsBlacklistedCaptionParent(string type);

        bool IsCategorizedCaptionParent(string type);

        bool IsInvalidSyntaxStructure(string type);

        bool HasInvalidSyntax(string roleName);

        bool IsFigure(TaggedElement element);

        bool HasObjectReference(TaggedElement element);

        bool IsTaggedContent(TaggedElement element);
    }
}
