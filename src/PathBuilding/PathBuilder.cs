/*
 * Collects move, line, curve and rectangle commands into figures and hands them out as a
 * BoundsCalculator, then wraps such geometry as a drawable, selectable page shape. PathBuilder
 * tracks the current point, the start of the open figure and the open figure itself. The line and
 * cubic segment methods append to the open figure, StartFigure and CloseFigure move it into the
 * finished list, and ExtractGeometry gathers everything and resets the builder. PathShape reads
 * its ShapeMode paint mode to decide whether it can be selected and how far its cached outline
 * grows for strokes, and ShapeInteraction wraps a shape for detaching and copying. The remaining
 * types wrap segment lists, form settings and actions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

using Geometry4;
using ShapeFeatures;
using ReferenceProxies;
using App.Geometry2;
using Elements2;
using Attachments;
using ContentState;
using Geometry6;
using DataSources;
using Selection;
using ObjectWrappers;
using PdfContentSet;
using IntMatching;
using Filtering;
using Constraints;
using ParentTrees;
using Geometry.Matrices;
using NodeSets;
using FilterCollections;
using ContentNodeLists;
using Documents;
using Forms;
using PdfDocuments2;
using FormFieldCollections;
using Actions;
using ObjectKinds;
using LocalActions;
using NamedActions;
using RemoteActions;
using PathElements;
using PathElementLists;
using PathShapes;
using ShapeInteractions;
using ShapeModes;
using App.Rendering.State;
using StringLookup = ResourceKeyProvider.StringLookup;
using CubicBezierSegment = CubicBezierSegments.CubicBezierSegment;
using ConvexRegion = ConvexGeometry.ConvexPolygon;

namespace PathBuilding
{
	internal class PathBuilder
	{
		/// <summary>
		/// Finished figures, in the order they were filed; the open figure is not in this list
		/// until StartFigure or CloseFigure moves it here.
		/// </summary>
		private LinkedList<Feature> figures = new LinkedList<Feature>();

		/// <summary>
		/// End point of the last segment, or the figure start after CloseFigure; null until a
		/// figure is started, and the segment methods throw while it is null.
		/// </summary>
		private Point2? currentPoint;

		/// <summary>
		/// Point where the open figure began; CloseFigure moves the current point back here.
		/// </summary>
		private Point2? figureStart;

		/// <summary>
		/// Figure that segments are appended to; null after CloseFigure or Reset, and recreated at
		/// the current point by the next segment.
		/// </summary>
		private Feature currentFigure;

		public void MoveTo(double x, double y)
		{
			StartFigure(new Point2(x, y));
		}

		public void LineTo(double x, double y)
		{
			AddLineSegment(new Point2(x, y));
		}

		public void CurveTo(double x1, double y1, double x2, double y2, double x3, double y3)
		{
			AddCubicSegment(new Point2(x1, y1), new Point2(x2, y2), new Point2(x3, y3));
		}

		public void AddRectangle(double x, double y, double width, double height)
		{
			AddRectangleAt(new Point2(x, y), width, height);
		}

		public void AddQuadraticCurve(double x1, double y1, double x2, double y2, bool fromCurrentPoint)
		{
			AddQuadraticSegment(new Point2(x1, y1), new Point2(x2, y2), fromCurrentPoint);
		}

		/// <summary>
		/// Files the open figure only if it has segments, then opens a new one at the point, so two
		/// MoveTo calls in a row keep only the second.
		/// </summary>
		public void StartFigure(Point2 point)
		{
			if (currentFigure != null && currentFigure.GetStyle().Count > 0)
			{
				figures.AddLast(currentFigure);
			}
			currentPoint = point;
			figureStart = point;
			currentFigure = new Feature(figureStart.Value);
		}

		public void AddLineSegment(Point2 point)
		{
			// A segment needs a start point, so any segment before MoveTo or after Reset throws.
			if (!currentPoint.HasValue)
			{
				throw new Exception(StringLookup.GetMessage(1547788197 ^ 1547804277));
			}
			// After CloseFigure the current point is the old start, so a new figure begins there
			// without an explicit MoveTo.
			if (currentFigure == null)
			{
				figureStart = currentPoint;
				currentFigure = new Feature(figureStart.Value);
			}
			// Only the end point is stored; the segment's start is the previous current point.
			currentFigure.GetStyle().AddElement(new ReferenceProxy(point));
			currentPoint = point;
		}

		public void AddCubicSegment(Point2 control1, Point2 control2, Point2 end)
		{
			if (!currentPoint.HasValue)
			{
				throw new Exception(StringLookup.GetMessage(-1364795475 ^ -1364844931));
			}
			if (currentFigure == null)
			{
				figureStart = currentPoint;
				currentFigure = new Feature(figureStart.Value);
			}
			currentFigure.GetStyle().AddElement(new CubicBezierSegment(control1, control2, end));
			currentPoint = end;
		}

		/// <summary>
		/// Turns a two-point quadratic command into one cubic segment. With fromCurrentPoint,
		/// current (0,0), first (5,5) and second (10,0) give controls (0,0) and (5,5) ending at
		/// (10,0); otherwise the second point is both the second control and the end. The first
		/// branch reads currentPoint.Value, which throws InvalidOperationException when no figure
		/// has been started.
		/// </summary>
		public void AddQuadraticSegment(Point2 first, Point2 second, bool fromCurrentPoint)
		{
			if (fromCurrentPoint)
			{
				AddCubicSegment(currentPoint.Value, first, second);
			}
			else
			{
				AddCubicSegment(first, second, second);
			}
		}

		/// <summary>
		/// Marks the open figure visible, files it even when it has no segments and moves the
		/// current point back to the figure start; does nothing when no figure is open.
		/// </summary>
		public void CloseFigure()
		{
			if (currentFigure != null)
			{
				currentFigure.SetIsVisible(true);
				figures.AddLast(currentFigure);
				currentPoint = figureStart;
				currentFigure = null;
			}
		}

		/// <summary>
		/// A 10 by 5 rectangle at (0,0) becomes a figure starting at (0,0) with lines to (10,0),
		/// (10,5) and (0,5), then closed. StartFigure first files any non-empty open figure.
		/// </summary>
		public void AddRectangleAt(Point2 origin, double width, double height)
		{
			StartFigure(origin);
			LineTo(origin.X + width, origin.Y);
			LineTo(origin.X + width, origin.Y + height);
			LineTo(origin.X, origin.Y + height);
			CloseFigure();
		}

		/// <summary>
		/// Finished figures come first and the open figure last, even when the open figure has no
		/// segments.
		/// </summary>
		private BoundsCalculator BuildGeometry()
		{
			BoundsCalculator geometry = new BoundsCalculator();
			foreach (Feature figure in figures)
			{
				geometry.GetItems().Add(figure);
			}
			if (currentFigure != null)
			{
				geometry.GetItems().Add(currentFigure);
			}
			return geometry;
		}

		/// <summary>
		/// The geometry is gathered before Reset, because Reset replaces the list and drops the
		/// open figure.
		/// </summary>
		public BoundsCalculator ExtractGeometry()
		{
			BoundsCalculator geometry = BuildGeometry();
			Reset();
			return geometry;
		}

		public void Reset()
		{
			figures = new LinkedList<Feature>();
			currentFigure = null;
			currentPoint = null;
			figureStart = null;
		}
	}
}
namespace PathElements
{
	/// <summary>
	/// Base for path segments stored in an ElementList. Clone is what ElementList.CloneElements
	/// uses to copy each segment.
	/// </summary>
	internal abstract class PathElement
	{
		public abstract Point2 GetPoint();

		public abstract void SetPoint(Point2 point);

		public abstract PathElement Clone();

		public virtual bool IsFigureStart()
		{
			return false;
		}

		public virtual bool IsFigureEnd()
		{
			return false;
		}

		/// <summary>
		/// Plain casts that throw InvalidCastException when the element is of the other kind.
		/// </summary>
		public CubicBezierSegment AsCubicSegment()
		{
			return (CubicBezierSegment)this;
		}

		public ReferenceProxy AsLineSegment()
		{
			return (ReferenceProxy)this;
		}
	}
}
namespace PathElementLists
{
	/// <summary>
	/// Path segments kept in insertion order on top of a List; indexed calls throw
	/// ArgumentOutOfRangeException outside 0 to Count-1.
	/// </summary>
	[DefaultMember("Item")]
	internal class ElementList : IEnumerable<PathElement>, IEnumerable
	{
		private readonly List<PathElement> elements = new List<PathElement>();

		public IEnumerator<PathElement> GetEnumerator()
		{
			return elements.GetEnumerator();
		}

		public void AddElement(PathElement element)
		{
			elements.Add(element);
		}

		public void ClearElements()
		{
			elements.Clear();
		}

		public bool ContainsElement(PathElement element)
		{
			return elements.Contains(element);
		}

		public void CopyElementsTo(PathElement[] array, int arrayIndex)
		{
			elements.CopyTo(array, arrayIndex);
		}

		public bool RemoveElement(PathElement element)
		{
			return elements.Remove(element);
		}

		public int Count => elements.Count;

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public int IndexOfElement(PathElement element)
		{
			return elements.IndexOf(element);
		}

		public void InsertElement(int index, PathElement element)
		{
			elements.Insert(index, element);
		}

		public void RemoveElementAt(int index)
		{
			elements.RemoveAt(index);
		}

		public PathElement GetElement(int index)
		{
			return elements[index];
		}

		public void SetElement(int index, PathElement element)
		{
			elements[index] = element;
		}

		/// <summary>
		/// Each element goes through its own Clone rather than being shared with the source list.
		/// </summary>
		public ElementList CloneElements()
		{
			ElementList copy = new ElementList();
			foreach (PathElement element in elements)
			{
				copy.AddElement(element.Clone());
			}
			return copy;
		}
	}
}
namespace PathShapes
{
	internal class PathShape : ShapeBase, IFileAttachment, IContentStateSource
	{
		/// <summary>
		/// Geometry of the shape; the constructor and the Path setter both reject null.
		/// </summary>
		private BoundsCalculator path;

		/// <summary>
		/// The first outline computed is kept in cachedOutline and returned on later calls. An
		/// empty bounding box gives an empty region that is not cached. For the three stroking
		/// modes the box grows by half of GetFlatness: with a value of 2, left 10 and right 20
		/// become 9 and 21, bottom rises by 1 and top drops by 1. When scale is set, the region is
		/// passed to ExportTo.
		/// </summary>
		public override ConvexRegion GetFormState()
		{
			if (cachedOutline != null)
			{
				return cachedOutline;
			}
			Rectangle2 bounds = path.GetBoundingBox();
			if (bounds == null)
			{
				return ConvexRegion.Empty();
			}
			if (GetPathReference().GetMode2() == DataSource.Stroke || GetPathReference().GetMode2() == DataSource.EvenOddFillStroke || GetPathReference().GetMode2() == DataSource.FillStroke)
			{
				double halfWidth = GetPathReference().GetFlatness() / 2.0;
				bounds.SetLeft(bounds.GetLeft() - halfWidth);
				bounds.SetRight(bounds.GetRight() + halfWidth);
				bounds.SetBottom(bounds.GetBottom() + halfWidth);
				bounds.SetTop(bounds.GetTop() - halfWidth);
			}
			ConvexRegion region = new ConvexRegion(bounds);
			if (scale != null)
			{
				region.ExportTo(scale);
			}
			cachedOutline = region;
			return region;
		}

		public override bool HasFont()
		{
			// True for every paint mode except None.
			return GetPathReference().GetMode2() != DataSource.None;
		}

		/// <summary>
		/// The base class's graphics state cast to ShapeMode; the cast throws if the shape holds
		/// another state type.
		/// </summary>
		public ShapeMode GetPathReference()
		{
			return (ShapeMode)base.shading;
		}

		public BoundsCalculator Path
		{
			get
			{
				return path;
			}
			set
			{
				path = value ?? throw new NullReferenceException(StringLookup.GetMessage(2084335713 ^ 2084352577));
			}
		}

		/// <summary>
		/// Unpainted shapes are never selected. Any always gives a wrapper, Inside needs every
		/// vertex of the structure inside the region, Intersecting needs a significant overlap, and
		/// any other mode gives null.
		/// </summary>
		internal override ObjectWrapper CreateHandleAt(ConvexRegion region, ContentNodeCollection nodes, IIntMatcher matcher, SelectionMode mode)
		{
			if (GetPathReference().GetMode2() == DataSource.None)
			{
				return null;
			}
			if (mode == SelectionMode.Any)
			{
				return new ShapeInteraction(this, GetStructure());
			}
			if (mode == SelectionMode.Inside && region.ContainsAllVertices(GetStructure()))
			{
				return new ShapeInteraction(this, GetStructure());
			}
			if (mode == SelectionMode.Intersecting && region.OverlapsSignificantly(GetStructure()))
			{
				return new ShapeInteraction(this, GetStructure());
			}
			return null;
		}

		internal override void BuildInto(ContentNodeCollection nodes, IFilterMatcher filter, IIntMatcher matcher, bool recursive)
		{
			// With no filter every path shape is added.
			if (filter == null || filter.Matches(this))
			{
				nodes.AddItem(new ShapeInteraction(this, GetStructure()));
			}
		}

		public override bool IsGraphic()
		{
			return true;
		}

		public PathShape(ConstraintHost host, Matrix matrix, NodeSet clip, ShapeMode mode, BoundsCalculator geometry)
			: base(host, matrix, clip, mode)
		{
			path = geometry ?? throw new NullReferenceException(StringLookup.GetMessage(1529403933 ^ 1529354265));
		}
	}
}
namespace ShapeInteractions
{
	internal class ShapeInteraction : ObjectWrapper
	{
		/// <summary>
		/// The shape becomes the content node and its structure region is the only filter entry.
		/// </summary>
		internal ShapeInteraction(PathShape shape, ConvexRegion region)
		{
			SetContentNode(shape);
			FilterList filters = new FilterList();
			filters.Add(region);
			SetResourceState(filters);
		}

		/// <summary>
		/// Removes the node from its parent before returning it, so the parent no longer holds the
		/// shape.
		/// </summary>
		public override ContentNodeList Detach()
		{
			GetContentNode().GetParent().Remove(GetContentNode());
			ContentNodeList detached = new ContentNodeList();
			detached.Add(GetContentNode());
			return detached;
		}

		/// <summary>
		/// Matrix, clip, mode and path each go through a clone call, while the context object is
		/// passed to the new shape as it is.
		/// </summary>
		public override ContentNodeList Copy()
		{
			ContentNodeList copies = new ContentNodeList();
			PathShape pathShape = GetContentNode().AsDisplayable().GetPathState();
			copies.Add(new PathShape(pathShape.GetContext(), pathShape.GetMatrixState().Clone(), pathShape.GetClipState().CloneDeep(), (ShapeMode)pathShape.GetAnnotationState().Clone(), pathShape.Path.Clone()));
			return copies;
		}

		/// <summary>
		/// Appends this node to newChildren and returns a list holding only this node.
		/// </summary>
		public override ContentNodeList ReplaceChildren(ContentNodeList oldChildren, ContentNodeList newChildren)
		{
			newChildren.Add(GetContentNode());
			ContentNodeList result = new ContentNodeList();
			result.Add(GetContentNode());
			return result;
		}

		public override bool IsBlockLevel()
		{
			return true;
		}

		public override string UnicodeText
		{
			get
			{
				return "";
			}
		}
	}
}
namespace ShapeModes
{
	/// <summary>
	/// The parameterless constructor ends with Fill because the chained constructor first sets
	/// None; with isCopy true neither constructor assigns the mode.
	/// </summary>
	internal class ShapeMode : ElementGraphicsState
	{
		private DataSource mode;

		public ShapeMode()
			: this(isCopy: false)
		{
			SetMode(DataSource.Fill);
		}

		public ShapeMode(bool isCopy)
			: base(isCopy)
		{
			if (!isCopy)
			{
				SetMode(DataSource.None);
			}
		}

		public DataSource GetMode2()
		{
			return mode;
		}

		public void SetMode(DataSource value)
		{
			mode = value;
		}
	}
}
namespace DrawingErrors
{
	/// <summary>
	/// Exception for drawing failures, with an optional inner cause.
	/// </summary>
	internal class DrawingException : Exception
	{
		public DrawingException(string message)
			: base(message)
		{
		}

		public DrawingException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
namespace FormWrappers
{
	/// <summary>
	/// Ties one FormSettings to one document and is stored in the settings' tag, so each can reach
	/// the other.
	/// </summary>
	internal class FieldsWrapper : DocumentHolder
	{
		private readonly FormSettings inner;

		/// <summary>
		/// Returns the wrapper already in the tag, or creates and stores one first. Repeated calls
		/// for the same settings give the same wrapper with the first document, and a tag of
		/// another type makes the cast throw.
		/// </summary>
		public static FieldsWrapper Wrap(FormSettings settings, PdfDocument document)
		{
			if (settings.GetTag() == null)
			{
				settings.SetTag(new FieldsWrapper(settings, document));
			}
			return (FieldsWrapper)settings.GetTag();
		}

		/// <summary>
		/// Creates new settings and links them back through the tag, so Wrap on them returns this
		/// instance.
		/// </summary>
		public FieldsWrapper(PdfDocument document)
			: base(document)
		{
			inner = FormSettings.Create();
			GetInner().SetTag(this);
		}

		public FormSettings GetInner()
		{
			return inner;
		}

		/// <summary>
		/// Reading gives null when the settings hold no fields, otherwise a list from
		/// FormFieldList.GetOrCreate for this document; assigning null clears the fields.
		/// </summary>
		public FormFieldList Fields
		{
			get
			{
				if (GetInner().Fields != null)
				{
					return FormFieldList.GetOrCreate(GetInner().Fields, base.Document);
				}
				return null;
			}
			set
			{
				GetInner().Fields = value?.SourceNodes;
			}
		}

		private FieldsWrapper(FormSettings settings, PdfDocument document)
			: base(document)
		{
			inner = settings;
		}
	}
}
namespace ActionWrappers
{
	internal abstract class ElementWrapper
	{
		protected readonly PdfAction source;

		/// <summary>
		/// Picks a wrapper by the action's runtime type, testing URI, go-to, named and remote go-to
		/// actions in that order. Anything else, including null, which no is test matches, throws.
		/// The message gets a formatted description only when the action is not null.
		/// </summary>
		public static ElementWrapper CreateFrom(PdfAction action)
		{
			if (action is UriActions2.UriAction)
			{
				return Annotations.Uri.UriAction.GetOrCreate(action as UriActions2.UriAction);
			}
			if (action is GotoAction)
			{
				return Annotations.Text.TextAnnotation.GetOrCreate(action as GotoAction);
			}
			if (action is NamedAction)
			{
				return Annotations.Markup.MarkupAnnotation.GetOrCreate(action as NamedAction);
			}
			if (action is RemoteGotoAction)
			{
				return Annotations.Widget.WidgetAnnotation.GetOrCreate(action as RemoteGotoAction);
			}
			string text = StringLookup.GetMessage(unchecked(1038401977 - -1656262996) ^ -1600286413);
			PdfAction unknownAction = action;
			string description = null;
			if (action != null)
			{
				description = BuilderText.Format(unknownAction, BuilderText.FormatToken);
			}
			throw new Exception(SingletonHolder101.CreateBandTemplate(text, description, SingletonHolder101.Instance4));
		}

		/// <summary>
		/// Keeps the action so GetSource can return it.
		/// </summary>
		protected ElementWrapper(PdfAction action)
		{
			source = action;
		}

		public PdfAction GetSource()
		{
			return source;
		}

		public abstract ObjectKind Type { get; }
	}
}
