/*
 * Builds the text of a tagged structure element by walking its kids depth first. Wherever an
 * element has ActualText, that text is used; otherwise the walk reads marked-content text from the
 * page each reference points to.
 */
using System.Text;
using StructureKid = StructureKids.StructureKid;
using MarkedContentRef = MarkedContentRefs.MarkedContentRef;
using TaggedElement = Tagging.TaggedElement;
using PageDocument = PdfReport.PageDocument;

namespace TextExtraction
{
    internal static class TextExtractor
    {
        public static string GetStructureText(TaggedElement a)
        {
            // ActualText stands in for the whole subtree, so this element's kids are not visited.
            if (a.ActualText != null)
            {
                return a.ActualText;
            }

            var builder = new StringBuilder();
            foreach (var kid in a.Kids)
            {
                // Kids of any other type add nothing, and an element with no kids yields an empty
                // string.
                if (kid is TaggedElement element)
                {
                    builder.Append(GetStructureText(element));
                }
                else if (kid is MarkedContentRef markedContent)
                {
                    builder.Append(GetMarkedContentText(markedContent));
                }
            }

            return builder.ToString();
        }

        public static string GetMarkedContentText(MarkedContentRef a)
        {
            // Each reference opens its own PageDocument over the page's document and disposes it
            // before returning.
            using (var document = new PageDocument(a.Page.Document))
            {
                var host = document.Pages[a.Page.Index].GetOwner();
                var content = host.FindMarkedContent(a);
                return content.UnicodeText;
            }
        }
    }
}
