/*
 * Copies test bytes into a ChunkedByteArray of the same length and back out, so filters and
 * streams can take and return plain arrays.
 */
using Crypto.Core;

namespace Tests.Engine1;

internal static class Chunks
{
    public static ChunkedByteArray Of(byte[] bytes)
    {
        var data = new ChunkedByteArray(bytes.LongLength);
        ChunkedByteArray.CopyFrom(bytes, 0, data, 0L, bytes.Length);
        return data;
    }

    public static byte[] Bytes(ChunkedByteArray data)
    {
        var bytes = new byte[data.Length];
        ChunkedByteArray.CopyTo(data, 0L, bytes, 0, bytes.Length);
        return bytes;
    }
}
