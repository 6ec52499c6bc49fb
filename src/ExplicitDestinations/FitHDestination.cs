/*
 * Wraps a FitH destination sequence and reuses any wrapper already annotated on it. Create builds
 * a new one, filling the page, the type name and the top in that order. The top is read and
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
	/// FitH destination [page /FitH top] with three slots; index 2 holds the optional top.
	/// </summary>
	internal class FitHDestination : ExplicitDestination {
		internal static ExplicitDestination CreateFromPOS(SequenceNode pos) {
			if (pos.GetAnnotation() == null) {
				pos.SetAnnotation(new FitHDestination(pos));
			}
			return (FitHDestination)(object)pos.GetAnnotation();
		}

		protected FitHDestination(SequenceNode a) : base(a) {
		}

		public static FitHDestination Create(PageObject a, double? b) {
			FitHDestination d = new FitHDestination(new SequenceNode(3)){Page = a, Type = NameWrapper.FromKey(CacheKey.FitH)};
			// A null top stores null in slot 2; Create(page, 500.0) stores 500.0 in slot 2 after
			// the page and /FitH.
			d.SetTop(!b.HasValue ? null : NumberNode.FromDouble((double)b.Value));
			FitHDestination c = d;
			return c;
		}

		[SpecialName]
		public override bool IsFitH() {
			return true;
		}

		[SpecialName]
		public NumberNode GetTop() {
			// Slot 2 reads as null unless it holds a numeric node.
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
