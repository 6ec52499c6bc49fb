/*
 * A cubic Bézier path element that stores two control points and an end point but no start, so
 * PointAt and SplitAtCriticalPoints take the start from the caller. SplitAtCriticalPoints collects
 * the endpoints and the curve points where x or y has a local extremum, then hands them to
 * Rectangle2.
 */
using System;
using System.Collections.Generic;

namespace CubicBezierSegments
{
    internal class CubicBezierSegment : PathElements.PathElement
    {
    	private Geometry4.Point2 control1;

    	private Geometry4.Point2 control2;

    	private Geometry4.Point2 endPoint;

    	public CubicBezierSegment(Geometry4.Point2 control1, Geometry4.Point2 control2, Geometry4.Point2 endPoint)
    	{
    		this.control1 = control1;
    		this.control2 = control2;
    		this.endPoint = endPoint;
    	}

    	public Geometry4.Point2 GetControl1()
    	{
    		return this.control1;
    	}

    	public void SetControl1(Geometry4.Point2 point)
    	{
    		this.control1 = point;
    	}

    	public Geometry4.Point2 GetControl2()
    	{
    		return this.control2;
    	}

    	public void SetControl2(Geometry4.Point2 point)
    	{
    		this.control2 = point;
    	}

    	public Geometry4.Point2 GetEndPoint()
    	{
    		return this.endPoint;
    	}

    	public void SetEndPoint(Geometry4.Point2 point)
    	{
    		this.endPoint = point;
    	}

    	/// <summary>
    	/// Bernstein form (1-t)^3 P0 + 3t(1-t)^2 P1 + 3t^2(1-t) P2 + t^3 P3, with start as P0. At t
    	/// = 0.5 the weights are 0.125, 0.375, 0.375 and 0.125; t outside [0, 1] throws.
    	/// </summary>
    	public Geometry4.Point2 PointAt(Geometry4.Point2 start, double t)
    	{
    		if (t < 0.0 || t > 1.0)
    		{
    			throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(45710));
    		}
    		double num = 1.0 - t;
    		double num2 = num * num;
    		double num3 = num2 * num;
    		double num4 = t * t;
    		double num5 = num4 * t;
    		return new Geometry4.Point2(num3 * start.X + 3.0 * t * num2 * this.GetControl1().X + 3.0 * num4 * num * this.GetControl2().X + num5 * this.GetEndPoint().X, num3 * start.Y + 3.0 * t * num2 * this.GetControl1().Y + 3.0 * num4 * num * this.GetControl2().Y + num5 * this.GetEndPoint().Y);
    	}

    	public Geometry6.Rectangle2 SplitAtCriticalPoints(Geometry4.Point2 start)
    	{
    		// The x and y extremum parameters share one list, so up to four curve points join the
    		// two endpoints.
    		LinkedList<double> linkedList = new LinkedList<double>();
    		AddExtremaParameters(start.X, this.GetControl1().X, this.GetControl2().X, this.GetEndPoint().X, linkedList);
    		AddExtremaParameters(start.Y, this.GetControl1().Y, this.GetControl2().Y, this.GetEndPoint().Y, linkedList);
    		LinkedList<Geometry4.Point2> linkedList2 = new LinkedList<Geometry4.Point2>(new Geometry4.Point2[]
    		{
    			start,
    			this.GetEndPoint()
    		});
    		foreach (double num in linkedList)
    		{
    			linkedList2.AddLast(this.PointAt(start, num));
    		}
    		return new Geometry6.Rectangle2(linkedList2);
    	}

    	/// <summary>
    	/// Finds where one coordinate's derivative is zero: num is a quarter of that quadratic's
    	/// discriminant and num2 is its leading coefficient with the sign flipped. For 0, 3, 0, 0
    	/// this gives num 9, num2 -9, and roots 1/3 and 1.
    	/// </summary>
    	private static void AddExtremaParameters(double p0, double p1, double p2, double p3, LinkedList<double> parameters)
    	{
    		double num = -p0 * (p2 - p3) + p1 * p1 - p1 * (p2 + p3) + p2 * p2;
    		if (num < 0.0)
    		{
    			return;
    		}
    		double num2 = p0 - 3.0 * p1 + 3.0 * p2 - p3;
    		if (num2 == 0.0)
    		{
    			return;
    		}
    		double num3 = Math.Sqrt(num);
    		double num4 = (num3 + p0 - 2.0 * p1 + p2) / num2;
    		double num5 = (-num3 + p0 - 2.0 * p1 + p2) / num2;
    		// Only roots inside [0, 1] lie on this segment; a root of exactly 0 or 1 repeats an
    		// endpoint that is already listed.
    		if (num4 >= 0.0 && num4 <= 1.0)
    		{
    			parameters.AddLast(num4);
    		}
    		if (num5 >= 0.0 && num5 <= 1.0)
    		{
    			parameters.AddLast(num5);
    		}
    	}

    	public override bool IsFigureStart()
    	{
    		return true;
    	}

    	/// <summary>
    	/// The end point stands for the segment, so SetPoint moves only the end and leaves both
    	/// control points in place.
    	/// </summary>
    	public override Geometry4.Point2 GetPoint()
    	{
    		return this.GetEndPoint();
    	}

    	public override void SetPoint(Geometry4.Point2 point)
    	{
    		this.SetEndPoint(point);
    	}

    	public override PathElements.PathElement Clone()
    	{
    		return new CubicBezierSegment(this.GetControl1(), this.GetControl2(), this.GetEndPoint());
    	}
    }
}
