/*
 * Reads, sets, clears and toggles single bits, and clears runs of bits, in byte, ushort, uint and
 * ulong values, with bit 0 as the least significant bit. Every method first checks the bit index
 * against the width of its type and throws ArgumentException with a message from
 * ResourceKeyProvider.StringLookup.GetMessage when it is out of range. The methods share no state.
 * The argument is a value type, so each method returns a new value and leaves the caller's
 * variable unchanged.
 */
using System;
using System.Runtime.CompilerServices;

namespace BitOperations
{
    internal static class BitHelper
    {

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool GetBit(byte a, int i)
        {
            if (i < 0 || i > 7)
            {
                throw new ArgumentException(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(1902922417)) ^ -1902962743));
            }
            // The mask is built in int and narrowed to byte before the AND. For example, a =
            // 0b0000_0100 and i = 2 give mask 4 and 4 & 4 = 4, so the result is true.
            return (a & (byte)((int)1 << (int)i)) > 0;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool GetBit(uint a, int i)
        {
            if (i < 0 || i > 31)
            {
                throw new ArgumentException(ResourceKeyProvider.StringLookup.GetMessage(-775402020 >> 3 ^ -96883907));
            }
            // The AND is done on int, so bit 31 makes the result negative. The test is != 0 rather
            // than > 0 so that bit 31 still reads as set. For example, a = 0x80000000 and i = 31
            // give int.MinValue & int.MinValue, which is non-zero, so the result is true.
            return ((int)a & (int)1 << (int)i) != 0;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool GetBit(ulong a, int i)
        {
            if (i < 0 || i > 63)
            {
                throw new ArgumentException(ResourceKeyProvider.StringLookup.GetMessage(unchecked(471406048 + -275397487) ^ 195983607));
            }
            // The shift is done on long, so indexes 32 to 63 are reachable. An int shift count
            // would be masked to five bits.
            return ((long)a & (long)1 << (int)i) != 0L;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool GetBit(ushort a, int i)
        {
            if (i < 0 || i > 15)
            {
                throw new ArgumentException(
                ResourceKeyProvider.StringLookup.GetMessage(unchecked(-706963785 - 10735150) ^ -717723121));
            }
            return (a & (ushort)((int)1 << (int)i)) > 0;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static byte ClearBit(byte a, int i)
        {
            if (i < 0 || i > 7)
            {
                throw new ArgumentException(ResourceKeyProvider.StringLookup.GetMessage(-276810977 ^ 1803341614 ^ -2063835465));
            }
            // The byte mask is complemented after widening to int, so every bit above bit 7 stays
            // set and the AND keeps only the target bit cleared. For example, a = 0xFF and i = 3
            // give mask ~8 and result 0xF7.
            return (byte)((int)a & (int)~(byte)((int)1 << (int)i));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static uint ClearBit(uint a, int i)
        {
            if (i < 0 || i > 31)
            {
                throw new ArgumentException(ResourceKeyProvider.StringLookup.GetMessage(1547788197 ^ 1547828515));
            }
            // For i = 31, 1 << 31 is int.MinValue and its complement is 0x7FFFFFFF, so only the
            // top bit is cleared.
            return a & (uint)~((int)1 << (int)i);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ulong ClearBit(ulong a, int i)
        {
            if (i < 0 || i > 63)
            {
                throw new ArgumentException(ResourceKeyProvider.StringLookup.GetMessage(1197844854 ^ 1197804528));
            }
            // The shift is done on ulong so that bits 32 to 63 can be cleared.
            return a & ~((ulong)1 << (int)i);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ushort ClearBit(ushort a, int i)
        {
            if (i < 0 || i > 15)
            {
                throw new ArgumentException(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1217201936 + -1246024488) ^ 1831765838));
            }
            return (ushort)((int)a & (int)~(ushort)((int)1 << (int)i));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static byte ClearBitRange(byte a, int bitDex, int numBits)
        {
            if (bitDex < 0 || bitDex > 7)
            {
                throw new ArgumentException(ResourceKeyProvider.StringLookup.GetMessage(~-1058987069 ^ 1058963130));
            }
            // The cast binds tighter than the minus, and the minus binds tighter than the shift.
            // The mask is therefore ((byte)helperResult - 1) << bitDex, and every bit set in it is
            // cleared from a. Only bitDex is validated here. numBits goes to
            // FolderHolder.IqHOmc6U8O5 unchecked.
            return (byte)((int)a & ~((byte)FolderHolder.IqHOmc6U8O5(2d, numBits, FolderHolder.Slot4) - 1 << bitDex));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static uint ClearBitRange(uint a, int bitDex, int numBits)
        {
            if (bitDex < 0 || bitDex > 31)
            {
                throw new ArgumentException(ResourceKeyProvider.StringLookup.GetMessage(-634090683 ^ -634115645));
            }
            // This uses the same mask construction as the byte version, but the subtraction and
            // shift are done in uint, so the mask can reach bit 31.
            return a & ~((uint)FolderHolder.IqHOmc6U8O5(2d, numBits, FolderHolder.Slot4) - 1U << bitDex);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ulong ClearBitRange(ulong a, int bitDex, int numBits)
        {
            if (bitDex < 0 || bitDex > 63)
            {
                throw new ArgumentException(ResourceKeyProvider.StringLookup.GetMessage(-2037967027 ^ -2037926453));
            }
            // The mask is computed in ulong, so a range starting at a bitDex above 31 still lands
            // in the right place.
            return a & ~((ulong)FolderHolder.IqHOmc6U8O5(2d, numBits, FolderHolder.Slot4) - 1UL << bitDex);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ushort ClearBitRange(ushort a, int bitDex, int numBits)
        {
            if (bitDex < 0 || bitDex > 15)
            {
                throw new ArgumentException(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1178809943 + -16790470) ^ -1195624603));
            }
            // The shifted mask is an int, so any bits it has above bit 15 are dropped by the final
            // ushort cast.
            return (ushort)((int)a & ~((ushort)FolderHolder.IqHOmc6U8O5(2d, numBits, FolderHolder.Slot4) - 1 << bitDex));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static byte SetBit(byte a, int i)
        {
            if (i < 0 || i > 7)
            {
                throw new ArgumentException(ResourceKeyProvider.StringLookup.GetMessage(1197844854 ^ 1197804528));
            }
            // Shift binds tighter than OR, so this computes a | (1 << i). For example, a = 1 and i
            // = 3 give 9.
            return (byte)((int)a | (int)1 << (int)i);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static uint SetBit(uint a, int i)
        {
            if (i < 0 || i > 31)
            {
                throw new ArgumentException(ResourceKeyProvider.StringLookup.GetMessage(-1129528208 ^ -1129552138));
            }
            // The shift is done on uint, so i = 31 sets the top bit without sign issues.
            return a | (uint)1 << i;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ulong SetBit(ulong a, int i)
        {
            if (i < 0 || i > 63)
            {
                throw new ArgumentException(ResourceKeyProvider.StringLookup.GetMessage(706479875 << 3 ^ 1356896926));
            }
            return a | (ulong)1 << i;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ushort SetBit(ushort a, int i)
        {
            if (i < 0 || i > 15)
            {
                throw new ArgumentException(ResourceKeyProvider.StringLookup.GetMessage(1670110447 ^ 1670086249));
            }
            return (ushort)((int)a | (int)1 << (int)i);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static byte FlipBit(byte a, int i)
        {
            if (i < 0 || i > 7)
            {
                throw new ArgumentException(ResourceKeyProvider.StringLookup.GetMessage(-1299182049 ^ -1299141479));
            }
            // XOR toggles the target bit, so applying it twice restores the input. For example, a
            // = 0b1010 and i = 1 give 0b1000.
            return (byte)((int)a ^ (int)1 << (int)i);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static uint FlipBit(uint a, int i)
        {
            if (i < 0 || i > 31)
            {
                throw new ArgumentException(ResourceKeyProvider.StringLookup.GetMessage(2057200209 ^ 2057224407));
            }
            return a ^ (uint)1 << i;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ulong FlipBit(ulong a, int i)
        {
            if (i < 0 || i > 63)
            {
                throw new ArgumentException(ResourceKeyProvider.StringLookup.GetMessage(~88760738 ^ -88785701));
            }
            // The shift is on ulong, so this covers all 64 positions.
            return a ^ (ulong)1 << i;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ushort FlipBit(ushort a, int i)
        {
            if (i < 0 || i > 15)
            {
                throw new ArgumentException(ResourceKeyProvider.StringLookup.GetMessage(-483633689 ^ -483592351));
            }
            return (ushort)((int)a ^ (int)1 << (int)i);
        }
    }
}
