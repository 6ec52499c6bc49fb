/*
 * Maps each code in the inclusive range low to high to a target, which is taken either from a
 * contiguous run that begins at the start bytes or from an explicit list with one entry per code.
 * The constructor used picks the mode: in list mode targetStart has no bytes, and in contiguous
 * mode targets is null. TryTranslateBack goes from code to target, and TryTranslate goes from
 * target back to code.
 */
using Primitives;
namespace RangeMaps
{
    internal sealed class ByteRangeMap {
		private readonly ByteNumber low;

		private readonly ByteNumber high;

		private readonly ByteNumber[] targets;

		private readonly ByteNumber targetStart;

		private readonly uint lowValue;

		private readonly uint highValue;

		private readonly uint targetStartValue;

		private readonly uint targetEndValue;

		public ByteRangeMap(byte[] lowBytes, byte[] highBytes, byte[] startBytes) {
			low = new ByteNumber(lowBytes, 0, lowBytes.Length);
			high = new ByteNumber(highBytes, 0, highBytes.Length);
			lowValue = low.Decimal;
			highValue = high.Decimal;
			targetStart = new ByteNumber(startBytes);
			targetStartValue = targetStart.Decimal;
			// For example, low 0x20, high 0x22 and start 0x0041 give an end of 0x0043.
			targetEndValue = targetStartValue + highValue - lowValue;
		}

		public ByteRangeMap(byte[] lowBytes, byte[] highBytes, byte[][] targetBytes) {
			low = new ByteNumber(lowBytes, 0, lowBytes.Length);
			high = new ByteNumber(highBytes, 0, highBytes.Length);
			lowValue = low.Decimal;
			highValue = high.Decimal;
			// The list must hold exactly one target per code, so low 0x20 and high 0x22 need three
			// entries.
			if (targetBytes.Length != (long)(ulong)(high.Decimal - low.Decimal + 1u)) {
				throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(453529152 ^ 453586052));
			}
			targets = new ByteNumber[targetBytes.Length];
			for (int index = 0; index < targetBytes.Length; index++) {
				targets[index] = new ByteNumber(targetBytes[index]);
			}
		}

		public int GetStartLength() {
			return low.GetByteCount();
		}

		public bool TryTranslate(ByteNumber input, out ByteNumber result) {
			if (targets != null) {
				// Linear search in which the first matching target wins, so if targets repeat, the
				// lowest code is returned.
				for (uint index = 0u; (long)(ulong)index < targets.Length; index++) {
					if (targets[(int)index].Matches(input)) {
						result = new ByteNumber(lowValue + index, GetStartLength());
						return true;
					}
				}
			}
			else {
				uint value = input.Decimal;
				if (targetStartValue <= value && value <= targetEndValue) {
					// The result takes the width of low, so in the example above target 0x0042
					// gives the one-byte code 0x21.
					result = new ByteNumber(value - targetStartValue + lowValue, GetStartLength());
					return true;
				}
			}
			// On a miss, the input is returned unchanged.
			result = input;
			return false;
		}

		public bool TryTranslateBack(ByteNumber input, out ByteNumber result) {
			uint value = input.Decimal;
			if (lowValue <= value && value <= highValue) {
				// A single-code range returns the start bytes as given, keeping their width; this
				// is skipped in list mode, because targetStart has no bytes there.
				if (lowValue == highValue) {
					if (targetStart.GetBytes() != null) {
						result = new ByteNumber(targetStart.GetBytes());
						return true;
					}
				}
				if (targets != null) {
					// The index is the code's offset from low.
					result = targets[(int)(value - lowValue)];
					return true;
				}
				// In contiguous mode, the result keeps the byte width of the start bytes.
				result = new ByteNumber(targetStartValue + value - lowValue, targetStart.GetByteCount());
				return true;
			}
			result = input;
			return false;
		}
	}
}
