/*
 * Builds and queries convex polygons held as an ordered vertex array, with two shared vertex-free
 * instances that stand for the empty set and the whole plane. ComputeConvexHull walks around a
 * point set by quadrants to get an ordered hull, and MergeHulls and Union feed it gathered points.
 * LocatePointWithEdge classifies a point by cross-product signs. Intersects, ContainsAllVertices
 * and Union build on it and on IntersectSegment. Bounds caches a bounding rectangle that ExportTo
 * clears after moving the vertices. Equality compares vertex cycles, ignoring the starting vertex
 * and the direction.
 */
using Geometry.Matrices;
using Geometry4;
using Geometry6;
using PointLocations;
using ReferencePairs;
using System;
using System.Collections.Generic;
using System.Text;

namespace ConvexGeometry
{
    /// <summary>
    /// 凸多边形类
    /// </summary>
    internal partial class ConvexPolygon
    {
        #region constructor
        /// <summary>
        /// 构造不含顶点的多边形对象
        /// </summary>
        private ConvexPolygon()
        {
            // Ends with a zero-length vertex array, the state of both shared special instances.
            _points = new Point2[4];
            _points = new Point2[] { };
        }

        /// <summary>
        /// 根据点集构造多边形对象
        /// </summary>
        /// <param name="points"></param>
        /// <exception cref="Exception"></exception>
        public ConvexPolygon(Point2[] points)
        {
            _points = new Point2[4];
            if (Vertices().Length == 0)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(-942206744 ^ -942169552));
            }

            // Adopts the caller's array itself, not a copy, so later writes to that array show
            // through Vertices.
            _points = points;
        }

        /// <summary>
        /// 根据矩形的四个角点构造多边形对象
        /// </summary>
        /// <param name="rectangle"></param>
        public ConvexPolygon(Rectangle2 rectangle)
        {
            // Four slots filled below in the order top-left, top-right, bottom-right, bottom-left,
            // so consecutive entries are the rectangle's edges.
            _points = new Point2[4];
            Vertices()[0] = rectangle.GetTopLeft();
            Vertices()[1] = new Point2(rectangle.GetRight(), rectangle.GetTop());
            Vertices()[2] = new Point2(rectangle.GetRight(), rectangle.GetBottom());
            Vertices()[3] = new Point2(rectangle.GetLeft(), rectangle.GetBottom());
        }

        /// <summary>
        /// 根据矩形构造多边形对象，并用矩阵变换其顶点
        /// </summary>
        /// <param name="rectangle"></param>
        /// <param name="matrix"></param>
        public ConvexPolygon(Rectangle2 rectangle, Matrix matrix) :
            this(rectangle)
        {
            // Moves the freshly filled corners in place; no Bounds cache exists yet at this point.
            matrix.TransformPoints(Vertices());
        }

        /// <summary>
        /// The rectangle with these edges, given as for Rectangle2.
        /// </summary>
        public ConvexPolygon(double left, double top, double right, double bottom) :
            this(new Rectangle2(left, top, right, bottom))
        {
        }
        #endregion

        #region 特殊多边形：空集和全平面
        /// <summary>
        /// Both singletons are built the same way with no vertices, so the methods below tell them
        /// apart only by reference identity.
        /// </summary>
        private static readonly ConvexPolygon empty = new ConvexPolygon();

        private static readonly ConvexPolygon unbounded = new ConvexPolygon();

        public static ConvexPolygon Empty()
        {
            return empty;
        }

        public static ConvexPolygon Unbounded()
        {
            return unbounded;
        }
        #endregion

        /// <summary>
        /// Vertex order defines the edges: vertex i joins vertex i+1, and the last vertex joins the
        /// first.
        /// </summary>
        private readonly Point2[] _points;

        /// <summary>
        /// Returns the backing array, not a copy; the rectangle constructors and ExportTo write
        /// through it.
        /// </summary>
        public Point2[] Vertices()
        {
            return _points;
        }

        /// <summary>
        /// 用矩阵变换多边形的顶点
        /// </summary>
        /// <param name="matrix"></param>
        public void ExportTo(Matrix matrix)
        {
            matrix.TransformPoints(Vertices());
            // Clears the cached rectangle so that the next Bounds call is rebuilt from the moved
            // vertices.
            _regionsCache = null;
        }

        public ConvexPolygon Clone()
        {
            // Point2 is a struct, so the cloned array gives the new polygon vertices that are
            // independent of this one.
            return new ConvexPolygon((Point2[])Vertices().Clone());
        }

        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (Point2 point in Vertices())
            {
                stringBuilder.Append(ResourceKeyProvider.StringLookup.GetMessage(357414664 ^ 357368890) + point.X.ToString() + ResourceKeyProvider.StringLookup.GetMessage(~358974012 ^ -358953221) + point.Y.ToString() + ResourceKeyProvider.StringLookup.GetMessage(2039380640 >> 4 ^ 127423722));
            }
            // Trims the last four characters once at least four have been written; with no
            // vertices the result is an empty string.
            if (stringBuilder.Length >= 4)
            {
                stringBuilder.Remove(stringBuilder.Length - 4, 4);
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// 合并多边形，计算所有顶点的凸包
        /// </summary>
        /// <param name="polygons"></param>
        /// <returns></returns>
        public static ConvexPolygon MergeHulls(IEnumerable<ConvexPolygon> polygons)
        {
            List<Point2> list = new List<Point2>();
            foreach (ConvexPolygon polygon in polygons)
            {
                list.AddRange(polygon.Vertices());
            }
            // Fewer than three vertices in total across all inputs gives Empty.
            return ComputeConvexHull(list.ToArray());
        }

        #region 外包矩形
        /// <summary>
        /// Null until the first Bounds call, and again after ExportTo.
        /// </summary>
        private Rectangle2 _regionsCache;

        /// <summary>
        /// 获取多边形的外包矩形
        /// </summary>
        public Rectangle2 Bounds()
        {
            // A cached null is not distinguished from "not computed", so a vertex-free polygon
            // rechecks on every call and still returns null.
            if (_regionsCache != null)
            {
                return _regionsCache;
            }

            if (Vertices().Length != 0)
            {
                _regionsCache = new Rectangle2(Vertices());
            }
            else
            {
                _regionsCache = null;
            }
            return _regionsCache;
        }
        #endregion

        /// <summary>
        /// 构造封闭凸多边形
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        public static ConvexPolygon ComputeConvexHull(Point2[] points)
        {
            // Gift-wrapping hull: start at the lowest point and repeatedly take the next boundary
            // point, sweeping counter-clockwise through quadrant directions First, Second, Third,
            // Fourth. For example, take the square (0,0),(2,0),(2,2),(0,2). The walk starts at
            // (2,0), goes up to (2,2) in First, left to (0,2) in Second, down to (0,0) in Third,
            // and back to (2,0) in Fourth.
            if (points.Length < 3)
            {
                return Empty();
            }
            List<Point2> list = new List<Point2>();
            Point2 startPoint = FindStartPoint(points);
            list.Add(startPoint);
            // The quadrant only advances and never goes back, which keeps the walk
            // counter-clockwise.
            Quadrant quadrant = Quadrant.First;
            while (true)
            {
                Point2? nextPoint = FindNextHullPoint(list[list.Count - 1], points, quadrant);
                if (nextPoint.HasValue)
                {
                    list.Add(nextPoint.Value);
                }
                else
                {
                    if (quadrant == Quadrant.First)
                    {
                        quadrant = Quadrant.Second;
                        continue;
                    }
                    if (quadrant == Quadrant.Second)
                    {
                        quadrant = Quadrant.Third;
                        continue;
                    }
                    // This is reached only in the Fourth quadrant. No point is found there after
                    // the walk returns to the start, because the start has the lowest Y and is the
                    // rightmost point at that height.
                    if (quadrant != Quadrant.Third)
                    {
                        break;
                    }
                    quadrant = Quadrant.Fourth;
                }
            }
            // Drops the point the Fourth-quadrant walk ended on, which is the repeated start
            // point.
            list.RemoveAt(list.Count - 1);
            return new ConvexPolygon(list.ToArray());
        }

        private struct Candidate
        {
            public double Slope;
            public Point2 Point;
        }

        /// <summary>
        /// Among the points lying in the given quadrant relative to current, returns the point with
        /// the smallest turning metric. Returns null when there is no such point. Each quadrant's
        /// metric is a slope measured from that quadrant's leading axis, so the smallest value is
        /// the most clockwise direction still in the quadrant.
        /// </summary>
        private static Point2? FindNextHullPoint(Point2 current, Point2[] points, Quadrant quadrant)
        {
            List<Candidate> list = new List<Candidate>();
            foreach (Point2 point in points)
            {
                bool excluded = false;
                switch (quadrant)
                {
                    case Quadrant.First:
                        excluded = point.X < current.X || point.Y < current.Y;
                        break;
                    case Quadrant.Second:
                        excluded = point.X > current.X || point.Y < current.Y;
                        break;
                    case Quadrant.Third:
                        excluded = point.X > current.X || point.Y > current.Y;
                        break;
                    case Quadrant.Fourth:
                        excluded = point.X < current.X || point.Y > current.Y;
                        break;
                }
                // A point equal to current is skipped, so duplicates of it cannot be chosen and
                // stall the walk.
                if (!(point == current | excluded))
                {
                    Point2 deltaPt = point - current;
                    double value = double.MaxValue;
                    switch (quadrant)
                    {
                        case Quadrant.First:
                            // Quadrant First uses dy/dx. A straight-up step (dx = 0) gets
                            // +infinity and is taken only when nothing else remains. Example: from
                            // (0,0), the point (2,1) scores 0.5 and beats (1,2), which scores 2.
                            value = ((deltaPt.X != 0.0) ? (deltaPt.Y / deltaPt.X) : double.PositiveInfinity);
                            break;
                        case Quadrant.Second:
                            value = ((deltaPt.Y != 0.0) ? (-deltaPt.X / deltaPt.Y) : double.PositiveInfinity);
                            break;
                        case Quadrant.Third:
                            // The two negations cancel, so this is dy/dx, which is positive for
                            // points down and to the left.
                            value = ((deltaPt.X != 0.0) ? (-deltaPt.Y / -deltaPt.X) : double.PositiveInfinity);
                            break;
                        case Quadrant.Fourth:
                            value = ((deltaPt.Y != 0.0) ? (deltaPt.X / -deltaPt.Y) : double.PositiveInfinity);
                            break;
                    }
                    // Keeps only the candidates tied at the current minimum; any strictly smaller
                    // value discards the earlier ones.
                    if (list.Count == 0 || value < list[0].Slope)
                    {
                        list.Clear();
                        list.Add(new Candidate
                        {
                            Point = point,
                            Slope = value
                        });
                    }
                    else if (value == list[0].Slope)
                    {
                        list.Add(new Candidate
                        {
                            Point = point,
                            Slope = value
                        });
                    }
                }
            }
            if (list.Count == 0)
            {
                return null;
            }
            if (list.Count == 1)
            {
                return list[0].Point;
            }
            // Several points share the best direction only when they are collinear with current.
            // Taking the nearest one makes every collinear boundary point its own hull vertex.
            double minDistance = double.MaxValue;
            Point2 nearest = default;
            foreach (Candidate candidate in list)
            {
                Point2 delta = current - candidate.Point;
                double distance = delta.X * delta.X + delta.Y * delta.Y;
                if (distance < minDistance)
                {
                    minDistance = distance;
                    nearest = candidate.Point;
                }
            }
            return nearest;
        }

        /// <summary>
        /// 求最下方的点（同高时取最右侧）
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        private static Point2 FindStartPoint(IEnumerable<Point2> points)
        {
            // The sentinel point loses to any real point on Y, so the first input point replaces
            // it. An empty input returns the sentinel itself.
            Point2 point = new Point2(double.MinValue, double.MaxValue);
            foreach (Point2 current in points)
            {
                if (current.Y < point.Y || (current.Y == point.Y && current.X > point.X))
                {
                    point = current;
                }
            }
            return point;
        }

        /// <summary>
        /// 判断点与当前多边形的位置关系
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public PointLocation LocatePoint(Point2 point)
        {
            int? edgeIndex;
            return LocatePointWithEdge(point, out edgeIndex);
        }

        public PointLocation LocatePointWithEdge(Point2 point, out int? edgeIndex)
        {
            // edgeIndex stays null unless the point lies on the line of some edge.
            edgeIndex = null;
            if (ReferenceEquals(this, Unbounded()))
            {
                return PointLocation.Inside;
            }
            if (ReferenceEquals(this, Empty()) || (Vertices().Length <= 2))
            {
                return PointLocation.Outside;
            }
            bool? side = null;
            bool onEdgeLine = false;
            bool hasEdge = false;
            // Edges run from the previous vertex to the current one, starting with the closing
            // edge from the last vertex to the first.
            Point2 previous = Vertices()[Vertices().Length - 1];
            int index = 0;
            while (index < Vertices().Length)
            {
                Point2 current = Vertices()[index];
                double edgeX = current.X - previous.X;
                double edgeY = current.Y - previous.Y;
                double offsetX = point.X - previous.X;
                double offsetY = point.Y - previous.Y;
                // Zero-length edges from repeated consecutive vertices are skipped; they give no
                // direction to test against.
                if (edgeX != 0.0 || edgeY != 0.0)
                {
                    hasEdge = true;
                    // The sign of the cross product says which side of the edge's line the point
                    // lies on. A point inside a convex polygon gets the same sign for every edge
                    // in either winding. Example: for the square (0,0),(1,0),(1,1),(0,1), the
                    // point (2,0.5) scores +2 and +0.5, then -1 on the edge (1,0)→(1,1), so it is
                    // Outside.
                    double cross = edgeX * offsetY - edgeY * offsetX;
                    // Values within 1e-12 of zero count as lying on the edge's line.
                    if (cross < 1E-12 && cross > -1E-12)
                    {
                        //共线
                        edgeIndex = index - 1;
                        // Edge previous→current is GetEdge(index-1). When index is 0 this wraps to
                        // the closing edge, at the last index.
                        if (edgeIndex < 0)
                        {
                            edgeIndex += Vertices().Length;
                        }
                        onEdgeLine = true;
                    }
                    else
                    {
                        bool isLeft = cross > 0.0;
                        // The first non-collinear edge fixes the expected side; any disagreement
                        // after that returns at once.
                        if (side.HasValue && side.Value != isLeft)
                        {
                            return PointLocation.Outside;
                        }
                        side = isLeft;
                    }
                    previous = current;
                }
                index++;
            }
            if (onEdgeLine)
            {
                return PointLocation.OnBoundary;
            }
            // Every edge was zero-length, meaning all the vertices coincide.
            if (!hasEdge)
            {
                return PointLocation.Outside;
            }
            return PointLocation.Inside;
        }

        public bool ContainsAllVertices(ConvexPolygon other)
        {
            // The Unbounded polygon holds every polygon except Empty, Empty itself included.
            if (ReferenceEquals(this, Unbounded()) && !ReferenceEquals(other, Empty()))
            {
                return true;
            }
            if (ReferenceEquals(this, Empty()) || ReferenceEquals(other, Empty()))
            {
                return false;
            }

            foreach (Point2 vertex in other.Vertices())
            {
                // Boundary points count as contained, so polygons that share an edge still pass.
                if (LocatePoint(vertex) == PointLocation.Outside)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 判断当前多边形与另一多边形是否大面积重叠
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool OverlapsSignificantly(ConvexPolygon other)
        {
            if (Intersects(other))
            {
                Rectangle2 plRect = other.Bounds();
                if (plRect == null || Bounds() == null)
                {
                    return false;
                }
                // Half of the other polygon's bounding-box area, used as the threshold. Example:
                // bounds 4 wide and 2 high give 4.0.
                double halfArea = (plRect.Height * plRect.Width) / 2.0;

                Rectangle2 plRect2 = Bounds().Combine(plRect);
                if (plRect2 != null)
                {
                    double area = plRect2.Width * plRect2.Height;
                    if (area > halfArea)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 判断当前多边形与另一多边形相交（包括当前多边形包围了对方多边形的情形）
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Intersects(ConvexPolygon other)
        {
            // Quick rejection using bounding boxes; it is skipped when either polygon has no
            // vertices and so no bounds.
            if (Bounds() != null && other.Bounds() != null && !Bounds().IntersectsWith(other.Bounds()))
            {
                return false;
            }

            if (ReferenceEquals(this, Unbounded()) && !ReferenceEquals(other, Empty()))
            {
                return true;
            }
            if (ReferenceEquals(other, Unbounded()) && !ReferenceEquals(this, Empty()))
            {
                return true;
            }

            // Here == goes through Equals and IsEquivalentTo rather than reference identity,
            // unlike the ReferenceEquals checks above.
            if (this == Empty() || other == Empty() || other.Vertices().Length <= 2 || Vertices().Length <= 2)
            {
                return false;
            }

            // Covers one polygon lying inside the other, where no edges cross.
            if (ContainsAllVertices(other) || other.ContainsAllVertices(this))
            {
                return true;
            }

            // Remaining case: some edge of this polygon crosses or touches an edge of the other.
            Point2 start = Vertices()[Vertices().Length - 1];
            foreach (Point2 end in Vertices())
            {
                if (other.IntersectSegment(start, end).Count > 0)
                {
                    return true;
                }
                start = end;
            }
            return false;
        }

        public ConvexPolygon Union(ConvexPolygon other)
        {
            // With the whole plane on one side, the result is a copy of the other polygon.
            if (this == Unbounded() && other != Empty())
            {
                return other.Clone();
            }
            if (other == Unbounded() && this != Empty())
            {
                return Clone();
            }

            if (this == Empty() || other == Empty() || other.Vertices().Length <= 2 || Vertices().Length <= 2)
            {
                return Empty();
            }

            // Gathers the points that belong to both polygons: crossings of this polygon's edges
            // with the other's edges, this polygon's vertices inside or on the other, and the
            // other's vertices inside or on this one. The hull of these points is returned.
            List<Point2> list = new List<Point2>(Vertices().Length + other.Vertices().Length);

            Point2 previous = Vertices()[Vertices().Length - 1];
            foreach (Point2 vertex in Vertices())
            {
                list.AddRange(other.IntersectSegment(previous, vertex));
                PointLocation location = other.LocatePoint(vertex);
                if (location == PointLocation.Inside || location == PointLocation.OnBoundary)
                {
                    list.Add(vertex);
                }
                previous = vertex;
            }

            foreach (Point2 otherVertex in other.Vertices())
            {
                PointLocation otherLocation = LocatePoint(otherVertex);
                if (otherLocation == PointLocation.Inside || otherLocation == PointLocation.OnBoundary)
                {
                    list.Add(otherVertex);
                }
            }

            // Fewer than three gathered points cannot make a polygon, for example when the
            // polygons only touch at one point.
            if (list.Count < 3)
            {
                return Empty();
            }
            return ComputeConvexHull(list.ToArray());
        }

        public ReferencePair GetEdge(int index)
        {
            if (index >= Vertices().Length || index < 0)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(1410695589 ^ 1410675435));
            }
            // The modulo wraps the last edge back to vertex 0. Example: with four vertices, index
            // 3 gives (v3, v0).
            return new ReferencePair(Vertices()[index], Vertices()[(index + 1) % Vertices().Length]);
        }

        public List<Point2> IntersectEdge(ReferencePair edge)
        {
            return IntersectSegment(edge.GetFirstReference(), edge.GetSecondReference());
        }

        public List<Point2> IntersectSegment(Point2 start, Point2 end)
        {
            // Needs at least one vertex; with none, the index Length-1 below is out of range.
            List<Point2> list = new List<Point2>(Vertices().Length);
            Point2 next = Vertices()[Vertices().Length - 1];
            for (int i = 0; i < Vertices().Length; i++)
            {
                Point2 current = Vertices()[i];
                // A segment passing exactly through a vertex hits both edges that meet there, so
                // the same point can appear twice in the list.
                Point2? intersection = GetSegmentIntersection(start, end, next, current);
                if (intersection.HasValue)
                {
                    list.Add(intersection.Value);
                }
                next = current;
            }
            return list;
        }

        /// <summary>
        /// Solves start1 + t1·d1 = start2 + t2·d2 with 2D cross products and accepts the result
        /// only when both parameters lie in [0,1]. Example: (0,0)-(2,2) against (0,2)-(2,0) gives a
        /// denominator of -8 and t1 = t2 = 0.5, hence the point (1,1).
        /// </summary>
        private static Point2? GetSegmentIntersection(Point2 start1, Point2 end1, Point2 start2, Point2 end2)
        {
            double dx1 = end1.X - start1.X;
            double dy1 = end1.Y - start1.Y;
            double dx2 = end2.X - start2.X;
            double dy2 = end2.Y - start2.Y;
            double denominator = dy2 * dx1 - dx2 * dy1;
            // Parallel or zero-length segments yield no point, even when they overlap along a
            // line.
            if (denominator == 0.0)
            {
                return null;
            }
            double inverse = 1.0 / denominator;
            double offsetY = start1.Y - start2.Y;
            double offsetX = start2.X - start1.X;
            double numerator1 = dx2 * offsetY + dy2 * offsetX;
            double t1 = numerator1 * inverse;
            // The bounds are inclusive, so a touch at an endpoint counts as an intersection.
            if (t1 < 0.0 || t1 > 1.0)
            {
                return null;
            }
            double numerator2 = dx1 * offsetY + dy1 * offsetX;
            double t2 = numerator2 * inverse;
            if (t2 < 0.0 || t2 > 1.0)
            {
                return null;
            }
            //交点
            return new Point2(start1.X + t1 * dx1, start1.Y + t1 * dy1);
        }

        public bool IsEquivalentTo(ConvexPolygon other)
        {
            // The two singletons are equal only to themselves, even though both have zero
            // vertices.
            if (ReferenceEquals(this, Empty()) && ReferenceEquals(other, Empty()))
            {
                return true;
            }
            if (ReferenceEquals(this, Empty()) && ReferenceEquals(other, Unbounded()))
            {
                return false;
            }
            if (ReferenceEquals(this, Unbounded()) && ReferenceEquals(other, Unbounded()))
            {
                return true;
            }
            if (ReferenceEquals(this, Unbounded()) && ReferenceEquals(other, Empty()))
            {
                return false;
            }
            if (other.Vertices().Length != Vertices().Length)
            {
                return false;
            }
            if (other.Vertices().Length == 0)
            {
                return true;
            }
            if (other.Vertices().Length == 1)
            {
                return other.Vertices()[0] == Vertices()[0];
            }

            // Finds where this polygon's first two vertices sit in the other polygon, to fix the
            // alignment and the walking direction. Duplicate vertices resolve to their first
            // occurrence.
            int index = other.IndexOfVertex(Vertices()[0]);
            if (index == -1)
            {
                return false;
            }
            int secondIndex = other.IndexOfVertex(Vertices()[1]);
            if (secondIndex == -1)
            {
                return false;
            }
            bool reversed;
            if (secondIndex == (index + 1) % other.Vertices().Length)
            {
                reversed = false;
            }
            else
            {
                // The second vertex must come right after or right before the first in the other
                // polygon; otherwise the cycles differ.
                if ((secondIndex + 1) % other.Vertices().Length != index)
                {
                    return false;
                }
                reversed = true;
            }
            // Walks the other polygon from the matched start, in the chosen direction, with
            // wraparound. Example: (A,B,C) against (C,B,A) gives index 2, reversed, then it checks
            // A=other[2], B=other[1], C=other[0].
            foreach (Point2 vertex in Vertices())
            {
                if (vertex != other.Vertices()[index])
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
                if (index >= other.Vertices().Length)
                {
                    index -= other.Vertices().Length;
                }
                else if (index < 0)
                {
                    index += other.Vertices().Length;
                }
            }
            return true;
        }

        private int IndexOfVertex(Point2 point)
        {
            for (int i = 0; i < Vertices().Length; i++)
            {
                if (Vertices()[i] == point)
                {
                    return i;
                }
            }
            return -1;
        }

        #region 相等比较、运算符重载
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
            Type otherType = obj.GetType();
            Type thisType = typeof(ConvexPolygon);
            // An exact type match is required, so an instance of a derived type never equals a
            // ConvexPolygon.
            if (otherType != thisType)
            {
                return false;
            }
            return IsEquivalentTo((ConvexPolygon)obj);
        }

        public override int GetHashCode()
        {
            // Equivalent polygons always have the same vertex count, so this stays consistent with
            // Equals even though many polygons share a hash.
            return Vertices().Length;
        }

        public static bool operator ==(ConvexPolygon left, ConvexPolygon right)
        {
            // object.Equals returns true for two nulls and false for one null; otherwise it calls
            // Equals, so == compares vertex cycles.
            return object.Equals(left, right);
        }

        public static bool operator !=(ConvexPolygon left, ConvexPolygon right)
        {
            return !object.Equals(left, right);
        }
        #endregion
    }
}
