/*
 * Builds an HTML view of a PDF's logical structure tree in a new temporary folder, and saves
 * rendered images of some elements as files beside it. Export loads a rasterizer copy of the PDF
 * and then walks the catalog's structure tree. WriteKids sends each kid to the element,
 * marked-content or annotation writer. The element writers pick a block, heading, list, table or
 * section layout by resolved role and recurse back into WriteKids for nested kids. All output goes
 * through the nested HtmlWriter, which stores fragments under increasing integer keys so a slot
 * can be reserved and filled later; Build joins the fragments in key order. The writers share the
 * role map and two scratch builders.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using TallComponents.PDF.Rasterizer;
using SkiaSharp;
using App.Caching2;
using App.Geometry;
using App.Text;
using AnnotationKinds;
using Annotations.Core;
using Annotations.Widgets;
using Document.Model;
using Document.Tree;
using FormFields3;
using StructureKidCollections;
using MarkedContentModel;
using MarkedContentRefs;
using AnnotationHolders;
using Pdf.FormXObjects2;
using PdfAnnotations2;
using PdfTextValues;
using Payloads;
using SymbolNames;
using Tagging;
using TagTreeLayout;
using StructureKids;
using PdfFiles;
using PAC.Properties;
using Messages = ResourceKeyProvider.StringLookup;

namespace PdfToHtml
{
    internal partial class PdfHtmlExporter
     {
        /// <summary>
        /// Path of the source PDF; Export opens it a second time to build the rasterizer document
        /// used for drawing element images.
        /// </summary>
        private readonly string pdfPath;
        /// <summary>
        /// Random subfolder of the temp directory, set by Export. The HTML file and every rendered
        /// image are written here, so RenderElementImage depends on Export having set it first.
        /// </summary>
        private string outputFolder;
        /// <summary>
        /// Parsed PDF model that supplies the catalog, the structure tree and the page owners used
        /// to look up marked content.
        /// </summary>
        private readonly IPdfFile pdfFile;
        /// <summary>
        /// Role map of the structure tree. It is null when the catalog has no structure tree, and
        /// it is passed as-is to every TagTreeHelper role check.
        /// </summary>
        private readonly SymbolFilter roleMap;
        /// <summary>
        /// Rasterizer view of the same PDF, loaded in Export. It is used only to draw page regions
        /// in RenderElementImage.
        /// </summary>
        private TallComponents.PDF.Rasterizer.Document document;
        /// <summary>
        /// Fragment store for the page being built. Export creates a fresh one on each call, and
        /// every writer method appends to it.
        /// </summary>
        private HtmlWriter htmlFile;
        /// <summary>
        /// Scratch builder reused by Element to assemble the attribute text. It is cleared before
        /// each use, so its contents are only valid inside one Element call.
        /// </summary>
        private readonly StringBuilder atts;
        /// <summary>
        /// Scratch builder reused by WriteText. It is cleared and refilled on every call, so nested
        /// calls would overwrite each other's text; WriteText does not nest.
        /// </summary>
        private readonly StringBuilder textBuffer;

        public PdfHtmlExporter(string p, IPdfFile pdf)
        {
            pdfPath = p;
            pdfFile = pdf;
            // The null-conditional leaves roleMap null when there is no structure tree, so the
            // constructor does not fail on untagged files.
            roleMap = pdf.GetCatalog().GetStructureTree()?.RoleMap;
            atts = new StringBuilder();
            textBuffer = new StringBuilder();
        }

        /// <summary>
        /// Returns the output folder and the full path of the written HTML file. The caller gets
        /// the folder because the image files referenced by the page sit in it too.
        /// </summary>
        public (string, string) Export()
        {
            // The file stream is closed as soon as the rasterizer document has been constructed
            // from it.
            using (FileStream stream = new FileStream(
                    pdfPath, FileMode.Open, FileAccess.Read))
                document = new TallComponents.PDF.Rasterizer.Document(stream);
            // A random name under the temp path gives each export its own folder, so image file
            // names from separate runs never collide.
            outputFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string webPath = Path.Combine(outputFolder, Messages.GetMessage(unchecked(-(701625477)) ^ -701588285));
            Directory.CreateDirectory(outputFolder);
            // A new writer starts its fragment indexes at zero, so this call's output does not mix
            // with fragments from an earlier export.
            htmlFile = new HtmlWriter();

            // The order is header, then body, then footer. The header leaves elements open that
            // the footer closes, and the body is written between them.
            WriteHeader();
            // Without a structure tree, only the header and footer are written, which gives an
            // empty body.
            if (pdfFile.GetCatalog().GetStructureTree() != null)
                WriteKids(pdfFile.GetCatalog().GetStructureTree().Kids);
            WriteFooter();

            using (StreamWriter writer = new StreamWriter(webPath))
                writer.Write(htmlFile.Build());

            return (outputFolder, webPath);
        }

        /// <summary>
        /// Opens four elements and closes two, so two stay open for the body. It also inserts a
        /// path built from the application's startup folder, placed between fixed fragments.
        /// </summary>
        private void WriteHeader()
        {
            string resourcePath = Path.Combine(System.Windows.Forms.Application.StartupPath, Messages.GetMessage(-1426193205 ^ -1426156773));
            htmlFile.AppendFragment(Messages.GetMessage(-230858528 ^ -230820074));
            Element(Messages.GetMessage(-169874430 ^ -169904956));
            Element(Messages.GetMessage(~1991359541 ^ -1991320808));
            htmlFile.AppendFragment(Messages.GetMessage(-1878127470 - -1397295290 ^ -480801390))
                .AppendFragment(Messages.GetMessage(8168037 ^ 8141571))
                .AppendFragment(resourcePath)
                .AppendFragment(Messages.GetMessage(706479875 << 3 ^ 1356898780));
            EndElement(Messages.GetMessage(1252954643 ^ 1252920001));
            Element(Messages.GetMessage(-768082205 ^ -768121041));
            Element(Messages.GetMessage(-276810977 ^ 1803341614 ^ -2063833623));
            htmlFile.AppendFragment(Messages.GetMessage(-276810977 ^ 1803341614 ^ -2063833639));
            EndElement(Messages.GetMessage(630144462 ^ 630170646));
        }

        /// <summary>
        /// Closes the two elements that WriteHeader leaves open. It must be the last writer called
        /// before Build.
        /// </summary>
        private void WriteFooter()
        {
            EndElement(Messages.GetMessage(-944356776 ^ -944317548));
            EndElement(Messages.GetMessage(2008830229 ^ 2008861139));
        }

        /// <summary>
        /// Copies the text into the shared buffer and applies three substring replacements. The
        /// third one wraps its match with a localized tooltip resource. The result goes inside its
        /// own classed element. A null text appends nothing, so the element is written empty.
        /// </summary>
        private void WriteText(string text)
        {
            textBuffer.Clear().Append(text)
                .Replace(Messages.GetMessage(1410695589 ^ 1410695901), Messages.GetMessage(-1879865947 ^ -1879892109))
                .Replace(Messages.GetMessage(2049894217 - 1188222874 ^ 861705549), Messages.GetMessage(-7660030 >> 1 ^ -3861015))
                .Replace(Messages.GetMessage(-(701625477) ^ -701591153), string.Concat(
                    Messages.GetMessage(-1515396042 ^ -1515422004),
                    Resources.ScreenReaderPreview_SoftHyphenTooltip,
                    Messages.GetMessage(1534115374 << 3 ^ -612013520)));
            Element(Messages.GetMessage(-2014402540 ^ -2014432396), Messages.GetMessage(-1349093218 << 1 ^ 1596746320));
            htmlFile.AppendFragment(textBuffer.ToString());
            EndElement(Messages.GetMessage(-882737605 << 6 ^ -660662880));
        }

        /// <summary>
        /// Writes an opening fragment and the element name. When clazz is not null, it then writes
        /// one attribute whose value is every clazz part joined with no separator, so callers pass
        /// any separators as parts of their own. An explicit null writes no attribute at all. An
        /// empty params array still writes the attribute, with nothing between its opening and
        /// closing fragments.
        /// </summary>
        private void Element(string element, params string[] clazz)
        {
            htmlFile.AppendFragment(Messages.GetMessage(-1445596109 << 1 ^ 1403775774)).AppendFragment(element);
            if (clazz != null)
            {
                // The lock covers the whole reuse of the shared atts builder, from the clear
                // through to the copy into the fragment store.
                lock (atts)
                {
                    atts.Clear().Append(Messages.GetMessage(-1442293928 << 2 ^ -1474181392));
                    foreach (string c in clazz)
                    {
                        atts.Append(c);
                    }
                    atts.Append(Messages.GetMessage(1529403933 ^ 1529398801));
                    htmlFile.AppendFragment(atts.ToString());
                }
            }
            // The closing fragment is written whether or not an attribute was added.
            htmlFile.AppendFragment(Messages.GetMessage(~-1683444865 ^ 1683476066));
        }

        /// <summary>
        /// Writes the end tag for the element name. Callers must pass the same name that they gave
        /// to the matching Element call.
        /// </summary>
        private void EndElement(string element)
        {
            htmlFile.AppendFragment(Messages.GetMessage(2084335713 ^ 2084367301)).AppendFragment(element)
                .AppendFragment(Messages.GetMessage(-882737605 << 6 ^ -660663262));
        }

        /// <summary>
        /// Writes an element with no content, as an immediate open and close.
        /// </summary>
        private void Tag(string tag, params string[] clazz)
        {
            Element(tag, clazz);
            EndElement(tag);
        }

        /// <summary>
        /// Sends each kid to a writer based on its kind: grouping kids are tagged elements,
        /// non-structural kids are marked-content references, and kids with a placement are
        /// annotation holders. Any other kid is skipped. Each cast relies on its kind test matching
        /// the concrete type.
        /// </summary>
        private void WriteKids(IKidCollection kids)
        {
            foreach (StructureKid kid in kids)
            {
                if (kid.IsGrouping())
                {
                    WriteElement((TaggedElement)kid);
                }
                else if (kid.IsNonStructural())
                {
                    WriteMarkedContent((MarkedContentRef)kid);
                }
                else if (kid.HasPlacement())
                {
                    WriteAnnotation((AnnotationHolder)kid);
                }
            }
        }

        /// <summary>
        /// The checks run in a fixed order. ActualText wins and replaces the whole subtree, so its
        /// kids are never visited. Next come a block role or a numbered Lang, then a heading, then
        /// a list (which is also written as a block). Everything else is written as a section.
        /// </summary>
        private void WriteElement(TaggedElement elem)
        {
            if (elem.ActualText != null)
                WriteText(elem.ActualText);
            else if (TagTreeHelper.IsBlockElement(elem, roleMap) || TagTreeHelper.IsNumberedLang(elem.Lang))
                WriteBlock(elem);
            else if (TagTreeHelper.IsHeadingElement(elem, roleMap))
                WriteHeadingElement(elem);
            else if (TagTreeHelper.IsListElement(elem, roleMap))
                WriteBlock(elem);
            else
                WriteSection(elem);
        }

        private void WriteBlock(TaggedElement elem)
        {
            // When the role cannot be resolved, a fixed fallback name stands in as the type.
            string type = TagTreeHelper.ResolveRoleOrNull(elem, roleMap) ?? Messages.GetMessage(~1991359541 ^ -1991321498);

            // Keeps the resolved role before a numbered Lang can overwrite type, because the
            // header-cell level below is parsed from the original role.
            string tagType = type;
            if (TagTreeHelper.IsNumberedLang(elem.Lang))
                type = Messages.GetMessage(~1372938299 ^ -1372978054);

            // Chooses between two values of a placement class, depending on whether the element is
            // placed inline.
            string tag = TagTreeHelper.IsInlinePlacement(elem)
                ? Messages.GetMessage(2057200209 ^ 2057238917)
                : Messages.GetMessage(-1169230428 ^ -1169265054);

            Element(Messages.GetMessage(-1383189143 ^ -1383158119),
                Messages.GetMessage(460237974 << 1 ^ 920502998), type,
                Messages.GetMessage(2028619774 ^ 2028625080), tag);
            Tag(Messages.GetMessage(~-1058987069 ^ 1058949068),
                Messages.GetMessage(1064995256 ^ 1064965546), type,
                Messages.GetMessage(-2103121832 ^ -2103151546));

            // The level comes from every character of the role after the first. For a role whose
            // remainder is "3", the level is 3. int.Parse throws when the remainder is not an
            // integer, and Substring throws on an empty role.
            if (TagTreeHelper.IsTableHeaderCell(elem, roleMap) && !string.Equals(tagType, Messages.GetMessage(-66053687 ^ -66054431)))
            {
                int level = int.Parse(tagType.Substring(1));
                Tag(Messages.GetMessage(-195619629 ^ 1436401930 ^ -1580577239),
                    Messages.GetMessage(381242472 ^ 381276226),
                    level.ToString(CultureInfo.InvariantCulture));
            }

            // Writes one empty marker per character of Lang after the first. Each marker carries
            // the position and that character parsed as a digit. For a Lang of "x12", the markers
            // carry (1,1) and (2,2). Any non-digit character makes int.Parse throw.
            if (TagTreeHelper.IsNumberedLang(elem.Lang))
            {
                string text = elem.Lang;
                for (int i = 1; i < text.Length; i++)
                {
                    int l = int.Parse(text.Substring(i, 1));
                    Tag(Messages.GetMessage(-768082205 ^ -768121581),
                        Messages.GetMessage(1245591812 << 3 ^ 1374770206),
                        i.ToString(CultureInfo.InvariantCulture),
                        Messages.GetMessage(-168483380 ^ 1515056024 ^ -1346874854),
                        l.ToString(CultureInfo.InvariantCulture));
                }
            }

            // ActualText replaces the kids. Elements routed here from WriteElement never have
            // ActualText, but WriteListItems calls WriteBlock directly and can reach this branch.
            if (elem.ActualText != null)
            {
                Element(Messages.GetMessage(1983680229 ^ 1983649045),
                    Messages.GetMessage(958177326 ^ 958151802), type,
                    Messages.GetMessage(424695170 ^ 424724970));
                WriteText(elem.ActualText);
                EndElement(Messages.GetMessage(253858594 ^ -2024833641 ^ -2006026939));
            }
            else
            {
                Element(Messages.GetMessage(947553829 ^ 947527125),
                    Messages.GetMessage(-1859469589 << 5 ^ 626475316), type,
                    Messages.GetMessage(-942206744 ^ -942175104));
                // Table layout: an optional leading boundary from the first kid, then rows, then
                // an optional trailing boundary from the last kid.
                if (type == Messages.GetMessage(unchecked(-468464247 + -1631632026) ^ -2100098991))
                {
                    if (elem.Kids.Count > 0 && elem.Kids[0].IsGrouping())
                    {
                        TaggedElement child = (TaggedElement)elem.Kids[0];
                        WriteBoundary(child, isStart: true);
                    }
                    htmlFile.AppendFragment(Messages.GetMessage(-550927378 ^ -550953070));
                    // Every kid, including any used as a boundary, still goes through
                    // WriteTableRows, which writes it only when its role is a row or a row group.
                    WriteTableRows(elem.Kids);
                    EndElement(Messages.GetMessage(1197844854 ^ 1197815256));
                    // The last kid is checked only when there are at least three kids, so a block
                    // with two kids gets at most the leading boundary.
                    if (elem.Kids.Count > 2 && elem.Kids[elem.Kids.Count - 1].IsGrouping())
                    {
                        TaggedElement child2 = (TaggedElement)elem.Kids[elem.Kids.Count - 1];
                        WriteBoundary(child2, isStart: false);
                    }
                }
                else if (type == Messages.GetMessage(907449419 ^ 907447725))
                {
                    if (elem.Kids.Count > 0 && elem.Kids[0].IsGrouping())
                    {
                        TaggedElement child3 = (TaggedElement)elem.Kids[0];
                        WriteBoundary(child3, isStart: true);
                    }
                    WriteListItems(elem.Kids);
                    if (elem.Kids.Count > 2 && elem.Kids[elem.Kids.Count - 1].IsGrouping())
                    {
                        TaggedElement child4 = (TaggedElement)elem.Kids[elem.Kids.Count - 1];
                        WriteBoundary(child4, isStart: false);
                    }
                }
                else
                {
                    // Any other block type writes its kids through the generic dispatcher.
                    WriteKids(elem.Kids);
                }
                EndElement(Messages.GetMessage(unchecked(-468464247 + -1631632026) ^ -2100066017));
                // The title goes in its own element after the content has closed, inside the outer
                // block element.
                if (elem.Title != null)
                {
                    Element(Messages.GetMessage(-2037967027 ^ -2037936963),
                        Messages.GetMessage(357414664 ^ 357378996), type);
                    Tag(Messages.GetMessage(-1383189143 ^ -1383158119),
                        Messages.GetMessage(unchecked(-985358134 + 179921555) ^ -805396563));
                    Element(Messages.GetMessage(2146064048 >> 3 ^ 268292390),
                        Messages.GetMessage(253858594 ^ -2024833641 ^ -2006027551), type,
                        Messages.GetMessage(253858594 ^ -2024833641 ^ -2006027555));
                    WriteText(elem.Title);
                    EndElement(Messages.GetMessage(1534115374 << 3 ^ -612013440));
                    EndElement(Messages.GetMessage(-66053687 ^ -66026951));
                }
            }
            // Closes the outer element opened at the start of WriteBlock. Every branch above must
            // leave the nesting balanced before this point.
            EndElement(Messages.GetMessage(unchecked(-714990286 + 2100243715) ^ 1385288133));
        }

        /// <summary>
        /// Writes the child only when its resolved role equals one specific name; any other role
        /// produces no output. The isStart flag picks one of two wrapper classes. The child itself
        /// is written through WriteElement, so it follows the normal routing.
        /// </summary>
        private void WriteBoundary(TaggedElement child, bool isStart)
        {
            if (!string.Equals(TagTreeHelper.ResolveRoleOrNull(child, roleMap) ?? Messages.GetMessage(2028619774 ^ 2028657746),
                    Messages.GetMessage(2084335713 ^ 2084333307)))
                return;
            Element(Messages.GetMessage(2118806545 >> 6 ^ 33141312), isStart
                ? Messages.GetMessage(unchecked(19600124 + 673036581) ^ 692605213)
                : Messages.GetMessage(744561591 ^ 744588989));
            WriteElement(child);
            EndElement(Messages.GetMessage(2146064048 >> 3 ^ 268292390));
        }

        /// <summary>
        /// Handles only grouping kids. A row role becomes a row wrapper with a label followed by
        /// its cells. Three row-group roles are flattened by recursing into their kids, so their
        /// rows appear directly in the table. All other kids are dropped.
        /// </summary>
        private void WriteTableRows(IKidCollection kids)
        {
            foreach (StructureKid kid in kids)
            {
                if (kid.IsGrouping())
                {
                    TaggedElement child = (TaggedElement)kid;
                    string tagType = TagTreeHelper.ResolveRoleOrNull(child, roleMap) ?? Messages.GetMessage(-944356776 ^ -944317964);
                    if (tagType == Messages.GetMessage(2118806545 >> 6 ^ 33108652))
                    {
                        // Passing null on purpose suppresses the attribute on this wrapper; only
                        // the inner element below gets the role as its class.
                        Element(Messages.GetMessage(959750396 ^ 959724948), null);
                        Element(Messages.GetMessage(706479875 << 3 ^ 1356899688), tagType);
                        htmlFile.AppendFragment(Messages.GetMessage(unchecked(-1178809943 + -16790470) ^ -1195636581));
                        EndElement(Messages.GetMessage(-2103121832 ^ -2103151320));
                        WriteTableCells(child.Kids);
                        EndElement(Messages.GetMessage(-1699491323 ^ -358834610 ^ 1882181923));
                    }
                    else if (tagType == Messages.GetMessage(-169874430 ^ -169871622)
                        || tagType == Messages.GetMessage(unchecked(-1529062407 + 1460119988) ^ -68935839)
                        || tagType == Messages.GetMessage(357414664 ^ 357412330))
                    {
                        WriteTableRows(child.Kids);
                    }
                }
            }
        }

        /// <summary>
        /// Writes each kid whose role is one of the two cell roles. The tag is assembled from raw
        /// fragments rather than through Element, so that cell attributes and the id can be
        /// inserted before the tag closes.
        /// </summary>
        private void WriteTableCells(IKidCollection kids)
        {
            foreach (StructureKid kid in kids)
            {
                if (kid.IsGrouping())
                {
                    TaggedElement child = (TaggedElement)kid;
                    string tagType = TagTreeHelper.ResolveRoleOrNull(child, roleMap) ?? Messages.GetMessage(-1743864113 ^ -1743903389);
                    if (string.Equals(tagType, Messages.GetMessage(-999663717 ^ -999666367))
                        || string.Equals(tagType, Messages.GetMessage(unchecked(2059030064 - -1138841798) ^ -1097090042)))
                    {
                        // A cell gets the last-cell opener only when it is the final entry of the
                        // whole collection. If a non-cell kid comes after it, no cell is marked
                        // last. IndexOf searches from the start on every cell, so for duplicate
                        // entries it finds the first one.
                        htmlFile.AppendFragment(kids.IndexOf(kid) == kids.Count - 1
                                ? Messages.GetMessage(947553829 ^ 947526611)
                                : Messages.GetMessage(-1961573098 ^ -75512985 ^ 1886100425))
                            .AppendFragment(tagType)
                            .AppendFragment(Messages.GetMessage(1690824579 ^ 149219440 ^ 1814240255));
                        WriteCellAttributes(child);
                        if (child.ID != null)
                        {
                            // The structure element ID bytes are decoded as UTF-8 and HTML-encoded
                            // before they are used as the id value.
                            htmlFile.AppendFragment(Messages.GetMessage(unchecked(945563804 + 679940945) ^ 1625531859))
                                .AppendFragment(WebUtility.HtmlEncode(Encoding.UTF8.GetString(child.ID)))
                                .AppendFragment(Messages.GetMessage(-7660030 >> 1 ^ -3828979));
                        }
                        htmlFile.AppendFragment(Messages.GetMessage(-413872768 ^ -413903006));
                        Tag(Messages.GetMessage(744561591 ^ 744587335),
                            Messages.GetMessage(-1364795475 ^ -1364835393), tagType,
                            Messages.GetMessage(1070714489 ^ -1165978372 ^ -2058238309));
                        WriteKids(child.Kids);
                        EndElement(Messages.GetMessage(unchecked(-1878127470 - -1397295290) ^ -480802756));
                    }
                }
            }
        }

        /// <summary>
        /// Writes span and header attributes taken from the element's owner, inside a cell tag that
        /// is still open. With no owner it writes nothing. With an owner but no table attributes it
        /// writes only the first fragment. It returns as soon as a piece is missing, so headers are
        /// written only after both spans have been checked.
        /// </summary>
        private void WriteCellAttributes(IDocument element)
        {
            if (element.Owner == null)
                return;
            htmlFile.AppendFragment(Messages.GetMessage(1690824579 ^ 149219440 ^ 1814240437));
            if (element.Owner.Table == null)
                return;
            if (element.Owner.Table.ColSpan.HasValue)
            {
                int colSpan = element.Owner.Table.ColSpan.Value;
                // ToString() here uses the current culture, unlike the invariant formatting used
                // for levels in WriteBlock.
                htmlFile.AppendFragment(Messages.GetMessage(-882737605 << 6 ^ -660664180))
                    .AppendFragment(colSpan.ToString())
                    .AppendFragment(Messages.GetMessage(-620508039 ^ -98062408 ^ 556040141));
            }
            if (element.Owner.Table.RowSpan.HasValue)
            {
                int rowSpan = element.Owner.Table.RowSpan.Value;
                htmlFile.AppendFragment(Messages.GetMessage(unchecked(1390010318 - 1612481493) ^ -222444133))
                    .AppendFragment(rowSpan.ToString())
                    .AppendFragment(Messages.GetMessage(-413872768 ^ -413871732));
            }
            if (element.Owner.Table.Headers == null)
                return;
            // Each header ID is decoded as UTF-8 and HTML-encoded, and the results are joined with
            // a separator. An empty header list still writes the attribute, with an empty value.
            string headers = string.Join(Messages.GetMessage(unchecked(-752338447 - 2134332228) ^ 1408302571),
                element.Owner.Table.Headers.Select(bytes => WebUtility.HtmlEncode(Encoding.UTF8.GetString(bytes))));
            htmlFile.AppendFragment(Messages.GetMessage(-1110583321 ^ -1611940225 ^ 572979168))
                .AppendFragment(headers)
                .AppendFragment(Messages.GetMessage(~358974012 ^ -358981169));
        }

        /// <summary>
        /// A list-item role becomes a wrapped item with a label and a body filled by
        /// WriteListItemKids. A second role is handed to WriteBlock, which gives nested blocks
        /// their own layout. Other grouping kids and all non-grouping kids are ignored.
        /// </summary>
        private void WriteListItems(IKidCollection kids)
        {
            foreach (StructureKid kid in kids)
            {
                if (kid.IsGrouping())
                {
                    TaggedElement child = (TaggedElement)kid;
                    string tagType = TagTreeHelper.ResolveRoleOrNull(child, roleMap) ?? Messages.GetMessage(unchecked(-714990286 + 2100243715) ^ 1385288089);
                    if (tagType == Messages.GetMessage(unchecked(2049894217 - 1188222874) ^ 861672875))
                    {
                        Element(Messages.GetMessage(732137051 ^ 732110251),
                            Messages.GetMessage(-1046580420 ^ -1046550330), tagType);
                        Tag(Messages.GetMessage(-634090683 ^ -634122059),
                            Messages.GetMessage(1064995256 ^ 1064965546), tagType,
                            Messages.GetMessage(1670110447 ^ 1670070513));
                        Element(Messages.GetMessage(-1515396042 ^ -1515421754), string.Concat(
                            Messages.GetMessage(unchecked(2093916543 - -1831421628) ^ -369658769), tagType,
                            Messages.GetMessage(-230858528 ^ -230818680)));
                        WriteListItemKids(child.Kids);
                        EndElement(Messages.GetMessage(460237974 << 1 ^ 920503004));
                        EndElement(Messages.GetMessage(-7660030 >> 1 ^ -3861263));
                    }
                    else if (tagType == Messages.GetMessage(2008830229 ^ 2008828147))
                    {
                        WriteBlock(child);
                    }
                }
            }
        }

        /// <summary>
        /// The two item-part roles get a labelled wrapper around their kids. Other grouping kids go
        /// through WriteElement. Marked content is written as text. Kids that are annotations are
        /// not handled here, so they are dropped inside list items.
        /// </summary>
        private void WriteListItemKids(IKidCollection kids)
        {
            foreach (StructureKid kid in kids)
            {
                if (kid.IsGrouping())
                {
                    TaggedElement child = (TaggedElement)kid;
                    string tagType = TagTreeHelper.ResolveRoleOrNull(child, roleMap) ?? Messages.GetMessage(-121138903 ^ -121173371);
                    if (string.Equals(tagType, Messages.GetMessage(-2014402540 ^ -2014400008))
                        || string.Equals(tagType, Messages.GetMessage(-1699491323 ^ -358834610 ^ 1882150333)))
                    {
                        Element(Messages.GetMessage(~-1683444865 ^ 1683476336),
                            Messages.GetMessage(1989808755 ^ 1989839241), tagType);
                        Tag(Messages.GetMessage(1245591812 << 3 ^ 1374770128),
                            Messages.GetMessage(~1991359541 ^ -1991319592), tagType,
                            Messages.GetMessage(-2037967027 ^ -2037937325));
                        Element(Messages.GetMessage(1197844854 ^ 1197814406),
                            Messages.GetMessage(-1426193205 ^ -1426155361), tagType,
                            Messages.GetMessage(-1445596109 << 1 ^ 1403745294));
                        WriteKids(child.Kids);
                        EndElement(Messages.GetMessage(unchecked(-468464247 + -1631632026) ^ -2100066017));
                        EndElement(Messages.GetMessage(-1443831940 ^ 857539357 ^ -1695725679));
                    }
                    else
                    {
                        WriteElement(child);
                    }
                }
                else if (kid.IsNonStructural())
                {
                    WriteMarkedContent((MarkedContentRef)kid);
                }
            }
        }

        /// <summary>
        /// Resolves a marked-content reference to its content item and writes the item's Unicode
        /// text. A reference with a stream points into a form XObject, which is searched by ID.
        /// Otherwise the ID is looked up on the page's owner, using the referenced page index. When
        /// nothing is found, nothing is written.
        /// </summary>
        private void WriteMarkedContent(MarkedContentRef objRef)
        {
            IMarkedContent objectRef = null;
            if (objRef.GetStream() != null)
            {
                // If the stream owner is not a form XObject, objectRef stays null and the
                // reference is silently skipped. The cast to ConstraintHost assumes every form's
                // content stream is one.
                if (objRef.GetStreamOwner() is FormXObject fs)
                    objectRef = ((ParentTrees.ConstraintHost)fs.GetContentStream()).FindMarkedContent(objRef.ID);
            }
            else
            {
                objectRef = pdfFile.Pages[objRef.Page.Index].GetOwner().FindMarkedContent(objRef.ID);
            }
            if (objectRef == null)
                return;
            WriteText(objectRef.UnicodeText);
        }

        /// <summary>
        /// Annotations that are not AnnotationBase, and link annotations, produce no output.
        /// Widgets become form-field markup built from the field type, its value and a label. Any
        /// other annotation writes its Contents as text.
        /// </summary>
        private void WriteAnnotation(AnnotationHolder annot)
        {
            AnnotationBase annotation = annot.GetAnnotation() as AnnotationBase;
            if (annotation == null)
                return;
            AnnotationSubtype subtype = annotation.Type;
            if (subtype == AnnotationSubtype.Link)
                return;
            if (subtype == AnnotationSubtype.Widget)
            {
                PdfAnnotation widget = ((WidgetAnnotation)annotation).WidgetObject();
                // The field is the widget itself when widget and field are merged into one object;
                // otherwise it is the widget's parent field.
                ITreeNode field = widget is FormField ? (ITreeNode)widget : widget.Parent;
                CacheKey fieldType = field.Format.Value.Symbol;
                // Only a text value is shown, HTML-encoded. Values of any other kind leave it
                // empty.
                TextBinding valueText = field.Value as TextBinding;
                string value = valueText != null ? WebUtility.HtmlEncode(PdfTextString.Wrap(valueText).GetText()) : string.Empty;
                ObjectTree.TreeNode dict = annotation.GetNative().GetRootRecord();

                string label;
                // The label comes from the TU entry of the widget dictionary, then from the TU of
                // its Parent dictionary, and otherwise is empty. It is HTML-encoded once, after it
                // has been chosen.
                BlobNode tooltip = dict.GetChild(CacheKey.TU) as BlobNode;
                if (tooltip != null)
                {
                    label = PdfTextString.Wrap(TextBinding.FromBytes(tooltip.GetData())).GetText();
                }
                else
                {
                    ObjectTree.TreeNode parent = dict.GetChild(CacheKey.Parent) as ObjectTree.TreeNode;
                    BlobNode parentTooltip = parent != null ? parent.GetChild(CacheKey.TU) as BlobNode : null;
                    label = parentTooltip != null
                        ? PdfTextString.Wrap(TextBinding.FromBytes(parentTooltip.GetData())).GetText()
                        : "";
                }
                label = WebUtility.HtmlEncode(label);

                if (fieldType == CacheKey.Btn)
                {
                    // With no flags entry, flags is 0, which falls into the check-box branch
                    // below.
                    int flags = field.Flags2 != null ? field.Flags2.GetInteger().GetIntValue() : 0;
                    // In the PDF field flags, 65536 is the pushbutton bit and 32768 the radio bit.
                    // The three branches cover every flags value: pushbutton, neither bit set
                    // (check box), or radio only.
                    if ((flags & 65536) != 0)
                    {
                        htmlFile.AppendFragment(Messages.GetMessage(~-1683444865 ^ 1683474958)).AppendFragment(label)
                            .AppendFragment(Messages.GetMessage(-334706618 ^ -334735608));
                        htmlFile.AppendFragment(Messages.GetMessage(-2014402540 ^ -2014431372)).AppendFragment(value)
                            .AppendFragment(Messages.GetMessage(118547707 ^ 118521151));
                    }
                    else if ((flags & 65536) == 0 && (flags & 32768) == 0)
                    {
                        // For check boxes and radio buttons, the label is extended with the
                        // widget's HTML-encoded export value, so several options that share one
                        // field label can be told apart.
                        label = string.Concat(label, Messages.GetMessage(unchecked(-882225382 + -308846967) ^ -1191103937), WebUtility.HtmlEncode(GetExportValue(dict)));
                        htmlFile.AppendFragment(Messages.GetMessage(unchecked(2059030064 - -1138841798) ^ -1097123720)).AppendFragment(label)
                            .AppendFragment(Messages.GetMessage(-1299182049 ^ -1299148463));
                        htmlFile.AppendFragment(Messages.GetMessage(-2014402540 ^ -2014431312)).AppendFragment(value)
                            .AppendFragment(Messages.GetMessage(unchecked(-1529062407 + 1460119988) ^ -68903831));
                    }
                    else if ((flags & 65536) == 0 && (flags & 32768) != 0)
                    {
                        label = string.Concat(label, Messages.GetMessage(-1442293928 << 2 ^ -1474182404), WebUtility.HtmlEncode(GetExportValue(dict)));
                        htmlFile.AppendFragment(Messages.GetMessage(460237974 << 1 ^ 920504226)).AppendFragment(label)
                            .AppendFragment(Messages.GetMessage(171768292 ^ 171730602));
                        htmlFile.AppendFragment(Messages.GetMessage(unchecked(2059030064 - -1138841798) ^ -1097123566)).AppendFragment(value)
                            .AppendFragment(Messages.GetMessage(-802159812 ^ -802120968));
                    }
                }
                else
                {
                    // Every non-button field gets a label fragment first. Then only text, choice
                    // and signature fields add their own markup; other field types stop at the
                    // label.
                    htmlFile.AppendFragment(Messages.GetMessage(2118806545 >> 6 ^ 33142590)).AppendFragment(label)
                        .AppendFragment(Messages.GetMessage(253858594 ^ -2024833641 ^ -2006027781));
                }

                if (fieldType == CacheKey.Tx)
                {
                    htmlFile.AppendFragment(Messages.GetMessage(1252954643 ^ 1252930061)).AppendFragment(value)
                        .AppendFragment(Messages.GetMessage(-66053687 ^ -66027507));
                    return;
                }
                if (fieldType == CacheKey.Ch)
                {
                    // In the PDF flags for choice fields, 131072 is the combo-box bit; it chooses
                    // between two fixed fragments. The field's value is not written for choice
                    // fields.
                    int flags = field.Flags2 != null ? field.Flags2.GetInteger().GetIntValue() : 0;
                    htmlFile.AppendFragment((flags & 131072) != 0
                        ? Messages.GetMessage(~1991359541 ^ -1991318716)
                        : Messages.GetMessage(-1349093218 << 1 ^ 1596739946));
                    return;
                }
                if (fieldType == CacheKey.Sig)
                {
                    htmlFile.AppendFragment(Messages.GetMessage(-682392722 ^ -682417296)).AppendFragment(value)
                        .AppendFragment(Messages.GetMessage(1252954643 ^ 1252920279));
                    return;
                }
            }
            else
            {
                WriteText(annotation.Contents);
            }
        }

        /// <summary>
        /// Finds the export value of a button widget, trying three sources in order. First, the
        /// first entry of the widget's own Opt array. Second, the parent's Opt entry at the
        /// widget's position in the parent's Kids. Third, the first normal-appearance state name
        /// that is not one excluded name. It returns empty when none of these applies.
        /// </summary>
        private static string GetExportValue(ObjectTree.TreeNode dict)
        {
            Tree.Core.TreeNode options = dict.GetChild(CacheKey.Opt);
            if (options != null && options.IsList())
            {
                NodeModel.SequenceNode list = options.AsList();
                // An Opt array on the widget itself settles the answer: if it is empty, or its
                // first entry is not a string, the result is empty and the parent and appearance
                // are not consulted.
                if (list.Count == 0)
                    return string.Empty;
                Tree.Core.TreeNode first = list.GetChild(0);
                if (first != null && first.IsSlot())
                    return PdfTextString.Wrap(TextBinding.FromBytes(first.AsSlot().GetData())).GetText();
                return string.Empty;
            }

            Tree.Core.TreeNode parentNode = dict.GetChild(CacheKey.Parent);
            if (parentNode != null && parentNode.IsGroup())
            {
                ObjectTree.TreeNode parent = parentNode.AsGroup();
                options = parent.GetChild(CacheKey.Opt);
                if (options != null && options.IsList()
                    && parent.GetChild(CacheKey.Kids) != null && parent.GetChild(CacheKey.Kids).IsList())
                {
                    // Opt entries of the parent line up with its Kids by position. For example, a
                    // widget that is the third kid takes the third option.
                    int index = parent.GetArray(CacheKey.Kids).IndexOf(dict);
                    Tree.Core.TreeNode option = options.AsList().GetChild(index);
                    if (option != null && option.IsSlot())
                        return PdfTextString.Wrap(TextBinding.FromBytes(option.AsSlot().GetData())).GetText();
                }
            }

            ObjectTree.TreeNode appearance = dict.GetChild(CacheKey.AP) as ObjectTree.TreeNode;
            if (appearance != null)
            {
                ObjectTree.TreeNode normal = appearance.GetChild(CacheKey.N) as ObjectTree.TreeNode;
                if (normal != null)
                {
                    // Takes the first key of the normal appearance dictionary whose name differs
                    // from one fixed name, which gives the state this widget turns on.
                    CacheKey state = normal.GetKeys().FirstOrDefault(
                        key => !string.Equals(key.Name, Messages.GetMessage(-276810977 ^ 1803341614 ^ -2063801421)));
                    if (state != null)
                        return state.Name;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// One role is treated as transparent: its kids are written with no wrapper. Every other
        /// role gets a classed wrapper with a label, then the ActualText or the kids, and then an
        /// optional title.
        /// </summary>
        private void WriteSection(TaggedElement elem)
        {
            string tagType = TagTreeHelper.ResolveRoleOrNull(elem, roleMap) ?? Messages.GetMessage(-66053687 ^ -66026907);
            if (string.Equals(tagType, Messages.GetMessage(165318450 ^ 165319978)))
            {
                WriteKids(elem.Kids);
                return;
            }

            Element(Messages.GetMessage(-751518312 ^ -371811986 ^ 987938566),
                string.Concat(Messages.GetMessage(357414664 ^ 357379314), tagType));
            Tag(Messages.GetMessage(-195619629 ^ 1436401930 ^ -1580577239),
                Messages.GetMessage(1064995256 ^ 1064965546), tagType,
                Messages.GetMessage(-1426193205 ^ -1426155307));

            if (elem.ActualText != null)
            {
                Element(Messages.GetMessage(-730505182 ^ -730465326),
                    Messages.GetMessage(-768082205 ^ -768122185), tagType,
                    Messages.GetMessage(-1426193205 ^ -1426155357));
                WriteText(elem.ActualText);
                EndElement(Messages.GetMessage(-1364795475 ^ -1364835235));
            }
            else
            {
                Element(Messages.GetMessage(2118806545 >> 6 ^ 33141312),
                    Messages.GetMessage(959750396 ^ 959724712), tagType,
                    Messages.GetMessage(-1110583321 ^ -1611940225 ^ 572978672));
                WriteKids(elem.Kids);
                EndElement(Messages.GetMessage(253858594 ^ -2024833641 ^ -2006026939));
            }
            EndElement(Messages.GetMessage(1610995668 ^ 1610959908));

            // The title is skipped when ActualText was written, so text that replaces the content
            // is not followed by a second caption.
            if (elem.Title == null || elem.ActualText != null)
                return;
            Element(Messages.GetMessage(unchecked(-752338447 - 2134332228) ^ 1408269661),
                Messages.GetMessage(962029236 >> 1 ^ 480980966), tagType);
            Tag(Messages.GetMessage(-802159812 ^ -802121524),
                Messages.GetMessage(-169874430 ^ -169905934));
            Element(Messages.GetMessage(unchecked(-882225382 + -308846967) ^ -1191102893),
                Messages.GetMessage(424695170 ^ 424724950), tagType,
                Messages.GetMessage(-1743864113 ^ -1743904089));
            WriteText(elem.Title);
            EndElement(Messages.GetMessage(~88760738 ^ -88799827));
            EndElement(Messages.GetMessage(2028619774 ^ 2028657678));
        }

        /// <summary>
        /// Writes the resolved role twice, surrounded by three fixed fragments, using the same
        /// fallback name as the other writers when the role is unresolved.
        /// </summary>
        private void WriteRoleMarkup(TaggedElement elem)
        {
            string tagType = TagTreeHelper.ResolveRoleOrNull(elem, roleMap) ?? Messages.GetMessage(unchecked(-(701625477)) ^ -701591337);
            htmlFile.AppendFragment(Messages.GetMessage(-1114473912 ^ -1114449156)).AppendFragment(tagType)
                .AppendFragment(Messages.GetMessage(453529152 ^ 453570218)).AppendFragment(tagType)
                .AppendFragment(Messages.GetMessage(1843487677 ^ 1843511997));
        }

        /// <summary>
        /// Writes the resolved role once between two fixed fragments, with a fallback name when the
        /// role is unresolved.
        /// </summary>
        private void WriteRoleLabel(TaggedElement elem)
        {
            string tagType = TagTreeHelper.ResolveRoleOrNull(elem, roleMap) ?? Messages.GetMessage(-1426193205 ^ -1426153625);
            htmlFile.AppendFragment(Messages.GetMessage(-168483380 ^ 1515056024 ^ -1346867388)).AppendFragment(tagType)
                .AppendFragment(Messages.GetMessage(-1445596109 << 1 ^ 1403734374));
        }

        /// <summary>
        /// Opens a wrapper whose class parts include the role and an inline-or-block placement,
        /// followed by a label. Two specific roles get an image slot rendered from the element's
        /// region; all other headings write their kids. A title follows unless ActualText is
        /// present.
        /// </summary>
        private void WriteHeadingElement(TaggedElement elem)
        {
            string tagType = TagTreeHelper.ResolveRoleOrNull(elem, roleMap) ?? Messages.GetMessage(641389980 ^ 641355312);
            string placement = TagTreeHelper.IsInlinePlacement(elem)
                ? Messages.GetMessage(381242472 ^ 381278140)
                : Messages.GetMessage(732137051 ^ 732110237);
            Element(Messages.GetMessage(424695170 ^ 424726130),
                Messages.GetMessage(-768082205 ^ -768121575), tagType,
                Messages.GetMessage(460237974 << 1 ^ 920470122), placement);
            Tag(Messages.GetMessage(-802159812 ^ -802121524),
                Messages.GetMessage(2008830229 ^ 2008861959), tagType,
                Messages.GetMessage(unchecked(19600124 + 673036581) ^ 692604991));
            if (string.Equals(tagType, Messages.GetMessage(-483633689 ^ -483636067))
                || string.Equals(tagType, Messages.GetMessage(-144739191 << 6 ^ -673367082)))
            {
                Element(Messages.GetMessage(1193642720 >> 1 ^ 596795008),
                    Messages.GetMessage(-730505182 ^ -730465162), tagType,
                    Messages.GetMessage(357414664 ^ 357378912));
                // Reserves four consecutive fragment indexes before the element is closed. Because
                // Build joins fragments in key order, image markup added later still lands inside
                // this element, even though the image is rendered after EndElement has run.
                int ifigure = htmlFile.NextIndex(4);
                EndElement(Messages.GetMessage(2028619774 ^ 2028657678));
                string associatedShape = RenderElementImage(elem);
                if (associatedShape != null)
                {
                    // Fills the four reserved indexes in order, with the image file name in the
                    // third. When no image is produced, the slots stay empty and Build simply has
                    // no entries for them.
                    htmlFile
                        .AddFragment(ifigure++, Messages.GetMessage(-2069951267 << 6 ^ 667129350))
                        .AddFragment(ifigure++, Messages.GetMessage(~358974012 ^ -358949727))
                        .AddFragment(ifigure++, associatedShape)
                        .AddFragment(ifigure, Messages.GetMessage(-682392722 ^ -682417634));
                }
            }
            else
            {
                Element(Messages.GetMessage(unchecked(-752338447 - 2134332228) ^ 1408269661),
                    Messages.GetMessage(-620508039 ^ -98062408 ^ 556072853), tagType,
                    Messages.GetMessage(unchecked(-985358134 + 179921555) ^ -805396683));
                WriteKids(elem.Kids);
                EndElement(Messages.GetMessage(-634090683 ^ -634122059));
            }
            EndElement(Messages.GetMessage(unchecked(2049894217 - 1188222874) ^ 861705311));

            if (elem.Title == null || elem.ActualText != null)
                return;
            Element(Messages.GetMessage(~-1683444865 ^ 1683476336),
                Messages.GetMessage(1989808755 ^ 1989840591), tagType);
            Tag(Messages.GetMessage(2057200209 ^ 2057238945),
                Messages.GetMessage(2084335713 ^ 2084367505));
            Element(Messages.GetMessage(unchecked(-706963785 - 10735150) ^ -717728903),
                Messages.GetMessage(2039380640 >> 4 ^ 127433726), tagType,
                Messages.GetMessage(unchecked(-(233158382)) ^ -233122438));
            WriteText(elem.Title);
            EndElement(Messages.GetMessage(744561591 ^ 744587335));
            EndElement(Messages.GetMessage(732137051 ^ 732110251));
        }

        /// <summary>
        /// Renders the element's border rectangle from its first page into a bitmap that fits
        /// within 200 by 200, preserving aspect ratio. It saves the bitmap as a new file in the
        /// output folder and returns the file name relative to that folder. It returns null when
        /// there is no border, a size rounds down to zero, or no page is found.
        /// </summary>
        private string RenderElementImage(TaggedElement elem)
        {
            if (elem.Owner?.Layout?.GetBorder() != null)
            {
                Rectangle2 rect = elem.Owner.Layout.GetBorder();

                float w = (float)Math.Abs(rect.GetRight() - rect.GetLeft());
                float h = (float)Math.Abs(rect.GetTop() - rect.GetBottom());
                float scale = 1;

                // The width is capped first. For 400 by 300, scale becomes 0.5 and the size 200 by
                // 150, which already fits.
                if (w > 200)
                {
                    scale *= 200 / w;
                    w = 200;
                    h *= scale;
                }

                // The height is capped next, shrinking the width by the same factor. For 400 by
                // 1000, the first step gives scale 0.5 and 200 by 500. This step multiplies scale
                // by 0.4, giving 0.2, and sets the size to 80 by 200.
                if (h > 200)
                {
                    scale *= 200 / h;
                    w *= 200 / h;
                    h = 200;
                }

                // Truncation can turn a thin region, such as 0.6 units wide, into 0. That case
                // returns null, because the bitmap needs positive dimensions.
                int wi = (int)w;
                int hi = (int)h;

                if (wi <= 0 || hi <= 0)
                    return null;

                // A negative index means the element has no page, and no image is made.
                int pageNumber = TagTreeHelper.GetFirstPageIndex(elem);

                if (pageNumber >= 0)
                {
                    Page page = document.Pages[pageNumber];

                    // For pages rotated 90 or 270 degrees, the bitmap's width and height swap, so
                    // the rotated region fills it.
                    int bitmapWidth = page.Orientation == Orientation.Rotate90 ||
                            page.Orientation == Orientation.Rotate270
                            ? hi
                            : wi;
                    int bitmapHeight = page.Orientation == Orientation.Rotate90 ||
                            page.Orientation == Orientation.Rotate270
                            ? wi
                            : hi;

                    using (SKBitmap bitmap = new SKBitmap(
                            bitmapWidth, bitmapHeight))
                    {
                        // The crop box is used when it is present, and the media box otherwise;
                        // its lower-left corner is the target origin for the translation below.
                        TallComponents.PDF.Rasterizer.Rectangle rect2 = page.CropBox ?? page.MediaBox;
                        // The scale is applied before the translation, inside the page transform,
                        // so the translation moves the element's scaled lower-left corner onto the
                        // crop or media box origin and only the element's area lands on the bitmap.
                        float translateX = (float) (
                                rect2.Left
                                - rect.GetLeft() * scale);
                        float translateY = (float) (
                                rect2.Bottom
                                - rect.GetBottom() * scale);
                        SKMatrix m = page.GetTransform(1f, 0f, 0f, PageBoundary.CropBox);
                        m = m.PreConcat(SKMatrix.CreateTranslation(
                                translateX, translateY));
                        m = m.PreConcat(SKMatrix.CreateScale(scale, scale));
                        page.Draw(bitmap, m, null, null);
                        // A random file name with a fixed extension keeps images from overwriting
                        // each other inside the output folder.
                        string file = Path.ChangeExtension(Path.GetRandomFileName(), Messages.GetMessage(1726001831 ^ 1725961181));
                        using (FileStream stream = File.Create(Path.Combine(outputFolder, file)))
                        using (SKImage image = SKImage.FromBitmap(bitmap))
                        using (SKData data = image.Encode())
                            data.SaveTo(stream);
                        // Only the bare file name is returned, because the HTML file sits in the
                        // same folder and can refer to it relatively.
                        return file;
                    }
                }
            }

            return null;
        }

        private partial class HtmlWriter
        {
            /// <summary>
            /// Fragments keyed by position. The sorted keys make Build's output order follow the
            /// index, not the order of insertion. This is what lets NextIndex reserve a range that
            /// is filled later. Add throws on a repeated key, so each index can be written only
            /// once.
            /// </summary>
            private readonly SortedDictionary<int, string> fragments;

            /// <summary>
            /// The next unused index. It only grows, so AppendFragment never reuses a reserved or
            /// already written index.
            /// </summary>
            private int nextIndex;

            public HtmlWriter()
            {
                fragments = new SortedDictionary<int, string>();
            }

            /// <summary>
            /// Returns the current index and advances past count indexes. With nextIndex at 10,
            /// NextIndex(4) returns 10 and moves the counter to 14, leaving 10 to 13 for
            /// AddFragment.
            /// </summary>
            public int NextIndex(int count = 1)
            {
                int index = nextIndex;
                nextIndex += count;
                return index;
            }

            public HtmlWriter AppendFragment(string text)
            {
                // Takes a single fresh index, so appended fragments come out in call order.
                return AddFragment(NextIndex(1), text);
            }

            /// <summary>
            /// Stores text at the given index after replacing one fixed substring in it. text must
            /// not be null, because Replace is called on it. A second fragment at the same index
            /// makes the dictionary throw.
            /// </summary>
            public HtmlWriter AddFragment(int index, string text)
            {
                fragments.Add(index, text.Replace(
                    Messages.GetMessage(unchecked(2049894217 - 1188222874) ^ 861711663),
                    Messages.GetMessage(-1129528208 ^ -1129521354)));
                return this;
            }

            public string Build()
            {
                // Joins the values in ascending key order. Gaps left by reserved slots that were
                // never filled contribute nothing.
                return string.Join("", fragments.Select(pair => pair.Value));
            }
        }
    }
}
