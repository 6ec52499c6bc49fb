using System;
using Geometry.Matrices;

namespace Keys
{
    internal class PairKey
    {
        public App.Pdf.Graphics.SoftMask Location;
        public Matrix Label;

        public PairKey(
                               App.Pdf.Graphics.SoftMask a,
                               Matrix b)
        {
            Location = a; Label = b;
        }

        /// <summary>
        /// Return true if two objects are equal.
        /// </summary>
        public static Boolean AreEqual(PairKey a, PairKey b)
        {
            if ((object)a == (object)b) return true;
            if (a == null || b == null) return false;
            // Both the reference and the matrix must match; only then are the keys equal.
            if (App.Pdf.Graphics.SoftMask.AreEquivalent(a.Location, b.Location) &&
                a.Label.IsEqualTo(b.Label)) return true;
            return false;
        }
    }
}
