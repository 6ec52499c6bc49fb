/*
 * Holds a polygon as an ordered vertex array and gives convex-hull construction, point location,
 * containment, overlap and edge-intersection tests. Two shared zero-vertex instances stand for the
 * empty region and the whole plane, and most queries check them before touching vertices.
 * ComputeHull wraps a point set by calling FindLowestPoint once and then FindNextHullPoint
 * repeatedly; HullOf and MergeWith both end in it. Locate's cross-product sign test drives
 * Encloses, Overlaps and MergeWith, while IntersectSegment supplies edge crossings. Bounds caches
 * a bounding box that WriteTo clears after moving the vertices.
 */
using System;
using System.Collections.Generic;
using System.Text;
using FPE0F9CMmbd6VXm0A1K;
using RpWMwHCdLreUj1Hu2Ce;
using Xo7KsU3QhFr22AYNyKg;
using hk4yA9T7n9sckJt3dAP;
using vIv27Joa5hcOKclKf2S;
namespace PolygonGeometry
{
    class Polygon
    {
        /// <summary>
        /// Both shared instances are built by the private constructor with zero vertices, so
        /// reference identity is what tells the empty polygon from the universe one.
        /// </summary>
        private static readonly Polygon emptyPolygon = new Polygon();

		private static readonly Polygon universePolygon = new Polygon();
		/// <summary>
		/// Lazily filled by Bounds; WriteTo resets it, but edits made through the array returned by
		/// Vertices leave it unchanged.
		/// </summary>
		private BoundingBox bounds;
        /// <summary>
        /// The four slots are only kept by the two BoundingBox constructors; every other
        /// constructor replaces this array.
        /// </summary>
        private readonly Point2D[] vertices = new Point2D[4];
        /// <summary>
        /// FindNextHullPoint keeps a list of these that all share the current smallest slope, so
        /// collinear ties can be settled by distance afterwards.
        /// </summary>
        private struct Candidate
		{
			public double Slope;
			public Point2D Point;
		}

		/// <summary>
		/// ComputeHull steps through these in declared order, and each one limits FindNextHullPoint
		/// to one quadrant around the current point.
		/// </summary>
		private enum SweepDirection
		{
			UpRight,
			UpLeft,
			DownLeft,
			DownRight
		}

		public static Polygon Empty()
		{
			return emptyPolygon;
		}

		public static Polygon Universe()
		{
			return universePolygon;
		}

		private Polygon()
		{
			vertices = new Point2D[0];
		}

		/// <summary>
		/// Stores the caller's array itself, so later changes to that array show up in this
		/// polygon.
		/// </summary>
		public Polygon(Point2D[] points)
		{
			vertices = points;
		}

		public Polygon(BoundingBox box)
		{
			vertices[0] = box.Csr3AN2FIb();
			vertices[1] = new Point2D(box.Xt93j34Kck(), box.XJK3obMbUN());
			vertices[2] = new Point2D(box.Xt93j34Kck(), box.Alh3r5yovg());
			vertices[3] = new Point2D(box.xdv3Fox0nh(), box.Alh3r5yovg());
		}

		public Polygon(BoundingBox box, AffineMatrix matrix)
		{
			vertices[0] = box.Csr3AN2FIb();
			vertices[1] = new Point2D(box.Xt93j34Kck(), box.XJK3obMbUN());
			vertices[2] = new Point2D(box.Xt93j34Kck(), box.Alh3r5yovg());
			vertices[3] = new Point2D(box.xdv3Fox0nh(), box.Alh3r5yovg());
			matrix.vsBv64aW5E(vertices);
		}

		/// <summary>
		/// Transforms the vertex array in place and clears the cached box so that Bounds recomputes
		/// it from the moved points.
		/// </summary>
		public void WriteTo(AffineMatrix matrix)
		{
			matrix.vsBv64aW5E(vertices);
			bounds = null;
		}

		public Point2D[] Vertices()
		{
			return vertices;
		}

		public Polygon Clone()
		{
			// Point2D is a value type (it is used in Nullable), so the array clone gives an
			// independent vertex list.
			return new Polygon((Point2D[])vertices.Clone());
		}

		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			foreach (Point2D vertex in vertices)
			{
				stringBuilder.Append(Localization.StringResources.iomkOb79isa(29960) + vertex.X + Localization.StringResources.iomkOb79isa(29966) + vertex.Y + Localization.StringResources.iomkOb79isa(29974));
			}
			// Trims four characters from the end of the built text, and only when at least four
			// are there, so an empty polygon yields an empty string.
			if (stringBuilder.Length >= 4)
			{
				stringBuilder.Remove(stringBuilder.Length - 4, 4);
			}
			return stringBuilder.ToString();
		}

		public static Polygon HullOf(IEnumerable<Polygon> polygons)
		{
			List<Point2D> list = new List<Point2D>();
			foreach (Polygon polygon in polygons)
			{
				list.AddRange(polygon.Vertices());
			}
			return ComputeHull(list.ToArray());
		}

		public BoundingBox Bounds()
		{
			// A non-null cached box is returned at once; with zero vertices the result stays null,
			// and callers such as Overlaps and HasLargeOverlapWith test for that.
			if (bounds != null)
			{
				return bounds;
			}
			if (vertices.Length != 0)
			{
				bounds = new BoundingBox(vertices);
			}
			else
			{
				bounds = null;
			}
			return bounds;
		}

		/// <summary>
		/// Fewer than three points give the shared empty polygon. Otherwise the walk starts at the
		/// lowest point and moves up-right, then up-left, down-left and down-right, switching
		/// quadrant whenever no point is left in the current one. For the square
		/// (0,0),(1,0),(1,1),(0,1) it visits (1,0),(1,1),(0,1),(0,0) and then (1,0) again.
		/// </summary>
		public static Polygon ComputeHull(Point2D[] points)
		{
			if (points.Length < 3)
			{
				return emptyPolygon;
			}
			List<Point2D> hull = new List<Point2D>();
			Point2D start = FindLowestPoint(points);
			hull.Add(start);
			SweepDirection direction = SweepDirection.UpRight;
			while (true)
			{
				System.Nullable<Point2D> next = FindNextHullPoint(hull[hull.Count - 1], points, direction);
				if (next.HasValue)
				{
					hull.Add(next.Value);
					continue;
				}
				switch (direction)
				{
				case SweepDirection.UpRight:
					direction = SweepDirection.UpLeft;
					continue;
				case SweepDirection.UpLeft:
					direction = SweepDirection.DownLeft;
					continue;
				case SweepDirection.DownLeft:
					direction = SweepDirection.DownRight;
					continue;
				}
				break;
			}
			// In the square traced above the last entry is the start point reached a second time,
			// and this removal leaves the four distinct corners.
			hull.RemoveAt(hull.Count - 1);
			return new Polygon(hull.ToArray());
		}

		private static System.Nullable<Point2D> FindNextHullPoint(Point2D current, Point2D[] points, SweepDirection direction)
		{
			List<Candidate> candidates = new List<Candidate>();
			foreach (Point2D point in points)
			{
				bool excluded = false;
				switch (direction)
				{
				case SweepDirection.UpRight:
					excluded = point.X < current.X || point.Y < current.Y;
					break;
				case SweepDirection.UpLeft:
					excluded = point.X > current.X || point.Y < current.Y;
					break;
				case SweepDirection.DownLeft:
					excluded = point.X > current.X || point.Y > current.Y;
					break;
				case SweepDirection.DownRight:
					excluded = point.X < current.X || point.Y > current.Y;
					break;
				}
				if (point == current || excluded)
				{
					continue;
				}
				Point2D offset = point - current;
				double slope = double.MaxValue;
				switch (direction)
				{
				case SweepDirection.UpRight:
					// Each quadrant's measure is the tangent of the angle turned from that
					// quadrant's starting axis, so the smallest value is the least turn. A zero
					// divisor means a move along the far axis, which is scored +infinity and so
					// sorts last.
					slope = ((offset.X != 0.0) ? (offset.Y / offset.X) : double.PositiveInfinity);
					break;
				case SweepDirection.UpLeft:
					slope = ((offset.Y != 0.0) ? (0.0 - offset.X) / offset.Y : double.PositiveInfinity);
					break;
				case SweepDirection.DownLeft:
					slope = ((offset.X != 0.0) ? (0.0 - offset.Y) / (0.0 - offset.X) : double.PositiveInfinity);
					break;
				case SweepDirection.DownRight:
					slope = ((offset.Y != 0.0) ? (offset.X / (0.0 - offset.Y)) : double.PositiveInfinity);
					break;
				}
				// A strictly smaller measure restarts the list, and an equal one joins it, so
				// collinear points in the same direction collect together.
				if (candidates.Count == 0 || slope < candidates[0].Slope)
				{
					candidates.Clear();
					candidates.Add(new Candidate
					{
						Point = point,
						Slope = slope
					});
				}
				else if (slope == candidates[0].Slope)
				{
					candidates.Add(new Candidate
					{
						Point = point,
						Slope = slope
					});
				}
			}
			if (candidates.Count == 0)
			{
				return default(System.Nullable<Point2D>);
			}
			if (candidates.Count == 1)
			{
				return new System.Nullable<Point2D>(candidates[0].Point);
			}
			// Among collinear ties the closest point wins, so points lying along a hull edge are
			// kept as vertices in order and are not skipped.
			Point2D nearest = default(Point2D);
			double nearestDistance = double.MaxValue;
			foreach (Candidate candidate in candidates)
			{
				Point2D difference = current - candidate.Point;
				double distance = difference.X * difference.X + difference.Y * difference.Y;
				if (distance < nearestDistance)
				{
					nearestDistance = distance;
					nearest = candidate.Point;
				}
			}
			return new System.Nullable<Point2D>(nearest);
		}

		private static Point2D FindLowestPoint(IEnumerable<Point2D> points)
		{
			// This seed loses to any real point with a smaller Y; ties on Y go to the larger X, so
			// the start is the rightmost of the lowest points.
			Point2D result = new Point2D(double.MinValue, double.MaxValue);
			foreach (Point2D point in points)
			{
				if (point.Y < result.Y || (point.Y == result.Y && point.X > result.X))
				{
					result = point;
				}
			}
			return result;
		}

		public PointLocation Locate(Point2D point)
		{
			System.Nullable<int> edgeIndex;
			return LocateWithEdge(point, out edgeIndex);
		}

		/// <summary>
		/// A point is inside when it lies on the same side of every nonzero edge, which holds for
		/// convex polygons in either winding. Edges of zero length are skipped, and previous does
		/// not advance past them.
		/// </summary>
		public PointLocation LocateWithEdge(Point2D point, out System.Nullable<int> edgeIndex)
		{
			edgeIndex = default(System.Nullable<int>);
			if (ReferenceEquals(this, Universe()))
			{
				return PointLocation.Inside;
			}
			if (ReferenceEquals(this, Empty()) || vertices.Length <= 2)
			{
				return PointLocation.Outside;
			}
			System.Nullable<bool> side = default(System.Nullable<bool>);
			bool onEdge = false;
			bool hasEdge = false;
			Point2D previous = vertices[vertices.Length - 1];
			for (int i = 0; i < vertices.Length; i++)
			{
				Point2D current = vertices[i];
				double edgeX = current.X - previous.X;
				double edgeY = current.Y - previous.Y;
				double pointX = point.X - previous.X;
				double pointY = point.Y - previous.Y;
				if (edgeX != 0.0 || edgeY != 0.0)
				{
					hasEdge = true;
					double cross = edgeX * pointY - edgeY * pointX;
					// A cross product within 1E-12 of zero counts as touching the edge and is kept
					// out of the side test. Later edges are still checked, so a side mismatch can
					// still yield Outside.
					if (cross < 1E-12 && cross > -1E-12)
					{
						// Edge i-1 runs from vertex i-1 to vertex i, and i=0 wraps to the closing
						// edge at index Length-1, which matches how GetEdge numbers edges.
						edgeIndex = i - 1;
						if (edgeIndex < 0)
						{
							edgeIndex += vertices.Length;
						}
						onEdge = true;
					}
					else
					{
						bool positive = cross > 0.0;
						if (side.HasValue && side.Value != positive)
						{
							return PointLocation.Outside;
						}
						side = new System.Nullable<bool>(positive);
					}
					previous = current;
				}
			}
			if (onEdge)
			{
				return PointLocation.OnEdge;
			}
			if (!hasEdge)
			{
				return PointLocation.Outside;
			}
			return PointLocation.Inside;
		}

		/// <summary>
		/// For convex shapes, having no vertex of the other polygon outside this one means all of
		/// it is inside; points on an edge count as enclosed.
		/// </summary>
		public bool Encloses(Polygon other)
		{
			if (ReferenceEquals(this, Universe()) && !ReferenceEquals(other, Empty()))
			{
				return true;
			}
			if (ReferenceEquals(this, Empty()) || ReferenceEquals(other, Empty()))
			{
				return false;
			}
            foreach (Point2D point in other.vertices)
            {
                if (Locate(point) == PointLocation.Outside)
                {
                    return false;
                }
            }
			return true;
		}

		public bool HasLargeOverlapWith(Polygon other)
		{
			if (Overlaps(other))
			{
				BoundingBox otherBounds = other.Bounds();
				if (otherBounds == null || Bounds() == null)
				{
					return false;
				}
				// The overlap must cover more than half of the other polygon's box. For example,
				// with an other box of 4×2 the threshold is 4, so a 3×2 overlap of area 6 returns
				// true.
				double halfArea = otherBounds.Height * otherBounds.Width / 2.0;
				BoundingBox overlap = Bounds().QDo3PnigGI(otherBounds);
				if (overlap != null && overlap.Width * overlap.Height > halfArea)
				{
					return true;
				}
			}
			return false;
		}

		public bool Overlaps(Polygon other)
		{
			// When both boxes exist and SGX3vbD1MS reports false, the method returns at once
			// without any vertex tests.
			if (Bounds() != null && other.Bounds() != null && !Bounds().SGX3vbD1MS(other.Bounds()))
			{
				return false;
			}
			if (ReferenceEquals(this, Universe()) && !ReferenceEquals(other, Empty()))
			{
				return true;
			}
			if (ReferenceEquals(other, Universe()) && !ReferenceEquals(this, Empty()))
			{
				return true;
			}
			if (this == Empty() || other == Empty() || other.vertices.Length <= 2 || vertices.Length <= 2)
			{
				return false;
			}
			// Containment has to be tested here because a polygon lying wholly inside the other
			// has no crossing edges, and the loop below would miss it.
			if (Encloses(other) || other.Encloses(this))
			{
				return true;
			}
			Point2D previous = vertices[vertices.Length - 1];
			foreach (Point2D current in vertices)
			{
				if (other.IntersectSegment(previous, current).Count > 0)
				{
					return true;
				}
				previous = current;
			}
			return false;
		}

		/// <summary>
		/// Gathers the edge crossings between the two polygons and the vertices of each that lie
		/// inside or on the other. The hull of those points is the common region of two convex
		/// polygons, and fewer than three points give Empty.
		/// </summary>
		public Polygon MergeWith(Polygon other)
		{
			// These comparisons go through operator ==, which compares vertex cycles rather than
			// references.
			if (this == Universe() && other != Empty())
			{
				return other.Clone();
			}
			if (other == Universe() && this != Empty())
			{
				return Clone();
			}
			if (this == Empty() || other == Empty() || other.vertices.Length <= 2 || vertices.Length <= 2)
			{
				return Empty();
			}
			List<Point2D> list = new List<Point2D>(vertices.Length + other.vertices.Length);
			Point2D previous = vertices[vertices.Length - 1];
			foreach (Point2D current in vertices)
			{
				list.AddRange(other.IntersectSegment(previous, current));
				PointLocation location = other.Locate(current);
				if (location == PointLocation.Inside || location == PointLocation.OnEdge)
				{
					list.Add(current);
				}
				previous = current;
			}
            foreach (Point2D point in other.vertices)
            {
                PointLocation location = Locate(point);
				if (location == PointLocation.Inside || location == PointLocation.OnEdge)
				{
					list.Add(point);
				}
			}
			if (list.Count >= 3)
			{
				return ComputeHull(list.ToArray());
			}
			return Empty();
		}

		public Edge GetEdge(int index)
		{
			if (index < 0 || index >= vertices.Length)
			{
				throw new Exception(Localization.StringResources.iomkOb79isa(29988));
			}
			// Edge index Length-1 wraps to vertex 0, closing the outline.
			return new Edge(vertices[index], vertices[(index + 1) % vertices.Length]);
		}

		public List<Point2D> IntersectEdge(Edge edge)
		{
			return IntersectSegment(edge.TaTHKIpjb7(), edge.BD0Hk2IUjk());
		}

		/// <summary>
		/// Tests the segment against each edge, the closing edge included, so the polygon needs at
		/// least one vertex. A crossing that falls exactly on a shared vertex can be reported by
		/// both neighbouring edges.
		/// </summary>
		public List<Point2D> IntersectSegment(Point2D start, Point2D end)
		{
			List<Point2D> list = new List<Point2D>(vertices.Length);
			Point2D previous = vertices[vertices.Length - 1];
			foreach (Point2D current in vertices)
			{
				System.Nullable<Point2D> intersection = IntersectSegments(start, end, previous, current);
				if (intersection.HasValue)
				{
					list.Add(intersection.Value);
				}
				previous = current;
			}
			return list;
		}

		private static System.Nullable<Point2D> IntersectSegments(Point2D start, Point2D end, Point2D edgeStart, Point2D edgeEnd)
		{
			double dx = end.X - start.X;
			double dy = end.Y - start.Y;
			double edgeDx = edgeEnd.X - edgeStart.X;
			double edgeDy = edgeEnd.Y - edgeStart.Y;
			// A zero cross product of the two directions means the lines are parallel or
			// collinear, and no point is returned even when the segments overlap.
			double denominator = edgeDy * dx - edgeDx * dy;
			if (denominator == 0.0)
			{
				return default(System.Nullable<Point2D>);
			}
			double inverse = 1.0 / denominator;
			double offsetY = start.Y - edgeStart.Y;
			double offsetX = edgeStart.X - start.X;
			// t is the position along the first segment and u the position along the edge; both
			// bounds are inclusive, so touching endpoints count. For example, (0,0)-(2,2) against
			// (0,2)-(2,0) gives denominator -8, t = u = 0.5, and the point (1,1).
			double t = (edgeDx * offsetY + edgeDy * offsetX) * inverse;
			if (t < 0.0 || t > 1.0)
			{
				return default(System.Nullable<Point2D>);
			}
			double u = (dx * offsetY + dy * offsetX) * inverse;
			if (u < 0.0 || u > 1.0)
			{
				return default(System.Nullable<Point2D>);
			}
			return new System.Nullable<Point2D>(new Point2D(start.X + t * dx, start.Y + t * dy));
		}

		/// <summary>
		/// True when other lists the same vertices in the same cyclic order, starting anywhere and
		/// running either way. For example, [A,B,C] matches [B,C,A] and [C,B,A], but not [A,C,D].
		/// </summary>
		public bool HasSameCycleAs(Polygon other)
		{
			if (ReferenceEquals(this, Empty()) && ReferenceEquals(other, Empty()))
			{
				return true;
			}
			if (ReferenceEquals(this, Empty()) && ReferenceEquals(other, Universe()))
			{
				return false;
			}
			if (ReferenceEquals(this, Universe()) && ReferenceEquals(other, Universe()))
			{
				return true;
			}
			if (ReferenceEquals(this, Universe()) && ReferenceEquals(other, Empty()))
			{
				return false;
			}
			if (other.vertices.Length != vertices.Length)
			{
				return false;
			}
			if (other.vertices.Length == 0)
			{
				return true;
			}
			if (other.vertices.Length == 1)
			{
				return other.vertices[0] == vertices[0];
			}
			int index = other.IndexOf(vertices[0]);
			if (index == -1)
			{
				return false;
			}
			int nextIndex = other.IndexOf(vertices[1]);
			if (nextIndex == -1)
			{
				return false;
			}
			bool reversed;
			// The neighbour of vertices[1] decides the direction of the walk: one step ahead means
			// forward, one step behind means reversed, and anything else is a mismatch.
			if (nextIndex == (index + 1) % other.vertices.Length)
			{
				reversed = false;
			}
			else
			{
				if ((nextIndex + 1) % other.vertices.Length != index)
				{
					return false;
				}
				reversed = true;
			}
			foreach (Point2D vertex in vertices)
			{
				if (vertex != other.vertices[index])
				{
					return false;
				}
				if (reversed)
				{
					index--;
				}
				else
				{
					index++;
				}
				if (index >= other.vertices.Length)
				{
					index -= other.vertices.Length;
				}
				else if (index < 0)
				{
					index += other.vertices.Length;
				}
			}
			return true;
		}

		private int IndexOf(Point2D point)
		{
			for (int i = 0; i < vertices.Length; i++)
			{
				if (vertices[i] == point)
				{
					return i;
				}
			}
			return -1;
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			if (ReferenceEquals(this, obj))
			{
				return true;
			}
			if (obj.GetType() != typeof(Polygon))
			{
				return false;
			}
			return HasSameCycleAs((Polygon)obj);
		}

		public override int GetHashCode()
		{
			// Equal polygons always share a vertex count, so the count is a hash consistent with
			// HasSameCycleAs.
			return vertices.Length;
		}

		public static bool operator ==(Polygon left, Polygon right)
		{
			return object.Equals(left, right);
		}

		public static bool operator !=(Polygon left, Polygon right)
		{
			return !object.Equals(left, right);
		}
	}
}
