/*
 * Holds a 2D affine transform as a 2x2 linear part (M11, M12, M21, M22) plus a translation
 * (OffsetX, OffsetY), laid out so a row vector [x y 1] multiplies on the left. Static factories
 * build identity, scale, skew, rotation and translation matrices, and operator * composes two of
 * them so the left operand applies first. Equality compares all six components approximately
 * through MathHelper.AreApproxEqual. Instances are mutable through their setters, so Clone or the
 * copy constructor is needed to get an independent matrix.
 */
namespace Geometry.Matrices {
    internal class Matrix {
        private double m11;
        private double m12;
        private double m21;
        private double m22;
        private double offsetX;
        private double offsetY;

        public Matrix(double m11, double m12, double m21, double m22, double offsetX, double offsetY) {
            M11 = m11;
            M12 = m12;
            M21 = m21;
            M22 = m22;
            OffsetX = offsetX;
            OffsetY = offsetY;
        }

        /// <summary>
        /// With no arguments the matrix is the identity, the same values CreateIdentity returns.
        /// </summary>
        public Matrix() {
            M11 = 1d;
            M12 = 0d;
            M21 = 0d;
            M22 = 1d;
            OffsetX = 0d;
            OffsetY = 0d;
        }

        public Matrix(Matrix other) {
            M11 = other.M11;
            M12 = other.M12;
            M21 = other.M21;
            M22 = other.M22;
            OffsetX = other.OffsetX;
            OffsetY = other.OffsetY;
        }

        public double M11 {
            get {
                return m11;
            }
            set {
                m11 = value;
            }
        }

        public double M12 {
            get {
                return m12;
            }
            set {
                m12 = value;
            }
        }

        public double M21 {
            get {
                return m21;
            }
            set {
                m21 = value;
            }
        }

        public double M22 {
            get {
                return m22;
            }
            set {
                m22 = value;
            }
        }

        public double OffsetX {
            get {
                return offsetX;
            }
            set {
                offsetX = value;
            }
        }

        public double OffsetY {
            get {
                return offsetY;
            }
            set {
                offsetY = value;
            }
        }

        /// <summary>
        /// Only the linear part counts, because offsets never affect invertibility; CreateScale(2,
        /// 3) gives 2*3 - 0*0 = 6.
        /// </summary>
        public double Determinant() {
            return M11 * M22 - M12 * M21;
        }

        public Matrix Invert() {
            double determinant = Determinant();
            // The test is exact, so a nearly singular matrix is not rejected here and its inverse
            // can hold very large values.
            if (determinant == 0d) {
                throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(-1469626433 ^ -1469597799));
            }
            // The linear part becomes the adjugate divided by the determinant, and the new offset
            // is the old offset negated and passed through that inverse. For scale (2, 4) with
            // offset (6, 8): the determinant is 8 and the factor is 0.125, so M11 = 0.5, M22 =
            // 0.25, OffsetX = (0 - 4*6)*0.125 = -3 and OffsetY = (0 - 2*8)*0.125 = -2.
            double factor = 1d / determinant;
            return new Matrix(M22 * factor, -M12 * factor, -M21 * factor, M11 * factor, (M21 * OffsetY - M22 * OffsetX) * factor, (M12 * OffsetX - M11 * OffsetY) * factor);
        }

        /// <summary>
        /// Delegates to the other overload, so the scalar may sit on either side.
        /// </summary>
        public static Matrix operator *(Matrix matrix, double factor) {
            return factor * matrix;
        }

        /// <summary>
        /// All six values are scaled, offsets included, which gives the same result as composing
        /// with CreateUniformScale(factor) on the right.
        /// </summary>
        public static Matrix operator *(double factor, Matrix matrix) {
            return new Matrix(factor * matrix.M11, factor * matrix.M12, factor * matrix.M21, factor * matrix.M22, factor * matrix.OffsetX, factor * matrix.OffsetY);
        }

        /// <summary>
        /// The left transform applies first and the right one second, so the order matters.
        /// Translation(1, 0) * Scale(2, 2) gives offset (1*2, 0) = (2, 0), while Scale(2, 2) *
        /// Translation(1, 0) keeps offset (1, 0).
        /// </summary>
        public static Matrix operator *(Matrix left, Matrix right) {
            return new Matrix {
                M11 = left.M11 * right.M11 + left.M12 * right.M21,
                M12 = left.M11 * right.M12 + left.M12 * right.M22,
                M21 = left.M21 * right.M11 + left.M22 * right.M21,
                M22 = left.M21 * right.M12 + left.M22 * right.M22,
                OffsetX = left.OffsetX * right.M11 + left.OffsetY * right.M21 + right.OffsetX,
                OffsetY = left.OffsetX * right.M12 + left.OffsetY * right.M22 + right.OffsetY
            };
        }

        public static Matrix CreateUniformSkew(double angle) {
            return CreateSkew(angle, angle);
        }

        /// <summary>
        /// The angles are in radians. Their tangents land in M12 and M21, so an angle near ±π/2
        /// gives a huge shear.
        /// </summary>
        public static Matrix CreateSkew(double angleX, double angleY) {
            return new Matrix(1d, System.Math.Tan(angleX), System.Math.Tan(angleY), 1d, 0d, 0d);
        }

        public static Matrix CreateUniformScale(double factor) {
            return CreateScale(factor, factor);
        }

        public static Matrix CreateScale(double scaleX, double scaleY) {
            return new Matrix(scaleX, 0d, 0d, scaleY, 0d, 0d);
        }

        public static Matrix CreateRotation(double angle) {
            // Without the flag the angle is taken as radians.
            return CreateRotation(angle, false);
        }

        public static Matrix CreateRotation(double angle, bool inDegrees) {
            // The conversion is inexact: 90 degrees gives a cosine of about 6e-17 rather than 0.
            double radians = inDegrees ? angle * 3.141592653589793 / 180d : angle;
            double cos = System.Math.Cos(radians);
            double sin = System.Math.Sin(radians);
            // Cosine goes on the diagonal, with sin in M12 and -sin in M21; there is no
            // translation.
            return new Matrix(cos, sin, -sin, cos, 0d, 0d);
        }

        public static Matrix CreateTranslation(double offsetX, double offsetY) {
            return new Matrix(1d, 0d, 0d, 1d, offsetX, offsetY);
        }

        public static Matrix CreateTranslationFromPoint(Geometry4.Point2 point) {
            return new Matrix(1d, 0d, 0d, 1d, point.X, point.Y);
        }

        public static Matrix CreateIdentity() {
            return new Matrix(1d, 0d, 0d, 1d, 0d, 0d);
        }

        public static bool operator ==(Matrix left, Matrix right) {
            // Casting to object avoids calling this operator again and recursing.
            if ((object)left == null && (object)right == null) {
                return true;
            }
            if ((object)left == null || (object)right == null) {
                return false;
            }
            return left.IsEqualTo(right);
        }

        public static bool operator !=(Matrix left, Matrix right) {
            if ((object)left == null && (object)right == null) {
                return false;
            }
            if ((object)left == null || (object)right == null) {
                return true;
            }
            return !left.IsEqualTo(right);
        }

        /// <summary>
        /// Each point is overwritten in place with its transformed value.
        /// </summary>
        public void TransformPoints(Geometry4.Point2[] points) {
            for (int i = 0; i < points.Length; i++) {
                points[i] = points[i].Transform(this);
            }
        }

        /// <summary>
        /// After the null and same-reference checks, each of the six components is compared with
        /// AreApproxEqual rather than ==.
        /// </summary>
        public bool IsEqualTo(Matrix other) {
            if ((object)other == null) {
                return false;
            }
            if ((object)this == (object)other) {
                return true;
            }
            return MathHelpers.MathHelper.AreApproxEqual(other.M11, M11)
                && MathHelpers.MathHelper.AreApproxEqual(other.M12, M12)
                && MathHelpers.MathHelper.AreApproxEqual(other.M21, M21)
                && MathHelpers.MathHelper.AreApproxEqual(other.M22, M22)
                && MathHelpers.MathHelper.AreApproxEqual(other.OffsetX, OffsetX)
                && MathHelpers.MathHelper.AreApproxEqual(other.OffsetY, OffsetY);
        }

        public override bool Equals(object obj) {
            if (obj == null) {
                return false;
            }
            if ((object)this == obj) {
                return true;
            }
            // The exact type must match, so a subclass instance never equals a plain Matrix here,
            // even with the same values.
            if (obj.GetType() != typeof(Matrix)) {
                return false;
            }
            return IsEqualTo((Matrix)obj);
        }

        public override int GetHashCode() {
            // Each step multiplies by 397 and XORs in the next component's hash, in the same order
            // as the fields.
            int hash = M11.GetHashCode();
            hash = hash * 397 ^ M12.GetHashCode();
            hash = hash * 397 ^ M21.GetHashCode();
            hash = hash * 397 ^ M22.GetHashCode();
            hash = hash * 397 ^ OffsetX.GetHashCode();
            hash = hash * 397 ^ OffsetY.GetHashCode();
            return hash;
        }

        public override string ToString() {
            // There are thirteen slots: seven looked-up text pieces alternate with the six
            // components, in the order M11, M12, M21, M22, OffsetX, OffsetY. The numbers are
            // formatted with the current culture.
            string[] parts = new string[13];
            parts[0] = ResourceKeyProvider.StringLookup.GetMessage(1245591812 << 3 ^ 1374763132);
            parts[1] = M11.ToString();
            parts[2] = ResourceKeyProvider.StringLookup.GetMessage(-276810977 ^ 1803341614 ^ -2063839479);
            parts[3] = M12.ToString();
            parts[4] = ResourceKeyProvider.StringLookup.GetMessage(732137051 ^ 732132921);
            parts[5] = M21.ToString();
            parts[6] = ResourceKeyProvider.StringLookup.GetMessage(unchecked(-706963785 - 10735150) ^ -717718607);
            parts[7] = M22.ToString();
            parts[8] = ResourceKeyProvider.StringLookup.GetMessage(unchecked(1038401977 - -1656262996) ^ -1600281745);
            parts[9] = OffsetX.ToString();
            parts[10] = ResourceKeyProvider.StringLookup.GetMessage(-634090683 ^ -634111875);
            parts[11] = OffsetY.ToString();
            parts[12] = ResourceKeyProvider.StringLookup.GetMessage(-1426193205 ^ -1426131807);
            return string.Concat(parts);
        }

        /// <summary>
        /// Gives the same result as the copy constructor: a new matrix whose later changes do not
        /// affect this one.
        /// </summary>
        public Matrix Clone() {
            return new Matrix(M11, M12, M21, M22, OffsetX, OffsetY);
        }
    }
}
