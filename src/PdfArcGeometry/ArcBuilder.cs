/*
 * Recognises an axis-aligned rectangle from a feature's start point followed by three or four path
 * elements. TryCreateArc filters on visibility and dispatches by element count to one of two
 * builders. Each builder reads every element's end point and accepts the shape only if it runs
 * right along the start's Y, up, and back to the start's X; with four elements it must also return
 * to the start. Any failed check returns null, and a match becomes a Rectangle2 anchored at the
 * start point.
 */
using Geometry6;
using ShapeFeatures;
using Geometry4;
using PathElementLists;
using PathElements;

namespace PdfArcGeometry
{
    /// <summary>
    /// Recognises rectangles that are drawn as a start point followed by three or four straight line segments.
    /// </summary>
    internal class ArcBuilder
    {
        public static Rectangle2 TryCreateArc(Feature feature, bool includeHidden, bool visibleOnly)
        {
            // The feature is rejected only when all three hold at once: it is not visible,
            // includeHidden is false and visibleOnly is true.
            bool accepted = feature.GetIsVisible() || includeHidden || !visibleOnly;
            if (!accepted)
                return null;

            // Only element counts of exactly three or four are considered; every other count,
            // including zero, gives null.
            ElementList segments = feature.GetStyle();
            if (segments.Count == 3)
                return TryCreateFromThreeSegments(feature, segments);
            else if (segments.Count == 4)
                return TryCreateFromFourSegments(feature, segments);
            return null;
        }

        private static Rectangle2 TryCreateFromFourSegments(Feature feature, ElementList segments)
        {
            Point2 start = feature.GetGeometry();

            PathElement first = segments.GetElement(0);
            PathElement second = segments.GetElement(1);
            PathElement third = segments.GetElement(2);
            PathElement fourth = segments.GetElement(3);

            // Ensure every point is on a straight line path and return if not

            if (!first.IsFigureEnd() || !second.IsFigureEnd() || !third.IsFigureEnd() || !fourth.IsFigureEnd())
            {
                return null;
            }

            // Calculate lines
            Point2 firstPoint = first.AsLineSegment().GetPoint();
            Point2 secondPoint = second.AsLineSegment().GetPoint();
            Point2 thirdPoint = third.AsLineSegment().GetPoint();
            Point2 fourthPoint = fourth.AsLineSegment().GetPoint();

            // The first edge must be horizontal, so its end point must keep the start's Y exactly,
            // with no tolerance.
            if (firstPoint.Y != start.Y)
            {
                return null;
            }

            // Width is taken in decimal and must be positive, so the path has to run in the +X
            // direction; for start (10, 20) and first point (50, 20) the width is 40. Casting a
            // NaN, infinite or out-of-range double to decimal throws OverflowException.
            decimal width = (decimal)firstPoint.X - (decimal)start.X;

            if (width <= decimal.Zero)
            {
                return null;
            }

            double expectedX = (double)((decimal)start.X + width);

            // The second point must share the first corner's X, compared exactly against start.X
            // plus width after the round trip back to double.
            if (secondPoint.X != expectedX)
            {
                return null;
            }

            // Height is the rise from the start to the second point and must be positive; with
            // second point (50, 35) it is 15.
            double height = (double)((decimal)secondPoint.Y - (decimal)start.Y);

            if (height <= 0d)
            {
                return null;
            }

            // Check the third point is the corner above the start
            if (thirdPoint.X != start.X || thirdPoint.Y != secondPoint.Y)
            {
                return null;
            }

            // Check the path returns to its start point
            if (fourthPoint.X != start.X || fourthPoint.Y != start.Y)
            {
                // Only the four-element form requires the path to close; in the example the fourth
                // point must be (10, 20), which gives a rectangle at (10, 20) of width 40 and
                // height 15.
                return null;
            }

            return new Rectangle2(
              new Point2(
                start.X,
                start.Y
              ),
              (double)width,
              height
            );
        }

        private static Rectangle2 TryCreateFromThreeSegments(Feature feature, ElementList segments)
        {
            Point2 start = feature.GetGeometry();

            PathElement first = segments.GetElement(0);
            PathElement second = segments.GetElement(1);
            PathElement third = segments.GetElement(2);

            // Ensure every point is on a straight line path and return if not

            if (!first.IsFigureEnd() || !second.IsFigureEnd() || !third.IsFigureEnd())
            {
                return null;
            }

            // Calculate lines
            Point2 firstPoint = first.AsLineSegment().GetPoint();
            Point2 secondPoint = second.AsLineSegment().GetPoint();
            Point2 thirdPoint = third.AsLineSegment().GetPoint();

            if (firstPoint.Y != start.Y)
            {
                return null;
            }

            decimal width = (decimal)firstPoint.X - (decimal)start.X;

            if (width <= decimal.Zero)
            {
                return null;
            }

            double expected = (double)((decimal)start.X + width);

            if (secondPoint.X != expected)
            {
                return null;
            }

            decimal height = (decimal)secondPoint.Y - (decimal)start.Y;

            if (height <= decimal.Zero)
            {
                return null;
            }

            // The third point must be back at the start's X on start.Y plus height; this form
            // needs no closing element.
            expected = (double)((decimal)start.Y + height);

            if (thirdPoint.X != start.X || thirdPoint.Y != expected)
            {
                return null;
            }

            return new Rectangle2(
              new Point2(
                start.X,
                start.Y
              ),
              (double)width,
              (double)height
            );
        }
    }
}
#pragma warning restore 1591
