/*
 * Maps byte codes in the inclusive range low to high onto a contiguous output range that begins at
 * a two-byte prefix value, and maps output values back to codes. The constructor fixes the numeric
 * bounds once, and the three lookups compare only against those cached values. Low and high must
 * have equal byte counts, or construction throws.
 */
using Primitives;
namespace PrefixedRanges
{
    internal sealed class PrefixedRangeMap {
		private ByteNumber lowBytes;

		private ByteNumber highBytes;

		private ByteNumber prefixBytes;

		private readonly uint lowValue;

		private readonly uint highValue;

		private readonly uint outputStart;

		private readonly uint outputEnd;

		public PrefixedRangeMap(byte[] low, byte[] high, ushort prefix) {
			if (low.Length != high.Length) {
				throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(1703085545 ^ 1703044837));
			}
			SetLowBytes(new ByteNumber(low));
			SetHighBytes(new ByteNumber(high));
			SetPrefixBytes(new ByteNumber((uint)prefix, 2));
			lowValue = GetLowBytes().Decimal;
			highValue = GetHighBytes().Decimal;
			outputStart = GetPrefixBytes().Decimal;
			// Inclusive end of the output range, e.g. low 0x20, high 0x7E and prefix 0x4E00 give
			// 0x4E5E.
			outputEnd = outputStart + highValue - lowValue;
		}

		public ByteNumber GetLowBytes() {
			return lowBytes;
		}

		private void SetLowBytes(ByteNumber value) {
			lowBytes = value;
		}

		public ByteNumber GetHighBytes() {
			return highBytes;
		}

		private void SetHighBytes(ByteNumber value) {
			highBytes = value;
		}

		public ByteNumber GetPrefixBytes() {
			return prefixBytes;
		}

		private void SetPrefixBytes(ByteNumber value) {
			prefixBytes = value;
		}

		public bool Contains(ByteNumber code) {
			// A code of a different byte width never matches, even when its numeric value lies
			// inside the range.
			if (code.GetByteCount() != GetLowBytes().GetByteCount()) {
				return false;
			}
			return code.Decimal >= lowValue && !(code.Decimal > highValue);
		}

		public bool TryMapToOutput(ByteNumber code, out uint output) {
			// Unlike Contains, byte width is not checked here, so only the numeric value decides
			// the match.
			uint value = code.Decimal;
			if (lowValue <= value && value <= highValue) {
				output = outputStart + value - lowValue;
				return true;
			}
			// On a miss, the input value is passed through unchanged and false is returned.
			output = code.Decimal;
			return false;
		}

		public bool TryMapFromOutput(uint output, out ByteNumber code) {
			if (outputStart <= output && output <= outputEnd) {
				// Rebuilt code takes the range width, e.g. prefix 0x4E00, one-byte low 0x20:
				// output 0x4E05 gives code 0x25.
				code = new ByteNumber(output - outputStart + lowValue, GetLowBytes().GetByteCount());
				return true;
			}
			// On a miss, the output value is returned as a two-byte code.
			code = new ByteNumber(output, 2);
			return false;
		}
	}
}
