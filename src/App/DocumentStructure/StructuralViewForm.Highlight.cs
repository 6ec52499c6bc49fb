/*
 * Fills the detail tree with properties of a marked-content element and computes the on-screen
 * highlight regions drawn over a rendered page preview. The region methods turn PDF page
 * coordinates, whose origin is the lower-left of the media box and whose y axis points up, into
 * bitmap pixels. They subtract the media box origin, multiply by the rendering scale, and flip y
 * against the canvas height. Structure elements are handled by depth-first walks over their kids,
 * which resolve marked-content references and annotation holders on the requested page. Small
 * handlers center the progress panel, start the background loader with the selected node, and
 * expand tagged tree nodes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Annotations.Core;
using App.Caching2;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DocumentNodes;
using Elements2;
using FilterCollections;
using Geometry6;
using MarkedContentElements;
using MarkedContentModel;
using Model;
using PAC.Properties;
using PdfTextLayout;
using Tagging;
using App.Pages;
using MarkedContentRefs;
using AnnotationHolders;
using StringLookup = ResourceKeyProvider.StringLookup;

namespace App.DocumentStructure
{
    using Point = System.Drawing.Point;

    internal partial class StructuralViewForm : XtraForm
    {
        /// <summary>
        /// Appends rows to detailTree: a row built around the tag, then actual text, alternate
        /// text, expansion and language rows. For each of these the second and third columns hold
        /// lookup-wrapped text only when the value is non-null, and empty strings otherwise.
        /// Artifacts also get Type and Subtype rows read from the attribute dictionary.
        /// </summary>
        private void AddMarkedContentProperties(MarkedContentElement p_tag)
        {
            string tag = p_tag.Tag;
            object[] list =
            {
                StringLookup.GetMessage(unchecked(471406048 + -275397487) ^ 196016713),
                StringLookup.GetMessage(-682392722 ^ -682385566) + tag + StringLookup.GetMessage(381242472 ^ 381243492),
                StringLookup.GetMessage(-550927378 ^ -550919252)
            };
            detailTree.AppendNode(list, -1);
            // GetMarkedInfo is called again for every row instead of being cached, so each row
            // reads the element's current marked info.
            string actual = p_tag.GetMarkedInfo().ActualText;
            object[] list2 =
            {
                Resources.StructuralView_AddMarkedContentproperties_Actual_Text,
                (actual != null) ? StringLookup.GetMessage(unchecked(1390010318 - 1612481493) ^ -222476299) + actual.Replace(StringLookup.GetMessage(1252954643 ^ 1252953609), StringLookup.GetMessage(~88760738 ^ -88767875)) + StringLookup.GetMessage(947553829 ^ 947558953) : "",
                (actual != null) ? StringLookup.GetMessage(418494475 ^ -1738726127 ^ -2136162984) : ""
            };
            detailTree.AppendNode(list2, -1);
            string alt = p_tag.GetMarkedInfo().Alt;
            object[] list3 =
            {
                Resources.StructuralView_AddMarkedContentproperties_Alternate_Text,
                (alt != null) ? StringLookup.GetMessage(856053595 ^ 856050519) + alt.Replace(StringLookup.GetMessage(1726001831 ^ 1726000829), StringLookup.GetMessage(460237974 << 1 ^ 920470796)) + StringLookup.GetMessage(-1961573098 ^ -75512985 ^ 1886067325) : "",
                (alt != null) ? StringLookup.GetMessage(1675660870 >> 3 ^ 209465738) : ""
            };
            detailTree.AppendNode(list3, -1);
            string expansion = p_tag.GetMarkedInfo().Expansion;
            object[] list4 =
            {
                Resources.StructuralView_AddMarkedContentproperties_Expansion_Text,
                (expansion != null) ? StringLookup.GetMessage(-882737605 << 6 ^ -660630836) + expansion.Replace(StringLookup.GetMessage(-276810977 ^ 1803341614 ^ -2063802325), StringLookup.GetMessage(unchecked(19600124 + 673036581) ^ 692637697)) + StringLookup.GetMessage(-682392722 ^ -682385566) : "",
                (expansion != null) ? StringLookup.GetMessage(819413927 ^ 819422181) : ""
            };
            detailTree.AppendNode(list4, -1);
            string language = p_tag.GetMarkedInfo().Lang;
            object[] list5 =
            {
                Resources.StructuralView_AddMarkedContentproperties_Language,
                (language != null) ? StringLookup.GetMessage(1878257406 ^ 1878258418) + language.Replace(StringLookup.GetMessage(947553829 ^ 947558975), StringLookup.GetMessage(-1383189143 ^ -1383192247)) + StringLookup.GetMessage(1690824579 ^ 149219440 ^ 1814240255) : "",
                (language != null) ? StringLookup.GetMessage(1675660870 >> 3 ^ 209465738) : ""
            };
            detailTree.AppendNode(list5, -1);
            // Non-artifacts stop here, so the Type and Subtype rows appear only for artifact
            // content.
            if (!p_tag.IsArtifact() || p_tag.GetMarkedInfo() == null)
            {
                return;
            }
            ObjectTree.TreeNode attributes = p_tag.GetMarkedInfo().GetAttributeOwner().GetDictionary().AsGroup();
            string text = string.Empty;
            // The Type entry counts only when it is an indexed node; any other or missing value
            // leaves the row's value as an empty string.
            Tree.Core.TreeNode attributeObject = attributes.GetChild(CacheKey.Type);
            if (attributeObject != null && attributeObject.IsIndexed())
            {
                text = attributeObject.AsIndexed().Name;
            }
            object[] list6 = { StringLookup.GetMessage(-1349093218 << 1 ^ 1596772702), text };
            detailTree.AppendNode(list6, -1);
            string text2 = string.Empty;
            // Same rule as Type: a Subtype that is missing or not indexed gives an empty value
            // cell.
            Tree.Core.TreeNode attributeObject2 = attributes.GetChild(CacheKey.Subtype);
            if (attributeObject2 != null && attributeObject2.IsIndexed())
            {
                text2 = attributeObject2.AsIndexed().Name;
            }
            object[] list7 = { StringLookup.GetMessage(311347596 ^ 311355874), text2 };
            detailTree.AppendNode(list7, -1);
        }
        /// <summary>
        /// Repaints the preview by copying the prepared pageBitmap at the origin, with SourceOver
        /// so the bitmap's alpha blends with the background.
        /// </summary>
        private void OnPreviewPaint(object sender, PaintEventArgs e)
        {
            e.Graphics.CompositingMode = CompositingMode.SourceOver;
            e.Graphics.DrawImage(pageBitmap, 0, 0);
        }
        /// <summary>
        /// Gathers every geometry item of the element's subtree on one page and unions their
        /// scaled, y-flipped bounds into a single region. Items without bounds are skipped.
        /// </summary>
        private Region BuildElementRegion(TaggedElement p_node, int p_pageIndex, float p_renderingScale, float p_canvasHeight)
        {
            FilterList items = CollectPageGeometry(p_pageIndex, p_node);
            TallComponents.PDF.Rasterizer.Rectangle value = context.GetPage(p_pageIndex).MediaBox;
            // With no media box the offsets stay 0, so coordinates are only scaled and flipped.
            float x = 0f;
            float y = 0f;
            if (value != null)
            {
                x = (float)value.Left;
                y = (float)value.Bottom;
            }
            Region region = new Region();
            // A new Region is infinite; it must be emptied first, or every union would return the
            // whole canvas.
            region.MakeEmpty();
            IEnumerator<ConvexGeometry.ConvexPolygon> enumerator = items.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    Rectangle2 bounds = enumerator.Current.Bounds();
                    if (bounds != null)
                    {
                        RectangleF rectangle = new RectangleF((float)((bounds.GetLeft() - x) * p_renderingScale), (float)(p_canvasHeight - (bounds.GetBottom() - y) * p_renderingScale), (float)(bounds.Width * p_renderingScale), (float)(bounds.Height * p_renderingScale));
                        region.Union(rectangle);
                    }
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }
            return region;
        }
        /// <summary>
        /// Depth-first walk over the kids. Nested tagged elements are recursed into, and
        /// marked-content references on the requested page are resolved through the page's owner.
        /// Their container geometry is then collected. References to other pages and any other kind
        /// of kid add nothing.
        /// </summary>
        private FilterList CollectPageGeometry(int p_pageIndex, TaggedElement p_node)
        {
            FilterList itemList = new FilterList();
            IEnumerator<StructureKid> enumerator = p_node.Kids.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    StructureKid current = enumerator.Current;
                    TaggedElement node = current as TaggedElement;
                    if (node != null)
                    {
                        itemList.AddRange(CollectPageGeometry(p_pageIndex, node));
                        continue;
                    }
                    MarkedContentRef value = current as MarkedContentRef;
                    if (value != null && value.Page.Index == p_pageIndex)
                    {
                        // The direct cast throws InvalidCastException if the found content is not
                        // a MarkedContentElement; a null result passes through and is skipped
                        // below.
                        MarkedContentElement structureElement = (MarkedContentElement)document.Pages[value.Page.Index].GetOwner().FindMarkedContent(value);
                        if (structureElement != null)
                        {
                            itemList.AddRange(CollectContainerGeometry(structureElement));
                        }
                    }
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }
            return itemList;
        }
        /// <summary>
        /// A node with resources contributes its own structure and is not descended into. Otherwise
        /// its children are collected recursively, and nodes with neither resources nor children
        /// are ignored.
        /// </summary>
        private FilterList CollectContainerGeometry(ContentContainer getStruct)
        {
            FilterList itemList = new FilterList();
            IEnumerator<ContentNode> enumerator = getStruct.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    ContentNode current = enumerator.Current;
                    if (current.HasResources())
                    {
                        itemList.Add(current.GetStructure());
                        continue;
                    }
                    if (current.HasChildren())
                    {
                        itemList.AddRange(CollectContainerGeometry(current.AsContainer()));
                    }
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }
            return itemList;
        }
        /// <summary>
        /// Picks the region by the element's runtime type: a page gives an empty region, and shapes
        /// and marked content use their root bounds. Annotation holders use the annotation
        /// rectangle, and anything else is treated as a TaggedElement whose kids' regions are
        /// unioned. A value of any other type fails that final cast.
        /// </summary>
        private Region GetHighlightRegion(object p_element, int p_pageIndex, float p_renderingScale, float p_canvasHeight)
        {
            TallComponents.PDF.Rasterizer.Rectangle value = context.GetPage(p_pageIndex).MediaBox;
            float x = 0f;
            float y = 0f;
            if (value != null)
            {
                x = (float)value.Left;
                y = (float)value.Bottom;
            }
            if (p_element is PageWrapper)
            {
                Region region = new Region();
                region.MakeEmpty();
                return region;
            }
            if (p_element is ShapeBase)
            {
                // The shape is read from the focused node in pageTree, not from p_element, so the
                // result follows the current focus.
                ShapeBase shape = (ShapeBase)pageTree.FocusedNode.Tag;
                // Root info bounds take precedence over structure bounds; with neither, the region
                // is empty.
                if (shape.GetRootInfo() != null)
                {
                    return new Region(new RectangleF((float)((shape.GetRootInfo().GetLeft() - x) * p_renderingScale), (float)(p_canvasHeight - (shape.GetRootInfo().GetBottom() - y) * p_renderingScale), (float)(shape.GetRootInfo().Width * p_renderingScale), (float)(shape.GetRootInfo().Height * p_renderingScale)));
                }
                if (shape.GetStructure() != null)
                {
                    return new Region(new RectangleF((float)((shape.GetStructure().Bounds().GetLeft() - x) * p_renderingScale), (float)(p_canvasHeight - (shape.GetStructure().Bounds().GetBottom() - y) * p_renderingScale), (float)(shape.GetStructure().Bounds().Width * p_renderingScale), (float)(shape.GetStructure().Bounds().Height * p_renderingScale)));
                }
                Region region2 = new Region();
                region2.MakeEmpty();
                return region2;
            }
            if (p_element is MarkedContentElement markedContentElement)
            {
                if (markedContentElement.GetRootInfo() == null)
                {
                    Region region3 = new Region();
                    region3.MakeEmpty();
                    return region3;
                }
                return new Region(new RectangleF((float)((markedContentElement.GetRootInfo().GetLeft() - x) * p_renderingScale), (float)(p_canvasHeight - (markedContentElement.GetRootInfo().GetBottom() - y) * p_renderingScale), (float)(markedContentElement.GetRootInfo().Width * p_renderingScale), (float)(markedContentElement.GetRootInfo().Height * p_renderingScale)));
            }
            if (p_element is AnnotationHolder reference)
            {
                object annotation = reference.GetAnnotation();
                if (annotation != null)
                {
                    AnnotationBase annotationBase = annotation as AnnotationBase;
                    if (annotationBase != null)
                    {
                        // Annotations use the rectangle's top for Y, with width right minus left
                        // and height top minus bottom. Example: media box origin (0,0), scale 1.5,
                        // canvas height 1188, rect left 100, bottom 600, right 300, top 650. This
                        // gives X 150, Y 1188 − 975 = 213, width 300 and height 75.
                        return new Region(new RectangleF((float)((annotationBase.GetRect().GetLeft() - x) * p_renderingScale), (float)(p_canvasHeight - (annotationBase.GetRect().GetTop() - y) * p_renderingScale), (float)((annotationBase.GetRect().GetRight() - annotationBase.GetRect().GetLeft()) * p_renderingScale), (float)((annotationBase.GetRect().GetTop() - annotationBase.GetRect().GetBottom()) * p_renderingScale)));
                    }
                    // An annotation object that is not an AnnotationBase raises
                    // NotImplementedException rather than returning an empty region.
                    throw new NotImplementedException(StringLookup.GetMessage(-1445596109 << 1 ^ 1403767014));
                }
                Region region4 = new Region();
                region4.MakeEmpty();
                return region4;
            }
            // Remaining case: a structure element whose kids are walked and whose regions on this
            // page are unioned.
            TaggedElement e = (TaggedElement)p_element;
            Region region6 = new Region();
            region6.MakeEmpty();
            IEnumerator<StructureKid> enumerator = e.Kids.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    StructureKid item = enumerator.Current;
                    // Attached kids are nested elements; their regions come from a recursive call
                    // over their own kids.
                    if (item.IsAttached())
                    {
                        region6.Union(GetHighlightRegion(item as TaggedElement, p_pageIndex, p_renderingScale, p_canvasHeight));
                        continue;
                    }
                    // Hidden kids are marked-content references. They are looked up by ID through
                    // a PageWrapper around the referenced page and contribute only when on the
                    // requested page with a bounding box.
                    if (item.IsHidden())
                    {
                        MarkedContentRef markedContentRef = (MarkedContentRef)item;
                        PageWrapper pageWrapper = new PageWrapper(markedContentRef.Page);
                        IMarkedContent markedContent = pageWrapper.GetOwner().FindMarkedContent(markedContentRef.ID);
                        if (pageWrapper.Index == p_pageIndex && markedContent != null && markedContent.GetBoundingBox() != null)
                        {
                            region6.Union(new Region(new RectangleF((float)((markedContent.GetBoundingBox().GetLeft() - x) * p_renderingScale), (float)(p_canvasHeight - (markedContent.GetBoundingBox().GetBottom() - y) * p_renderingScale), (float)(markedContent.GetBoundingBox().Width * p_renderingScale), (float)(markedContent.GetBoundingBox().Height * p_renderingScale))));
                        }
                        continue;
                    }
                    // Kids that are not attached, hidden or required add nothing.
                    if (!item.IsRequired())
                    {
                        continue;
                    }
                    AnnotationHolder annotationHolder = (AnnotationHolder)item;
                    // An annotation holder without its own page takes the page of its parent
                    // element, which must be a TaggedElement for this cast.
                    int num = ((annotationHolder.Page != null) ? annotationHolder.Page.Index : ((TaggedElement)annotationHolder.Parent).Page.Index);
                    if (p_pageIndex == num && annotationHolder.GetAnnotation() != null)
                    {
                        AnnotationBase annotation = annotationHolder.GetAnnotation() as AnnotationBase;
                        if (annotation != null)
                        {
                            float x2 = (float)((annotation.GetRect().GetLeft() - x) * p_renderingScale);
                            float y2 = (float)(p_canvasHeight - (annotation.GetRect().GetTop() - y) * p_renderingScale);
                            float width = (float)((annotation.GetRect().GetRight() - annotation.GetRect().GetLeft()) * p_renderingScale);
                            float height = (float)((annotation.GetRect().GetTop() - annotation.GetRect().GetBottom()) * p_renderingScale);
                            Region region7 = new Region(new RectangleF(x2, y2, width, height));
                            region6.Union(region7);
                        }
                    }
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }
            return region6;
        }
        /// <summary>
        /// Depth-first search for the page index of the first kid that has one. A nested element
        /// returning −1 does not end the search. A hidden reference or a required annotation holder
        /// returns its page at once, and −1 means nothing in the subtree maps to a page.
        /// </summary>
        private int FindFirstPageIndex(TaggedElement p_node)
        {
            IEnumerator<StructureKid> enumerator = p_node.Kids.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    StructureKid current = enumerator.Current;
                    if (current.IsAttached())
                    {
                        int num = FindFirstPageIndex(current as TaggedElement);
                        if (num > -1)
                        {
                            return num;
                        }
                        continue;
                    }
                    if (current.IsHidden())
                    {
                        return ((MarkedContentRef)current).Page.Index;
                    }
                    if (current.IsRequired())
                    {
                        AnnotationHolder annotationHolder = (AnnotationHolder)current;
                        // The holder's own page is preferred; otherwise the parent element's page
                        // is used.
                        return ((annotationHolder.Page != null) ? annotationHolder.Page.Index : ((TaggedElement)annotationHolder.Parent).Page.Index);
                    }
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }
            return -1;
        }
        /// <summary>
        /// Centers the progress panel inside pagePanel with integer division; a 800×600 panel and a
        /// 200×50 progress panel give location (300, 275).
        /// </summary>
        private void CenterProgressPanel()
        {
            progressPanel.Location = new Point(pagePanel.Size.Width / 2 - progressPanel.Size.Width / 2, pagePanel.Size.Height / 2 - progressPanel.Size.Height / 2);
        }
        /// <summary>
        /// Starts loading only when the worker is idle and a node is selected. RunWorkerAsync
        /// throws InvalidOperationException if called while busy, and the selected node becomes the
        /// worker's argument.
        /// </summary>
        private void StartBackgroundLoad()
        {
            if (!loadWorker.IsBusy && selectedNode != null)
            {
                progressPanel.Show();
                loadWorker.RunWorkerAsync(selectedNode);
            }
        }
        /// <summary>
        /// The wait cursor covers the synchronous ProcessNodeContent call that prepares the node
        /// before it opens.
        /// </summary>
        private void OnTreeBeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            ProcessNodeContent(e.Node);
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Recursively expands every child whose Tag is a TaggedElement, descending only through
        /// such children; other children and their subtrees are left as they are.
        /// </summary>
        private void ExpandTaggedNodes(TreeListNode p_node)
        {
            IEnumerator enumerator = p_node.Nodes.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    TreeListNode current = (TreeListNode)enumerator.Current;
                    if (current.Tag is TaggedElement)
                    {
                        current.Expanded = true;
                        ExpandTaggedNodes(current);
                    }
                }
            }
            finally
            {
                // The non-generic IEnumerator is not IDisposable itself, so disposal is done only
                // if the enumerator implements it.
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }
    }
}
