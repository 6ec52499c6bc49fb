/*
 * Visitor callbacks for tagged content. Start and end notifications come in pairs, for structure
 * elements and for marked content. Two nested interfaces answer flag queries, and a parent tag
 * value can be read and written.
 */
using MarkedContentModel;
using Tagging;
using StructureTrees;
namespace ContentVisiting
{
    internal partial interface IContentVisitor
    {
        #region Structure Elements

        /// <summary>
        /// The explicit public modifier changes nothing, because interface members are public by
        /// default.
        /// </summary>
        public IMarkedContentFlags MarkedContent { get; }

        IStructureFlags GetStructureFlags();
        void OnStructureElementStart(TaggedElement element);
        void OnStructureElementEnd(TaggedElement element);
        /// <summary>
        /// Only the start callback receives the DocumentInfo properties. The matching end callback
        /// gets just the marked content.
        /// </summary>
        void OnMarkedContentStart(IMarkedContent content, DocumentInfo properties);
        void OnMarkedContentEnd(IMarkedContent content);
        #endregion


        #region Extended Graphics State

        CheckCategoryFlags GetParentTag();
        void SetParentTag(CheckCategoryFlags flags);
        #endregion


        /// <summary>The interface for accessing a document's marked content.</summary>
        internal interface IMarkedContentFlags
        {
            bool IsSpanned();
            bool IsTagged();
            bool IsArtifact();
            bool IsLocked();
            bool IsFlagged();
            bool IsHidden();
        }


        /// <summary>
        /// A smaller flag set than IMarkedContentFlags, with only the spanned, flagged and hidden
        /// queries.
        /// </summary>
        internal interface IStructureFlags
        {
            bool IsSpanned();
            bool IsFlagged();
            bool IsHidden();
        }
    }
}
