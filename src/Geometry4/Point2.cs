/*
 * Point2 is a mutable two-component double value that serves as both point and vector. It supports
 * component-wise addition, subtraction, negation, scaling and division. It also provides exact
 * component equality with a matching hash, affine transformation by a matrix, text output and
 * Euclidean distance. Every operator builds a new Point2 through the constructor and leaves its
 * operands unchanged.
 */
namespace Geometry4
{
    using System;
    internal struct Point2
    {
        private System.Double x;
        private System.Double y;
        public System.Double X
        {
            get
            {
                return this.x;
            }
            set
            {
                this.x = value;
            }
        }
        public System.Double Y
        {
            get
            {
                return this.y;
            }
            set
            {
                this.y = value;
            }
        }
        public Point2(System.Double x, System.Double y)
        {
            // Zeroing the whole struct first makes every field definitely assigned, so the
            // constructor may then call the X and Y property setters on this.
            this = default;
            this.X = x;
            this.Y = y;
        }
        public static Point2 GetZero()
        {
            return new Point2(0, 0);
        }
        public static Point2 operator +(Point2 left, Point2 right)
        {
            return new Point2(left.X + right.X, left.Y + right.Y);
        }
        public static Point2 operator -(Point2 left, Point2 right)
        {
            return new Point2(left.X - right.X, left.Y - right.Y);
        }
        public static Point2 operator -(Point2 point)
        {
            return new Point2(-point.X, -point.Y);
        }
        public static Point2 operator *(System.Double factor, Point2 point)
        {
            return new Point2(factor * point.X, factor * point.Y);
        }
        public static Point2 operator *(Point2 point, System.Double factor)
        {
            return new Point2(factor * point.X, factor * point.Y);
        }
        public static Point2 operator /(Point2 point, System.Double divisor)
        {
            // The reciprocal is computed once and then multiplied into both components. A divisor
            // of 0 makes s infinite, so (2, 0) / 0 gives (+infinity, NaN), because 0 times
            // infinity is NaN.
            System.Double s = 1 / divisor;
            return new Point2(s * point.X, s * point.Y);
        }
        /// <summary>
        /// Components are compared exactly, with no tolerance. A NaN component makes a point
        /// unequal even to itself, and != always gives the negation of this result.
        /// </summary>
        public static System.Boolean operator ==(Point2 left, Point2 right)
        {
            return left.X == right.X && left.Y == right.Y;
        }
        public static System.Boolean operator !=(Point2 left, Point2 right)
        {
            return left.X != right.X || !(left.Y == right.Y);
        }
        public System.Boolean IsEqualTo(Point2 other)
        {
            return this.X == other.X && this.Y == other.Y;
        }
        public override System.Boolean Equals(System.Object obj)
        {
            // A null argument or any object that is not a Point2 yields false. A boxed Point2 is
            // unboxed and compared component by component, as IsEqualTo does.
            if (obj == default)
            {
                return false;
            }
            if (obj is not Point2)
            {
                return false;
            }
            return this.IsEqualTo((Point2)obj);
        }
        public override System.Int32 GetHashCode()
        {
            System.Double value = this.X;
            System.Int32 hash = value.GetHashCode();
            value = this.Y;
            // The hash is the sum of the component hashes, so equal points hash equally, and (a,
            // b) and (b, a) also share a hash.
            return hash + value.GetHashCode();
        }
        public Point2 Transform(Geometry.Matrices.Matrix matrix)
        {
            // Maps the point as a row vector: x' = M11·x + M21·y + OffsetX and y' = M12·x + M22·y
            // + OffsetY. For example, a pure translation (M11 = M22 = 1, M12 = M21 = 0, offsets 5
            // and 7) moves (1, 2) to (6, 9).
            return new Point2(matrix.M11 * this.X + matrix.M21 * this.Y + matrix.OffsetX, matrix.M12 * this.X + matrix.M22 * this.Y + matrix.OffsetY);
        }
        public override System.String ToString()
        {
            System.Double value = this.X;
            System.String s = value.ToString();
            // The text is X, then a separator taken from the string lookup, then Y, with each
            // double formatted by its parameterless ToString.
            System.String separator = ResourceKeyProvider.StringLookup.GetMessage(118547707 ^ 118511555);
            value = this.Y;
            return System.String.Concat(s, separator, value.ToString());
        }
        public System.Double DistanceTo(Point2 other)
        {
            System.Double dx = other.X - this.X;
            System.Double dy = other.Y - this.Y;
            // Gives the straight-line distance, which is the same in both directions; for example,
            // (0, 0) to (3, 4) gives 5.
            return System.Math.Sqrt(dx * dx + dy * dy);
        }
    }
}
