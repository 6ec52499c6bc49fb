/*
 * Axis-aligned rectangle stored as a top-left point plus width and height, with y growing
 * downward: top is location.Y and bottom is location.Y + Height. The edge setters change width or
 * height so the opposite edge stays put. It is built from corners, a point cloud, another
 * rectangle or a PDF rectangle, and offers hit tests, intersection, union and quarter-turn
 * rotation about the origin.
 */
using System;
using System.Collections.Generic;

namespace Geometry6
{
	internal class Rectangle2
	{
		private Geometry4.Point2 location;

		private double width;

		private double height;

		public double Width
		{
			get{return width;}
			set{width = value;}
		}

		public double Height
		{
			get{return height;}
			set{height = value;}
		}

		public Rectangle2(Geometry4.Point2 topLeft, double rectWidth, double rectHeight)
		{
			location = topLeft;
			Width = rectWidth;
			Height = rectHeight;
		}

		public Rectangle2(double left, double top, double right, double bottom)
		{
			location = new Geometry4.Point2(left, top);
			// Size is right minus left and bottom minus top, so swapped arguments give a negative
			// width or height rather than an error.
			Width = right - left;
			Height = bottom - top;
		}

		public Rectangle2(Rectangle2 other)
		{
			location = other.GetTopLeft();
			Width = other.Width;
			Height = other.Height;
		}

		public Rectangle2(App.Geometry.Rectangle2 pdfRect)
		{
			// The PDF rectangle's bottom becomes this rectangle's top, and its top minus bottom
			// becomes the height, so the PDF lower edge maps to the smaller y here.
			location = new Geometry4.Point2(pdfRect.GetLeft(), pdfRect.GetBottom());
			Width = pdfRect.GetRight() - pdfRect.GetLeft();
			Height = pdfRect.GetTop() - pdfRect.GetBottom();
		}

		public bool HitTest(Geometry4.Point2 point)
		{
			// Edges are inclusive: a point on any border counts as inside.
			return point.X >= GetLeft() && point.X <= GetRight() && point.Y >= GetTop() && point.Y <= GetBottom();
		}

		public Rectangle2(ICollection<Geometry4.Point2> points)
		{
			double minX = double.MaxValue;
			double minY = double.MaxValue;
			double maxX = double.MinValue;
			double maxY = double.MinValue;
			if (points.Count == 0)
			{
				// An empty collection throws; a single point gives a zero-size rectangle at that
				// point.
				throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(-550927378 ^ -550932538));
			}
			using (IEnumerator<Geometry4.Point2> enumerator = points.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Geometry4.Point2 point = enumerator.Current;
					if (point.X < minX)
					{
						minX = point.X;
					}
					if (point.X > maxX)
					{
						maxX = point.X;
					}
					if (point.Y < minY)
					{
						minY = point.Y;
					}
					if (point.Y > maxY)
					{
						maxY = point.Y;
					}
				}
			}
			// Example: points (3,1) and (1,5) give top-left (1,1), width 2 and height 4.
			location = new Geometry4.Point2(minX, minY);
			Width = maxX - minX;
			Height = maxY - minY;
		}

		public Geometry4.Point2 GetTopLeft()
		{
			return location;
		}

		public void SetTopLeft(Geometry4.Point2 point)
		{
			location = point;
		}

		public double GetBottom()
		{
			return location.Y + Height;
		}

		public void SetBottom(double value)
		{
			Height = value - location.Y;
		}

		public double GetTop()
		{
			return location.Y;
		}

		public void SetTop(double value)
		{
			// The bottom is read before the top moves so the bottom edge stays fixed; top 0,
			// height 10, SetTop(4) gives height 6.
			double bottom = GetBottom();
			location.Y = value;
			Height = bottom - value;
		}

		public double GetLeft()
		{
			return location.X;
		}

		public void SetLeft(double value)
		{
			// Same rule as SetTop: the right edge is kept and the width absorbs the move.
			double right = GetRight();
			location.X = value;
			Width = right - value;
		}

		public double GetRight()
		{
			return location.X + Width;
		}

		public void SetRight(double value)
		{
			Width = value - location.X;
		}

		public Geometry4.Point2 GetBottomRight()
		{
			return new Geometry4.Point2(location.X + Width, location.Y + Height);
		}

		public void SetBottomRight(Geometry4.Point2 point)
		{
			// Size is measured from the current top-left, so move the top-left first when setting
			// both corners.
			Width = point.X - location.X;
			Height = point.Y - location.Y;
		}

		public Geometry4.Point2 GetTopRight()
		{
			return new Geometry4.Point2(location.X + Width, location.Y);
		}

		public Geometry4.Point2 GetBottomLeft()
		{
			return new Geometry4.Point2(location.X, location.Y + Height);
		}

		public Geometry4.Point2 Center
		{
			get{return new Geometry4.Point2(location.X + Width / 2.0, location.Y + Height / 2.0);}
		}

		public bool IntersectsWith(Rectangle2 other)
		{
			if (other == null)
			{
				return false;
			}
			// Comparisons are strict, so rectangles that only share an edge, such as right 10
			// against left 10, do not intersect.
			if (GetRight() <= other.GetLeft())
			{
				return false;
			}
			if (GetLeft() >= other.GetRight())
			{
				return false;
			}
			if (GetBottom() <= other.GetTop())
			{
				return false;
			}
			if (GetTop() >= other.GetBottom())
			{
				return false;
			}
			return true;
		}

		public bool ContainsPoint(Geometry4.Point2 point)
		{
			return point.X >= GetLeft() && point.X <= GetRight() && point.Y >= GetTop() && point.Y <= GetBottom();
		}

		public Rectangle2 Combine(Rectangle2 other)
		{
			return new ConvexGeometry.ConvexPolygon(this).Union(new ConvexGeometry.ConvexPolygon(other)).Bounds();
		}

		public Rectangle2 Clone()
		{
			return new Rectangle2(location, Width, Height);
		}

		public App.Geometry.Rectangle2 PDF
		{
			get{return new App.Geometry.Rectangle2(location.X, location.Y, location.X + Width, location.Y + Height);}
		}

		public void Rotate(int degrees)
		{
			// Only quarter turns are allowed; any other angle throws.
			if (degrees % 90 != 0)
			{
				throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(unchecked(1427722943 + -15620966) ^ 1412045621));
			}
			Geometry4.Point2 topLeft = GetTopLeft();
			Geometry4.Point2 bottomRight = GetBottomRight();
			double height = Height;
			double width = Width;
			// Negative angles are normalised, so -90 becomes 270; 0 and 360 leave the rectangle
			// unchanged.
			int angle = degrees % 360;
			if (angle < 0)
			{
				angle += 360;
			}
			if (angle == 90)
			{
				// Quarter turn about the origin, (x, y) to (-y, x): top-left (1,2) with width 3
				// and height 4 becomes (-6,1) to (-2,4), swapping width and height.
				SetTopLeft(new Geometry4.Point2(-topLeft.Y - height, topLeft.X));
				SetBottomRight(new Geometry4.Point2(-topLeft.Y, topLeft.X + width));
			}
			else if (angle == 180)
			{
				// A half turn negates both corners, which swap roles; SetTopLeft runs first
				// because SetBottomRight measures from it.
				SetTopLeft(-bottomRight);
				SetBottomRight(-topLeft);
			}
			else if (angle == 270)
			{
				SetTopLeft(new Geometry4.Point2(topLeft.Y, -topLeft.X - width));
				SetBottomRight(new Geometry4.Point2(topLeft.Y + height, -topLeft.X));
			}
		}

		public override string ToString()
		{
			return string.Concat(new string[]
			{
				ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1878127470 - -1397295290) ^ -480773664),
				GetTopLeft().ToString(),
				ResourceKeyProvider.StringLookup.GetMessage(1858944183 ^ 1858981989),
				Width.ToString(),
				ResourceKeyProvider.StringLookup.GetMessage(-1515396042 ^ -1515452194),
				Height.ToString()
			});
		}
	}
}
