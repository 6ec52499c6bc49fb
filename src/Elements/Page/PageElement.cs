using System.Runtime.CompilerServices;
using App.Caching2;
using Elements.Parameters;
using Naming;
using NodeModel;
using PdfPages;

namespace Elements.Page {
	/// <summary>
	/// Page-kind entry with two slots: page and type name.
	/// </summary>
	internal class PageElement : ParameterElement {
		internal static ParameterElement CreateFromPOS(SequenceNode pos) {
			if (pos.GetAnnotation() == null) {
				pos.SetAnnotation(new PageElement(pos));
			}
			return (PageElement)(object)pos.GetAnnotation();
		}

		protected PageElement(SequenceNode a) : base(a) {
		}

		public static PageElement Create(PageObject a) {
			// Type is set from the page key so reading the node back dispatches to this class.
			return new PageElement(new SequenceNode(2)){Page = a, Type = NameWrapper.FromKey(CacheKey.Fit)};
		}

		[SpecialName]
		public override bool IsFit() {
			return true;
		}
	}
}
