/*
 * A shape node whose content lives in a form XObject. It parses the form's stream into a structure
 * tree on demand (Reset, GetContext) and writes the tree back into the form (Refresh), using the
 * same load, encode and clear steps as ContentHolder. GetFormState derives the shape's polygon
 * from the tree's root info, passed through the form matrix and then the node's own matrix state.
 * CreateHandleAt and BuildInto wrap the shape in ShapeSnapshot handles according to the selection
 * mode or filter.
 */
using System;
using System.Runtime.CompilerServices;
using App.Items;
using Buffers;
using ParentTrees;
using ContentRendering;
using ContentState;
using Crypto.Core;
using Elements2;
using Filtering;
using Geometry.Matrices;
using IntMatching;
using ContentInterpretation;
using NodeSets;
using Pdf.FormXObjects2;
using PdfContentParsing;
using PdfContentSet;
using PdfStructureTree;
using Runtime;
using Selection;
using Serialization;
using ShapeSnapshots;
using ToggleFlags;
using App.Rendering.Tree;
using ObjectWrappers;

namespace Shapes3
{
	internal class ShapeElement : ShapeBase, IContentRenderState, IContentStateSource
	{
		private StructureElement content;

		private readonly FormXObject form;

		public ShapeElement(ConstraintHost a, Matrix b, NodeSet c, ToggleState d, FormXObject e)
			: base(a, b, c, d)
		{
			StartupController.Initialize();
			// A form is required. A null form throws here, so GetRenderer never returns null.
			form = e ?? throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(-1110583321 ^ -1611940225 ^ 572959018));
		}

		[SpecialName]
		public override ConvexGeometry.ConvexPolygon GetFormState()
		{
			// Without root info on the owner tree, the result is an empty polygon.
			if (GetContext().GetOwnerTree().GetRootInfo() != null)
			{
				ConvexGeometry.ConvexPolygon polygon = new ConvexGeometry.ConvexPolygon(GetContext().GetOwnerTree().GetRootInfo());
				PdfMatrix matrix = GetRenderer().Matrix;
				if (matrix != null)
				{
					// The form's six matrix entries are applied first and GetMatrixState() second.
					// Swapping the order would change the result for non-commuting transforms.
					Matrix m = new Matrix(matrix.A, matrix.B, matrix.C, matrix.D, matrix.E, matrix.F);
					polygon.ExportTo(m);
				}
				polygon.ExportTo(GetMatrixState());
				return polygon;
			}
			return ConvexGeometry.ConvexPolygon.Empty();
		}

		[SpecialName]
		public StructureElement GetContext()
		{
			// Each call runs Reset, so the tree is parsed on first access and reused afterwards.
			Reset();
			return content;
		}

		public void Reset()
		{
			if (content == null)
			{
				// A form with no stream bytes is treated as an empty stream, which gives a tree
				// built from zero operations.
				ChunkedByteArray data = GetRenderer().GetObjectId() ?? new ChunkedByteArray(0L);
				ItemList source = ContentStreamParser.ReadOperations(new ByteBuffer(data));
				ContentTreeBuilder builder = new ContentTreeBuilder(GetRenderer().Resources, GetRenderer().StructParents);
				OperatorInterpreter.GetInstance().Process(source, builder);
				content = builder.Document();
			}
		}

		public void Refresh()
		{
			// Does nothing when the tree is not loaded.
			if (content != null)
			{
				PdfRenderer.ContentStreamRenderer renderer = new PdfRenderer.ContentStreamRenderer();
				ItemList source = renderer.RenderPage(content, GetRenderer());
				ByteBuffer buffer = new ByteBuffer(65536);
				ContentStreamWriter destination = new ContentStreamWriter(buffer);
				OperatorInterpreter.GetInstance().Process(source, destination);
				GetRenderer().SetObjectId(buffer.ToChunkedArray());
				// Dropping the tree forces the next GetContext to reparse the bytes just written.
				content = null;
			}
		}

		[SpecialName]
		public FormXObject GetRenderer()
		{
			return form;
		}

		public Matrix Matrix
		{
			get
			{
				PdfMatrix matrix = GetRenderer().Matrix;
				if (matrix != null)
				{
					return new Matrix(matrix.A, matrix.B, matrix.C, matrix.D, matrix.E, matrix.F);
				}
				// A form without a matrix is treated as identity.
				return Matrix.CreateIdentity();
			}
		}

		[SpecialName]
		public ToggleState GetTransform()
		{
			// Casts the inherited shading value; if it holds some other type, this throws
			// InvalidCastException.
			return (ToggleState)shading;
		}

		internal override ObjectWrapper CreateHandleAt(ConvexGeometry.ConvexPolygon a, ContentNodeCollection b, IIntMatcher c, SelectionMode d)
		{
			// All always yields a handle. Contained requires every vertex of GetStructure() to lie
			// inside a. Overlapping requires a significant overlap. Any other mode, or a failed
			// test, returns null.
			if (d == SelectionMode.All)
			{
				return new ShapeSnapshot(this, GetStructure());
			}
			if (d == SelectionMode.Contained && a.ContainsAllVertices(GetStructure()))
			{
				return new ShapeSnapshot(this, GetStructure());
			}
			if (d == SelectionMode.Overlapping && a.OverlapsSignificantly(GetStructure()))
			{
				return new ShapeSnapshot(this, GetStructure());
			}
			return null;
		}

		internal override void BuildInto(ContentNodeCollection a, IFilterMatcher b, IIntMatcher c, bool d)
		{
			// A null filter accepts every shape.
			if (b == null || b.Matches(this))
			{
				a.AddItem(new ShapeSnapshot(this, GetStructure()));
			}
		}

		[SpecialName]
		public override bool HasColor()
		{
			return true;
		}
	}
}
