/*
 * Compares byte arrays by content, for use wherever an EqualityComparer<byte[]> is accepted.
 * AreEqual settles the null, length and empty cases itself. Otherwise it calls CompareRange, which
 * checks bounds and pins both arrays. CompareMemory then compares 32 bytes per iteration as four
 * 8-byte reads, and finishes the remainder byte by byte. GetHashCode combines every byte, so equal
 * contents give equal hashes.
 */
namespace ByteArrayComparison
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    internal class ByteArrayComparer : EqualityComparer<byte[]>
    {
        // Methods
        public static bool AreEqual(byte[] left, byte[] right)
        {
            if ((left == null) && (right == null))
            {
                return true;
            }
            if ((left == null) || (right == null))
            {
                return false;
            }
            if (left.Length != right.Length)
            {
                return false;
            }
            // Empty arrays return here, before pinning. A fixed statement on an empty array yields
            // a null pointer.
            if ((left.Length == 0) && (right.Length == 0))
            {
                return true;
            }
            return CompareRange(left, 0, right, 0, left.Length);
        }

        private static unsafe bool CompareRange(byte[] a, int aOffset, byte[] b, int bOffset, int length)
        {
            // The check makes sure length bytes exist after each offset before any pointer is
            // read.
            if ((a.Length - aOffset) < length)
            {
                throw new ArgumentOutOfRangeException();
            }
            if ((b.Length - bOffset) < length)
            {
                throw new ArgumentOutOfRangeException();
            }
            fixed (byte* numRef = a)
            {
                fixed (byte* numRef2 = b)
                {
                    return CompareMemory(numRef + aOffset, numRef2 + bOffset, length);
                }
            }
        }

        private static unsafe bool CompareMemory(byte* a, byte* b, int length)
        {
            byte* numPtr = a + length;
            // The bulk loop stops 32 bytes before the end, so its four 8-byte reads never pass the
            // end. For length 40, it compares bytes 0 to 31 and then the tail loop compares 32 to
            // 39. For length 32 or less, the bulk loop does not run and every byte goes through
            // the tail loop.
            byte* numPtr2 = numPtr - 32;
            while (a < numPtr2)
            {
                if (*(((long*)a)) != *(((long*)b)))
                {
                    return false;
                }
                if (*((long*)(a + 8)) != *((long*)(b + 8)))
                {
                    return false;
                }
                if (*((long*)(a + 16)) != *((long*)(b + 16)))
                {
                    return false;
                }
                if (*((long*)(a + 24)) != *((long*)(b + 24)))
                {
                    return false;
                }
                a += 0x20;
                b += 0x20;
            }
            while (a < numPtr)
            {
                if (*a != *b)
                {
                    return false;
                }
                a++;
                b++;
            }
            return true;
        }

        public override bool Equals(byte[] left, byte[] right)
        {
            // Two non-null empty arrays are treated as equal. Every other pair goes to AreEqual.
            if ((left != null) && (right != null) && (left.Length == 0) && (right.Length == 0))
            {
                return true;
            }
            return AreEqual(left, right);
        }

        public override int GetHashCode(byte[] o)
        {
            if (o == null)
            {
                throw new ArgumentNullException(ResourceKeyProvider.StringLookup.GetMessage(-751518312 ^ -371811986 ^ 987924038));
            }
            // The hash starts at 17 and is multiplied by 23 before each byte's contribution is
            // added.
            int num = 17;
            foreach (byte num2 in o)
            {
                // A foreach iteration variable cannot be passed by ref, so the byte is copied to a
                // local first.
                byte num3 = num2;
                num = (num * 23) + MGPj8thhPUmFOL1xyiH4.IqHOmc6U8O5(ref num3, MGPj8thhPUmFOL1xyiH4.Lh0hhJ16DVC);
            }
            return num;
        }

        public ByteArrayComparer()
        {
            Runtime.StartupController.Initialize();
        }
    }
}
