/*
 * Wraps a numeric node as a number value and caches the wrapper as the node's annotation;
 * FromDouble2 first makes a real node from the double.
 */
using Numbers;
using Tree.Numerics;

namespace Values {
	internal class NumberValue : NumberNode {
		internal static NumberValue CreateFromPOS(NumericNode number) {
			if (number.GetAnnotation() == null) {
				number.SetAnnotation(new NumberValue(number));
			}
			return (NumberValue)(object)number.GetAnnotation();
		}

		public static NumberValue FromDouble2(double a) {
			PdfNumeric.PdfReal b = new PdfNumeric.PdfReal(a);
			return NumberValue.CreateFromPOS(b);
		}

		private NumberValue(NumericNode a) : base(a) {
		}
	}
}
