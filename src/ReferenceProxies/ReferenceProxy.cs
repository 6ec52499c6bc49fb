/*
 * A path element that holds one settable point and reports itself as the end of a figure for every
 * instance. Clone builds a new proxy around the current point.
 */
using Geometry4;
using PathElements;

namespace ReferenceProxies
{
    internal class ReferenceProxy : PathElement
    {
        private Point2 point;

        public ReferenceProxy(Point2 a)
        {
            this.point = a;
        }

        public override Point2 GetPoint()
        {
            return this.point;
        }

        public override void SetPoint(Point2 a)
        {
            this.point = a;
        }

        public override PathElement Clone()
        {
            return new ReferenceProxy(this.point);
        }

        public override bool IsFigureEnd()
        {
            return true;
        }
    }
}
