using System.Runtime.CompilerServices;
using App.Caching2;
using Elements.Parameters;
using Naming;
using NodeModel;
using Numbers;
using PdfPages;
using Tree.Numerics;

namespace Elements.Range {
	/// <summary>
	/// Range-kind entry with three slots; index 2 holds the optional number.
	/// </summary>
	internal class RangeElement : ParameterElement {
		internal static ParameterElement CreateFromPOS(SequenceNode pos) {
			if (pos.GetAnnotation() == null) {
				pos.SetAnnotation(new RangeElement(pos));
			}
			return (RangeElement)(object)pos.GetAnnotation();
		}

		protected RangeElement(SequenceNode a) : base(a) {
		}

		/// <summary>
		/// A null value leaves index 2 empty; otherwise, for example, 10 is stored as a number
		/// node.
		/// </summary>
		public static RangeElement Create(PageObject a, double? b) {
			RangeElement d = new RangeElement(new SequenceNode(3)){Page = a, Type = NameWrapper.FromKey(CacheKey.FitBV)};
			d.SetLeft(!b.HasValue ? null : NumberNode.FromDouble((double)b.Value));
			RangeElement c = d;
			return c;
		}

		[SpecialName]
		public override bool IsFitBV() {
			return true;
		}

		[SpecialName]
		public NumberNode GetLeft() {
			// Missing or non-numeric index 2 reads as null.
			NumericNode a = AsChildList().GetNumberChild(2);
			if (!(a == null)) {
				return NumberNode.CreateFromPOS(a);
			}
			return null;
		}

		[SpecialName]
		public void SetLeft(NumberNode a) {
			AsChildList().SetChild(2, a?.GetDictionary());
		}
	}
}
