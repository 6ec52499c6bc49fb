using System.Runtime.CompilerServices;
using App.Caching2;
using Naming;
using NodeModel;
using PdfPages;

namespace ExplicitDestinations {
	/// <summary>
	/// FitB destination [page /FitB] with two slots: page and type name.
	/// </summary>
	internal class FitBDestination : ExplicitDestination {
		internal static ExplicitDestination CreateFromPOS(SequenceNode pos) {
			if (pos.GetAnnotation() == null) {
				pos.SetAnnotation(new FitBDestination(pos));
			}
			return (FitBDestination)(object)pos.GetAnnotation();
		}

		protected FitBDestination(SequenceNode a) : base(a) {
		}

		public static FitBDestination Create(PageObject a) {
			// Type is set from the FitB key so reading the node back dispatches to this class.
			return new FitBDestination(new SequenceNode(2)){Page = a, Type = NameWrapper.FromKey(CacheKey.FitB)};
		}

		[SpecialName]
		public override bool IsFitB() {
			return true;
		}
	}
}
