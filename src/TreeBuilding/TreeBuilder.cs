/*
 * Builds a structure tree while a content stream is interpreted, using a stack of open containers.
 * Callbacks that begin marked content push a container. ClipEvenOdd pops the top one and nests it
 * in the container below. Paint and text callbacks add their item to the top container.
 * EndCompatibilitySection checks that only the bottom entry remains. Several path and state
 * callbacks have empty bodies, so those operators leave the tree unchanged.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using App.Caching2;
using Constraints;
using MarkedContentElements;
using ObjectTree;
using Pdf.Annotations2;
using Pdf.Rendering;
using PdfContentOperations;
using PdfNames;
using App.Tagging;
using PdfTextLayout;
using Paths;
using Rendering.Errors;
using Shapes;
using Shapes3;
using StructureTreeNodes;
using Tree.Numerics;

namespace TreeBuilding
{
	internal partial class TreeBuilder : ContentStreamProcessor
	{
		/// <summary>
		/// New items go to the top container. Because ClipEvenOdd will not pop the last entry, the
		/// bottom one stays for the whole run.
		/// </summary>
		private readonly Stack<ContentContainer> containers;

		public override void SetFontResource(PdfName a, TreeNode b)
		{
			// Here the property dictionary arrives inline as b.
			BeginMarkedContent(a, b);
		}

		public override void SetFontName(PdfName a, PdfName b)
		{
			// Looks up the named property resource. If it is missing, the code throws an exception
			// whose message includes the name, formatted through BuilderText.
			TreeNode node = Resources.Find(b.Symbol).GetElement().GetRootRecord();
			if (node == null)
			{
				string message = ResourceKeyProvider.StringLookup.GetMessage(-1445596109 << 1 ^ 1403739310);
				PdfName name = b;
				string arg;
				if (b != null)
				{
					arg = BuilderText.Invoke(name, BuilderText.Token);
				}
				else
				{
					arg = null;
				}
				throw new Exception(SingletonHolder126.Invoke(message, arg, ResourceKeyProvider.StringLookup.GetMessage(1610995668 ^ 1610965718), SingletonHolder126.Instance2));
			}
			BeginMarkedContent(a, node);
		}

		public override void SetLineCap(PdfName a)
		{
			// With no properties given, an empty TreeNode stands in for the dictionary.
			BeginMarkedContent(a, new TreeNode());
		}

		private void BeginMarkedContent(PdfName a, TreeNode b)
		{
			ContentContainer container;
			// An Artifact tag becomes a NamedConstraint and any other tag becomes a
			// MarkedContentElement. Both carry a property list built from b.
			if (a.Symbol == CacheKey.Artifact)
			{
				container = new NamedConstraint(root, a.Name, new App.Tagging.PropertyList(PropertyListDictionary.CreateFromPOS(b)));
			}
			else
			{
				container = new MarkedContentElement(root, a.Name, new App.Tagging.PropertyList(PropertyListDictionary.CreateFromPOS(b)));
			}
			containers.Push(container);
		}

		public override void StrokeAndFillPath()
		{
		}

		public override void MoveTextPosition(NumericNode a, NumericNode b)
		{
		}

		public override void AppendCubicCurve(NumericNode a, NumericNode b, NumericNode c, NumericNode d, NumericNode e, NumericNode i)
		{
		}

		public override void SetGraphicsStateParams(PdfName a, TreeNode b)
		{
		}

		public override void SetGraphicsStateName(PdfName a, PdfName b)
		{
		}

		public override void ClipEvenOdd()
		{
			// A count of one or less means no marked section is open, and popping would remove the
			// bottom container.
			if (containers.Count <= 1)
			{
				throw new RenderException(ResourceKeyProvider.StringLookup.GetMessage(unchecked(471406048 + -275397487) ^ 195981151));
			}
			// A section is attached to its parent only when it closes, so each container is added
			// exactly once.
			ContentContainer item = containers.Pop();
			containers.Peek().Add(item);
		}

		public override void EndPath()
		{
		}

		public override void SetWordSpacing(PdfName a)
		{
		}

		public override void PaintImage(FormattedTexts.FormattedText a)
		{
			containers.Peek().Add(a);
		}

		public override void ShowTextRun(PathShape a)
		{
			containers.Peek().Add(a);
		}

		public override void PaintPattern(StructureElementWrapper a)
		{
			containers.Peek().Add(a);
		}

		public override void PaintShading(Annotation a)
		{
			containers.Peek().Add(a);
		}

		public override void PaintType3Glyph(ShadedShape a)
		{
			containers.Peek().Add(a);
		}

		public override void PaintOutlineGlyph(ShapeElement a)
		{
			containers.Peek().Add(a);
			// Besides being placed in the current container, the shape's own parsed tree is
			// attached to root. GetContext parses that tree if it has not been loaded yet.
			root.AddChild(a.GetContext());
		}

		public override void SetColorSpaceObject(ContentOperation a)
		{
		}

		public override void EndCompatibilitySection()
		{
			// More than one entry at this point means some marked sections were never closed.
			if (containers.Count > 1)
			{
				throw new RenderException(ResourceKeyProvider.StringLookup.GetMessage(8168037 ^ 8132603));
			}
		}

		[SpecialName]
		public PdfStructureTree.StructureElement GetRoot()
		{
			return root;
		}
	}
}
