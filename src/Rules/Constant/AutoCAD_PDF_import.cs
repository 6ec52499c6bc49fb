/*
 * Holds a filter that accepts every annotation, and a cubic Bezier segment that stores two control
 * points and its end point but takes its start point from the caller. PointAt evaluates the curve.
 * Split passes the start, the end and the in-range extremum points to a BoundingBox, and
 * SolveExtrema finds those extrema for each axis into one shared list of parameters.
 */
using System;
using System.Collections.Generic;
using Annotations;

namespace Rules.Constant
{
	internal class AlwaysTrueCondition : HitFilter
	{
		public bool Matches(Annotation annotation)
		{
			return true;
		}

		public HitFilter Clone()
		{
			return new AlwaysTrueCondition();
		}
	}
}

namespace Geometry.Curves
{
	internal class BezierCurve : CurveSegment
	{
		private Point2D control1;
		private Point2D control2;
		private Point2D endPoint;

		public BezierCurve(Point2D control1, Point2D control2, Point2D endPoint)
		{
			SetControl1(control1);
			SetControl2(control2);
			SetEndPoint(endPoint);
		}

		public Point2D GetControl1()
		{
			return control1;
		}

		public void SetControl1(Point2D value)
		{
			control1 = value;
		}

		public Point2D GetControl2()
		{
			return control2;
		}

		public void SetControl2(Point2D value)
		{
			control2 = value;
		}

		public Point2D GetEndPoint()
		{
			return endPoint;
		}

		public void SetEndPoint(Point2D value)
		{
			endPoint = value;
		}

		/// <summary>
		/// Evaluates the Bernstein form (1-t)³p0 + 3t(1-t)²c1 + 3t²(1-t)c2 + t³end; any t outside
		/// 0..1 throws.
		/// </summary>
		public Point2D PointAt(Point2D p0, double t)
		{
			if (t < 0 || t > 1)
			{
				throw new Exception(Localization.StringResources.iomkOb79isa(29796));
			}

			var t1 = 1 - t;
			var t2 = t1 * t1;
			var t3 = t2 * t1;
			var t4 = t * t;
			var t5 = t4 * t;
			return new Point2D(t3 * p0.X + 3 * t * t2 * GetControl1().X + 3 * t4 * t1 * GetControl2().X + t5 * GetEndPoint().X, t3 * p0.Y + 3 * t * t2 * GetControl1().Y + 3 * t4 * t1 * GetControl2().Y + t5 * GetEndPoint().Y);
		}

		/// <summary>
		/// Builds the box from the start, the end and each extremum point. For example, from (0,0)
		/// with both controls at (1,1) and the end at (0,0), both axes peak at t=0.5.
		/// </summary>
		public BoundingBox Split(Point2D start)
		{
			var extremaT = new LinkedList<double>();

			SolveExtrema(start.X, GetControl1().X, GetControl2().X, GetEndPoint().X, extremaT);
			SolveExtrema(start.Y, GetControl1().Y, GetControl2().Y, GetEndPoint().Y, extremaT);

			var optPoints = new LinkedList<Point2D>(new Point2D[] {start, GetEndPoint() });

			foreach (var extrema in extremaT)
			{
				optPoints.AddLast(PointAt(start, extrema));
			}
			return new BoundingBox(optPoints);
		}

		private static void SolveExtrema(double p0, double p1, double p2, double p3,
		LinkedList<double> points)
		{
			// Discriminant, divided by four, of this coordinate's derivative quadratic. When the
			// leading coefficient is zero it equals linVal squared, so it is never negative then
			// and the linear case below is still reached.
			var sqrtVal = -p0 * (p2 - p3)
						   + p1 * p1 - p1 * (p2 + p3) + p2 * p2;

			if (sqrtVal < 0)
			{
				// No extrema at the given coordinate, skip
				return;
			}

			// Leading coefficient of that quadratic; zero would divide by zero below, so such axes
			// are solved as linear.
			var quadVal = p0 - 3 * p1 + 3 * p2 - p3;
			if (quadVal == 0)
			{
				//linear, not quadratic
				var linVal = p0 - 2 * p1 + p2;
				if (linVal != 0)
				{
					// Root of the linear derivative. For example, p = 0,1,1,0 gives linVal = -1
					// and t = -1 / -2 = 0.5.
					var t_lin = (p0 - p1) / (2 * linVal);
					if (0 <= t_lin && t_lin <= 1)
					{
						points.AddLast(t_lin);
					}
				}
				return;
			}

			var sqrtVal2 = Math.Sqrt(sqrtVal);

			// Solving the equation is identical except for +- in the numerator 
			var t_xy_1 = (sqrtVal2 + p0 - 2 * p1 + p2) / quadVal;
			var t_xy_2 = (-sqrtVal2 + p0 - 2 * p1 + p2) / quadVal;

			// Taking only the real roots in the interval [0, 1]

			if (0 <= t_xy_1 && t_xy_1 <= 1)
			{
				points.AddLast(t_xy_1);
			}

			if (0 <= t_xy_2 && t_xy_2 <= 1)
			{
				points.AddLast(t_xy_2);
			}
		}

		public override bool IsValid()
		{
			return true;
		}

		public override Point2D GetEnd()
		{
			return GetEndPoint();
		}

		public override void SetEnd(Point2D p)
		{
			SetEndPoint(p);
		}

		/// <summary>
		/// Returns a new BezierCurve with the same control and end points.
		/// </summary>
		public override CurveSegment v6sWhIV6EOF()
		{
			return new BezierCurve(GetControl1(), GetControl2(), GetEndPoint());
		}
	}
}
