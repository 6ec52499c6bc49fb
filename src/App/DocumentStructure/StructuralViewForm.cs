/*
 * Shows a PDF document's logical structure in tree lists: the structure tree with its elements,
 * marked content and annotations, the role map as key and value rows, and one row per page in the
 * symbol tree. The constructor builds the designer controls, keeps the document and page cache,
 * sizes an off-screen bitmap to the page panel, then fills the structure and role trees before the
 * page list. Both loaders hold syncRoot while they add rows, and each ends by expanding the first
 * root node of the structure tree. Icons are state image indexes: structure types look up
 * imageIndexes, directly or through the role map, while marked content, form fields, links, other
 * annotations and error rows use fixed indexes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraWaitForm;
using AnnotationKinds;
using Annotations.Core;
using Annotations.Widgets;
using App.Caching2;
using App.Errors;
using App.Text;
using Document.Tree;
using FormFields3;
using StructureKidCollections;
using MarkedContentModel;
using MarkedContentRefs;
using AnnotationHolders;
using Pdf.FormXObjects2;
using PdfAnnotations2;
using PdfPageCache;
using PdfTextLayout;
using MarkedContentElements;
using PdfTextValues;
using Tagging;
using StructureTrees;
using StructureKids;
using PdfFiles;

namespace App.DocumentStructure
{
    internal partial class StructuralViewForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Maps a structure type name to the state image index its nodes get; the static
        /// constructor fills it once with 49 entries, values 0 to 48, and AddFolderNode reads it.
        /// </summary>
        private static readonly Dictionary<string, int> imageIndexes;
        /// <summary>
        /// The document whose pages are used to resolve marked content references to the page's own
        /// content.
        /// </summary>
        private readonly IPdfFile document;
        /// <summary>
        /// Set by LoadStructure only when the document has a structure tree; AddFolderNode uses it
        /// as the fallback when a type has no icon of its own.
        /// </summary>
        private Dictionary<string, string> roleMap;
        /// <summary>
        /// Page cache handed in by the caller and kept for the form's lifetime.
        /// </summary>
        private readonly PageCache context;
        /// <summary>
        /// Held by LoadStructure and LoadPages while they add rows to the trees.
        /// </summary>
        private readonly object syncRoot = new object();
        private TreeListNode selectedNode;
        private IContainer components;
        private SplitContainerControl splitContainer;
        private ImageCollection imageCollection;
        private TreeList pageTree;
        private TreeListColumn pageTreeColumn;
        private TreeList detailTree;
        private TreeListColumn detailTreeColumn;
        private TreeListColumn detailValueColumn;
        private XtraTabControl mainTabs;
        private XtraTabPage structureTab;
        private XtraTabPage pagePanel;
        private BackgroundWorker loadWorker;
        private ProgressPanel progressPanel;
        private XtraTabPage rolesTab;
        private TreeList rolesTree;
        private TreeListColumn rolesKeyColumn;
        private TreeListColumn rolesValueColumn;
        private XtraTabControl detailTabs;
        private XtraTabPage pagesTab;
        private XtraTabPage symbolsTab;
        private TreeList symbolTree;
        private TreeListColumn symbolNameColumn;
        private SvgImageCollection svgIcons;
        private SvgImageCollection svgIconsLarge;
        /// <summary>
        /// Created in the constructor at the page panel's size at that moment.
        /// </summary>
        private Bitmap pageBitmap;

        /// <summary>
        /// Each key comes from the message lookup and each value is the icon position for that
        /// type; Dictionary.Add throws on a repeated key, so the looked-up keys must all differ or
        /// the type initializer fails.
        /// </summary>
        static StructuralViewForm()
        {
            imageIndexes = new Dictionary<string, int>();
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(-1036282370 ^ -1036284686), 0);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(2008830229 ^ 2008827919), 1);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(1113701143 << 3 ^ 319668636), 2);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1217201936 + -1246024488) ^ 1831746800), 3);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(-863454169 ^ -863458627), 4);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(1547788197 ^ 1547781877), 5);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(856053595 ^ 856051207), 6);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(1983680229 ^ 1983682435), 7);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(2049894217 - 1188222874) ^ 861673173), 8);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(-1169230428 ^ -1169232850), 9);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1178809943 + -16790470) ^ -1195602827), 10);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(962029236 >> 1 ^ 481016946), 11);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(1703085545 ^ 1703091265), 12);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(2118806545 >> 6 ^ 33107968), 13);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(233158382)) ^ -233156438), 14);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(-1169230428 ^ -1169232796), 15);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(-802159812 ^ -802153740), 16);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(1726001831 ^ 1725999991), 17);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(-288080864 ^ -288086536), 18);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(1902922417)) ^ -1902924631), 19);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(-169874430 ^ -169871890), 20);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(1858944183 ^ 1858938177), 21);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(-1036282370 ^ -1036283910), 22);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(-944356776 ^ -944351148), 23);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(-276810977 ^ 1803341614 ^ -2063800791), 24);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1529062407 + 1460119988) ^ -68935805), 25);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(1064995256 ^ 1064997762), 26);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(-1383189143 ^ -1383190743), 27);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(-7660030 >> 1 ^ -3828403), 28);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(959750396 ^ 959756962), 29);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(958177326 ^ 958184002), 30);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(1390010318 - 1612481493) ^ -222477939), 31);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(-1443831940 ^ 857539357 ^ -1695693077), 32);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(1038401977 - -1656262996) ^ -1600304737), 33);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(-121138903 ^ -121140301), 34);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(1547788197 ^ 1547781379), 35);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(~358974012 ^ -358979727), 36);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(-1859469589 << 5 ^ 626509790), 37);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(-2103121832 ^ -2103119212), 38);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(-276810977 ^ 1803341614 ^ -2063800597), 39);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(478528086)) ^ -478533816), 40);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(-334706618 ^ -334703946), 41);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(-1383189143 ^ -1383190639), 42);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(19600124 + 673036581) ^ 692639527), 43);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(8168037 ^ 8173941), 44);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(-775402020 >> 3 ^ -96922969), 45);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1878127470 - -1397295290) ^ -480833944), 46);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(1529403933 ^ 1529397547), 47);
            imageIndexes.Add(ResourceKeyProvider.StringLookup.GetMessage(-1299182049 ^ -1299180255), 48);
        }

        /// <summary>
        /// The caller supplies the document to show and the page cache; both trees are filled here,
        /// so the form is complete once construction returns.
        /// </summary>
        public StructuralViewForm(IPdfFile pdfDocument, PageCache pageCache)
        {
            // Required for Windows Form Designer support
            this.InitializeComponent();

            // InitializeComponent must run first because the panel, trees and image lists used
            // below are created there.
            this.context = pageCache;
            this.document = pdfDocument;

            // The graphics object gives the bitmap the screen's resolution; it is disposed in the
            // finally even if the bitmap cannot be created.
            Graphics graphics = this.pagePanel.CreateGraphics();
            try
            {
                this.pageBitmap = new System.Drawing.Bitmap(this.pagePanel.Width, this.pagePanel.Height, graphics);
                this.CenterProgressPanel();
            }
            finally
            {
                if (graphics != null)
                {
                    ((IDisposable)graphics).Dispose();
                }
            }

            // Structure comes before pages; both loaders take the same lock in turn, not nested,
            // so the order cannot deadlock.
            this.LoadStructure(pdfDocument);
            this.LoadPages(pdfDocument);
        }

        /// <summary>
        /// Adds one top-level row per page to the symbol tree, numbered from 1 and tagged with the
        /// page object it stands for.
        /// </summary>
        private void LoadPages(IPdfFile doc)
        {
            bool LockTaken = false;
            try
            {
                // The ref overload sets LockTaken only once the lock is held, so the finally
                // releases it only when it was taken.
                Monitor.Enter(this.syncRoot, ref LockTaken);

                // i is fixed at the page count before the loop; a document with no pages adds no
                // rows. With 3 pages j runs 1, 2, 3 and the rows are tagged Pages[0], Pages[1],
                // Pages[2].
                for (int i = doc.Pages.Count, j = 1; j <= i; j++)
                {
                    // Row text is the page prefix, a looked-up separator and the page number in
                    // invariant culture, so digits never follow the user's locale.
                    object[] array = new object[]
                    {
                        string.Concat(PAC.Properties.Resources.StructuralView_backgroundWorker1_DoWork_Page_, ResourceKeyProvider.StringLookup.GetMessage(-730505182 ^ -730498204), j.ToString(CultureInfo.InvariantCulture))
                    };
                    TreeListNode NewNode = this.symbolTree.AppendNode(array, -1);
                    NewNode.StateImageIndex = 0;
                    NewNode.Tag = doc.Pages[j - 1];
                    // Marks the row as expandable although no child rows are added here.
                    NewNode.HasChildren = true;
                }
            }
            finally
            {
                if (LockTaken)
                {
                    Monitor.Exit(this.syncRoot);
                }
            }

            // Runs after the lock is released; it expands the structure tree's first root, not the
            // first page row.
            ExpandFirstChildNode();
        }

        /// <summary>
        /// Reads the catalog's structure tree, fills the role map and the first level of structure
        /// nodes, then shows the focused node's properties.
        /// </summary>
        private void LoadStructure(IPdfFile doc)
        {
            bool LockTaken = false;
            try
            {
                Monitor.Enter(this.syncRoot, ref LockTaken);

                // A document without a structure tree leaves roleMap unset and adds no roles or
                // structure nodes.
                DocumentInfo tree = doc.GetCatalog().GetStructureTree();

                if (tree != null)
                {
                    if (tree.RoleMap != null)
                    {
                        // The role map's member names become the dictionary of custom type to
                        // standard type.
                        this.roleMap = tree.RoleMap.MapMemberNames();
                    }
                    else
                    {
                        // An empty map keeps later lookups in AddFolderNode from working on a null
                        // dictionary.
                        this.roleMap = new Dictionary<string, string>();
                    }

                    this.FillRoles();
                    // Only the tree's direct kids are added, as root nodes, since parentNode is
                    // null.
                    this.AddStructureNodes(tree.Kids, null);
                }

                // Nothing is shown when no node has focus, which includes the case of an empty
                // tree.
                if (this.pageTree.FocusedNode != null)
                {
                    this.ShowNodeProperties(this.pageTree.FocusedNode);
                }
            }
            finally
            {
                if (LockTaken)
                {
                    Monitor.Exit(this.syncRoot);
                }
            }

            ExpandFirstChildNode();
        }

        /// <summary>
        /// Writes each role map pair as one row with the key and value in two columns and no icon;
        /// BeginUpdate and EndUpdate batch the repaint.
        /// </summary>
        private void FillRoles()
        {
            this.rolesTree.BeginUpdate();
            foreach (KeyValuePair<string, string> pair in this.roleMap)
            {
                object[] array = new object[]
                {
                    pair.Key, pair.Value
                };

                this.rolesTree.AppendNode(array, -1, -1, -1, -1);
            }
            this.rolesTree.EndUpdate();
        }

        /// <summary>
        /// Adds one level of nodes under parentNode, or as roots when it is null. Kids that are
        /// grouping elements, marked content references or annotation holders each get a node; a
        /// kid matching none of the three is skipped. A PageException stops the loop, keeps the
        /// nodes already added and appends one error row with state image 63 and no Tag at the same
        /// level.
        /// </summary>
        private void AddStructureNodes(IKidCollection childs, TreeListNode parentNode)
        {
            this.pageTree.BeginUpdate();
            this.pageTree.BeginSort();
            try
            {
                foreach (StructureKid kid in childs)
                {
                    if (kid.IsGrouping())
                    {
                        this.AddFolderNode((TaggedElement)kid, parentNode);
                    }
                    else if (kid.IsNonStructural())
                    {
                        // MarkedContent
                        MarkedContentRef mcr = (MarkedContentRef)kid;
                        IMarkedContent mc = null;
                        // A reference with its own stream points outside the page content; it is
                        // resolved only when the stream's owner is a form XObject, otherwise mc
                        // stays null and no node is added.
                        if (mcr.GetStream() != null)
                        {
                            FormXObject xObj = mcr.GetStreamOwner() as FormXObject;
                            if (xObj != null)
                            {
                                mc = xObj.GetContentStream().FindByMcid(mcr.ID);
                            }
                        }
                        else
                        {
                            // Get the MC Element in the content stream
                            mc = this.document.Pages[mcr.Page.Index].GetOwner().FindMarkedContent(mcr.ID);
                        }

                        // An MCID that resolves to nothing adds no node and no error row.
                        if (mc != null)
                        {
                            this.AddMarkedContentNode(mc, parentNode);
                        }
                    }
                    else if (kid.HasPlacement())
                    {
                        AnnotationHolder holder = (AnnotationHolder)kid;
                        this.AddAnnotationNode(holder, parentNode);
                    }
                }
            }
            catch (PageException)
            {
                string retStri = ResourceKeyProvider.StringLookup.GetMessage(907449419 ^ 907448071);
                object[] array2 = new object[]
                {
                    retStri
                };
                TreeListNode errorNode;
                if (parentNode == null)
                {
                    errorNode = this.pageTree.AppendNode(array2, -1, -1, -1, 63);
                }
                else
                {
                    errorNode = parentNode.Nodes.Add(array2);
                    errorNode.ImageIndex = -1;
                    errorNode.SelectImageIndex = -1;
                    errorNode.StateImageIndex = 63;
                }

                errorNode.Tag = null;
            }
            // These run after the catch, so sorting and updating are closed both after a normal
            // loop and after a PageException.
            this.pageTree.EndSort();
            this.pageTree.EndUpdate();
        }

        /// <summary>
        /// Adds a node for an annotation holder, labelled and iconed by the annotation kind, and
        /// tags it with the holder itself rather than the annotation. The text and icon start as a
        /// looked-up default and -1 and are replaced per kind.
        /// </summary>
        private void AddAnnotationNode(AnnotationHolder holder, TreeListNode parentNode)
        {
            object tag = holder.GetReferencedObject();
            int num = -1;
            string str = ResourceKeyProvider.StringLookup.GetMessage(unchecked(-750021935 + 925023051) ^ 175002998);
            if (tag != null)
            {
                AnnotationBase annotation = tag as AnnotationBase;
                if (annotation != null)
                {
                    if (annotation.Type == AnnotationSubtype.Widget)
                    {
                        PdfAnnotation widgetAnnot = ((WidgetAnnotation)annotation).WidgetObject();
                        ITreeNode parWidgt;
                        // A widget that is itself a form field supplies its own type and flags;
                        // any other widget uses its parent field.
                        if (!(widgetAnnot is FormField))
                        {
                            parWidgt = widgetAnnot.Parent;
                        }
                        else
                        {
                            parWidgt = (ITreeNode)widgetAnnot;
                        }

                        CacheKey subtype = parWidgt.Format.Value.Symbol;
                        if (subtype == CacheKey.Tx)
                        {
                            // Missing flags count as 0. Icons: bit 65536 set gives 56; 65536 clear
                            // and 32768 set gives 60; both clear gives 57. Flags 98304 gives 56,
                            // 32768 gives 60, none gives 57.
                            int num2 = (parWidgt.Flags2 != null) ? parWidgt.Flags2.GetInteger().GetIntValue() : 0;
                            if ((num2 & 65536) != 0)
                            {
                                num = 56;
                            }
                            else if ((num2 & 65536) == 0 && (num2 & 32768) == 0)
                            {
                                num = 57;
                            }
                            else if ((num2 & 65536) == 0 && (num2 & 32768) != 0)
                            {
                                num = 60;
                            }

                        }
                        else if (subtype == CacheKey.Btn)
                        {
                            num = 62;
                        }
                        else if (subtype == CacheKey.Ch)
                        {
                            // Flag bit 131072 set gives 58, otherwise 59, with missing flags
                            // counted as 0.
                            if ((((parWidgt.Flags2 != null) ? parWidgt.Flags2.GetInteger().GetIntValue() : 0) & 131072) != 0)
                            {
                                num = 58;
                            }
                            else
                            {
                                num = 59;
                            }
                        }
                        else if (subtype == CacheKey.Sig)
                        {
                            num = 61;
                        }

                        // The label is the field's value read as a PDF text string; a missing
                        // value becomes an empty byte array and so an empty label. Field types
                        // other than the four checked keep icon -1.
                        str = PdfTextString.Wrap(parWidgt.Upper ?? TextBinding.FromBytes(new byte[0])).GetText();
                    }
                    else if (annotation.Type == AnnotationSubtype.Link)
                    {
                        str = ResourceKeyProvider.StringLookup.GetMessage(-195619629 ^ 1436401930 ^ -1580544425);
                        num = 55;
                    }
                    else
                    {
                        // Any annotation that is neither a widget nor a link gets icon 54 and a
                        // fixed looked-up label.
                        num = 54;
                        str = ResourceKeyProvider.StringLookup.GetMessage(-620508039 ^ -98062408 ^ 556038257);
                    }
                }
            }
            else
            {
                // A holder that references no object still gets a node, with its own looked-up
                // label and no icon.
                str = ResourceKeyProvider.StringLookup.GetMessage(unchecked(1038401977 - -1656262996) ^ -1600305049);
                num = -1;
            }

            object[] array2 = new object[]
            {
                str
            };
            TreeListNode treeListNode8;
            if (parentNode == null)
            {
                treeListNode8 = this.pageTree.AppendNode(array2, -1, -1, -1, num);
            }
            else
            {
                treeListNode8 = parentNode.Nodes.Add(array2);
                treeListNode8.ImageIndex = -1;
                treeListNode8.SelectImageIndex = -1;
                treeListNode8.StateImageIndex = num;
            }
            // Tagging with the holder keeps the node tied to the structure kid even when no
            // annotation was found.
            treeListNode8.Tag = holder;
        }

        /// <summary>
        /// Adds a node for a structure element, shown by its type with the icon of that type (or
        /// of the type it is role-mapped to). Its kids are added when it is expanded.
        /// </summary>
        private void AddFolderNode(TaggedElement element, TreeListNode parentNode)
        {
            string type = element.StructureType;
            int num;
            // TryGetValue sets num to 0 on a miss, and 0 is a real icon, so the explicit -1 below
            // is needed. Example: a type found in imageIndexes uses its own index; a custom type
            // mapped to a known type uses the mapped type's index; a type found in neither gets
            // -1. roleMap is set by LoadStructure before any folder node is added.
            if (!imageIndexes.TryGetValue(type, out num) && !(this.roleMap.TryGetValue(type, out string mapped) && imageIndexes.TryGetValue(mapped, out num)))
            {
                num = -1;
            }
            TreeListNode node = this.AddNode(new object[] { type }, parentNode, num);
            node.Tag = element;
            // An element with no kids gets no expand button.
            node.HasChildren = element.Kids.Count > 0;
        }

        /// <summary>
        /// Adds a node for marked content, shown by its tag with the marked-content icon; the
        /// content inside it is added when it is expanded.
        /// </summary>
        private void AddMarkedContentNode(IMarkedContent content, TreeListNode parentNode)
        {
            // The cast throws InvalidCastException for any other IMarkedContent implementation.
            MarkedContentElement element = (MarkedContentElement)content;
            // Icon 49 is one past the highest structure type index, 48.
            TreeListNode node = this.AddNode(new object[] { element.Tag }, parentNode, 49);
            node.Tag = element;
            // Always expandable, even when the marked content turns out to hold nothing.
            node.HasChildren = true;
        }

        /// <summary>
        /// Adds the content inside marked content: nested marked content as its own nodes, the
        /// content of plain groups in their place, and each shape as a node of its own, text shown
        /// by its characters.
        /// </summary>
        private void PopulateNodes(ContentContainer container, TreeListNode parentNode)
        {
            // Recursing into plain groups adds their content directly under parentNode, so groups
            // get no node of their own; items with neither children nor resources are skipped.
            foreach (global::Model.ContentNode content in container)
            {
                if (content is MarkedContentElement marked)
                {
                    this.AddMarkedContentNode(marked, parentNode);
                }
                else if (content.HasChildren())
                {
                    this.PopulateNodes(content.AsContainer(), parentNode);
                }
                else if (content.HasResources())
                {
                    Elements2.ShapeBase shape = content.AsDisplayable();
                    // A shape without a path gets an empty label but still gets a node, tagged
                    // with the shape.
                    TreeListNode node = this.AddNode(new object[] { shape.HasPath() ? shape.GetColorState().UnicodeText : string.Empty }, parentNode, -1);
                    node.Tag = shape;
                }
            }
        }

        /// <summary>
        /// A root node of the structure tree takes its icon through AppendNode, a child node
        /// through its state image, as the other nodes of the tree do.
        /// </summary>
        private TreeListNode AddNode(object[] values, TreeListNode parentNode, int stateImageIndex)
        {
            // For a root, parent id -1 places it at the top level and image and selected image -1
            // show none, leaving only the state image.
            if (parentNode == null)
            {
                return this.pageTree.AppendNode(values, -1, -1, -1, stateImageIndex);
            }
            TreeListNode node = parentNode.Nodes.Add(values);
            // Clearing the normal and selected images keeps child rows showing only the state
            // image, matching the roots.
            node.ImageIndex = -1;
            node.SelectImageIndex = -1;
            node.StateImageIndex = stateImageIndex;
            return node;
        }

        /// <summary>
        /// Opens the first node of the structure tree, so that the document's top element shows
        /// its kids.
        /// </summary>
        private void ExpandFirstChildNode()
        {
            // When the structure tree has no rows, for example a document without a structure
            // tree, nothing is expanded.
            if (this.pageTree.Nodes.Count > 0)
            {
                this.pageTree.Nodes[0].Expanded = true;
            }
        }
    }
}
