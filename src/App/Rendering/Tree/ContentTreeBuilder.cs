/*
 * Builds a tree of content containers from content stream callbacks. It keeps a stack whose bottom
 * entry is the owner tree of the structure element. Three callbacks push a new marked-content
 * container, ClipEvenOdd pops the top and adds it to the container beneath, and the paint
 * callbacks add their content to whatever container is on top. EndCompatibilitySection checks that
 * every pushed container was closed, and Document returns the structure element. The path, text
 * position and state callbacks have empty bodies, so they add nothing to the tree.
 */
using System.Collections.Generic;
using App.Caching2;
using App.Document;
using App.Errors;
using Constraints;
using MarkedContentElements;
using ObjectTree;
using Pdf.Annotations2;
using Pdf.Rendering;
using PdfContentOperations;
using PdfNames;
using App.Tagging;
using PdfTextLayout;
using Rendering.Errors;
using Shapes;
using Shapes3;
using App.Rendering.State;
using StructureTreeNodes;
using FormattedTexts;
using Tree.Numerics;
using PathShapes;
using PropertyList = App.Tagging.PropertyList;
using TreeElement = PdfStructureTree.StructureElement;

namespace App.Rendering.Tree
{
	internal class ContentTreeBuilder : ContentStreamProcessor
	{
		/// <summary>
		/// Both constructors push the owner tree as the bottom entry. ClipEvenOdd and
		/// EndCompatibilitySection treat a count of one as balanced.
		/// </summary>
		private readonly Stack<ContentContainer> containers;

		public ContentTreeBuilder(ResourceCache cache, int? pageIndex)
			: base(cache, pageIndex)
		{
			containers = new Stack<ContentContainer>();
			containers.Push(Structure.GetOwnerTree());
		}

		public ContentTreeBuilder(ResourceCache cache, int? pageIndex, GraphicsStateParameters initialState)
			: base(cache, pageIndex, initialState)
		{
			containers = new Stack<ContentContainer>();
			containers.Push(Structure.GetOwnerTree());
		}

		public override void SetFontResource(PdfName tag, TreeNode properties)
		{
			PushMarkedContent(tag, properties);
		}

		/// <summary>
		/// Looks up the named property list in the resources and uses the root record of its
		/// dictionary as the properties. A missing list or a missing root record throws
		/// PageException instead of pushing, so the stack is left unchanged.
		/// </summary>
		public override void SetFontName(PdfName tag, PdfName propertiesName)
		{
			PropertyList structure = Resources.GetProperties(propertiesName.Symbol);
			if (structure == null)
			{
				throw new PageException(SingletonHolder126.IqHOmc6U8O5(ResourceKeyProvider.StringLookup.GetMessage(~1372938299 ^ -1372968180), propertiesName.Name, ResourceKeyProvider.StringLookup.GetMessage(1675660870 >> 3 ^ 209495242), SingletonHolder126.Instance2));
			}
			TreeNode mapping = structure.GetDictionary().GetRootRecord();
			if (mapping == null)
			{
				throw new PageException(SingletonHolder126.IqHOmc6U8O5(ResourceKeyProvider.StringLookup.GetMessage(unchecked(2049894217 - 1188222874) ^ 861715303), propertiesName.Name, ResourceKeyProvider.StringLookup.GetMessage(-1036282370 ^ -1036312324), SingletonHolder126.Instance2));
			}
			PushMarkedContent(tag, mapping);
		}

		/// <summary>
		/// Pushes a container whose properties are an empty node.
		/// </summary>
		public override void SetLineCap(PdfName tag)
		{
			PushMarkedContent(tag, new TreeNode());
		}

		/// <summary>
		/// Either element kind gets a PropertyList built from the given properties node. The result
		/// is cast to ContentContainer before it is pushed.
		/// </summary>
		private void PushMarkedContent(PdfName tag, TreeNode properties)
		{
			MarkedContentElement element;
			// Only an Artifact tag becomes a NamedConstraint.
			// Every other tag becomes a plain MarkedContentElement.
			if (tag.Symbol == CacheKey.Artifact)
			{
				element = new NamedConstraint(Structure, tag.Name, new PropertyList(PropertyListDictionary.CreateFromPOS(properties)));
			}
			else
			{
				element = new MarkedContentElement(Structure, tag.Name, new PropertyList(PropertyListDictionary.CreateFromPOS(properties)));
			}
			containers.Push((ContentContainer)element);
		}

		public override void StrokeAndFillPath()
		{
		}

		public override void MoveTextPosition(NumericNode x, NumericNode y)
		{
		}

		public override void AppendCubicCurve(NumericNode x1, NumericNode y1, NumericNode x2, NumericNode y2, NumericNode x3, NumericNode y3)
		{
		}

		public override void SetGraphicsStateParams(PdfName name, TreeNode parameters)
		{
		}

		public override void SetGraphicsStateName(PdfName name, PdfName resourceName)
		{
		}

		/// <summary>
		/// Closes the innermost container: it is popped and added to the container beneath, so
		/// nesting in the tree follows the order of the pushes. When only the owner tree is left,
		/// this throws RenderException instead of popping the bottom.
		/// </summary>
		public override void ClipEvenOdd()
		{
			if (containers.Count <= 1)
			{
				throw new RenderException(ResourceKeyProvider.StringLookup.GetMessage(1245591812 << 3 ^ 1374780686));
			}
			ContentContainer item = containers.Pop();
			containers.Peek().Add(item);
		}

		public override void EndPath()
		{
		}

		public override void SetWordSpacing(PdfName name)
		{
		}

		/// <summary>
		/// The top container is the innermost unclosed element, or the owner tree when none is
		/// open.
		/// </summary>
		public override void PaintImage(FormattedText content)
		{
			containers.Peek().Add(content);
		}

		public override void ShowTextRun(PathShape content)
		{
			containers.Peek().Add(content);
		}

		public override void PaintPattern(StructureElementWrapper content)
		{
			containers.Peek().Add(content);
		}

		public override void PaintShading(Annotation content)
		{
			containers.Peek().Add(content);
		}

		public override void PaintType3Glyph(ShadedShape content)
		{
			containers.Peek().Add(content);
		}

		/// <summary>
		/// The element goes into the top container, and its context is also added as a child of the
		/// structure element, so it is linked in two places.
		/// </summary>
		public override void PaintOutlineGlyph(ShapeElement content)
		{
			containers.Peek().Add(content);
			Structure.AddChild(content.GetContext());
		}

		public override void SetColorSpaceObject(ContentOperation operation)
		{
		}

		/// <summary>
		/// Throws RenderException while any pushed container is still unclosed. When only the owner
		/// tree is left, this does nothing.
		/// </summary>
		public override void EndCompatibilitySection()
		{
			if (containers.Count > 1)
			{
				throw new RenderException(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-752338447 - 2134332228) ^ 1408258867));
			}
		}

		/// <summary>
		/// Returns the structure element whose owner tree sits at the bottom of the container
		/// stack.
		/// </summary>
		public TreeElement Document()
		{
			return Structure;
		}
	}
}
