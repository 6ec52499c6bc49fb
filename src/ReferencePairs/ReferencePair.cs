/*
 * Holds two mutable Point2 values, a first reference and a second reference, each with its own
 * getter and setter. The constructor takes the first point before the second, although the fields
 * are declared in the opposite order.
 */
using Geometry4;

namespace ReferencePairs
{
    internal class ReferencePair
    {
        private Point2 secondReference;
        private Point2 firstReference;

        public ReferencePair(Point2 a, Point2 b)
        {
            this.firstReference = a;
            this.secondReference = b;
        }

        public Point2 GetSecondReference()
        {
            return this.secondReference;
        }

        public void SetSecondReference(Point2 a)
        {
            this.secondReference = a;
        }

        public Point2 GetFirstReference()
        {
            return this.firstReference;
        }

        public void SetFirstReference(Point2 a)
        {
            this.firstReference = a;
        }
    }
}
