namespace PdfFilters
{
    using System;
    using App.Caching2;
    using Crypto.Core;

    internal partial class StreamFilters2
    {
        /// <summary>
        /// Selects the reverse of the row predictor named by the Predictor entry of decodeParms. A
        /// null parameter tree or a missing Predictor means the bytes pass through unchanged.
        /// </summary>
        public static ChunkedByteArray Decode(ChunkedByteArray bytes, ObjectTree.TreeNode decodeParms)
        {
            var filterType = GetFilterType(decodeParms);
            // Value 1 means no prediction and 2 is the TIFF predictor. Values 10 to 15 are PNG
            // predictors and all use rows of Columns bytes plus a leading filter-type byte. Any
            // other value throws.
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
        /// Mirrors Decode: the same predictor value picks the matching forward transform, so a
        /// round trip through both uses the same parameters.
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

        /// <summary>
        /// Returns 1 (identity) when there are no parameters or the Predictor entry is absent or a
        /// leaf node. A non-integer value throws instead of being guessed.
        /// </summary>
        private static int GetFilterType(ObjectTree.TreeNode a)
        {
            if (a == null)
                return 1; // Identity

            var b = a.GetChild(CacheKey.Predictor);
            if (b == null || b.IsLeafNode())
                return 1; // Identity

            if (b.IsInteger())
                return b.AsInteger().GetValue();

            throw new Exception(SingletonHolder126.Concat(ResourceKeyProvider.StringLookup.GetMessage(-682392722 ^ -682415454), CacheKey.Predictor.Name, ResourceKeyProvider.StringLookup.GetMessage(453529152 ^ 453606618), SingletonHolder126.Instance2));
        }

        /// <summary>
        /// Columns defaults to 1 when absent. An integer below 1 throws, so callers can rely on a
        /// positive row width and never divide by zero.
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
                int c = b.AsInteger().GetValue();
                if (c >= 1)
                    return c;
                throw new Exception(SingletonHolder126.Concat(ResourceKeyProvider.StringLookup.GetMessage(-483633689 ^ -483591125), CacheKey.Columns.Name, ResourceKeyProvider.StringLookup.GetMessage(1874089797 ^ 1874158989), SingletonHolder126.Instance2));
            }

            throw new Exception(SingletonHolder126.Concat(ResourceKeyProvider.StringLookup.GetMessage(1703085545 ^ 1703128101), CacheKey.Columns.Name, ResourceKeyProvider.StringLookup.GetMessage(2039380640 >> 4 ^ 127522096), SingletonHolder126.Instance2));
        }

        /// <summary>
        /// Reverses the PNG Up predictor: each output byte is the stored difference plus the byte
        /// directly above it in the previous decoded row.
        /// </summary>
        private static ChunkedByteArray UP(ChunkedByteArray a, ObjectTree.TreeNode b)
        {
            int noOfColumns = GetColumns(b);
            int rowLength = noOfColumns + 1; // First byte per row is filter type
            // Integer division drops any trailing partial row. With Columns 4, 23 input bytes give
            // 23 / 5 = 4 rows and 16 output bytes.
            int rows = (int)(a.Length / rowLength);
            ChunkedByteArray result = new ChunkedByteArray((long)(noOfColumns * rows), a.GetChunkSize());
            // The first row has no row above, so its bytes are copied as they are after skipping
            // its filter-type byte.
            ChunkedByteArray.CopyRange(a, 1L, result, 0L, noOfColumns); // Eat filter type of first row

            for (int row = 1; row < rows; row++)
            {
                for (int col = 0; col < noOfColumns; col++)
                {
                    // The byte cast makes the sum wrap modulo 256, for example 200 + 100 gives 44.
                    // The +1 skips each row's filter-type byte, and rows are filled in order
                    // because each row reads the row decoded before it.
                    result.SetByte(row * noOfColumns + col, (byte)(a.GetByte(row * rowLength + col + 1) + result.GetByte((row - 1) * noOfColumns + col)));
                }
            }

            return result;
        }
    }
}
