using System.Runtime.CompilerServices;
using App.Caching2;
using Elements.Parameters;
using Naming;
using NodeModel;
using Numbers;
using PdfPages;
using Tree.Numerics;

namespace Elements.Numeric {
	/// <summary>
	/// Numeric-kind entry with three slots; index 2 holds the optional number.
	/// </summary>
	internal class NumericElement : ParameterElement {
		internal static ParameterElement CreateFromPOS(SequenceNode pos) {
			if (pos.GetAnnotation() == null) {
				pos.SetAnnotation(new NumericElement(pos));
			}
			return (NumericElement)(object)pos.GetAnnotation();
		}

		protected NumericElement(SequenceNode a) : base(a) {
		}

		/// <summary>
		/// A null value leaves index 2 empty; otherwise, for example, 2.5 is stored as a number
		/// node.
		/// </summary>
		public static NumericElement Create(PageObject a, double? b) {
			NumericElement d = new NumericElement(new SequenceNode(3)){Page = a, Type = NameWrapper.FromKey(CacheKey.FitBH)};
			d.SetTop(!b.HasValue ? null : NumberNode.FromDouble((double)b.Value));
			NumericElement c = d;
			return c;
		}

		[SpecialName]
		public override bool IsFitBH() {
			return true;
		}

		[SpecialName]
		public NumberNode GetTop() {
			// Missing or non-numeric index 2 reads as null.
			NumericNode a = AsChildList().GetNumberChild(2);
			if (!(a == null)) {
				return NumberNode.CreateFromPOS(a);
			}
			return null;
		}

		[SpecialName]
		public void SetTop(NumberNode a) {
			AsChildList().SetChild(2, a?.GetDictionary());
		}
	}
}
