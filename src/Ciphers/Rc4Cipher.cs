/*
 * Implements the RC4 stream cipher over a 256-byte permutation: InitializeKey runs the key
 * schedule, then either Encrypt overload XORs the input with the keystream into the output, which
 * also decrypts.
 */
using Crypto.Core;

namespace Ciphers
{
	internal class Rc4Cipher
	{
		private readonly byte[] state;

		public void InitializeKey(byte[] key, int offset, int length)
		{
			for (int i = 0; i < 256; i++)
			{
				state[i] = (byte)i;
			}
			int keyIndex = 0;
			int swapIndex = 0;
			for (int j = 0; j < 256; j++)
			{
				swapIndex = ((byte)swapIndex + state[j] + key[keyIndex + offset]) & 0xFF;
				byte temp = state[j];
				state[j] = state[swapIndex];
				state[swapIndex] = temp;
				// Key bytes are read from key[offset] through key[offset+length-1] and repeat
				// cyclically; a length of zero throws DivideByZeroException here.
				keyIndex = (keyIndex + 1) % length;
			}
		}

		public void Encrypt(ChunkedByteArray input, int inputOffset, long length, ChunkedByteArray output, int outputOffset)
		{
			long end = length + inputOffset;
			int i = 0;
			int swapIndex = 0;
			for (int j = inputOffset; j < end; j++)
			{
				i = (byte)(i + 1) & 0xFF;
				swapIndex = ((byte)swapIndex + state[i]) & 0xFF;
				byte temp = state[i];
				state[i] = state[swapIndex];
				state[swapIndex] = temp;
				// The output index shifts by the offset difference: with inputOffset 4 and
				// outputOffset 0, input[4] lands in output[0].
				output[j - inputOffset + outputOffset] = (byte)(input[j] ^ state[((state[i] + state[swapIndex]) & 0xFF)]);
			}
		}

		/// <summary>
		/// Same steps as the chunked overload, for plain arrays and an int length.
		/// </summary>
		public void Encrypt(byte[] input, int inputOffset, int length, byte[] output, int outputOffset)
		{
			int end = length + inputOffset;
			int i = 0;
			int swapIndex = 0;
			for (int j = inputOffset; j < end; j++)
			{
				i = (byte)(i + 1) & 0xFF;
				swapIndex = ((byte)swapIndex + state[i]) & 0xFF;
				byte temp = state[i];
				state[i] = state[swapIndex];
				state[swapIndex] = temp;
				output[j - inputOffset + outputOffset] = (byte)(input[j] ^ state[((state[i] + state[swapIndex]) & 0xFF)]);
			}
		}

		public Rc4Cipher()
		{
			state = new byte[256];
		}
	}
}
