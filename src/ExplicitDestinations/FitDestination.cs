using System.Runtime.CompilerServices;
using App.Caching2;
using Naming;
using NodeModel;
using PdfPages;

namespace ExplicitDestinations {
	/// <summary>
	/// Fit destination [page /Fit] with two slots: page and type name.
	/// </summary>
	internal class FitDestination : ExplicitDestination {
		internal static ExplicitDestination CreateFromPOS(SequenceNode pos) {
			if (pos.GetAnnotation() == null) {
				pos.SetAnnotation(new FitDestination(pos));
			}
			return (FitDestination)(object)pos.GetAnnotation();
		}

		protected FitDestination(SequenceNode a) : base(a) {
		}

		public static FitDestination Create(PageObject a) {
			// Type is set from the Fit key so reading the node back dispatches to this class.
			return new FitDestination(new SequenceNode(2)){Page = a, Type = NameWrapper.FromKey(CacheKey.Fit)};
		}

		[SpecialName]
		public override bool IsFit() {
			return true;
		}
	}
}
