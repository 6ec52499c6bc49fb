/*
 * Tests the convex polygon operations: building a hull from loose points, classifying a point as
 * inside, on the boundary or outside, and reading the bounds of combined or transformed outlines.
 * Coordinates are compared to nine decimal places.
 */
using System.Linq;
using ConvexGeometry;
using Geometry.Matrices;
using Geometry4;
using Geometry6;
using PointLocations;
using Xunit;

namespace Tests.DocModel;

// Content selection by frame and the page geometry of text and shapes rest on these polygon
// operations: the hull, where a point lies, and the common part of two outlines.
public class ConvexPolygonTests
{
    /// <summary>
    /// An axis-aligned square from (left, top) to (left + size, top + size); Square(2, 2, 4) spans
    /// 2 to 6 on both axes.
    /// </summary>
    private static ConvexPolygon Square(double left, double top, double size)
        => new ConvexPolygon(left, top, left + size, top + size);

    [Fact]
    public void HullDropsInnerPointsAndLocatesPoints()
    {
        // (2, 1) and (1, 3) lie inside the square spanned by the other four points, so only those
        // four corners stay.
        var hull = ConvexPolygon.ComputeConvexHull(new[]
        {
            new Point2(0, 0), new Point2(2, 1), new Point2(4, 0), new Point2(4, 4), new Point2(1, 3), new Point2(0, 4),
        });

        Assert.Equal(4, hull.Vertices().Length);
        Assert.DoesNotContain(new Point2(2, 1), hull.Vertices());
        Assert.Equal(PointLocation.Inside, hull.LocatePoint(new Point2(2, 2)));
        // (4, 2) lies on the right edge x = 4, and (5, 2) lies just past it.
        Assert.Equal(PointLocation.OnBoundary, hull.LocatePoint(new Point2(4, 2)));
        Assert.Equal(PointLocation.Outside, hull.LocatePoint(new Point2(5, 2)));
        // Two points enclose no area, so their hull has no vertices.
        Assert.True(ConvexPolygon.ComputeConvexHull(new[] { new Point2(0, 0), new Point2(1, 1) }).Vertices().Length == 0);
    }

    [Fact]
    public void OverlapOfTwoSquaresIsTheirCommonSquare()
    {
        ConvexPolygon first = Square(0, 0, 4);
        ConvexPolygon second = Square(2, 2, 4);

        // The squares 0..4 and 2..6 share 2..4 on each axis, and the bounds of Union give that
        // shared part.
        Rectangle2 common = first.Union(second).Bounds();

        Assert.Equal(2, common.GetLeft(), 9);
        Assert.Equal(2, common.GetTop(), 9);
        Assert.Equal(4, common.GetRight(), 9);
        Assert.Equal(4, common.GetBottom(), 9);
        Assert.True(first.Intersects(second));
        Assert.False(first.Intersects(Square(10, 10, 1)));
        Assert.True(first.ContainsAllVertices(Square(1, 1, 2)));
        Assert.False(first.ContainsAllVertices(second));
        // A quarter of the second square is covered: not a significant overlap; a nested square is.
        Assert.False(first.OverlapsSignificantly(second));
        Assert.True(first.OverlapsSignificantly(Square(1, 1, 2)));
    }

    [Fact]
    public void RectangleOutlineFollowsItsMatrix()
    {
        // Translating by (10, 5) moves the 2 by 1 rectangle, so its bounds run from 10 to 12
        // across and 5 to 6 down.
        var moved = new ConvexPolygon(new Rectangle2(0, 0, 2, 1), Matrix.CreateTranslation(10, 5));

        Rectangle2 bounds = moved.Bounds();

        Assert.Equal(10, bounds.GetLeft(), 9);
        Assert.Equal(5, bounds.GetTop(), 9);
        Assert.Equal(12, bounds.GetRight(), 9);
        Assert.Equal(6, bounds.GetBottom(), 9);
        Assert.Equal(4, moved.Vertices().Distinct().Count());
    }
}
