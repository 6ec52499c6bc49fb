/*
 * Pairs a soft mask with the transformation matrix in effect where it was placed, and compares two
 * such pairs by value rather than by reference.
 */
using System;
using Geometry.Matrices;

namespace App.Rendering.State
{
    internal class PlacedSoftMask
    {
        public App.Pdf.Graphics.SoftMask Mask;
        public Matrix Ctm;

        public PlacedSoftMask(
                               App.Pdf.Graphics.SoftMask mask,
                               Matrix ctm)
        {
            Mask = mask; Ctm = ctm;
        }

        /// <summary>
        /// Return true if two objects are equal.
        /// </summary>
        public static Boolean AreEqual(PlacedSoftMask a, PlacedSoftMask b)
        {
            // Two nulls, or the same instance, count as equal here, before any member is read.
            if ((object)a == (object)b) return true;
            if (a == null || b == null) return false;
            if (App.Pdf.Graphics.SoftMask.AreEquivalent(a.Mask, b.Mask) &&
                a.Ctm.IsEqualTo(b.Ctm)) return true;
            return false;
        }
    }
}
