/*
 * Disposable codec that decodes or encodes an offset-and-length range of a chunked byte array,
 * returning a chunked byte array.
 */
using System;
using Crypto.Core;

namespace StreamFilters
{
	internal interface IStreamCodec : IDisposable
	{
		ChunkedByteArray Decode(ChunkedByteArray bytes, long offset, long length);

		ChunkedByteArray Encode(ChunkedByteArray bytes, long offset, long length);
	}
}
