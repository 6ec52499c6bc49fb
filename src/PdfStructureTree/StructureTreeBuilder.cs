/*
 * Builds a structure tree from content stream events with a stack of open nodes, whose bottom is a
 * root node created in the constructor. Each text-showing event pushes a new node, and the
 * matching EndMarkedContent pops it and attaches it to the node below, so nesting in the content
 * becomes nesting in the tree. Shapes, annotations, forms, comments, fonts and segments attach to
 * whichever node is on top at that moment. Afterwards, ValidateStackEmpty checks that every pushed
 * node was closed, and the tree is reached through Document.
 */
using System.Collections.Generic;
using Annotations;
using Artifacts;
using Comments;
using ContentExtraction;
using ContentSources;
using Descriptors;
using Documents;
using Fonts;
using Forms;
using Operations;
using PAC_Level_1.PDF_Objects;
using PageAnnotations;
using ParseErrors;
using PdfResources;
using Rendering;
using Segments;
using Shapes;
using Strings;
using StructureErrors;
using Symbols;
using Syntax;
using Timing;
using Types;
namespace PdfStructureTree
{
    class StructureTreeBuilder : ContentExtractor
    {
        /// <summary>
        /// Open nodes, innermost on top; the root at the bottom is never popped, which
        /// EndMarkedContent enforces.
        /// </summary>
        private readonly Stack<LinkAnnotation> 
            nodeStack;
        public StructureTreeBuilder(
            ContentSource a,
            int? b) : base(a,b)
        {
            nodeStack = new Stack<LinkAnnotation>();
            nodeStack.Push(Model
                .CreateRootNode());
        }

        public StructureTreeBuilder(
            ContentSource argsPOV, 
            int? a,
            PdfRasterizerType rasterizerType) 
            : base(argsPOV, a,rasterizerType)
        {
            nodeStack = new Stack<LinkAnnotation>();
            nodeStack.Push(Model
                .CreateRootNode());
        }

        public override void ShowText(
            NamedType a,
            FontResource b)
        {
            UpdateStackCurrPageObjs(a, b);
        }

        /// <summary>
        /// Looks the font up in the resource table by the name's symbol. It throws
        /// PdfParseException, naming the resource, when the entry is missing or its value is not a
        /// font.
        /// </summary>
        public override void ShowText(NamedType a, NamedType b)
        {
            PdfRasterizerResult c = ResourceTable
                .Find(b.Symbol);
            if (c == null)
            {
                throw new PdfParseException(
                    string.Concat(
                        StringDecoder.Decode(-400038588 ^ -400075068),
                        b.Name,
                        StringDecoder.Decode(227489984 ^ 227511162)));
            }
           

            FontResource d = c
                .GetValue()
                .ToFontResource();
            if (d == null)
            {
                throw new PdfParseException(
                    string.Concat(
                        StringDecoder.Decode(unchecked(-(1320745315)) ^ -1320700643),
                        b.Name,
                        StringDecoder.Decode(1551371701 << 4 ^ -947885846)));
            }

            UpdateStackCurrPageObjs(a, d);
        }

        /// <summary>
        /// No font is named, so the node is built from a new, empty FontResource.
        /// </summary>
        public override void ShowEmptyText(NamedType a)
        {
            UpdateStackCurrPageObjs(a, new FontResource());
        }

        /// <summary>
        /// Pushes a node for the marked content: an ArtifactContent when the name's symbol is
        /// Artifact, otherwise a plain PDF_Object_Level_1. Both wrap a descriptor made from the
        /// font. The node is not attached to a parent here; that happens when EndMarkedContent pops
        /// it.
        /// </summary>
        private void UpdateStackCurrPageObjs(
            NamedType a,
            FontResource b)
        {
            PDF_Object_Level_1 c;
            if (a.Symbol == CMapSymbolKind.Artifact)
            {
                c = new ArtifactContent(
                    Model,
                    a.Name,
                    new PdfRasterizerResult(
                        ResourceDescriptor.CreateFromPOS(b)));
            }
            else
            {
                c = new PDF_Object_Level_1(
                    Model,
                    a.Name,
                    new PdfRasterizerResult(
                        ResourceDescriptor.CreateFromPOS(b)));
            }
            nodeStack.Push((LinkAnnotation)c);
        }

        /// <summary>
        /// Text positioning, transforms, XObjects, groups, marked points and patterns do not change
        /// the tree, so these overrides have empty bodies.
        /// </summary>
        public override void BeginText()
        {
        }

        public override void SetTextPosition(
            PdfValue a,
            PdfValue b)
        {
        }

        public override void ApplyTransform(
            PdfValue a,
            PdfValue b,
            PdfValue c,
            PdfValue d,
            PdfValue e,
            PdfValue i)
        {
        }

        public override void ShowXObject(
            NamedType a,
            FontResource b)
        {
        }

        public override void ShowXObject(
            NamedType a,
            NamedType b)
        {
        }

        public override void EndMarkedContent()
        {
            // A count of one means only the root is left and there is no open node to close;
            // popping would detach the root.
            if (nodeStack.Count <= 1)
            {
                throw new StructureTreeException(
                    StringDecoder.Decode(unchecked(-1176597672 + 2093091702) ^ 916464936));
            }
            LinkAnnotation a = nodeStack.Pop();
            nodeStack.Peek().Add(a);
        }

        public override void BeginGroup()
        {
        }

        public override void MarkPoint(
            NamedType a)
        {
        }

        public override void AddShape(
            TextShape a)
        {
            nodeStack.Peek().Add(a);
        }

        public override void AddAnnotation(
            AnnotationInfo a)
        {
            nodeStack.Peek().Add(a);
        }

        public override void AddForm(
            FormInfo a)
        {
            nodeStack.Peek().Add(a);
        }

        public override void AddComment(
            CommentInfo a)
        {
            nodeStack.Peek().Add(a);
        }

        public override void AddFont(
            FontInfo a)
        {
            nodeStack.Peek().Add(a);
        }

        /// <summary>
        /// Besides joining the tree, the segment's info is registered with the model.
        /// </summary>
        public override void AddSegment(
            SegmentInfo a)
        {
            nodeStack.Peek().Add(a);

            Model
                .RegisterSegment(
                    a.GetInfo());
        }

        public override void ProcessPattern(
            PdfOperation a)
        {
        }

        public override void ValidateStackEmpty()
        {
            // More than the root remaining means some pushed node never received its
            // EndMarkedContent.
            if (nodeStack.Count > 1)
            {
                throw new StructureTreeException(
                    StringDecoder.Decode(unchecked(-713728641 - -859596544) ^ 145846313));
            }
        }

        public DocumentModel Document
        {
            get { return Model; }
        }
    }
}
