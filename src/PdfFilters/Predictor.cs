/*
 * Applies and reverses the predictor functions named by the Predictor entry of a decode-parameters
 * dictionary. Value 1 leaves data alone, 2 is the TIFF horizontal difference, and 10 to 15 are PNG
 * row filters. Decode and Encode read the value through GetFilterType and dispatch on it. Every
 * PNG decode except 12 goes to PngDecode, which obeys each row's own type byte. Every PNG encode
 * goes to PngEncode with a fixed filter or, for 15, a per-row choice. Row and pixel sizes come
 * from Colors, BitsPerComponent and Columns, each with a default when absent.
 */
namespace PdfFilters
{
    using System;
    using App.Caching2;
    using Crypto.Core;

    internal partial class Predictor
    {
        /// <summary>
        /// Values other than 1, 2 and 10 to 15 throw; 1 returns the same array instance, not a
        /// copy.
        /// </summary>
        public static ChunkedByteArray Decode(ChunkedByteArray bytes, ObjectTree.TreeNode decodeParms)
        {
            var filterType = GetFilterType(decodeParms);
            switch (filterType)
            {
                case 1:
                    return bytes;
                case 2:
                    return TIFF(bytes, decodeParms);
                case 10:
                    return NONE(bytes, decodeParms);
                case 11:
                    return SUB(bytes, decodeParms);
                case 12:
                    return UP(bytes, decodeParms);
                case 13:
                    return AVG(bytes, decodeParms);
                case 14:
                    return PAETH(bytes, decodeParms);
                case 15:
                    return OPTIMUM(bytes, decodeParms);
                default:
                    throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(unchecked(19600124 + 673036581) ^ 692715091));
            }
        }

        /// <summary>
        /// The PNG encoders pass filter types 0 to 4, and 15 passes -1 so that PngEncode picks a
        /// type per row.
        /// </summary>
        public static ChunkedByteArray Encode(ChunkedByteArray bytes, ObjectTree.TreeNode decodeParms)
        {
            var filterType = GetFilterType(decodeParms);
            switch (filterType)
            {
                case 1:
                    return bytes;
                case 2:
                    return TIFFEncode(bytes, decodeParms);
                case 10:
                    return NONEEncode(bytes, decodeParms);
                case 11:
                    return SUBEncode(bytes, decodeParms);
                case 12:
                    return UPEncode(bytes, decodeParms);
                case 13:
                    return AVGEncode(bytes, decodeParms);
                case 14:
                    return PAETHEncode(bytes, decodeParms);
                case 15:
                    return OPTIMUMEncode(bytes, decodeParms);
                default:
                    throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(959750396 ^ 959812238));
            }
        }

        private static int GetFilterType(ObjectTree.TreeNode a)
        {
            // A missing dictionary, a missing entry or a leaf entry all mean no prediction; any
            // other non-integer value throws.
            if (a == null)
                return 1; // Identity

            var b = a.GetChild(CacheKey.Predictor);
            if (b == null || b.IsLeafNode())
                return 1; // Identity

            if (b.IsInteger())
                return b.AsInteger().GetIntValue();

            throw new Exception(SingletonHolder126.Concat(ResourceKeyProvider.StringLookup.GetMessage(-682392722 ^ -682415454), CacheKey.Predictor.Name, ResourceKeyProvider.StringLookup.GetMessage(453529152 ^ 453606618), SingletonHolder126.Instance2));
        }

        /// <summary>
        /// Columns defaults to 1 when the dictionary or entry is absent; an integer below 1 or a
        /// non-integer value throws.
        /// </summary>
        private static int GetColumns(ObjectTree.TreeNode a)
        {
            if (a == null)
                return 1;

            var b = a.GetChild(CacheKey.Columns);
            if (b == null || b.IsLeafNode())
                return 1;

            if (b.IsInteger())
            {
                int c = b.AsInteger().GetIntValue();
                if (c >= 1)
                    return c;
                throw new Exception(SingletonHolder126.Concat(ResourceKeyProvider.StringLookup.GetMessage(-483633689 ^ -483591125), CacheKey.Columns.Name, ResourceKeyProvider.StringLookup.GetMessage(1874089797 ^ 1874158989), SingletonHolder126.Instance2));
            }

            throw new Exception(SingletonHolder126.Concat(ResourceKeyProvider.StringLookup.GetMessage(1703085545 ^ 1703128101), CacheKey.Columns.Name, ResourceKeyProvider.StringLookup.GetMessage(2039380640 >> 4 ^ 127522096), SingletonHolder126.Instance2));
        }

        private static ChunkedByteArray UP(ChunkedByteArray a, ObjectTree.TreeNode b)
        {
            // Treats every row as Up-filtered. Rows are Columns + 1 bytes, with Colors and
            // BitsPerComponent not consulted, and each row's type byte is skipped, not read. A
            // trailing partial row is dropped by the integer division.
            int noOfColumns = GetColumns(b);
            int rowLength = noOfColumns + 1; // First byte per row is filter type
            int rows = (int)(a.Length / rowLength);
            ChunkedByteArray result = new ChunkedByteArray((long)(noOfColumns * rows), a.GetChunkSize());
            // The first row has only zeros above it, so its data bytes are copied unchanged.
            ChunkedByteArray.CopyRange(a, 1L, result, 0L, noOfColumns); // Eat filter type of first row

            for (int row = 1; row < rows; row++)
            {
                for (int col = 0; col < noOfColumns; col++)
                {
                    // Each byte adds the decoded byte above it, wrapping mod 256. With 3 columns,
                    // rows [2,10,20,30] and [2,1,1,1] decode to 10,20,30 and 11,21,31.
                    result[row * noOfColumns + col] = (byte)(a[row * rowLength + col + 1] + result[(row - 1) * noOfColumns + col]);
                }
            }

            return result;
        }

        /// <summary>
        /// Reverses the PNG predictors 10, 11, 13 and 14. Each row carries its own filter-type
        /// byte, and that byte, not the Predictor value, says how the row was encoded.
        /// </summary>
        private static ChunkedByteArray NONE(ChunkedByteArray a, ObjectTree.TreeNode b) => PngDecode(a, b);

        private static ChunkedByteArray SUB(ChunkedByteArray a, ObjectTree.TreeNode b) => PngDecode(a, b);

        private static ChunkedByteArray AVG(ChunkedByteArray a, ObjectTree.TreeNode b) => PngDecode(a, b);

        private static ChunkedByteArray PAETH(ChunkedByteArray a, ObjectTree.TreeNode b) => PngDecode(a, b);

        /// <summary>
        /// Predictor 15: the encoder chose a filter for each row, named by the row's first byte.
        /// </summary>
        private static ChunkedByteArray OPTIMUM(ChunkedByteArray a, ObjectTree.TreeNode b) => PngDecode(a, b);

        private static ChunkedByteArray NONEEncode(ChunkedByteArray a, ObjectTree.TreeNode b) => PngEncode(a, b, 0);

        private static ChunkedByteArray SUBEncode(ChunkedByteArray a, ObjectTree.TreeNode b) => PngEncode(a, b, 1);

        private static ChunkedByteArray UPEncode(ChunkedByteArray a, ObjectTree.TreeNode b) => PngEncode(a, b, 2);

        private static ChunkedByteArray AVGEncode(ChunkedByteArray a, ObjectTree.TreeNode b) => PngEncode(a, b, 3);

        private static ChunkedByteArray PAETHEncode(ChunkedByteArray a, ObjectTree.TreeNode b) => PngEncode(a, b, 4);

        /// <summary>
        /// Picks for each row the filter whose output has the smallest sum of absolute signed
        /// values, the usual PNG heuristic.
        /// </summary>
        private static ChunkedByteArray OPTIMUMEncode(ChunkedByteArray a, ObjectTree.TreeNode b) => PngEncode(a, b, -1);

        /// <summary>
        /// Reverses the TIFF predictor 2 for 8-bit components: each component is stored as the
        /// difference to the same component of the pixel to its left.
        /// </summary>
        private static ChunkedByteArray TIFF(ChunkedByteArray a, ObjectTree.TreeNode b)
        {
            int bpp = GetBytesPerPixel(b);
            int rowLength = GetRowLength(b);
            ChunkedByteArray result = new ChunkedByteArray(a);
            // Whole rows only: a trailing partial row stays as copied. The first bpp bytes of each
            // row have no left pixel and are kept.
            for (long row = 0; row + rowLength <= result.Length; row += rowLength)
            {
                for (int i = bpp; i < rowLength; i++)
                {
                    // Going left to right, the left neighbour is already decoded; with bpp 3,
                    // [10,20,30,1,2,3] becomes [10,20,30,11,22,33], sums wrapping mod 256.
                    result[row + i] = (byte)(result[row + i] + result[row + i - bpp]);
                }
            }
            return result;
        }

        private static ChunkedByteArray TIFFEncode(ChunkedByteArray a, ObjectTree.TreeNode b)
        {
            int bpp = GetBytesPerPixel(b);
            int rowLength = GetRowLength(b);
            ChunkedByteArray result = new ChunkedByteArray(a);
            for (long row = 0; row + rowLength <= result.Length; row += rowLength)
            {
                // Right to left, so each difference is taken against the original left neighbour.
                for (int i = rowLength - 1; i >= bpp; i--)
                {
                    // Inverse of TIFF: [10,20,30,11,22,33] with bpp 3 becomes [10,20,30,1,2,3].
                    result[row + i] = (byte)(result[row + i] - result[row + i - bpp]);
                }
            }
            return result;
        }

        private static ChunkedByteArray PngDecode(ChunkedByteArray a, ObjectTree.TreeNode b)
        {
            int bpp = GetBytesPerPixel(b);
            int rowLength = GetRowLength(b);
            // A trailing partial row is dropped, as UP does.
            int rows = (int)(a.Length / (rowLength + 1));
            ChunkedByteArray result = new ChunkedByteArray((long)rowLength * rows);
            // previous starts as zeros, so the first row sees 0 above it. The two buffers swap
            // after each row instead of being reallocated.
            byte[] previous = new byte[rowLength];
            byte[] current = new byte[rowLength];
            for (int row = 0; row < rows; row++)
            {
                long start = (long)row * (rowLength + 1);
                int type = a[start];
                for (int i = 0; i < rowLength; i++)
                {
                    // left and upLeft are 0 within the first pixel. left reads bytes already
                    // decoded in this row, while up and upLeft read the decoded previous row.
                    int left = i >= bpp ? current[i - bpp] : 0;
                    int up = previous[i];
                    int upLeft = i >= bpp ? previous[i - bpp] : 0;
                    int value = a[start + 1 + i];
                    switch (type)
                    {
                        case 0:
                            break;
                        case 1:
                            value += left;
                            break;
                        case 2:
                            value += up;
                            break;
                        case 3:
                            value += (left + up) / 2;
                            break;
                        case 4:
                            value += Paeth(left, up, upLeft);
                            break;
                        default:
                            // A type byte above 4 throws, naming the type.
                            throw new Exception("Unknown PNG filter type " + type + ".");
                    }
                    // The sum is held in an int, so Average and Paeth work on unwrapped values; it
                    // wraps mod 256 only here.
                    current[i] = (byte)value;
                }
                ChunkedByteArray.CopyFrom(current, 0, result, (long)row * rowLength, rowLength);
                byte[] swap = previous;
                previous = current;
                current = swap;
            }
            return result;
        }

        /// <summary>
        /// Writes each row as its filter-type byte and the filtered bytes; a type of -1 chooses the
        /// type row by row.
        /// </summary>
        private static ChunkedByteArray PngEncode(ChunkedByteArray a, ObjectTree.TreeNode b, int type)
        {
            int bpp = GetBytesPerPixel(b);
            int rowLength = GetRowLength(b);
            // Rows round up, so input that is not a multiple of the row length grows: 10 bytes
            // with row length 4 give 3 rows and 15 output bytes.
            int rows = (int)((a.Length + rowLength - 1) / rowLength);
            ChunkedByteArray result = new ChunkedByteArray((long)rows * (rowLength + 1));
            byte[] previous = new byte[rowLength];
            byte[] current = new byte[rowLength];
            byte[] filtered = new byte[rowLength + 1];
            for (int row = 0; row < rows; row++)
            {
                long start = (long)row * rowLength;
                // A short last row is padded with zeros.
                for (int i = 0; i < rowLength; i++)
                {
                    current[i] = start + i < a.Length ? a[start + i] : (byte)0;
                }
                int rowType = type;
                if (rowType < 0)
                {
                    long best = long.MaxValue;
                    // Each candidate is scored by summing its filtered bytes read as signed, so
                    // 0xFF counts as 1. The strict comparison keeps the lowest-numbered type on
                    // ties.
                    for (int candidate = 0; candidate <= 4; candidate++)
                    {
                        FilterRow(current, previous, bpp, candidate, filtered);
                        long sum = 0;
                        for (int i = 1; i <= rowLength; i++)
                        {
                            sum += Math.Abs((sbyte)filtered[i]);
                        }
                        if (sum < best)
                        {
                            best = sum;
                            rowType = candidate;
                        }
                    }
                }
                // Filtered again because after the search the buffer holds the last candidate,
                // type 4.
                FilterRow(current, previous, bpp, rowType, filtered);
                ChunkedByteArray.CopyFrom(filtered, 0, result, (long)row * (rowLength + 1), rowLength + 1);
                // previous gets the raw row, because every filter predicts from unfiltered
                // neighbours, which is what PngDecode rebuilds.
                byte[] swap = previous;
                previous = current;
                current = swap;
            }
            return result;
        }

        private static void FilterRow(byte[] current, byte[] previous, int bpp, int type, byte[] output)
        {
            output[0] = (byte)type;
            for (int i = 0; i < current.Length; i++)
            {
                int left = i >= bpp ? current[i - bpp] : 0;
                int up = previous[i];
                int upLeft = i >= bpp ? previous[i - bpp] : 0;
                // Prediction uses raw bytes of this and the previous row, with 0 outside the row;
                // type 0 predicts 0, and the subtraction wraps into a byte.
                int predicted = type == 1 ? left : type == 2 ? up : type == 3 ? (left + up) / 2 : type == 4 ? Paeth(left, up, upLeft) : 0;
                output[i + 1] = (byte)(current[i] - predicted);
            }
        }

        private static int Paeth(int left, int up, int upLeft)
        {
            // Returns whichever neighbour is closest to left + up - upLeft, ties favouring left,
            // then up. Left 10, up 20 and upLeft 15 give p 15 and distances 5, 5 and 0, so upLeft
            // wins.
            int p = left + up - upLeft;
            int pa = Math.Abs(p - left);
            int pb = Math.Abs(p - up);
            int pc = Math.Abs(p - upLeft);
            if (pa <= pb && pa <= pc)
            {
                return left;
            }
            return pb <= pc ? up : upLeft;
        }

        /// <summary>
        /// Bytes of one pixel, at least 1: Colors times BitsPerComponent, rounded up to whole bytes.
        /// </summary>
        private static int GetBytesPerPixel(ObjectTree.TreeNode a)
        {
            // Colors 3 and BitsPerComponent 8 give (24 + 7) / 8 = 3. A computed 0 is raised to 1,
            // so the left neighbour is never the byte itself.
            return Math.Max(1, (GetInteger(a, CacheKey.Colors, 1) * GetInteger(a, CacheKey.BitsPerComponent, 8) + 7) / 8);
        }

        /// <summary>
        /// Bytes of one row without its filter-type byte.
        /// </summary>
        private static int GetRowLength(ObjectTree.TreeNode a)
        {
            // Bits are rounded up per row, not per pixel: Colors 1, 1 bit and Columns 10 give (10
            // + 7) / 8 = 2 bytes.
            return (GetInteger(a, CacheKey.Colors, 1) * GetInteger(a, CacheKey.BitsPerComponent, 8) * GetColumns(a) + 7) / 8;
        }

        private static int GetInteger(ObjectTree.TreeNode a, CacheKey key, int defaultValue)
        {
            // A null dictionary, an absent entry or a non-integer value gives the default; unlike
            // GetColumns, zero and negative integers pass through.
            Tree.Core.TreeNode b = a?.GetChild(key);
            return b != null && b.IsInteger() ? b.AsInteger().GetIntValue() : defaultValue;
        }
    }
}
