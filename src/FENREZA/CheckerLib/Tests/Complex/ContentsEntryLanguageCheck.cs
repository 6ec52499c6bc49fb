using FENREZA.Matterhorn;
using Annotations.Core;
using CheckVisitors;
using System;
using Tagging;
using Properties = FENREZA.Matterhorn.Properties;
namespace FENREZA.CheckerLib.Tests.Complex
{
	/// <summary>
	/// This class contains the implementation of the check checking: Contents entry has language.
	/// </summary>
	internal class ContentsEntryLanguageCheck: PdfCheckBase
    {
        /// <summary>
        /// Hidden annotations, annotations with empty or null contents, and annotations that do not
        /// overlap the crop box are skipped silently and count neither as passed nor failed.
        /// </summary>
        public override void OnAnnotation(AnnotationBase annotation)
        {
            // Only visible annotations with contents inside the crop box are checked
            if (annotation.IsHidden() || string.IsNullOrEmpty(annotation.Contents) || !UtilFunctions.IntersectsCropBox(annotation.GetRect(), CurrentPage.CropBox))
                return;

            // Declared outside the try block so the finally block can dispose it on every return
            // path.
            TaggedElement font = null;

            try
            {
                font = UtilFunctions.GetStructElemForAnnot(annotation, CurrentDocument);

                // With no structure element, or one that holds no text, there is nothing to judge, so
                // the annotation is skipped without a result.
                if (font == null || UtilFunctions.AllGlyphsMappedToZero(font))
                    return;

                // A document language, or a language on the element or an enclosing one, gives a pass
                if (UtilFunctions.HasDocumentLanguage(CurrentDocument) || UtilFunctions.HasLanguage(font))
                {
                    IncrementPassed();
                    return;
                }

                // Report the error
                FailOnAnnotation(annotation, Properties.Resources.CheckFailContentsEntryHasLanguage);
            }
            finally
            {
                // The disposal runs even when FailOnAnnotation or IncrementPassed throws.
                if (font != null)
                    ((IDisposable)font).Dispose();
            }
        }

        /// <summary>
        /// Identifier for the check.
        /// </summary>
        public override string Id => @"IDENTIFY_CONTENTS_ENTRY_HAS_LANGUAGE";

        /// <summary>
        /// Check caption.
        /// </summary>
        public override string Caption => Properties.Resources.CheckCaptionContentsEntryHasLanguage;

        /// <summary>
        /// Gets a value indicating the UA weight of the check
        /// </summary>
        public override uint UAWeight => 2;
    }
}
