/*
 * Holds a start point and a list of path elements, and computes the axis-aligned box they cover.
 * The box starts at the start point and grows by the end point of each line or cubic element,
 * while a current point is tracked so each cubic is paired with where it begins. A second pass
 * widens the box for cubics whose control points stick out.
 */
using System;
using System.Collections.Generic;
using Layers;
using Geometry4;
using Geometry6;
using PathElements;
using PathElementLists;
using CubicBezierSegments;
using ReferenceProxies;

namespace ShapeFeatures
{
    internal class Feature
    {
        Point2 _geometry;

        public Point2 GetGeometry()
        {
            return _geometry;
        }

        public void SetGeometry(Point2 a)
        {
            _geometry = a;
        }

        bool _isVisible;

        public Boolean GetIsVisible()
        {
            return _isVisible;
        }

        public void SetIsVisible(Boolean a)
        {
            _isVisible = a;
        }

        public Feature(
            Point2 a)
        {
            SetGeometry(a);

            _style = new ElementList();
        }
        ElementList _style;
        public ElementList GetStyle()
        {
            return _style;
        }
        void SetStyle(ElementList a)
        {
            _style = a;
        }

        public Rectangle2 ComputeBounds()
        {
            // c1 and c3 track the minimum and maximum X, c2 and c4 the minimum and maximum Y, all
            // starting at the start point.
            var c1 = GetGeometry().X;
            var c2 = GetGeometry().Y;
            var c3 = GetGeometry().X;
            var c4 = GetGeometry().Y;
            // Each cubic paired with its start point, which the exact box in the second pass
            // needs.
            var l = new LinkedList<KeyValuePair<Point2, CubicBezierSegment>>();

            var active = GetGeometry();

            foreach (PathElement ls in GetStyle())
            {
                if (ls.IsFigureEnd())
                {
                    ReferenceProxy be = ls.AsLineSegment();
                    if (be.GetPoint().X > c3) c3 = be.GetPoint().X;
                    if (be.GetPoint().X < c1) c1 = be.GetPoint().X;
                    if (be.GetPoint().Y > c4) c4 = be.GetPoint().Y;
                    if (be.GetPoint().Y < c2) c2 = be.GetPoint().Y;

                    active = be.GetPoint();
                }
                else if (ls.IsFigureStart())
                {
                    // Only the end point counts here; the curve between may bulge past the box,
                    // which the second pass handles.
                    CubicBezierSegment er = ls.AsCubicSegment();
                    if (er.GetEndPoint().X > c3) c3 = er.GetEndPoint().X;
                    if (er.GetEndPoint().X < c1) c1 = er.GetEndPoint().X;
                    if (er.GetEndPoint().Y > c4) c4 = er.GetEndPoint().Y;
                    if (er.GetEndPoint().Y < c2) c2 = er.GetEndPoint().Y;

                    l.AddLast(new KeyValuePair<Point2, CubicBezierSegment>(active, er));
                    active = er.GetEndPoint();
                }
            }

            // Example: start (0,0), line to (4,2), then a cubic with controls (5,-3) and (6,2)
            // ending at (8,0) give X 0..8 and Y 0..2 after the first pass; (5,-3) lies outside, so
            // the cubic's exact box lowers the minimum Y.
            foreach (KeyValuePair<Point2, CubicBezierSegment> i in l)
            {
                CubicBezierSegment cr = i.Value;
                Point2 b = i.Key;

                Point2[] dR = new Point2[] { b, cr.GetControl1(), cr.GetControl2(), cr.GetEndPoint() };
                // A cubic lies within the hull of its four points, so when all of them are inside
                // the box the curve is too; the flag stays true only in that case.
                Boolean crossesExtremity = true;
                foreach (Point2 a in dR)
                {
                    if (a.X > c3 || a.X < c1 || a.Y > c4 || a.Y < c2)
                    {
                        crossesExtremity = false;
                        break;
                    }
                }
                if (!crossesExtremity)
                {
                    Rectangle2 bb = cr.SplitAtCriticalPoints(b);
                    if (bb.GetLeft() < c1) c1 = bb.GetLeft();
                    if (bb.GetRight() > c3) c3 = bb.GetRight();
                    if (bb.GetTop() < c2) c2 = bb.GetTop();
                    if (bb.GetBottom() > c4) c4 = bb.GetBottom();
                }
            }

            return new Rectangle2(c1, c2, c3, c4);
        }

        public Feature Clone()
        {
            Feature c = new Feature(GetGeometry());
            c.SetStyle(GetStyle().CloneElements());
            return c;
        }
    }
}
