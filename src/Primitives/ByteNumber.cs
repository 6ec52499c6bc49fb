/*
 * Holds an unsigned number as a big-endian byte array whose length is part of its identity.
 * Decimal reads the bytes most significant first, and the uint constructor writes a value into a
 * fixed width.
 */
namespace Primitives
{
    internal struct ByteNumber {
		private readonly byte[] bytes;

		public ByteNumber(byte[] value) {
			bytes = value;
		}

		public ByteNumber(char value) {
			byte[] encoded = CharEncoder.Invoke(value, CharEncoder.Primary);
			ByteArrayHelper.Invoke(encoded, 0, encoded.Length, ByteArrayHelper.Primary);
			bytes = encoded;
		}

		public ByteNumber(byte[] source, int offset, int count) {
			bytes = new byte[count];
			SharedStateHolder83.Invoke(source, offset, GetBytes(), 0, count, SharedStateHolder83.Primary);
		}

		public ByteNumber(uint value, int length) {
			bytes = new byte[length];
			for (int index = 0; index < length; index++) {
				// Writes the most significant byte first; high bytes that do not fit are dropped,
				// e.g. 0x4E05 with length 1 gives {0x05}.
				GetBytes()[index] = (byte)((value >> (length - 1 - index) * 8) & 255u);
			}
		}

		public int GetByteCount() {
			return GetBytes().Length;
		}

		public byte[] GetBytes() {
			return bytes;
		}

		public uint Decimal {
			get {
				uint result = 0u;
				for (int index = 0; index < GetBytes().Length; index++) {
					// The byte at position Length-1-index is weighted by 256^index, so {0x4E,
					// 0x05} yields 0x4E05.
					result += (uint)GetBytes()[GetBytes().Length - index - 1] << index * 8;
				}
				return result;
			}
		}

		/// <summary>
		/// Requires the same width and identical bytes: {0x05} and {0x00, 0x05} differ even though
		/// both are 5.
		/// </summary>
		public bool Matches(ByteNumber other) {
			if (other.GetByteCount() != GetByteCount()) {
				return false;
			}
			for (int index = 0; index < GetBytes().Length; index++) {
				if (GetBytes()[index] != other.GetBytes()[index]) {
					return false;
				}
			}
			return true;
		}
	}
}
