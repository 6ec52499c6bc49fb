/*
 * Flags marked content whose text matches either entry of LinkPatterns but has no structure
 * ancestor with role RoleSlot38. OnDocumentStart must run before any content event, because it
 * caches the structure tree root that OnMarkedContentStart passes to BESvojYJYkp. Each content
 * item is then filtered, matched, and walked upward through IsInsideLinkTag. A failure is reported
 * either with a box narrowed by GetMatchBounds to the text shapes covering the match, or for the
 * whole content item through Gevv9k7tCva.
 */
using FENREZA.Matterhorn.Properties;
using System.Linq;
using System.Text.RegularExpressions;
using dMo9RmQcO22rXtBAiAw;
using FQqOBla1Pq1Ki89qvJq;
using MnhGkypTPJElLrsRJA2;
using n2eFy2mKh8coVaqMw0I;
using PdfRoles;
using peMJvDBsO3xOEYoDXFe;
using pLomqavHpCYdmoXhf0yg;
using wq4HGR45Hd2ueEiB64r;
using wt2dHkUb9NvtnluYX7u;
using wwj3DKv9eQnplA53Quww;

namespace LinkTagChecks
{
    internal class MissingLinkTagsCheck : AccessibilityCheckBase
    {
        private StructTreeRoot structTreeRoot;
        private static readonly Regex[] LinkPatterns = new Regex[]
        {
            new Regex(StringDecoder.hlPvHo85p95(1796611068 ^ 1796717118), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant),
            new Regex(StringDecoder.hlPvHo85p95(2108426780 ^ 2108532882), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant)
        };

        public override void OnDocumentStart()
        {
            structTreeRoot = CurrentDocument.vfFvqXQ4hy1().MBMvrvpJu8w();
        }

        public override void OnMarkedContentStart(MarkedContentStart a)
        {
            var c = a.UnicodeText;
            // CropBox is used when present; otherwise MediaBox is used.
            var rectangle = CurrentPage.CropBox ?? CurrentPage.MediaBox;
            // Artifacts, content with no MCID, and content whose c3kvdQ3WbFH value fails the page
            // rectangle's ieHmR8e10y test are skipped without any result.
            if (a is ArtifactContent || !rectangle.ieHmR8e10y(a.c3kvdQ3WbFH()) || !a.MCID.HasValue)
            {
                return;
            }
            // Patterns are tried in array order and the first successful match wins;
            // FirstOrDefault yields null when neither pattern matches, and the next test relies on
            // that.
            var match = LinkPatterns.Select(regex => regex.Match(a.UnicodeText)).FirstOrDefault(candidate => candidate.Success);
            if (match == null)
            {
                return;
            }
            // Content that already sits under a RoleSlot38 element calls c4Yv9GRKDfw and stops, so
            // no failure is raised for it.
            if (IsInsideLinkTag(a.BESvojYJYkp(structTreeRoot)))
            {
                c4Yv9GRKDfw();
                return;
            }
            // The offset tests keep the match span inside c before GetMatchBounds counts
            // characters across text shapes. Content that is not a LinkAnnotation, or fails these
            // tests, is reported as a whole.
            if (a is LinkAnnotation linkContent && match.Index >= 0 && match.Index < c.Length && match.Index + match.Length >= 0 && match.Index + match.Length <= c.Length)
            {
                var textRectangle = GetMatchBounds(linkContent, match, c);
                YpEv9m8wEGQ(Resources.CheckFailMissingLinkTags, CurrentPage.Index, textRectangle, null);
            }
            else
            {
                Gevv9k7tCva(a, Resources.CheckFailMissingLinkTags);
            }
        }

        /// <summary>
        /// Recurses from the element up through Parent and returns true at the first level whose
        /// mapped role matches RoleSlot38. It returns false on null or when a parent is not a
        /// StructElement.
        /// </summary>
        private bool IsInsideLinkTag(StructElement structureElement)
        {
            if (structureElement == null)
            {
                return false;
            }
            var role = TagUtilsWrapper.g2xv50ekltn(structureElement, PdfRoleMap);
            return PdfRole.RoleSlot38.Matches(role)
                || IsInsideLinkTag(structureElement.Parent as StructElement);
        }

        /// <summary>
        /// Example with text "abcdefgh", a match at index 3 of length 2, and shapes "ab", "cde",
        /// "fgh". pad goes 3→1, so "ab" is skipped, then 1→−2, so dropping stops. usedChars starts
        /// at 3, and from the reversed end "fgh" takes it to 0 and is skipped, then "cde" takes it
        /// to −3. Only "cde" is kept.
        /// </summary>
        private BoundingBox GetMatchBounds(LinkAnnotation linkContent, Match match, string text)
        {
            var pad = match.Index;
            var usedChars = text.Length - match.Index - match.Length;
            var textShapes = linkContent.OfType<TextShape>().SkipWhile(textShape =>
            {
                pad -= textShape.get_UnicodeText().Length;
                return pad >= 0;
            }).Reverse().SkipWhile(textShape =>
            {
                usedChars -= textShape.get_UnicodeText().Length;
                return usedChars >= 0;
            }).Reverse().Select(textShape => textShape.c3kvdQ3WbFH()).ToList();
            var lefts = textShapes.Select(rectangle => rectangle.p3FEhJfAOn()).ToList();
            var rights = textShapes.Select(rectangle => rectangle.gibEswBMcN()).ToList();
            var bottoms = textShapes.Select(rectangle => rectangle.GMREcPJavD()).ToList();
            var tops = textShapes.Select(rectangle => rectangle.hvkEZsotG1()).ToList();
            // When no shape survives the trimming, each edge falls back to the matching edge of
            // the whole annotation's c3kvdQ3WbFH box.
            var left = lefts.Count == 0 ? linkContent.c3kvdQ3WbFH().p3FEhJfAOn() : lefts.Min();
            var right = rights.Count == 0 ? linkContent.c3kvdQ3WbFH().gibEswBMcN() : rights.Max();
            var bottom = bottoms.Count == 0 ? linkContent.c3kvdQ3WbFH().GMREcPJavD() : bottoms.Min();
            var top = tops.Count == 0 ? linkContent.c3kvdQ3WbFH().hvkEZsotG1() : tops.Max();
            // The constructor takes left, top, right, bottom in that order.
            return new BoundingBox(left, top, right, bottom);
        }

        public override string Id
        {
            get
            {
                return StringDecoder.hlPvHo85p95(-1239533511 >> 1 ^ -619790916);
            }
        }

        public override string Caption
        {
            get
            {
                return Resources.CheckCaptionMissingLinkTags;
            }
        }

        public override uint UAWeight
        {
            get
            {
                return 1;
            }
        }
    }
}
