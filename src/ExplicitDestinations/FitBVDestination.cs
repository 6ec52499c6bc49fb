/*
 * Wraps a FitBV destination sequence and reuses any wrapper already annotated on it. Create builds
 * a new one, filling the page, the type name and the left in that order. The left is read and
 * written at slot 2 as a number node.
 */
using System.Runtime.CompilerServices;
using App.Caching2;
using Naming;
using NodeModel;
using Numbers;
using PdfPages;
using Tree.Numerics;

namespace ExplicitDestinations {
	/// <summary>
	/// FitBV destination [page /FitBV left] with three slots; index 2 holds the optional left.
	/// </summary>
	internal class FitBVDestination : ExplicitDestination {
		internal static ExplicitDestination CreateFromPOS(SequenceNode pos) {
			if (pos.GetAnnotation() == null) {
				pos.SetAnnotation(new FitBVDestination(pos));
			}
			return (FitBVDestination)(object)pos.GetAnnotation();
		}

		protected FitBVDestination(SequenceNode a) : base(a) {
		}

		public static FitBVDestination Create(PageObject a, double? b) {
			FitBVDestination d = new FitBVDestination(new SequenceNode(3)){Page = a, Type = NameWrapper.FromKey(CacheKey.FitBV)};
			// A null left stores null in slot 2; Create(page, 72.0) stores 72.0 in slot 2 after
			// the page and /FitBV.
			d.SetLeft(!b.HasValue ? null : NumberNode.FromDouble((double)b.Value));
			FitBVDestination c = d;
			return c;
		}

		[SpecialName]
		public override bool IsFitBV() {
			return true;
		}

		[SpecialName]
		public NumberNode GetLeft() {
			// Slot 2 reads as null unless it holds a numeric node.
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
