/*
 * Wraps a tree node as a Pattern colour space and accepts only nodes that report IsIndexed or
 * IsList. When the node is a list with two or more entries, position 1 holds an underlying colour
 * space that GetUnderlyingSpace wraps on demand.
 */
using Pdf.Pattern;
using PdfIntegerNumbers;
using Model3;
using ColorSpaceObjects;
using ObjectTree;
using Tree.Core;
using PdfIntegers;
using PdfNames;
using App.Caching2;
using Tree.Leaves;
using NodeModel;
using System;

namespace Pdf.Pattern
{
    internal class PatternColorSpace : ColorSpaceObject
    {
        internal static PatternColorSpace CreateFromPOS(Tree.Core.TreeNode o)
        {
            if (o.GetAnnotation() == null)
                o.SetAnnotation(new PatternColorSpace(o));
            return (PatternColorSpace)(object)o.GetAnnotation();
        }
        public static PatternColorSpace CreateDefault()
        {
            SequenceNode array = new SequenceNode();
            array.Add(new PdfName(CacheKey.IccBased));
            return new PatternColorSpace(array);
        }
        private PatternColorSpace(Tree.Core.TreeNode node) : base()
        {
            // Any other kind of node throws an Exception whose message is looked up by resource
            // number. CreateFromPOS therefore also throws for such nodes, before any annotation is
            // set.
            if (!node.IsIndexed() && !node.IsList())
                throw new Exception((ResourceKeyProvider.StringLookup.GetMessage(52086)));
            this.SetDictionary(node);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public ColorSpaceObject GetUnderlyingSpace()
        {
            if (this.GetDictionary().IsIndexed())
                return null;
            // A one-entry list has Count 1, so this returns null without reading position 1.
            if (this.GetDictionary().AsList().Count < 2)
                return null;
            Tree.Core.TreeNode node = this.GetDictionary().AsList().GetChild(1);
            if (node == null)
                return null;
            return ColorSpaceObject.CreateFromPOS(node);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public override bool IsPattern()
        {
            return true;
        }
    }
}
