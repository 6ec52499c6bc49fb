/*
 * Byte output contract that writes single bytes, an ObjectReference, or offset-and-length ranges
 * of chunked or plain arrays.
 */
using Crypto.Core;
using PdfReferences;

namespace ByteSinks
{
	internal interface IByteSink
	{
		int WriteBytes(ObjectReference bytes);

		void WriteByte(byte value);

		void Write(ChunkedByteArray bytes, long offset, long length);

		void Write(byte[] bytes, int offset, int length);
	}
}
