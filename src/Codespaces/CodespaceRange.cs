using Primitives;

namespace Codespaces
{
    /// <summary>
    /// A codespace range of a CMap: the codes of one byte length whose every byte lies between
    /// the byte at the same place in the low and in the high bound.
    /// </summary>
    internal class CodespaceRange
    {
        private readonly byte[] low;
        private readonly byte[] high;

        public CodespaceRange(byte[] low, byte[] high)
        {
            this.low = low;
            this.high = high;
        }

        /// <summary>
        /// The byte length of the codes in this range.
        /// </summary>
        public int GetLengthOfMatch()
        {
            return low.Length;
        }

        public bool IsInRange(ByteNumber code)
        {
            byte[] bytes = code.GetBytes();
            return IsInRange(bytes, 0, bytes.Length);
        }

        public bool IsInRange(byte[] codes, int index, int byteCount)
        {
            if (byteCount != low.Length || index + byteCount > codes.Length)
            {
                return false;
            }
            for (int i = 0; i < byteCount; i++)
            {
                byte b = codes[index + i];
                if (b < low[i] || b > high[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
