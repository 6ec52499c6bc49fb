/*
 * Turns a document's content tree into one page's content stream and resource dictionary.
 * RenderPage first walks the tree and files each drawable operation into a chain of
 * GraphicsStateSnapshot layers, grouped by the clip entries the operations share, while collecting
 * the fonts, XObjects and shadings they need. FillResources then names those collected resources
 * and installs a fresh ResourceCache on the page. MergeClipPaths moves operations that repeat a
 * nested layer's clip entry into that layer, and EmitLayers writes every layer through a
 * ContentEmitter. A stack of GraphicsStateParameters mirrors the state already written, so each
 * state call is emitted only when its value changes, and several name dictionaries make each
 * resource register once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using App.Caching2;
using App.Document;
using App.Elements;
using App.Items;
using App.Pdf.Graphics;
using App.Rendering;
using App.Tagging;
using ColorRendering;
using Colors.Cmyk;
using Colors.DeviceGray;
using Colors.Models;
using ColorSpaces;
using ColorSpaceObjects;
using DataSources;
using Elements;
using Elements2;
using FontModels;
using Geometry.Matrices;
using Geometry4;
using Geometry6;
using TextRendering;
using PathElements;
using MathHelpers;
using Model;
using App.Rendering.State;
using NodeEntries;
using NodeEntryLists;
using Nodes;
using NodeSets;
using CubicBezierSegments;
using PageResources;
using PatternColors;
using Pdf.Dictionaries;
using Pdf.FormXObjects2;
using PdfArcGeometry;
using PdfGraphicsStates;
using PdfMarkedContent;
using PdfNames;
using PdfObjectBases;
using PdfTextLayout;
using Primitives;
using ParentTrees;
using Rendering.Text;
using DeviceRgbColors;
using Pdf.Shading;
using Shapes;
using ShapeFeatures;
using Shapes3;
using NodeTags;
using StructureTreeNodes;
using TextLayout;
using FormattedTexts;
using TreeItems;
using CubicBezierSegments;
using PathShapes;
using ShapeModes;
using Pdf.Pattern;

namespace PdfRenderer
{
    /// <summary>
    /// All per-page state lives in fields that Init resets, so one instance can render pages one
    /// after another, but two renders cannot overlap on the same instance.
    /// </summary>
    internal class ContentStreamRenderer
    {
        /// <summary>
        /// Receives every operator call in emission order; its Output is what RenderPage returns.
        /// </summary>
        private ContentEmitter content;
        /// <summary>
        /// The path of layers from the root to the layer now receiving operations. Index 0 is the
        /// root snapshot made in GenerateParentLayers, and index i+1 holds the layer for the i-th
        /// entry of the current clip set, which is what SetLayer compares against.
        /// </summary>
        private List<GraphicsStateSnapshot> depthsList;
        /// <summary>
        /// Filled by FillResources with names Fo0, Fo1 and so on. ApplyTextState indexes it
        /// directly, so any font reached during emission must have been gathered into fontSet by
        /// AddOperation, or the indexer throws KeyNotFoundException.
        /// </summary>
        private Dictionary<FontBase,
            PdfName> fontResources;

        /// <summary>
        /// Holds the names of three kinds of XObject-registered objects (prefixes Cs, PF and gs
        /// from FillResources), keyed after a cast to PdfObjectBase. EmitResourceElement,
        /// EmitShapeElement and the form branch of EmitOperation look objects up here.
        /// </summary>
        private Dictionary<PdfObjectBase,
            PdfName> colorSpaceResources;

        /// <summary>
        /// Filled lazily by SetColor. Each new entry also goes straight into page.Resources,
        /// because FillResources has already run by then.
        /// </summary>
        private Dictionary<ColorSpaceBase,
            PdfName> colorSpaceBaseResources;

        /// <summary>
        /// Pattern names Sp0, Sp1 and so on, created by SetColor on a pattern's first use and
        /// reused afterwards.
        /// </summary>
        private Dictionary<PatternResource,
            PdfName> shadingPatternResources;

        /// <summary>
        /// Shading names Sh0, Sh1 and so on from FillResources, read by EmitShading.
        /// </summary>
        private Dictionary<ShadingResource,
            PdfName> shadingResource;

        /// <summary>
        /// Every ExtGState emitted so far, with its name. SetExtGStateOperationsHelper scans these
        /// keys with GraphicsStatesEqual, so each distinct combination of parameters gets one name
        /// per page.
        /// </summary>
        private Dictionary<ExtGState,
            PdfName> extGStateResources;

        /// <summary>
        /// Property lists written by BeginMarkedContent under the names MC0, MC1 and so on.
        /// </summary>
        private Dictionary<PropertyList,
            PdfName>
            markedContentResource;

        /// <summary>
        /// These sets are filled while the layer tree is built. Being sets, a resource used by many
        /// operations is named only once; fontSet may also hold null, which FillResources skips.
        /// </summary>
        private HashSet<FontBase> fontSet;
        private HashSet<FormXObject> patternFonts;
        private HashSet<PdfWrappers.ObjectWrapper> colorSpaceSet;
        private HashSet<ShadingResource> shadingSet;
        private HashSet<DictionaryWrapper> extGStateSet;
        /// <summary>
        /// The top entry is the graphics state the emitted stream is in at this point. EmitLayer
        /// pushes a clone before a nested layer chain and pops it afterwards.
        /// </summary>
        private Stack<GraphicsStateParameters> gfxStack;
        /// <summary>
        /// Suffix counters for names created during emission; Init resets them, so names restart at
        /// 0 on every page.
        /// </summary>
        private int markedContentCount;
        private int colorSpaceCount;
        private int patternCount;
        /// <summary>
        /// The target whose Resources FillResources replaces; emission then adds ExtGStates, color
        /// spaces, patterns and property lists to it directly.
        /// </summary>
        private IResourceHolder page;
        private int extGStateCount;

        /// <summary>
        /// Must run before anything else on each page. The stack starts with one default state so
        /// that Peek always has an entry to compare against.
        /// </summary>
        private void Init(IResourceHolder page)
        {
            content = new ContentEmitter();
            fontSet = new HashSet<FontBase>();
            patternFonts = new HashSet<FormXObject>();
            colorSpaceSet = new HashSet<PdfWrappers.ObjectWrapper>();
            extGStateSet = new HashSet<DictionaryWrapper>();
            shadingSet = new HashSet<ShadingResource>();
            fontResources = new Dictionary<FontBase,
                PdfName>();
            colorSpaceResources = new Dictionary<PdfObjectBase,
                PdfName>();
            shadingResource = new Dictionary<ShadingResource,
                PdfName>();
            colorSpaceBaseResources = new Dictionary<ColorSpaceBase,
                PdfName>();
            shadingPatternResources = new Dictionary<PatternResource,
                PdfName>();
            extGStateResources = new Dictionary<ExtGState,
                PdfName>();
            markedContentResource = new Dictionary<PropertyList,
                PdfName>();

            gfxStack = new Stack<GraphicsStateParameters>();
            gfxStack.Push(new GraphicsStateParameters());
            markedContentCount = 0;
            colorSpaceCount = 0;
            patternCount = 0;
            extGStateCount = 0;
            this.page = page;
        }

        /// <summary>
        /// Changes only the tracked CTM and emits nothing: the new CTM is the given matrix
        /// multiplied by the current one.
        /// </summary>
        public void ConcatMatrix(double a,
            double b,
            double c,
            double d,
            double e,
            double f)
        {
            gfxStack.Peek().SetCtm(new Matrix(a,
                                          b,
                                          c,
                                          d,
                                          e,
                                          f)
                                      * gfxStack.Peek().GetCtm());
        }

        /// <summary>
        /// The order of steps matters. Building the tree fills the resource sets, FillResources
        /// turns them into names, and only then can MergeClipPaths and EmitLayers run, since
        /// emission indexes those name dictionaries.
        /// </summary>
        public ItemList RenderPage(ConstraintHost doc,
            IResourceHolder pg)
        {
            Init(pg);
            TreeModel.TreeNode firstParentLayer = GenerateParentLayers(doc);

            // Resource names must exist before emission, because the emit methods look them up
            // with dictionary indexers that throw on a missing key.
            FillResources();

            // Runs before emission because it moves operations out of layer children into clip
            // lists, which changes what EmitLayer writes.
            MergeClipPaths(firstParentLayer, true);
            EmitLayers(firstParentLayer, true);

            return content.Output();
        }

        /// <summary>
        /// Gives each collected resource a sequential name per prefix, in the set's enumeration
        /// order, and assigns a new cache to page.Resources. Fonts, color-space wrappers, pattern
        /// forms and shadings get names here; ExtGStates, patterns, color spaces and property lists
        /// get theirs later, during emission.
        /// </summary>
        private void FillResources()
        {
            ResourceCache resources =
                new ResourceCache();

            int count = 0;
            foreach (FontBase orgFont in fontSet)
            {
                // Null fonts are skipped without using up a number, so the names stay contiguous:
                // a set {null, F1, F2} gives Fo0 and Fo1.
                if (orgFont != null)
                {
                    var font = new PdfName(
                        $"{"Fo"}{count++}");
                    fontResources.Add(orgFont, font);
                    resources.SetFont(font.Symbol, orgFont);
                }
            }

            count = 0;
            foreach (PdfWrappers.ObjectWrapper colorSpace in
                     colorSpaceSet)
            {
                var resource = new PdfName(
                    $"{"Cs"}{count++}");
                // The three object kinds are cast to PdfObjectBase so they can share one
                // dictionary; a wrapper that is not a PdfObjectBase makes the cast throw
                // InvalidCastException.
                colorSpaceResources.Add((PdfObjectBase)colorSpace, resource);
                resources.SetXObject(resource.Symbol, colorSpace);
            }

            count = 0;
            foreach (FormXObject pattern in patternFonts)
            {
                var resource = new PdfName(
                    $"{"PF"}{count++}");
                colorSpaceResources.Add((PdfObjectBase)pattern, resource);
                resources.SetXObject(resource.Symbol, pattern);
            }

            count = 0;
            foreach (DictionaryWrapper gs in extGStateSet)
            {
                var resource = new PdfName(
                    $"{"gs"}{count++}");
                colorSpaceResources.Add((PdfObjectBase)gs, resource);
                resources.SetXObject(resource.Symbol, gs);
            }

            count = 0;
            foreach (ShadingResource shading in
                     shadingSet)
            {
                var resource = new PdfName(
                    $"{"Sh"}{count++}");
                shadingResource.Add(shading, resource);
                resources.SetShading(resource.Symbol, shading);
            }

            // These four loops copy whatever the emission-time dictionaries already hold into the
            // new cache. Entries created later during emission are written to page.Resources by
            // the code that creates them.
            foreach (var item in extGStateResources)
            {
                resources.SetExtGState(item.Value.Symbol, item.Key);
            }

            foreach (var item in shadingPatternResources)
            {
                resources.SetPattern(item.Value.Symbol, item.Key);
            }

            foreach (var item in colorSpaceBaseResources)
            {
                resources.SetColorSpace(item.Value.Symbol, item.Key);
            }

            foreach (var item in markedContentResource)
            {
                resources.SetProperties(item.Value.Symbol, item.Key);
            }

            page.Resources = resources;
        }

        /// <summary>
        /// Returns the root snapshot, which stays at depthsList[0] and heads the top-level chain
        /// that EmitLayers and MergeClipPaths walk through Next.
        /// </summary>
        private TreeModel.TreeNode GenerateParentLayers(
            ConstraintHost doc)
        {
            depthsList = new List<GraphicsStateSnapshot>();

            var firstLayer = new GraphicsStateSnapshot();
            depthsList.Add(firstLayer);

            // This fills depthsList, the layers' children lists and the resource sets as a side
            // effect.
            CreateLayerTree(doc.GetContentTree());

            return firstLayer;
        }

        /// <summary>
        /// Recursive depth-first walk. A node with resources becomes an operation, and a node with
        /// children is descended into. A node with neither is ignored.
        /// </summary>
        private void CreateLayerTree(ContentContainer content)
        {
            foreach (ContentNode ipdfObject in content)
            {
                if (ipdfObject.HasResources())
                {
                    AddOperation(ipdfObject.AsDisplayable());
                }
                else if (ipdfObject.HasChildren())
                {
                    // A marked-content container gets a MarkedContentOperation before its contents
                    // and an ActiveTreeItem after them. Each one is added to whichever layer is
                    // current at that moment, and EmitNodes later turns them into begin and end
                    // calls.
                    bool isMarkedContent =
                        ipdfObject.AsContainer().IsMarkedContent;
                    if (isMarkedContent)
                    {
                        CurrentLayer().GetChildren().Add(
                            new MarkedContentOperation(
                                ipdfObject.AsReferenceable()));
                    }

                    CreateLayerTree(ipdfObject.AsContainer());
                    if (isMarkedContent)
                    {
                        CurrentLayer().GetChildren().Add(
                            new ActiveTreeItem());
                    }
                }
            }
        }

        /// <summary>
        /// Moves the current path to the layers for an operation's clip entries, creating layers as
        /// needed. It keeps the longest prefix whose entries match by reference and drops deeper
        /// layers. It then either hangs a new chain off the last kept layer or starts a sibling
        /// after it. Example: path [root, A(a), B(b)] with new entries [a, c]. a matches and c
        /// differs, so firstDivergence is 1 and B is dropped. A already has a nested layer, so a
        /// sibling A' with entry a is linked after A, and C(c) hangs off A'.
        /// </summary>
        private void SetLayer(NodeSet layerSet)
        {
            NodeEntryList newLayerList = layerSet.Entries();
            // Index 0 of depthsList has no entry, hence Count - 1. When either side is empty,
            // minNumber is 0, the loop does not run, and firstDivergence stays 0.
            int minNumber =
                Math.Min(depthsList.Count - 1,
                    newLayerList.Count);
            int firstDivergence = 0;
            for (int i = 0; i < minNumber; i++)
            {
                if (!ReferenceEquals(newLayerList[i],
                        depthsList[i + 1].GetStrokeColor()))
                {
                    firstDivergence = i;
                    break;
                }

                // Reached only when every compared entry matched, so firstDivergence becomes
                // minNumber: the whole shorter path is shared.
                if (i == minNumber - 1)
                {
                    firstDivergence = i + 1;
                }
            }

            // Trimming keeps at least the root, because firstDivergence is never negative.
            while (depthsList.Count > firstDivergence + 1)
            {
                depthsList.RemoveAt(depthsList.Count - 1);
            }

            // The new clip set is longer than the shared prefix, so layers must be added for the
            // extra entries.
            if (firstDivergence != newLayerList.Count)
            {
                GraphicsStateSnapshot divergingLayer;
                // A layer without a nested layer can take the new chain directly. Otherwise a
                // sibling is needed, because EmitLayer writes a layer's own children before its
                // nested layers, and reusing the layer would draw later operations too early.
                if (CurrentLayer().GetPreviousNode() == null)
                {
                    divergingLayer = CurrentLayer();
                }
                else
                {
                    // The sibling copies the entry of the layer it follows, so it sits under the
                    // same clip, and it replaces that layer on the path.
                    divergingLayer =
                        new GraphicsStateSnapshot();
                    divergingLayer.SetStrokeColor(CurrentLayer().GetStrokeColor());
                    CurrentLayer().Next = divergingLayer;
                    depthsList[depthsList.Count - 1] = divergingLayer;
                }

                GraphicsStateSnapshot previousLayer =
                    divergingLayer;
                // Each new layer is linked through SetPreviousNode as the nested layer of the one
                // above it, and is also pushed onto depthsList.
                for (int i = firstDivergence; i < newLayerList.Count; i++)
                {
                    var newLayer = new GraphicsStateSnapshot();
                    depthsList.Add(newLayer);
                    // Validated before the entry is stored, so a malformed clip entry throws here,
                    // during tree building, instead of during emission.
                    previousLayer.SetPreviousNode(newLayer);
                    CheckClippingFormat(newLayerList[i]);
                    newLayer.SetStrokeColor(newLayerList[i]);
                    previousLayer = newLayer;
                }
            }
            else
            {
                // The clip set is exactly the shared prefix. If the current layer already has
                // nested layers, later operations go into a fresh sibling with the same entry, so
                // that they are drawn after that nested content.
                if (CurrentLayer().GetPreviousNode() != null)
                {
                    var newLayer = new GraphicsStateSnapshot();
                    CurrentLayer().Next = newLayer;
                    newLayer.SetStrokeColor(CurrentLayer().GetStrokeColor());
                    depthsList[depthsList.Count - 1] = newLayer;
                }
            }
        }

        /// <summary>
        /// Files an operation under the layer for its clip state, then records the single resource
        /// its kind needs. The checks mirror EmitOperation's branches, so each object recorded here
        /// is the one emission later looks up by name; a mismatch would make that lookup throw.
        /// </summary>
        private void AddOperation(
            ShapeBase operation)
        {
            // Must come before adding the node, because SetLayer can change which layer is
            // current.
            SetLayer(operation.GetClipState());

            CurrentLayer().GetChildren().Add(
                new SourceNode(operation));

            // Only the first matching kind is recorded. HasPath operations contribute their host
            // font, because EmitNodes and EmitOperations route them to EmitText.
            if (operation.HasPath())
            {
                fontSet.Add(operation.GetColorState().GetHost().Font);
            }
            else if (operation.HasShading())
            {
                // The same object EmitResourceElement later uses as a key into
                // colorSpaceResources.
                colorSpaceSet.Add(
                    operation.GetStructureElementState().GetResources());
            }
            else if (operation.HasForm())
            {
                extGStateSet.Add(operation.GetImageState().GetDictionary());
            }
            else if (operation.HasText())
            {
                shadingSet.Add(operation.GetShadingState().Shading);
            }
            else if (operation.HasColor())
            {
                patternFonts.Add(operation.GetFontState().GetRenderer());
                fontSet.Add(
                    operation.GetFontState().GetTransform().Font);
            }
        }

        /// <summary>
        /// Never fails on an empty list, since SetLayer always keeps the root at index 0.
        /// </summary>
        private GraphicsStateSnapshot CurrentLayer()
        {
            return depthsList[depthsList.Count - 1];
        }

        /// <summary>
        /// Checks that a clip entry is uniform. Either every operation has HasPath, or the entry is
        /// a single operation with IsGraphic. An empty entry passes. Examples: [path, path] passes,
        /// while [graphic, path] throws "2".
        /// </summary>
        private static void CheckClippingFormat(
            NodeEntry a)
        {
            // 2 means undecided, 0 means every item must have HasPath, and 1 means one graphic has
            // been seen and nothing more may follow.
            var state = 2;
            foreach (ShapeBase ipdfOperation in a.Binding())
            {
                if (state == 2)
                {
                    if (ipdfOperation.HasPath())
                    {
                        state = 0;
                    }
                    else if (ipdfOperation.IsGraphic())
                    {
                        state = 1;
                    }
                    else
                    {
                        // The first operation is neither kind.
                        throw new Exception(
                            "1" + ipdfOperation?.ToString());
                    }
                }
                else
                {
                    // A graphic entry may hold only that one operation, so any second item throws.
                    if (state == 1)
                    {
                        throw new Exception(
                            "2");
                    }

                    if (state == 0 && !ipdfOperation.HasPath())
                    {
                        throw new Exception(
                            "3");
                    }
                }
            }
        }

        /// <summary>
        /// For a layer whose nested node satisfies IsLeaf, it checks whether the tail of the
        /// layer's children is that nested layer's clip operations, in order and by reference. If
        /// so, it moves them into the nested layer, so EmitLayer draws and clips with them in one
        /// pass. Example: children [x, p1, p2] and binding [p1, p2] give count 1; indices 1 and 2
        /// match, so the nested matrix becomes [p1, p2] and the children shrink to [x].
        /// </summary>
        private static void MergeClipPaths(TreeModel.TreeNode a,
            bool b)
        {
            if (a == null)
            {
                return;
            }

            if (a.GetPreviousNode() != null && a.GetPreviousNode().IsLeaf())
            {
                GraphicsStateSnapshot child =
                    a.GetPreviousNode().AsTreeNodeInterface();
                // A negative count means the clip entry has more operations than the layer has
                // children, so no merge is possible.
                int count = a.GetChildren().Count -
                            child.GetStrokeColor().Binding().Count;
                bool allEqual = true;
                if (count >= 0)
                {
                    for (int i = count; i < a.GetChildren().Count; i++)
                    {
                        // Only resolved source nodes can match; a marked-content node in the tail
                        // stops the merge.
                        if (!a.GetChildren()[i].IsResolved() ||
                            !ReferenceEquals(
                                a.GetChildren()[i].AsSourceNode().GetSource(),
                                child.GetStrokeColor().Binding()[i -
                                    count]))
                        {
                            allEqual = false;
                            break;
                        }
                    }
                }
                else
                {
                    allEqual = false;
                }

                if (allEqual)
                {
                    // The moved operations go into the matrix list, and the entry's tag goes into
                    // the font slot. EmitLayer reads the tag to choose even-odd or non-zero for
                    // the combined paint-and-clip.
                    child.SetMatrix(new ElementList());
                    child.SetFont(
                        child.GetStrokeColor().Tag());
                    for (int i = count; i < a.GetChildren().Count; i++)
                    {
                        child.GetMatrix()
                            .Add(
                                a.GetChildren()[i]
                                    .AsSourceNode()
                                    .GetSource());
                    }

                    // The binding is cleared, so EmitLayer's clip-only pass emits nothing for the
                    // moved operations and they are not drawn twice.
                    child.GetStrokeColor().Binding().Clear();

                    a.GetChildren().RemoveRange(count,
                        a.GetChildren().Count - count);
                }

                // Recursion continues only through nested nodes that satisfy IsLeaf.
                MergeClipPaths(a.GetPreviousNode(), true);
            }

            // b is true only for a chain head, so each sibling is visited once. Calls on siblings
            // pass false and do not walk the rest of the chain again, while the nested call above
            // passes true so nested chains get their siblings visited.
            for (TreeModel.TreeNode r = a.Next; r != null & b;
                 r = r.Next)
            {
                MergeClipPaths(r, false);
            }
        }

        /// <summary>
        /// Only the chain head gets first = true and emits the clip. Its siblings carry the same
        /// entry and run inside the state the head already set up.
        /// </summary>
        private void EmitLayers(TreeModel.TreeNode a,
            bool first)
        {
            TreeModel.TreeNode layer = a;
            bool firstLocal = first;
            for (; layer != null; layer = layer.Next)
            {
                EmitLayer(layer, firstLocal);
                firstLocal = false;
            }
        }

        /// <summary>
        /// A head layer first emits its clip: merged operations with a paint-and-clip mode, then
        /// any remaining clip operations with a clip-only mode, using even-odd when the tag is
        /// NodeTag.Odd. It then emits its own children and finally its nested chain.
        /// </summary>
        private void EmitLayer(TreeModel.TreeNode a,
            bool first)
        {
            if (a == null)
            {
                return;
            }

            if (a.IsLeaf() & first)
            {
                GraphicsStateSnapshot op =
                    a.AsTreeNodeInterface();
                if (op.GetMatrix() != null)
                {
                    if (op.GetFont() ==
                        NodeTag.Odd)
                    {
                        EmitOperations(op.GetMatrix(),
                            PathPaintMode.PaintAndClipEvenOdd);
                    }
                    else
                    {
                        EmitOperations(op.GetMatrix(),
                            PathPaintMode.
                                PaintAndClipNonZeroWinding);
                    }
                }

                // After a successful merge this binding is empty, so this pass writes nothing.
                if (op.GetStrokeColor() != null)
                {
                    if (op.GetStrokeColor().Tag() ==
                        NodeTag.Odd)
                    {
                        EmitOperations(op.GetStrokeColor().Binding(),
                            PathPaintMode.ClipEvenOdd);
                    }
                    else
                    {
                        EmitOperations(op.GetStrokeColor().Binding(),
                            PathPaintMode.ClipNonZeroWinding);
                    }
                }
            }

            // Children are emitted before the nested chain, which is why SetLayer starts a sibling
            // instead of appending to a layer that already has nested layers.
            EmitNodes(a.GetChildren());
            if (a.GetPreviousNode() != null)
            {
                content.EndShading();
                // The clone is pushed between EndShading and ClipEvenOdd, so the clips and state
                // changes made by the nested chain are dropped from the tracked state when it is
                // popped. Without the clone, later change checks would compare against values that
                // no longer hold after ClipEvenOdd and would leave out needed calls.
                gfxStack.Push(gfxStack.Peek().Clone());
                EmitLayers(a.GetPreviousNode(), true);
                content.ClipEvenOdd();
                gfxStack.Pop();
            }
        }

        /// <summary>
        /// Emits a clip list. Runs of consecutive HasPath operations go to EmitText as one batch,
        /// and the other operations go to EmitOperation one at a time, in order. Example: [t1, t2,
        /// g, t3] gives EmitText([t1, t2]), then EmitOperation(g), then EmitText([t3]).
        /// </summary>
        private void EmitOperations(ElementList operations,
            PathPaintMode eventType)
        {
            var tmpList =
                new List<FormattedText>();
            for (int i = 0; i < operations.Count; i++)
            {
                ShapeBase pdfOperation =
                    operations[i];
                if (pdfOperation.HasPath())
                {
                    tmpList.Add(pdfOperation.GetColorState());
                }
                else
                {
                    // The pending text batch is flushed before a non-text operation so the order
                    // of drawing is kept.
                    if (tmpList.Count > 0)
                    {
                        EmitText(tmpList, eventType);
                        tmpList.Clear();
                    }

                    // true is passed as mergeFill, which EmitPath forwards to
                    // ArcBuilder.TryCreateArc.
                    EmitOperation(pdfOperation, eventType, true);
                }
            }

            if (tmpList.Count > 0)
            {
                EmitText(tmpList, eventType);
            }
        }

        /// <summary>
        /// Same batching as EmitOperations, for a layer's children in Paint mode. It also turns
        /// MarkedContentOperation nodes (IsLiteral) and ActiveTreeItem nodes (IsOperator) into
        /// begin and end calls; any other unresolved node throws "4".
        /// </summary>
        private void EmitNodes(IEnumerable<NodeBase> pdfOperations)
        {
            var tmpLayers = new List<FormattedText>();
            foreach (NodeBase ipdfOperation in pdfOperations)
            {
                // Only resolved nodes have a source, so the IsResolved check guards AsSourceNode.
                bool isText = ipdfOperation.IsResolved() &&
                              ipdfOperation.AsSourceNode().GetSource()
                                  .HasPath();
                if (isText)
                {
                    tmpLayers.Add(ipdfOperation.AsSourceNode().GetSource()
                        .GetColorState());
                }
                else
                {
                    if (tmpLayers.Count > 0)
                    {
                        EmitText(tmpLayers, PathPaintMode.Paint);
                        tmpLayers.Clear();
                    }

                    if (ipdfOperation.IsResolved())
                    {
                        EmitOperation(
                            ipdfOperation.AsSourceNode().GetSource(),
                            PathPaintMode.Paint);
                    }
                    else if (ipdfOperation.IsLiteral())
                    {
                        BeginMarkedContent(ipdfOperation.AsVisitable());
                    }
                    else if (ipdfOperation.IsOperator())
                    {
                        EndMarkedContent();
                    }
                    else
                    {
                        throw new Exception(
                            "4" + ipdfOperation?.ToString());
                    }
                }
            }

            if (tmpLayers.Count > 0)
            {
                EmitText(tmpLayers, PathPaintMode.Paint);
            }
        }

        /// <summary>
        /// Writes the start of a marked-content section in one of three forms. An empty property
        /// tree gives the tag alone. A tree that needs a named resource is deep-copied into a
        /// PropertyList registered under MCn. Otherwise the properties are passed inline with the
        /// tag.
        /// </summary>
        private void BeginMarkedContent(MarkedContentOperation bmc)
        {
            ObjectTree.TreeNode props =
                bmc.MarkedContent.GetMarkedInfo().GetAttributeOwner()
                    .GetRootRecord();
            // No properties, so SetTag writes the tag alone and no resource is created.
            if (props.Count == 0)
            {
                content.SetTag(bmc.MarkedContent.Tag);
                return;
            }

            // && binds tighter than ||, so a null Parent only cancels the first test. A named
            // resource is used when the parent or the node satisfies IsContext, when any direct
            // value is a list or group, or when the tag is exactly "OC" under an ordinal
            // comparison.
            if (props.Parent != null && props.Parent.IsContext() ||
                props.IsContext() ||
                HasNestedValues(props) ||
                string.Equals(bmc.MarkedContent.Tag,
                    "OC",
                    StringComparison.Ordinal))
            {
                // The counter only grows, so every section gets its own name even when the
                // properties are equal; no reuse is attempted.
                var name = new PdfName(
                    CacheKey.FromName($"{"MC"}{markedContentCount++}"));

                // A deep copy is taken, so the registered list is a separate object from the tree
                // it was copied from.
                var resourceObject =
                    new PropertyList(
                        PropertyListDictionary.CreateFromPOS(
                            (ObjectTree.TreeNode)props.DeepCopy()));
                // Written straight into page.Resources, because FillResources has already run.
                page.Resources.SetProperties(name.Symbol, resourceObject);
                markedContentResource.Add(resourceObject, name);
                content.SetNamedObject(bmc.MarkedContent.Tag,
                    name);
            }
            else
            {
                content.SetFont(bmc.MarkedContent.Tag,
                    props);
            }
        }

        /// <summary>
        /// Looks only at direct children: true as soon as one value is a list or group, and false
        /// for an empty node.
        /// </summary>
        private static bool HasNestedValues(ObjectTree.TreeNode a)
        {
            foreach (CacheKey key in a.GetKeys())
            {
                if (a.GetChild(key).IsList() || a.GetChild(key).IsGroup())
                {
                    return true;
                }

                if (a.GetChild(key).IsGroup())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Pairs with the ActiveTreeItem that CreateLayerTree adds after each marked-content
        /// container.
        /// </summary>
        private void EndMarkedContent()
        {
            content.EndPath();
        }

        /// <summary>
        /// Applies text state, then a render mode equal to the alignment value plus 4 when
        /// IsEnabled (alignment 1 with IsEnabled gives 5), then the matrix. Finally it writes the
        /// renderer's name from colorSpaceResources, which FillResources registered with the PF
        /// prefix.
        /// </summary>
        private void EmitShapeElement(ShapeElement shading)
        {
            ApplyTextState(shading.GetTransform());
            var renderingIntent =
                (int)shading.GetTransform().GetAlignment() +
                (shading.GetTransform().IsEnabled() ? 4 : 0);
            SetTextRenderMode(renderingIntent);
            ApplyMatrix(shading.GetMatrixState());
            content.SetGraphicsState(
                colorSpaceResources[(PdfObjectBase)shading.GetRenderer()]);
        }

        /// <summary>
        /// Dispatches a non-text operation by kind, with IsGraphic checked first. HasPath
        /// operations never get here, because callers send them to EmitText, and an operation of no
        /// listed kind writes nothing.
        /// </summary>
        private void EmitOperation(ShapeBase opg,
            PathPaintMode eventType,
            bool mergeFill = false)
        {
            // mergeFill reaches EmitPath as its first parameter, which then goes to TryCreateArc.
            if (opg.IsGraphic())
            {
                EmitPath(opg.GetPathState(),
                    eventType,
                    mergeFill);
            }
            else if (opg.HasShading())
            {
                EmitResourceElement(opg.GetStructureElementState());
            }
            else if (opg.HasForm())
            {
                ApplyMatrix(opg.GetMatrixState());
                content.SetGraphicsState(colorSpaceResources[
                    (PdfObjectBase)opg.GetImageState().GetDictionary()]);
            }
            else if (opg.HasText())
            {
                EmitShading(opg.GetShadingState());
            }
            else if (opg.HasColor())
            {
                EmitShapeElement(opg.GetFontState());
            }
        }

        /// <summary>
        /// Applies state with the extended-state check enabled (hasPath true), then the matrix, and
        /// writes the shading name between Fill and EndClip. The name exists only if AddOperation
        /// recorded this shading in its HasText branch.
        /// </summary>
        private void EmitShading(ShadedShape shP)
        {
            ApplyState(shP.GetAnnotationState(), true);
            ApplyMatrix(shP.GetMatrixState());
            content.Fill();
            content.SetDecode(
                shadingResource[shP.Shading]);
            content.EndClip();
        }

        /// <summary>
        /// The matrix is applied before EndShading and is not undone when ClipEvenOdd follows,
        /// because nothing is pushed onto gfxStack here.
        /// </summary>
        private void EmitResourceElement(StructureElementWrapper strokeImgInline)
        {
            ApplyState(strokeImgInline.GetAnnotationState(),
                true);
            ApplyMatrix(strokeImgInline.GetMatrixState());
            content.EndShading();
            content.SetGraphicsState(colorSpaceResources[
                (PdfObjectBase)strokeImgInline
                    .GetResources()]);
            content.ClipEvenOdd();
        }

        /// <summary>
        /// Writes one path: state, matrix, the geometry of each item, then a closing call picked by
        /// the paint mode and the path's GetMode2.
        /// </summary>
        private void EmitPath(PathShape path,
            PathPaintMode eventType,
            bool first)
        {
            // An empty path writes nothing at all, not even its state or matrix.
            if (path.Path.GetItems().Count == 0)
            {
                return;
            }

            ApplyShapeState(path.GetPathReference());

            ApplyMatrix(path.GetMatrixState());

            bool putEmptyMove;
            // Concat between items is used only when painting with a stroking mode (Stroke,
            // FillStroke or EoFillStroke) and never for clip-only modes.
            if (eventType == PathPaintMode.ClipEvenOdd ||
                eventType == PathPaintMode.ClipNonZeroWinding)
            {
                putEmptyMove = false;
            }
            else
            {
                putEmptyMove = path.GetPathReference()
                                   .GetMode2() == DataSource.Stroke ||
                               path.GetPathReference()
                                   .GetMode2() == DataSource.FillStroke ||
                               path.GetPathReference()
                                   .GetMode2() == DataSource.EoFillStroke;
            }

            // last is the current point: the end of what was written most recently, or null before
            // the first item.
            Point2? last = null;
            bool isPreviousMove = false;
            foreach (Feature op in path.Path
                         .GetItems())
            {
                // Concat is written before an item only when the previous item was flagged visible
                // and putEmptyMove holds.
                if (isPreviousMove && putEmptyMove)
                {
                    content.Concat();
                }

                isPreviousMove = false;

                // TryCreateArc may turn the whole item into a rectangle. When it does, the
                // rectangle is written in place of the item's own segments and its top-left corner
                // becomes the current point.
                Rectangle2 resultLine =
                    ArcBuilder.TryCreateArc(op,
                        first,
                        path.GetPathReference().GetMode2() ==
                        DataSource.Stroke);
                if (resultLine != null)
                {
                    content.SetBoundingBox(resultLine);
                    last = resultLine.GetTopLeft();
                }
                else
                {
                    // Otherwise the item's geometry is written first, and then each of its style
                    // elements in order.
                    content.LineTo(op.GetGeometry());
                    last = op.GetGeometry();
                    foreach (PathElement pdfSegment
                             in op.GetStyle())
                    {
                        if (pdfSegment.IsFigureEnd())
                        {
                            content.MoveTo(
                                pdfSegment.AsLineSegment().GetPoint());
                            last = pdfSegment.AsLineSegment().GetPoint();
                        }
                        else if (pdfSegment.IsFigureStart())
                        {
                            // Cubic segments are shortened to a two-point call when a control
                            // point is redundant. If control1 equals the current point,
                            // MoveTextPosition gets control2 and the end. Otherwise, if control2
                            // equals the end, SetTextOffset gets control1 and the end. Otherwise
                            // the full three-point CurveTo is used.
                            CubicBezierSegment bezier =
                                pdfSegment.AsCubicSegment();
                            // With no current point yet, the first shortened form cannot apply.
                            if (last.HasValue && bezier.GetControl1() == last.Value)
                            {
                                content.MoveTextPosition(
                                    bezier.GetControl2(),
                                    bezier.GetEndPoint());
                            }
                            else if (bezier.GetControl2() == bezier.GetEndPoint())
                            {
                                content.SetTextOffset(
                                    bezier.GetControl1(),
                                    bezier.GetEndPoint());
                            }
                            else
                            {
                                content.CurveTo(
                                    bezier.GetControl1(),
                                    bezier.GetControl2(),
                                    bezier.GetEndPoint());
                            }

                            last = bezier.GetEndPoint();
                        }
                    }

                    // A visible item resets the current point to its geometry and arms the Concat
                    // written before the next item.
                    if (op.GetIsVisible())
                    {
                        last = op.GetGeometry();
                        isPreviousMove = true;
                    }
                }
            } // foreach

            // The even-odd modes end with CloseSubpath and the non-zero modes with NextLine; plain
            // Paint adds neither.
            if (eventType == PathPaintMode.ClipEvenOdd ||
                eventType == PathPaintMode.PaintAndClipEvenOdd)
            {
                content.CloseSubpath();
            }
            else if (eventType == PathPaintMode.ClipNonZeroWinding ||
                     eventType ==
                     PathPaintMode.
                         PaintAndClipNonZeroWinding)
            {
                content.NextLine();
            }

            // Clip-only modes finish with BeginShading. Every other mode finishes with a call
            // chosen by the path's GetMode2.
            if (eventType == PathPaintMode.ClipEvenOdd ||
                eventType == PathPaintMode.ClipNonZeroWinding)
            {
                content.BeginShading();
            }
            else
            {
                switch (path.GetPathReference().GetMode2())
                {
                    case DataSource.Stroke:
                        // isPreviousMove here reflects only the last item, so the final call
                        // depends on whether that item was visible.
                        if (isPreviousMove)
                        {
                            content.BeginForm();
                        }
                        else
                        {
                            content.EndForm();
                        }

                        break;
                    case DataSource.EoFill:
                        content.FillPath();
                        break;
                    case DataSource.Fill:
                        content.StrokePath();
                        break;
                    case DataSource.EoFillStroke:
                        if (isPreviousMove)
                        {
                            content.BeginText();
                        }
                        else
                        {
                            content.FillAndStroke();
                        }

                        break;
                    case DataSource.FillStroke:
                        if (isPreviousMove)
                        {
                            content.ClearClippingPath();
                        }
                        else
                        {
                            content.Restore();
                        }

                        break;
                    // None finishes with no call, and any value not listed throws "5".
                    case DataSource.None:
                        break;
                    default:
                        throw new Exception("5");
                }
            }
        }

        /// <summary>
        /// Writes a run of text pieces as one batch and keeps the strings on a line together. upper
        /// tracks where the previous string ended, relative to graph; down tracks the start of the
        /// current line. Each piece is written as a string joined to the current line, as a new
        /// line, or under a new matrix, depending on its offset from those two positions.
        /// </summary>
        private void EmitText(IList<FormattedText>
                tmpLayers,
            PathPaintMode eventType)
        {
            // An empty batch writes nothing, not even the calls that bracket the batch.
            if (tmpLayers.Count == 0)
            {
                return;
            }

            Matrix upper =
                Matrix.CreateIdentity();
            Matrix down =
                Matrix.CreateIdentity();
            // graph is the matrix that text positions are measured against; it changes below if
            // the first piece needs a different CTM.
            Matrix graph =
                gfxStack.Peek().GetCtm();

            // Only the first piece is tested. If its linear part, relative to the CTM, is not
            // identity (a scale or rotation remains), the CTM is switched to that piece's matrix
            // so the later pieces can be placed with translations alone. Example: CTM scale 2 and
            // a piece matrix scale 2 plus a translation give an identity linear part, so the CTM
            // is kept.
            Matrix
                totalTexMat =
                    tmpLayers[0].GetMatrixState() * graph.Invert();
            if (!MathHelper.AreApproxEqual(
                    totalTexMat.M11,
                    1) ||
                !MathHelper.AreApproxEqual(
                    totalTexMat.M12,
                    0) ||
                !MathHelper.AreApproxEqual(
                    totalTexMat.M21,
                    0) ||
                !MathHelper.AreApproxEqual(
                    totalTexMat.M22,
                    1))
            {
                ApplyMatrix(tmpLayers[0].GetMatrixState());
                graph = tmpLayers[0].GetMatrixState();
            }

            // ClosePath and the BeginClip call after the loop bracket every call made for this
            // batch.
            content.ClosePath();

            // The strings waiting to be written, each with its horizontal adjustment;
            // FlushTextRenderingBytes writes them and replaces the list.
            var listOfBytes = new List<DashPattern>();
            // Set when a pending line continues by the current leading alone; the flush then takes
            // the SetInlineData or BeginInlineImage path.
            bool isFirst = false;
            // Counts the lines in a row placed by the leading alone; reset to 0 when an explicit
            // move is written.
            int fontSize = 0;
            foreach (FormattedText tmpLayer in tmpLayers)
            {
                // A change of text or graphics state flushes pending strings first, so each string
                // is written under the state it was laid out with.
                if (HasTextState(tmpLayer.GetHost(), eventType))
                {
                    FlushTextRenderingBytes(ref isFirst, ref listOfBytes);

                    SetTextRenderModeForEvent(
                        tmpLayer.GetHost()
                            .GetAlignment(),
                        eventType);
                    ApplyTextState(tmpLayer.GetHost());
                }

                // The piece's full matrix, which the next step expresses relative to where the
                // previous string ended.
                Matrix concatTextMatrix =
                    tmpLayer.GetBaseTransform() *
                    tmpLayer.GetMatrixState();

                Matrix
                    concatTotalMatrices =
                        concatTextMatrix *
                        (upper * graph).Invert();

                // An identity linear part means the piece differs from the expected position only
                // by a translation.
                if (MathHelper.AreApproxEqual(
                        concatTotalMatrices.M11,
                        1) &&
                    MathHelper.AreApproxEqual(
                        concatTotalMatrices.M12,
                        0) &&
                    MathHelper.AreApproxEqual(
                        concatTotalMatrices.M21,
                        0) &&
                    MathHelper.AreApproxEqual(
                        concatTotalMatrices.M22,
                        1))
                {
                    // No vertical offset: the piece stays on the same line and joins the pending
                    // strings, with its horizontal gap turned into an adjustment.
                    if (MathHelper.AreApproxEqual(
                            concatTotalMatrices.OffsetY,
                            0))
                    {
                        // Example: the previous string ended at x 50 and this piece starts at x
                        // 52, so OffsetX is 2. At size 10 and 100 percent scaling, the adjustment
                        // is -1000 * 2 / (10 * 100 / 100) = -200.
                        double leFake =
                            ToTextAdjustment(tmpLayer,
                                concatTotalMatrices.OffsetX);

                        listOfBytes.Add(
                            new DashPattern(
                                GetTextBytes(tmpLayer),
                                leFake));

                        // upper moves by the gap here and by the measured width at the end of the
                        // loop.
                        upper = new Matrix(1,
                                    0,
                                    0,
                                    1,
                                    concatTotalMatrices.OffsetX,
                                    0) * upper;
                    }
                    else
                    {
                        // A vertical offset starts a new line, so the pending strings are flushed
                        // and the offset is measured again from the start of the line, down,
                        // instead of upper.
                        FlushTextRenderingBytes(ref isFirst,
                            ref listOfBytes);

                        concatTotalMatrices =
                            concatTextMatrix *
                            (down * graph).Invert();
                        bool diffE =
                            MathHelper.
                                AreApproxEqual(
                                    concatTotalMatrices.OffsetX,
                                    0);

                        // If the line starts at x 0 and moves down by exactly the current leading
                        // (leading 12 and OffsetY -12), the move can rely on the leading and is
                        // only counted.
                        double graphicsDrawingAreaStartY =
                            gfxStack.Peek().GetTextLeading();
                        bool sumToMatch =
                            MathHelper.
                                AreApproxEqual(
                                    graphicsDrawingAreaStartY,
                                    -concatTotalMatrices.OffsetY);

                        if (diffE && sumToMatch)
                        {
                            // The first flag marks this line as reached by the leading, and the
                            // counter records it.
                            isFirst = true;
                            ++fontSize;
                            upper = down =
                                new Matrix(1,
                                    0,
                                    0,
                                    1,
                                    0,
                                    -graphicsDrawingAreaStartY) *
                                down;

                            listOfBytes.Add(
                                new DashPattern(
                                    GetTextBytes(tmpLayer),
                                    0));
                        }
                        else if (diffE && fontSize == 0)
                        {
                            // The first leading-free move that starts at x 0 sets the leading to
                            // this line's drop, so following lines with the same drop can use the
                            // leading-only form.
                            gfxStack.Peek().SetTextLeading(
                                -concatTotalMatrices.OffsetY);

                            // The argument is the raw OffsetY; the leading stored just above is
                            // its negation.
                            content.AppendRectangle(
                                0,
                                concatTotalMatrices.OffsetY);

                            upper = down =
                                new Matrix(1,
                                    0,
                                    0,
                                    1,
                                    0,
                                    concatTotalMatrices.OffsetY) *
                                down;

                            listOfBytes.Add(
                                new DashPattern(
                                    GetTextBytes(tmpLayer),
                                    0));
                        }
                        else
                        {
                            // Any other start point gets an explicit relative move by both
                            // offsets, and the leading counter is reset.
                            content.MoveToRelative(
                                concatTotalMatrices.OffsetX,
                                concatTotalMatrices.OffsetY);

                            upper = down =
                                new Matrix(1,
                                    0,
                                    0,
                                    1,
                                    concatTotalMatrices.OffsetX,
                                    concatTotalMatrices.OffsetY) *
                                down;

                            listOfBytes.Add(
                                new DashPattern(
                                    GetTextBytes(tmpLayer),
                                    0));

                            fontSize = 0;
                        }
                    }
                }
                else
                {
                    // A scale or rotation relative to the expected position cannot be expressed by
                    // a translation, so pending strings are flushed and a full matrix relative to
                    // graph is written; it becomes both upper and down.
                    FlushTextRenderingBytes(ref isFirst, ref listOfBytes);

                    content.SetCmykFillMatrix(
                        concatTextMatrix * graph.Invert());

                    upper = down =
                        concatTextMatrix * graph.Invert();
                    listOfBytes.Add(
                        new DashPattern(
                            GetTextBytes(tmpLayer),
                            0));
                }

                // The width the string occupies under its font, size, spacing and scaling. Adding
                // it to upper makes the next piece's OffsetX the gap after this string, not its
                // distance from the line start.
                double textMove =
                    TextMetrics.MeasureLineWidth(
                        tmpLayer.GetHost()
                            .Font,
                        tmpLayer.Text.Runs,
                        0,
                        tmpLayer.GetHost()
                            .GetSpaceAfter(),
                        tmpLayer.GetHost()
                            .GetSpaceBefore(),
                        tmpLayer.GetHost()
                            .GetScale(),
                        tmpLayer.GetHost()
                            .GetMagnification());
                Matrix translatedTextMatrix =
                    new Matrix(
                        1,
                        0,
                        0,
                        1,
                        textMove,
                        0);

                upper = translatedTextMatrix * upper;
            } // foreach bytes of layers

            // Writes whatever strings are still pending before the batch is closed.
            FlushTextRenderingBytes(ref isFirst, ref listOfBytes);

            content.BeginClip();
        }

        /// <summary>
        /// Turns a horizontal gap in user units into thousandths of text space, negated, for use as
        /// a string adjustment: -1000 * gap / (size * scaling / 100). A gap of 0 gives 0, which
        /// means no adjustment.
        /// </summary>
        private static double ToTextAdjustment(FormattedText a,
            double b)
        {
            return -1000 * b /
                   (a.GetHost().GetScale() *
                    a.GetHost().GetMagnification() /
                    100);
        }

        /// <summary>
        /// Joins the bytes of every run in order into one array; a piece with no runs gives an
        /// empty array.
        /// </summary>
        private static byte[] GetTextBytes(FormattedText
                a)
        {
            using (var memory = new MemoryStream())
            {
                foreach (ByteNumber currChar in a.Text.Runs)
                {
                    memory.Write(currChar.GetBytes()
                        , 0
                        , currChar.GetBytes().Length
                    );
                }

                return memory.ToArray();
            }
        }

        /// <summary>
        /// Writes the pending strings, then resets the flag and replaces the caller's list through
        /// the ref parameter. If every adjustment is close to 0, the bytes are joined into one
        /// string. Otherwise they are grouped by MergeBytesWithPars and written as an array.
        /// Example: [(ab, 0), (c, -200), (d, 0)] has a non-zero adjustment, so it becomes [(ab, 0),
        /// (cd, -200)].
        /// </summary>
        private void FlushTextRenderingBytes(ref bool flag,
            ref List<DashPattern> listOfBytes)
        {
            // With nothing pending, only the flag is cleared, so an unused flag never carries over
            // to a later flush.
            if (listOfBytes.Count == 0)
            {
                flag = false;
                return;
            }

            var par = true;
            var localBytes = new List<byte>();
            foreach (DashPattern rBytes in listOfBytes)
            {
                if (!MathHelper.AreApproxEqual(rBytes.GetPhase(), 0))
                {
                    par = false;
                    break;
                }

                localBytes.AddRange(rBytes.GetPattern());
            }

            // The flag chooses between SetInlineData and WriteRawBytes for a single string, and
            // adds a BeginInlineImage call before an array.
            if (par)
            {
                if (flag)
                {
                    content.SetInlineData(localBytes.ToArray());
                }
                else
                {
                    content.WriteRawBytes(localBytes.ToArray());
                }
            }
            else
            {
                if (flag)
                {
                    content.BeginInlineImage();
                }

                List<DashPattern> finalFila =
                    MergeBytesWithPars(listOfBytes);
                content.SetPointArray(finalFila);
            }

            // A new list is assigned instead of clearing the old one, so any list object the
            // caller kept keeps its contents.
            flag = false;
            listOfBytes = new List<DashPattern>();
        }

        /// <summary>
        /// Groups the pieces so that each non-zero adjustment starts a new group and
        /// zero-adjustment pieces join the group before them. Leading zero pieces form a group with
        /// adjustment 0. The test here is exact, not approximate, and no empty group is ever
        /// produced.
        /// </summary>
        private static List<DashPattern> MergeBytesWithPars(
            IEnumerable<DashPattern> intPars)
        {
            var localBytes = new List<byte>();
            var baseArray = new List<DashPattern>();
            double internalFont = 0;
            foreach (DashPattern locParBytes in
                     intPars)
            {
                if (locParBytes.GetPhase() != 0)
                {
                    if (localBytes.Count > 0)
                    {
                        baseArray.Add(
                            new DashPattern(
                                localBytes.ToArray(),
                                internalFont));
                    }

                    // Clearing after the array copy starts the next group without changing the
                    // group just stored.
                    localBytes.Clear();
                    internalFont = locParBytes.GetPhase();
                }

                localBytes.AddRange(locParBytes.GetPattern());
            }

            if (localBytes.Count != 0)
            {
                baseArray.Add(
                    new DashPattern(
                        localBytes.ToArray(),
                        internalFont));
            }

            return baseArray;
        }

        /// <summary>
        /// Maps the alignment and the paint mode to a render mode: Paint uses the alignment value,
        /// PaintAndClipNonZeroWinding adds 4 (alignment 2 gives 6), and ClipNonZeroWinding always
        /// uses 7. The even-odd modes throw "6" followed by the mode's name.
        /// </summary>
        private void SetTextRenderModeForEvent(Alignment
                renderingCode,
            PathPaintMode eventType)
        {
            if (eventType == PathPaintMode.ClipEvenOdd ||
                eventType == PathPaintMode.PaintAndClipEvenOdd)
            {
                throw new Exception("6" +
                    eventType.ToString());
            }

            var value = 0;
            if (eventType == PathPaintMode.
                    PaintAndClipNonZeroWinding)
            {
                value = (int)renderingCode + 4;
            }
            else if (eventType == PathPaintMode.Paint)
            {
                value = (int)renderingCode;
            }
            else if (eventType ==
                     PathPaintMode.ClipNonZeroWinding)
            {
                value = 7;
            }

            SetTextRenderMode(value);
        }

        /// <summary>
        /// Writes the mode only when it differs from the tracked one, then records it, so repeating
        /// the same mode costs nothing.
        /// </summary>
        private void SetTextRenderMode(int intent)
        {
            GraphicsStateParameters a = gfxStack.Peek();
            if (intent != a.GetTextRenderingMode())
            {
                content.SetRenderMode(intent);
                a.SetTextRenderingMode(intent);
            }
        }

        /// <summary>
        /// ctm is the target absolute matrix. The call writes the difference ctm * current^-1 and
        /// then composes it onto the tracked matrix. Example: current translate(0, 100) and target
        /// translate(10, 100) write translate(10, 0).
        /// </summary>
        private void ApplyMatrix(
            Matrix ctm)
        {
            GraphicsStateParameters opStack = gfxStack.Peek();
            // The comparison is exact, so a matrix that differs only by rounding still writes a
            // delta.
            if (opStack.GetCtm() == ctm)
            {
                return;
            }

            Matrix antMatrix =
                ctm * opStack.GetCtm().Invert();
            content.SetCmykColor(antMatrix);
            // The product equals ctm up to floating-point rounding.
            opStack.SetCtm(antMatrix * opStack.GetCtm());
        }

        /// <summary>
        /// True if any value that ApplyTextState or ApplyState would write differs from the tracked
        /// state, including the render mode this paint mode implies. EmitText flushes and applies
        /// state only when this returns true, so it must check every value those methods set.
        /// </summary>
        private bool HasTextState(TextStyle a,
            PathPaintMode eventType)
        {
            GraphicsStateParameters st = gfxStack.Peek();
            if (a.GetSpaceAfter() != st.GetCharacterSpacing())
            {
                return true;
            }

            if (!ReferenceEquals(a.Font, st.Font) ||
                a.GetScale() != st.GetFontSize())
            {
                return true;
            }

            if (a.GetMagnification() != st.GetHorizontalScaling())
            {
                return true;
            }

            if (a.IsUnderlined() != st.GetTextKnockout())
            {
                return true;
            }

            if (a.GetOffset2() != st.GetTextRise())
            {
                return true;
            }

            if (a.GetSpaceBefore() != st.GetWordSpacing())
            {
                return true;
            }

            // For even-odd modes the value stays 0 here; if that differs from the tracked mode,
            // SetTextRenderModeForEvent then throws.
            var value = 0;
            if (eventType == PathPaintMode.
                    PaintAndClipNonZeroWinding)
            {
                value = (int)a.GetAlignment() + 4;
            }
            else if (eventType == PathPaintMode.Paint)
            {
                value = (int)a.GetAlignment();
            }
            else if (eventType ==
                     PathPaintMode.ClipNonZeroWinding)
            {
                value = 7;
            }

            if (value != st.GetTextRenderingMode())
            {
                return true;
            }

            // The final check covers line, dash, color, intent and extended-state values.
            return HasExtGState(a);
        }

        /// <summary>
        /// Covers every parameter that ApplyState writes directly and every one that
        /// SetExtGStateOperationsHelper places in an ExtGState; it returns false only when all of
        /// them match the tracked state.
        /// </summary>
        private bool HasExtGState(ElementGraphicsState egst)
        {
            GraphicsStateParameters st = gfxStack.Peek();
            if (egst.GetAlphaIsShape() != st.GetAlphaIsShape())
            {
                return true;
            }

            if (egst.GetFlatness() != st.GetFlatness())
            {
                return true;
            }

            if (egst.GetLineCap() != st.GetLineCap())
            {
                return true;
            }

            if (egst.GetLineJoin() != st.GetLineJoin())
            {
                return true;
            }

            if (!MathHelper.
                    ArrayEquals(egst.GetDashArray(),
                        st.GetDashArray()) ||
                egst.GetDashPhase() != st.GetDashPhase())
            {
                return true;
            }

            if (egst.GetLineWidth() != st.GetLineWidth())
            {
                return true;
            }

            if (egst.GetMiterLimit() != st.GetMiterLimit())
            {
                return true;
            }

            // Colors are compared through their PDF models, the same values SetColor records.
            if (egst.GetNonStrokingColor().PDF !=
                st.GetFillColor())
            {
                return true;
            }

            if (egst.GetFillAlpha() != st.GetFillAlpha())
            {
                return true;
            }

            if (egst.GetFillOverprint() != st.GetFillOverprint())
            {
                return true;
            }

            if (egst.GetStrokeAlpha() != st.GetStrokeAlpha())
            {
                return true;
            }

            if (egst.GetStrokingColor().PDF !=
                st.GetStrokeColor())
            {
                return true;
            }

            if (egst.GetStrokeOverprint() != st.GetStrokeOverprint())
            {
                return true;
            }

            if (egst.GetOverprintMode() != st.GetOverprintMode())
            {
                return true;
            }

            if (egst.GetRenderingIntent() != st.GetRenderingIntent())
            {
                return true;
            }

            if (egst.GetSmoothness() != st.GetSmoothness())
            {
                return true;
            }

            if (egst.GetStrokeAdjustment() != st.GetStrokeAdjustment())
            {
                return true;
            }

            if (!Halftone.HasSameSymbol(egst.GetHalftone(),
                    st.GetHalftone()))
            {
                return true;
            }

            if (!SoftMask.AreEquivalent(
                    egst.GetSoftMask().Mask,
                    st.GetSoftMask().Mask))
            {
                return true;
            }

            if (!egst.GetSoftMask().Ctm.IsEqualTo(
                    st.GetSoftMask().Ctm))
            {
                return true;
            }

            if (!BlendMode.AreEquivalent(
                    egst.GetBlendMode(),
                    st.GetBlendMode()))
            {
                return true;
            }

            if (!BlackGeneration.AreEqual(egst.GetBlackGeneration(),
                    st.GetBlackGeneration()))
            {
                return true;
            }

            if (!TransferFunction.AreEqual(
                    egst.GetTransferFunction(),
                    st.TransferFunction))
            {
                return true;
            }

            if (!UndercolorRemoval.AreEqual(
                    egst.GetUndercolorRemoval(),
                    st.GetUndercolorRemoval()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Brings the text state up to date in a fixed order: extended state first, then the line,
        /// dash, color and intent values through ApplyState, then each text value that differs.
        /// GetSpaceAfter is tracked as character spacing, GetScale as font size, GetMagnification
        /// as horizontal scaling, GetOffset2 as text rise and GetSpaceBefore as word spacing.
        /// </summary>
        private void ApplyTextState(TextStyle a)
        {
            if (HasTextExtGState(a))
            {
                AddTextExtGState(a);
            }

            // hasPath is false because the extended-state check has already been done just above
            // with the text-specific version.
            ApplyState(a, false);
            GraphicsStateParameters st = gfxStack.Peek();
            if (a.GetSpaceAfter() != st.GetCharacterSpacing())
            {
                content.SetFlatness(a.GetSpaceAfter());
                st.SetCharacterSpacing(a.GetSpaceAfter());
            }

            // The font and size are written together whenever either one changes.
            if (!ReferenceEquals(a.Font, st.Font) ||
                a.GetScale() != st.GetFontSize())
            {
                // With a null font nothing is written and the tracked font stays as it is, so the
                // same comparison succeeds again on the next call.
                if (a.Font != null)
                {
                    content.SetTextMatrixRow(
                        fontResources[a.Font],
                        a.GetScale());

                    st.Font = a.Font;
                    st.SetFontSize(a.GetScale());
                }
            }

            if (a.GetMagnification() != st.GetHorizontalScaling())
            {
                content.SetHorizontalScale(a.GetMagnification());
                st.SetHorizontalScaling(a.GetMagnification());
            }

            if (a.GetOffset2() != st.GetTextRise())
            {
                content.SetCharSpacing(a.GetOffset2());
                st.SetTextRise(a.GetOffset2());
            }

            if (a.GetSpaceBefore() != st.GetWordSpacing())
            {
                content.SetWordSpacing(a.GetSpaceBefore());
                st.SetWordSpacing(a.GetSpaceBefore());
            }

            if (a.GetAlignment() ==
                    Alignment.Fill ||
                a.GetAlignment() ==
                Alignment
                    .Stroke)
            {
                if (a.GetLineWidth() != st.GetLineWidth())
                {
                    content.SetLeading(a.GetLineWidth());
                    st.SetLineWidth(a.GetLineWidth());
                }
            }
        }

        /// <summary>
        /// Path and shape operations always include the extended-state check.
        /// </summary>
        private void ApplyShapeState(ShapeMode a)
        {
            ApplyState(a, true);
        }

        /// <summary>
        /// Writes each line, dash, color and intent value only where it differs from the tracked
        /// state, and records it at once so later calls see the new value. When hasPath is set, the
        /// extended-state values are handled first through one shared ExtGState.
        /// </summary>
        private void ApplyState(
            ElementGraphicsState a,
            bool hasPath)
        {
            if (hasPath && HasExtGStateHelper(a))
            {
                SetExtGStateOperationsHelper(a);
            }

            GraphicsStateParameters st = gfxStack.Peek();
            if (a.GetFlatness() != st.GetFlatness())
            {
                content.SetLineWidth(a.GetFlatness());
                st.SetFlatness(a.GetFlatness());
            }

            if (a.GetLineCap() != st.GetLineCap())
            {
                content.SetLineJoin(a.GetLineCap());
                st.SetLineCap(a.GetLineCap());
            }

            if (a.GetLineJoin() != st.GetLineJoin())
            {
                content.SetLineCap(a.GetLineJoin());
                st.SetLineJoin(a.GetLineJoin());
            }

            if (!MathHelper.
                    ArrayEquals(a.GetDashArray(),
                        st.GetDashArray()) ||
                a.GetDashPhase() != st.GetDashPhase())
            {
                content.AddPolyline(a.GetDashArray(),
                    a.GetDashPhase());

                st.SetDashArray(a.GetDashArray());
                st.SetDashPhase(a.GetDashPhase());
            }

            if (a.GetLineWidth() != st.GetLineWidth())
            {
                content.SetLeading(a.GetLineWidth());
                st.SetLineWidth(a.GetLineWidth());
            }

            if (a.GetMiterLimit() != st.GetMiterLimit())
            {
                content.SetMiterLimit(a.GetMiterLimit());
                st.SetMiterLimit(a.GetMiterLimit());
            }

            // Fill color before stroke color; SetColor does its own change check.
            SetColor(a.GetNonStrokingColor().PDF, false);

            SetColor(a.GetStrokingColor().PDF, true);

            if (a.GetRenderingIntent() != st.GetRenderingIntent())
            {
                content.SetRenderIntent((RenderingIntent)a.GetRenderingIntent());
                st.SetRenderingIntent(a.GetRenderingIntent());
            }
        }

        /// <summary>
        /// Text knockout is checked here in addition to the shared parameters, because only the
        /// text path writes it.
        /// </summary>
        private bool HasTextExtGState(TextStyle
            a)
        {
            GraphicsStateParameters st = gfxStack.Peek();
            if (a.IsUnderlined() != st.GetTextKnockout())
            {
                return true;
            }

            return HasExtGStateHelper(a);
        }

        /// <summary>
        /// Covers exactly the parameters that SetExtGStateOperationsHelper copies into an
        /// ExtGState. It must stay in step with that method, or a changed parameter will never be
        /// written.
        /// </summary>
        private bool HasExtGStateHelper(
            ElementGraphicsState egst)
        {
            GraphicsStateParameters st = gfxStack.Peek();
            if (egst.GetAlphaIsShape() != st.GetAlphaIsShape())
            {
                return true;
            }

            if (egst.GetFillAlpha() != st.GetFillAlpha())
            {
                return true;
            }

            if (egst.GetStrokeAlpha() != st.GetStrokeAlpha())
            {
                return true;
            }

            if (egst.GetFillOverprint() != st.GetFillOverprint())
            {
                return true;
            }

            if (egst.GetStrokeOverprint() != st.GetStrokeOverprint())
            {
                return true;
            }

            if (egst.GetOverprintMode() != st.GetOverprintMode())
            {
                return true;
            }

            if (egst.GetSmoothness() != st.GetSmoothness())
            {
                return true;
            }

            if (egst.GetStrokeAdjustment() != st.GetStrokeAdjustment())
            {
                return true;
            }

            if (!Halftone.HasSameSymbol(egst.GetHalftone(),
                    st.GetHalftone()))
            {
                return true;
            }

            if (!SoftMask.AreEquivalent(
                    egst.GetSoftMask().Mask,
                    st.GetSoftMask().Mask))
            {
                return true;
            }

            if (!egst.GetSoftMask().Ctm.IsEqualTo(
                    st.GetSoftMask().Ctm))
            {
                return true;
            }

            if (!BlendMode.AreEquivalent(
                    egst.GetBlendMode(),
                    st.GetBlendMode()))
            {
                return true;
            }

            if (!BlackGeneration.AreEqual(egst.GetBlackGeneration(),
                    st.GetBlackGeneration()))
            {
                return true;
            }

            if (!TransferFunction.AreEqual(
                    egst.GetTransferFunction(),
                    st.TransferFunction))
            {
                return true;
            }

            if (!UndercolorRemoval.AreEqual(
                    egst.GetUndercolorRemoval(),
                    st.GetUndercolorRemoval()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Knockout is put on the new ExtGState only when it differs; the shared parameters are
        /// then added to the same object, so the page gets one ExtGState name for both.
        /// </summary>
        private void AddTextExtGState(
            TextStyle a)
        {
            var egst = new ExtGState();
            if (a.IsUnderlined() != gfxStack.Peek().GetTextKnockout())
            {
                egst.SetTextKnockout(a.IsUnderlined());
                gfxStack.Peek().SetTextKnockout(a.IsUnderlined());
            }

            SetExtGStateOperationsHelper(egst, a);
        }

        /// <summary>
        /// Convenience overload that starts from an empty ExtGState.
        /// </summary>
        private void SetExtGStateOperationsHelper(
            ElementGraphicsState a)
        {
            var egst = new ExtGState();
            SetExtGStateOperationsHelper(egst, a);
        }

        /// <summary>
        /// Copies every parameter that differs from the tracked state into egst and updates the
        /// tracked state at once. It then refers to an existing equal ExtGState or registers egst
        /// under a new gs name. The ExtGState gets clones or copies of halftone, soft mask, blend
        /// mode and the color functions, while the tracked state keeps the originals.
        /// </summary>
        private void SetExtGStateOperationsHelper(
            ExtGState egst,
            ElementGraphicsState a)
        {
            GraphicsStateParameters st = gfxStack.Peek();
            if (a.GetAlphaIsShape() != st.GetAlphaIsShape())
            {
                egst.SetAlphaIsShape(a.GetAlphaIsShape());
                st.SetAlphaIsShape(a.GetAlphaIsShape());
            }

            if (a.GetFillAlpha() != st.GetFillAlpha())
            {
                egst.SetFillAlpha(a.GetFillAlpha());
                st.SetFillAlpha(a.GetFillAlpha());
            }

            if (a.GetStrokeAlpha() != st.GetStrokeAlpha())
            {
                egst.SetStrokeAlpha(a.GetStrokeAlpha());
                st.SetStrokeAlpha(a.GetStrokeAlpha());
            }

            if (a.GetFillOverprint() != st.GetFillOverprint())
            {
                egst.SetFillOverprint(a.GetFillOverprint());
                st.SetFillOverprint(a.GetFillOverprint());
            }

            if (a.GetStrokeOverprint() != st.GetStrokeOverprint())
            {
                egst.SetStrokeOverprint(a.GetStrokeOverprint());
                st.SetStrokeOverprint(a.GetStrokeOverprint());
            }

            if (a.GetOverprintMode() != st.GetOverprintMode())
            {
                egst.SetOverprintMode(a.GetOverprintMode());
                st.SetOverprintMode(a.GetOverprintMode());
            }

            if (a.GetSmoothness() != st.GetSmoothness())
            {
                egst.SetSmoothness(a.GetSmoothness());
                st.SetSmoothness(a.GetSmoothness());
            }

            if (a.GetStrokeAdjustment() != st.GetStrokeAdjustment())
            {
                egst.SetStrokeAdjustment(a.GetStrokeAdjustment());
                st.SetStrokeAdjustment(a.GetStrokeAdjustment());
            }

            if (!Halftone.HasSameSymbol(a.GetHalftone(),
                    st.GetHalftone()))
            {
                egst.SetHalftone(a.GetHalftone().Clone());
                st.SetHalftone(a.GetHalftone());
            }

            if (!SoftMask.AreEquivalent(
                    a.GetSoftMask().Mask,
                    st.GetSoftMask().Mask))
            {
                egst.SetSoftMask(a.GetSoftMask().Mask
                    .Clone());

                st.SetSoftMask(a.GetSoftMask());
                // A soft-mask change also applies the mask's CTM, unless the mask value's
                // dictionary is a PdfName whose symbol is CacheKey.None. That ApplyMatrix call is
                // written before the ExtGState is referenced.
                PdfName soft = a.GetSoftMask().Mask.GetValue()
                    .GetDictionary() as PdfName;
                if (soft == null
                    || soft.Symbol != CacheKey.None)
                {
                    ApplyMatrix(a.GetSoftMask().Ctm);
                }
            }

            if (!BlendMode.AreEquivalent(
                    a.GetBlendMode(),
                    st.GetBlendMode()))
            {
                egst.SetBlendMode(a.GetBlendMode()
                    .Clone());
                st.SetBlendMode(a.GetBlendMode());
            }

            if (!BlackGeneration.AreEqual(a.GetBlackGeneration(),
                    st.GetBlackGeneration()))
            {
                egst.SetBlackGeneration(a.GetBlackGeneration().Copy());
                st.SetBlackGeneration(a.GetBlackGeneration());
            }

            if (!TransferFunction.AreEqual(
                    a.GetTransferFunction(),
                    st.TransferFunction))
            {
                egst.TransferFunction = a.GetTransferFunction().Duplicate();
                st.TransferFunction = a.GetTransferFunction();
            }

            if (!UndercolorRemoval.AreEqual(
                    a.GetUndercolorRemoval(),
                    st.GetUndercolorRemoval()))
            {
                egst.SetUndercolorRemoval(a.GetUndercolorRemoval().Duplicate());
                st.SetUndercolorRemoval(a.GetUndercolorRemoval());
            }

            // A linear scan with GraphicsStatesEqual, so an equal combination reuses its name
            // instead of adding another resource.
            foreach (var pair12 in extGStateResources.Keys)
            {
                if (GraphicsStatesEqual(pair12, egst))
                {
                    content.SetRenderingIntent(
                        extGStateResources[pair12]);

                    return;
                }
            }

            // Registered straight in page.Resources because FillResources has already run.
            var extended =
                new PdfName(
                    $"{"gs"}{extGStateCount++}");

            page.Resources.SetExtGState(extended.Symbol,
                egst);

            content.SetRenderingIntent(extended);
            extGStateResources.Add(egst, extended);
        }

        /// <summary>
        /// Brings the fill or stroke color up to date. Device gray, RGB and CMYK colors are written
        /// with one call each. Any other space is first selected when its object differs by
        /// reference from the tracked one, and then the value is written. The tracked color is
        /// updated last, whichever path ran.
        /// </summary>
        private void SetColor(ColorModel
                curColorSpace,
            bool isStroke)
        {
            ColorModel st =
                isStroke
                    ? gfxStack.Peek().GetStrokeColor()
                    : gfxStack.Peek().GetFillColor();

            // An unchanged color writes nothing and leaves the tracked state as it is.
            if (curColorSpace == st)
            {
                return;
            }

            if (curColorSpace.ColorSpace.IsDeviceGrayConversion())
            {
                if (isStroke)
                {
                    content.SetFillRect((DeviceGrayColor)curColorSpace);
                }
                else
                {
                    content.SetStrokeRect((DeviceGrayColor)curColorSpace);
                }
            }
            else if (curColorSpace.ColorSpace.IsDeviceRgbConversion())
            {
                if (isStroke)
                {
                    content.SetStrokeRgb((DeviceRgbColor)curColorSpace);
                }
                else
                {
                    content.SetFillRgb((DeviceRgbColor)curColorSpace);
                }
            }
            else if (curColorSpace.ColorSpace.IsDeviceCmykConversion())
            {
                if (isStroke)
                {
                    content.SetCmykFillColor(
                        (CmykColor)curColorSpace);
                }
                else
                {
                    content.SetCmykStrokeColor(
                        (CmykColor)curColorSpace);
                }
            }
            else
            {
                bool hasSetColorSpace = false;
                // The color space is compared by reference, so two equal but distinct space
                // objects still cause a new selection.
                if (!ReferenceEquals(curColorSpace.ColorSpace, st.ColorSpace))
                {
                    PdfName
                        resource;
                    // A pattern space with no underlying space is named with the fixed
                    // CacheKey.Pattern and not registered; every other space gets a Cs name on
                    // first use.
                    if (curColorSpace.ColorSpace.IsPatternConversion() &&
                        curColorSpace.ColorSpace.AsPatternConversion()
                            .GetUnderlyingSpace() ==
                        null)
                    {
                        resource = new
                            PdfName(
                                CacheKey.Pattern);
                    }
                    else if (
                        !colorSpaceBaseResources.TryGetValue(
                            curColorSpace.ColorSpace,
                            out resource))
                    {
                        resource =
                            new
                                PdfName(
                                    $"{"Cs"}{colorSpaceCount++}");

                        colorSpaceBaseResources.Add(curColorSpace.ColorSpace,
                            resource);

                        // What is registered is built from the next object after the space's
                        // source, not from the space object used as the dictionary key.
                        page.Resources.SetColorSpace(resource.Symbol,
                            ColorSpaceBase.FromSource(
                                (ColorSpaceObject)curColorSpace.ColorSpace.GetSource()
                                    .GetNext()));
                    }

                    if (isStroke)
                    {
                        content.PaintResource(resource);
                    }
                    else
                    {
                        content.SetFillObject(resource);
                    }

                    // After a new space is selected, the comparison below runs against the space's
                    // blank color, and hasSetColorSpace forces the value to be written even if it
                    // equals that blank.
                    st = curColorSpace.ColorSpace.CreateBlank();
                    hasSetColorSpace = true;
                }

                if (curColorSpace != st || hasSetColorSpace)
                {
                    // For a pattern color the pattern resource is named on first use and written
                    // together with the color. A null Pattern writes no value, but the color is
                    // still recorded below.
                    if (curColorSpace.ColorSpace.IsPatternConversion())
                    {
                        PatternResource sp =
                            ((PatternColor)curColorSpace)
                            .Pattern;
                        if (sp != null)
                        {
                            if (!shadingPatternResources.TryGetValue(sp,
                                    out
                                    PdfName
                                        soft))
                            {
                                soft =
                                    new
                                        PdfName(
                                            $"{"Sp"}{patternCount++}");

                                shadingPatternResources.Add(sp, soft);
                                page.Resources.SetPattern(soft.Symbol, sp);
                            }

                            if (isStroke)
                            {
                                content.AppendToArray(curColorSpace, soft);
                            }
                            else
                            {
                                content.AppendToGlyphArray(curColorSpace, soft);
                            }
                        }
                    }
                    else if (curColorSpace.ColorSpace.IsSeparationConversion() ||
                             curColorSpace.ColorSpace.IsDeviceNConversion() ||
                             curColorSpace.ColorSpace.IsIccBasedConversion())
                    {
                        if (isStroke)
                        {
                            content.AppendDashArray(curColorSpace);
                        }
                        else
                        {
                            content.SetGlyphs(curColorSpace);
                        }
                    }
                    else
                    {
                        if (isStroke)
                        {
                            content.SetDashArray(curColorSpace);
                        }
                        else
                        {
                            content.SetWidths(curColorSpace);
                        }
                    }
                }
            }

            // Recorded on every path, so the next call compares against this color.
            if (isStroke)
            {
                gfxStack.Peek().SetStrokeColor(curColorSpace);
            }
            else
            {
                gfxStack.Peek().SetFillColor(curColorSpace);
            }
        }

        /// <summary>
        /// Field-by-field equality used only to reuse an ExtGState name. Unlike the checks against
        /// the tracked state, it compares text knockout and dash pattern, and compares whole soft
        /// masks.
        /// </summary>
        private static bool GraphicsStatesEqual(ExtGState a,
            ExtGState b)
        {
            if (a.GetTextKnockout() != b.GetTextKnockout())
            {
                return false;
            }

            if (a.GetAlphaIsShape() != b.GetAlphaIsShape())
            {
                return false;
            }

            if (a.GetFillAlpha() != b.GetFillAlpha())
            {
                return false;
            }

            if (a.GetStrokeAlpha() != b.GetStrokeAlpha())
            {
                return false;
            }

            if (a.GetFillOverprint() != b.GetFillOverprint())
            {
                return false;
            }

            if (a.GetStrokeOverprint() != b.GetStrokeOverprint())
            {
                return false;
            }

            if (a.GetOverprintMode() != b.GetOverprintMode())
            {
                return false;
            }

            if (a.GetSmoothness() != b.GetSmoothness())
            {
                return false;
            }

            if (a.GetStrokeAdjustment() != b.GetStrokeAdjustment())
            {
                return false;
            }

            // A dash pattern that is null on one side matches only a null on the other; when a's
            // is not null, a.Equals decides.
            if (a.GetDashPattern() != null &&
                !a.GetDashPattern().Equals(b.GetDashPattern()))
            {
                return false;
            }

            if (a.GetDashPattern() == null && b.GetDashPattern() != null)
            {
                return false;
            }

            if (!
                Halftone.HasSameSymbol(a.GetHalftone(),
                    b.GetHalftone()))
            {
                return false;
            }

            if (!
                SoftMask.AreEquivalent(a.GetSoftMask(),
                    b.GetSoftMask()))
            {
                return false;
            }

            if (!
                BlendMode.AreEquivalent(a.GetBlendMode(),
                    b.GetBlendMode()))
            {
                return false;
            }

            if (!BlackGeneration.AreEqual(a.GetBlackGeneration(),
                    b.GetBlackGeneration()))
            {
                return false;
            }

            if (!TransferFunction.AreEqual(
                    a.TransferFunction,
                    b.TransferFunction))
            {
                return false;
            }

            if (!UndercolorRemoval.AreEqual(
                    a.GetUndercolorRemoval(),
                    b.GetUndercolorRemoval()))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Paint is used for layer content, the Clip modes for clip-only entries, and the
        /// PaintAndClip modes for operations that MergeClipPaths moved into a nested layer.
        /// EmitLayer picks even-odd when the entry's tag is NodeTag.Odd.
        /// </summary>
        private enum PathPaintMode
        {
            Paint = 0
            , ClipEvenOdd = 1
            , ClipNonZeroWinding = 2
            , PaintAndClipEvenOdd = 3
            , PaintAndClipNonZeroWinding = 4
        }

        /// <summary>
        /// In this class each instance holds the bytes of one text piece (GetPattern) and its
        /// adjustment from ToTextAdjustment (GetPhase), where 0 means no adjustment.
        /// </summary>
        internal class DashPattern
        {
            /// <summary>
            /// The array passed in is stored as given, so changing that array later also changes
            /// what is written.
            /// </summary>
            private byte[] _Bytes;
            private double _LocalTextRenderingFont;

            public DashPattern(byte[] a,
                double b)
            {
                SetPattern(a);
                SetPhase(b);
            }

            public byte[] GetPattern()
            {
                return _Bytes;
            }

            public void SetPattern(byte[] a)
            {
                _Bytes = a;
            }

            public double GetPhase()
            {
                return _LocalTextRenderingFont;
            }

            public void SetPhase(double a)
            {
                _LocalTextRenderingFont = a;
            }
        }
    }
}
