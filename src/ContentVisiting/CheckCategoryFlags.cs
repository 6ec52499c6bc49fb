using System;

namespace ContentVisiting
{
    internal partial interface IContentVisitor
    {
        /// <summary>
        /// What a check asks its InsideManager to track, set once through SetParentTag. A category
        /// covers structure elements and marked content alike; the checks name the same categories
        /// in several ways.
        /// </summary>
        [Flags]
        internal enum CheckCategoryFlags
        {
            /// <summary>Actual text on an enclosing element or marked content.</summary>
            ActualText = 1,
            MarkedActualText = ActualText,

            /// <summary>A language on an enclosing element or marked content.</summary>
            Lang = 2,

            /// <summary>Language together with actual text.</summary>
            Language = Lang | ActualText,
            Text = Language,
            StructureElements = Language,
            LinkAnnotations = Language,

            /// <summary>Alternate text on an enclosing element or marked content.</summary>
            Alt = 4,
            AlternativeText = Alt,

            /// <summary>An enclosing artifact.</summary>
            Artifact = 8,
            Artifacts = Artifact,
            MarkedContent = Artifact,
            RenderDocument = Artifact,

            /// <summary>Expansion text on enclosing marked content.</summary>
            ExpansionText = 16,

            /// <summary>Enclosing tagged content, marked content that belongs to the structure tree.</summary>
            TaggedContent = 32,
            PartSelectionUa1_3 = TaggedContent
        }
    }
}
