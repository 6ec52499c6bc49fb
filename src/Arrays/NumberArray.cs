/*
 * Wraps a numeric sequence node, keeping the wrapper as the node's annotation so repeated lookups
 * return the same instance.
 */
using NodeModel;

namespace Arrays {
	internal class NumberArray : PdfArrayBases.PdfArrayBase {
		internal static NumberArray CreateFromPOS(SequenceNode array) {
			if (array.GetAnnotation() == null) {
				array.SetAnnotation(new NumberArray(array));
			}
			return (NumberArray)(object)array.GetAnnotation();
		}

		/// <summary>
		/// Example: {1.5, 2} becomes a two-element sequence of reals.
		/// </summary>
		public static NumberArray FromDoubles(double[] a) {
			SequenceNode b = new SequenceNode();
			foreach (double e in a) {
				b.Add(new PdfNumeric.PdfReal(e));
			}
			return NumberArray.CreateFromPOS(b);
		}

		private NumberArray(SequenceNode a) {
			InitializeFrom(a);
		}
	}
}
