namespace MathHelpers
{
    using System;

    /// <summary>
    /// Helper functions for math operations
    /// </summary>
    internal class MathHelper
    {
        public MathHelper()
        {
            Runtime.StartupController.Initialize();
        }

        /// <summary>
        /// Checks whether an integer is a power of two.
        /// </summary>
        /// <param name="n">The number.</param>
        /// <returns>Returns true if the number is a power of two, false otherwise.</returns>
        public static bool IsPowerOfTwo(int n)
        {
            // The n != 0 test is needed because 0 & -1 is also 0. Negative values other than
            // int.MinValue fail the mask test.
            return (n & (n - 1)) == 0 && n != 0;
        }

        /// <summary>
        /// Returns base 2 log of the specified number.
        /// </summary>
        /// <param name="x">Specified number.</param>
        /// <returns>Power to which 2 should be raised to obtain the number.</returns>
        public static int Log2(int x)
        {
            // x must be a non-negative integer.
            if (!IsPowerOfTwo(x))
            {
                // Anything that is not a power of two, including zero, gives -1 instead of a
                // rounded logarithm.
                return -1;
            }

            int power = x;
            int i = -1;
            // Counts shifts until the value reaches zero. For example, 8 needs four shifts, so i
            // goes from -1 to 3.
            while (power != 0)
            {
                power >>= 1;
                i++;
            }
            return i;
        }

        /// <summary>
        /// Checks whether a value is divisible by a divisor
        /// </summary>
        /// <remarks>
        /// This function can only work on positive values for value and divisor, for reliability
        /// </remarks>
        /// <param name="value">The value being measured</param>
        /// <param name="divisor">The divisor to test</param>
        /// <returns>True if successful false if not</returns>
        public static bool IsMultipleOf(long value, long divisor)
        {
            // Simple algorithm for testing mod for small integer numbers
            while (value > 0) value -= divisor;

            // Repeated subtraction ends at exactly 0 only for a multiple. A value of 0 or less
            // skips the loop, so any value of 0 is accepted and any negative value is rejected.
            // The loop takes value/divisor steps, and a divisor of 0 or less with a positive value
            // never ends.
            return (value == 0);
        }

        /// <summary>
        /// Checks whether two doubles are equal.
        /// </summary>
        /// <param name="a">Value for comparison.</param>
        /// <param name="b">Value for comparison.</param>
        /// <returns>Whether the values are equal.</returns>
        public static bool AreApproxEqual(double a, double b)
        {
            // The tolerance is absolute, 1e-7, and does not scale with the size of the operands.
            return (InstanceHolder71.Invoke((a - b), InstanceHolder71.Slot6) < 1e-7);
        }

        /// <summary>
        /// Compares content of two arrays
        /// </summary>
        /// <typeparam name="T">Type to be compared</typeparam>
        /// <param name="a">Array to be compared</param>
        /// <param name="b">Array to be compared</param>
        /// <returns>If the content is the same</returns>
        public static bool ArrayEquals<T>(T[] a, T[] b)
        {
            if (a == null && b == null)
                return true;

            if (a == null || b == null)
                return false;

            if (a.Length != b.Length)
                return false;

            for (int i = 0; i < a.Length; i++)
            {
                // Uses each element's own Equals, so a null element in a throws
                // NullReferenceException.
                if (!a[i].Equals(b[i]))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
