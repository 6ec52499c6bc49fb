/*
 * Implements the RC4 stream cipher over a 256-byte permutation table. SetKey must run first,
 * because the constructor only allocates the table as all zeros. The two Encrypt overloads then
 * XOR input bytes with the keystream, so the same call both encrypts and decrypts. Each Encrypt
 * call restarts its two indices at zero but keeps the permuted table left by earlier calls.
 */
namespace Encryption
{
    internal class Rc4Cipher
    {
        private readonly byte[] state;

        public void SetKey(byte[] a, int b, int c)
        {
            // Resetting to the identity permutation lets SetKey re-key a used instance from a
            // clean state.
            for (int i = 0; i < 256; i++)
            {
                state[i] = (byte)i;
            }

            // num walks the key cyclically. With c = 5 it reads a[b..b+4] and then wraps back to
            // a[b]. If c is 0, the modulo on the last line of the loop throws
            // DivideByZeroException.
            int num = 0;
            int num2 = 0;
            for (int j = 0; j < 256; j++)
            {
                // Addition binds tighter than &, so the whole sum is reduced modulo 256. This
                // keeps num2 a valid table index.
                num2 = num2 + state[j] + a[num + b] & 255;
                byte b2 = state[j];
                state[j] = state[num2];
                state[num2] = b2;
                num = (num + 1) % c;
            }
        }

        public void Encrypt(Buffers.ByteSequence input, int inputOffset, long length, Buffers.ByteSequence output, int outputOffset)
        {
            // The end bound is computed as a long, so inputOffset plus length cannot overflow int
            // here. The loop index and output position are still ints.
            long num = length + inputOffset;
            int num2 = 0;
            int num3 = 0;
            for (int i = inputOffset; i < num; i++)
            {
                num2 = num2 + 1 & 255;
                num3 = state[num2] + num3 & 255;
                byte b = state[num2];
                state[num2] = state[num3];
                state[num3] = b;
                // Output is written at the same relative position starting from outputOffset, so
                // input and output may be the same sequence at the same offset.
                output.SetByte((int)(i - inputOffset + outputOffset), (byte)((int)input.GetByte(i) ^ state[state[num2] + state[num3] & 255]));
            }
        }

        public void Encrypt(byte[] input, int inputOffset, int length, byte[] output, int outputOffset)
        {
            int num = length + inputOffset;
            int num2 = 0;
            int num3 = 0;
            for (int i = inputOffset; i < num; i++)
            {
                num2 = num2 + 1 & 255;
                num3 = state[num2] + num3 & 255;
                byte b = state[num2];
                state[num2] = state[num3];
                state[num3] = b;
                output[i - inputOffset + outputOffset] = (byte)((int)input[i] ^ state[state[num2] + state[num3] & 255]);
            }
        }

        public Rc4Cipher()
        {
            state = new byte[256];
        }
    }
}
